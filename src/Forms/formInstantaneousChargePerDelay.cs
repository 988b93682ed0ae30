/*
 * Shows a docked tool window that graphs the explosive mass fired at each delay, using one
 * classInstantaneousChargePerDelay model held in a field and shared with the owner-drawn graph
 * control. SetHolesPerDelayDetails must run before the zoom buttons or a graph selection are used,
 * because those handlers use the model without a null check. A zoom click doubles or halves the
 * model's ZoomLevel, hands the model back to the graph and reapplies the selected time. Selecting
 * a graph item fires the holes at that time and writes the time, mass and hole count to the status
 * line. Two side panels paint the vertical milliseconds caption and the horizontal mass scale
 * under the graph.
 */
#region Using directives

using System;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.DrawingObjects;
using System.Windows.Forms;
using System.Drawing;
using BLASTPlanSystem.CustomControls;
using BLASTPlanControls.Docking;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.Analysis;

#endregion

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    ///  Summary description for formInstantaneousChargePerDelay.
    /// </summary>
    public class formInstantaneousChargePerDelay : formBaseAnalysisObjectForm
    {
        #region Fields

        private const int ITEM_HEIGHT_MAX = 16;
        private const int ITEM_HEIGHT_MIN = 1;
        private Panel panel1;
        private Panel panelGraphRight;
        private Panel panelGraphBottom;
        private Button buttonZoomIn;
        private Button buttonZoomOut;
        private Button buttonClose;
        private Label labelItemStatus;
        private BLASTPlanSystem.CustomControls.ControlInstantaneousChargePerDelayGraph controlInstantaneousChargePerDelayGraph1;
        private Label labelWindowSize;
        /// <summary>
        /// Null until SetHolesPerDelayDetails runs; the same instance is handed to the graph
        /// control, so ZoomLevel and SelectedTime changes made here reach both.
        /// </summary>
        private BLASTPlanSystem.Analysis.classInstantaneousChargePerDelay mInstantaneousChargePerDelay = null;
        private System.ComponentModel.IContainer components = null;

        #endregion Fields

        #region Constructors and Destructor

        public formInstantaneousChargePerDelay()
        {
            mBaseObjectType = typeof(BLASTPlanSystem.Analysis.classInstantaneousChargePerDelay);
            InitializeComponent();
        }

        #endregion Constructors and Destructor



        #region Methods

        /// <summary>
        /// Binds the model to the graph and reselects its stored SelectedTime as a single-point
        /// range, with min equal to max. It then shows the firing window size with its caption.
        /// </summary>
        public void SetHolesPerDelayDetails(BLASTPlanSystem.Analysis.classInstantaneousChargePerDelay chargePerDelay)
        {
            mInstantaneousChargePerDelay = chargePerDelay;

            controlInstantaneousChargePerDelayGraph1.InstantaneousChargePerDelay = mInstantaneousChargePerDelay;
            // fire all at first timing interval
            controlInstantaneousChargePerDelayGraph1.SetSelectedTimeRange(mInstantaneousChargePerDelay.SelectedTime, mInstantaneousChargePerDelay.SelectedTime);
            labelWindowSize.Text = mInstantaneousChargePerDelay.FiringWindow.ToString() + " " + BLASTPlanSystem.Properties.Resources.HolePerDelaymsWindow;
        }

        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            // The lower bound 1.5625 is 100 / 64, so six halvings from the upper bound of 100 land
            // exactly on it: 100, 50, 25, 12.5, 6.25, 3.125, 1.5625. At or below the bound the
            // click does nothing.
            if (mInstantaneousChargePerDelay.ZoomLevel > 1.5625)
            {
                mInstantaneousChargePerDelay.ZoomLevel = mInstantaneousChargePerDelay.ZoomLevel / 2;
                // Clamps values that are not a power-of-two step from 100; for example 2.0 halves
                // to 1.0 and is raised back to 1.5625.
                if (mInstantaneousChargePerDelay.ZoomLevel < 1.5625) mInstantaneousChargePerDelay.ZoomLevel = 1.5625;

                // After the zoom change the same model is assigned again and the selected time
                // reapplied, the same sequence SetHolesPerDelayDetails uses.
                controlInstantaneousChargePerDelayGraph1.InstantaneousChargePerDelay = mInstantaneousChargePerDelay;
                // fire all at first timing interval
                controlInstantaneousChargePerDelayGraph1.SetSelectedTimeRange(mInstantaneousChargePerDelay.SelectedTime, mInstantaneousChargePerDelay.SelectedTime);
            }
        }

        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            // Doubles up to a cap of 100; for example 80 becomes 160, is clamped to 100, and
            // further clicks then do nothing.
            if (mInstantaneousChargePerDelay.ZoomLevel < 100)
            {
                mInstantaneousChargePerDelay.ZoomLevel = mInstantaneousChargePerDelay.ZoomLevel * 2;
                if (mInstantaneousChargePerDelay.ZoomLevel > 100) mInstantaneousChargePerDelay.ZoomLevel = 100;

                controlInstantaneousChargePerDelayGraph1.InstantaneousChargePerDelay = mInstantaneousChargePerDelay;
                // fire all at first timing interval
                controlInstantaneousChargePerDelayGraph1.SetSelectedTimeRange(mInstantaneousChargePerDelay.SelectedTime, mInstantaneousChargePerDelay.SelectedTime);
            }
        }

        /// <summary>
        /// Draws the milliseconds string to the panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelGraphRight_Paint(object sender, PaintEventArgs e)
        {
            string drawString = BLASTPlanSystem.Properties.Resources.MillisecondsString;
            using (Brush myBrush = new SolidBrush(Color.Black))
            {
                // The text is drawn rotated, so the measured height centres it horizontally and
                // the measured width centres it vertically. The int casts snap the origin to whole
                // pixels.
                StringFormat drawFormat = new StringFormat(StringFormatFlags.DirectionVertical);
                SizeF stringSizeActual = e.Graphics.MeasureString(drawString, panelGraphRight.Font);
                float x = (int)(((panelGraphRight.ClientSize.Width) / 2.0) - (stringSizeActual.Height / 2.0));
                float y = (int)(panelGraphRight.ClientSize.Height / 2.0 - (stringSizeActual.Width / 2.0));
                e.Graphics.DrawString(drawString, panelGraphRight.Font, myBrush, x, y, drawFormat);
                drawFormat.Dispose();
            }
        }

        /// <summary>
        /// Draws the mass axis under the graph: a rule across the top, then labelled ticks every
        /// 10, 100 or 1000 mass units, spaced in proportion to the graph's maximum explosive mass.
        /// </summary>
        private void panelGraphBottom_Paint(object sender, PaintEventArgs e)
        {
            // need to draw a line between highest max explosive mass and any text printed (NOT including holes per delay indicator)
            e.Graphics.DrawLine(Pens.Black, new Point(0, 0), new Point(this.ClientRectangle.Width, 0));

            // When the graph has no items, only the top rule is drawn.
            if (controlInstantaneousChargePerDelayGraph1 != null && controlInstantaneousChargePerDelayGraph1.Items.Count > 0)
            {
                int height = this.controlInstantaneousChargePerDelayGraph1.ClientSize.Height;
                // Usable bar width is the control's client width less 4 and 35 pixels; the first
                // tick also starts 35 + 2 pixels past the right panel's width.
                int width = this.controlInstantaneousChargePerDelayGraph1.ClientSize.Width - 4 - 35;
                // Pixels per unit of mass; for example a width of 502 and MaxExplosiveMass 250.3
                // give 502 / 251 = 2.0. If the maximum is 0 the tick loop below does not run.
                double scaleFactor = width / Math.Ceiling(controlInstantaneousChargePerDelayGraph1.MaxExplosiveMass);
                Boolean axisInThousands = false;
                Boolean axisInHundreds = false;

                // Thousands takes priority, and hundreds is only tested when thousands is off.
                // With neither set, the ticks fall every 10.
                axisInThousands = (controlInstantaneousChargePerDelayGraph1.MaxExplosiveMassInThousands > 1);
                if (!axisInThousands)
                    axisInHundreds = (controlInstantaneousChargePerDelayGraph1.MaxExplosiveMassInHundreds > 1);

                using (Brush brush = new SolidBrush(Color.Black))
                {
                    int step = panelGraphRight.Width + 35 + 2;

                    e.Graphics.DrawLine(Pens.Black, new Point(step, 0), new Point(step, (int)(panelGraphBottom.ClientSize.Height / 2.0)));

                    Boolean flag2 = true;
                    long increment = (long)Math.Ceiling(controlInstantaneousChargePerDelayGraph1.MaxExplosiveMass);

                    // Holds the tick interval in mass units, not pixels; it is multiplied by
                    // scaleFactor to get the pixel step between ticks.
                    int pixelsBetweenMarkers = 1000;
                    if (!axisInThousands)
                    {
                        if (axisInHundreds) pixelsBetweenMarkers = 100;
                        else pixelsBetweenMarkers = 10;
                    }

                    // Ticks run from 0 while below the rounded-up maximum. With the example above
                    // and an interval of 100, labels 0, 100 and 200 are drawn 200 pixels apart.
                    for (long i = 0; i < (long)Math.Ceiling(controlInstantaneousChargePerDelayGraph1.MaxExplosiveMass); i += pixelsBetweenMarkers)
                    {
                        e.Graphics.DrawLine(Pens.Black, new Point(step, 0), new Point(step, (int)(panelGraphBottom.ClientSize.Height / 4)));

                        string drawString = i.ToString();

                        SizeF stringSizeActual = e.Graphics.MeasureString(drawString, panelGraphBottom.Font);

                        float numX = step;
                        float numY = (float)(panelGraphBottom.ClientSize.Height / 4.0f + 2);
                        e.Graphics.DrawString(drawString, panelGraphBottom.Font, brush, numX, numY);
                        // The pixel step is truncated to an int each time it is added.
                        step = step + (int)(pixelsBetweenMarkers * scaleFactor);
                        flag2 = !flag2;
                    }
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void controlInstantaneousChargePerDelayGraph1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a non-empty selection updates the status; clearing the selection blanks it.
            if (controlInstantaneousChargePerDelayGraph1.SelectedIndices.Count > 0)
            {
                // The lower end of the selected range is stored in the model even when it is
                // negative, so later zoom clicks reselect it.
                int selectedTime = controlInstantaneousChargePerDelayGraph1.SelectedTimeRangeMin;

                mInstantaneousChargePerDelay.SelectedTime = selectedTime;

                // Negative times skip firing and leave the status label unchanged.
                if (selectedTime >= 0) //will be less than 0 when first item (1ST) selected
                {
                    // Clears the model's fired holes before firing at the new time;
                    // FireHolesAtTime returns the hole count and passes the mass out.
                    mInstantaneousChargePerDelay.ClearFiredHoles();

                    double firingMass;
                    int holeCount = mInstantaneousChargePerDelay.FireHolesAtTime(selectedTime, out firingMass);
                    // Mass is rounded up. For example time 25, firing mass 123.2 and 3 holes give
                    // "25 ms     124 kg 3 " followed by the resource caption.
                    labelItemStatus.Text = selectedTime.ToString() + " ms     " + Math.Ceiling(firingMass).ToString("0") + " kg " + holeCount.ToString() + " " + BLASTPlanSystem.Properties.Resources.HolePerDelayHolesFiring;
                }
            }
            else
            {
                labelItemStatus.Text = "";
            }
        }

        private void controlInstantaneousChargePerDelayGraph1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Refresh repaints the form and its panels at once, so the scale and caption follow the
        /// new size. The graph is then invalidated so it redraws on its next paint.
        /// </summary>
        private void formHolesPerDelay_Resize(object sender, EventArgs e)
        {
            this.Refresh();
            this.controlInstantaneousChargePerDelayGraph1.Invalidate();
        }

        #endregion Methods

        #region Dispose
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are released only on an explicit Dispose; the base form is cleaned up in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion


        #region Designer generated code
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formInstantaneousChargePerDelay));
            this.panel1 = new System.Windows.Forms.Panel();
            this.controlInstantaneousChargePerDelayGraph1 = new BLASTPlanSystem.CustomControls.ControlInstantaneousChargePerDelayGraph();
            this.panelGraphRight = new System.Windows.Forms.Panel();
            this.panelGraphBottom = new System.Windows.Forms.Panel();
            this.buttonZoomOut = new System.Windows.Forms.Button();
            this.buttonZoomIn = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelItemStatus = new System.Windows.Forms.Label();
            this.labelWindowSize = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.controlInstantaneousChargePerDelayGraph1);
            this.panel1.Controls.Add(this.panelGraphRight);
            this.panel1.Controls.Add(this.panelGraphBottom);
            this.panel1.Name = "panel1";
            // 
            // controlInstantaneousChargePerDelayGraph1
            // 
            resources.ApplyResources(this.controlInstantaneousChargePerDelayGraph1, "controlInstantaneousChargePerDelayGraph1");
            this.controlInstantaneousChargePerDelayGraph1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controlInstantaneousChargePerDelayGraph1.FormattingEnabled = true;
            this.controlInstantaneousChargePerDelayGraph1.HPDItems = null;
            this.controlInstantaneousChargePerDelayGraph1.InstantaneousChargePerDelay = null;
            this.controlInstantaneousChargePerDelayGraph1.MaxExplosiveMass = 0D;
            this.controlInstantaneousChargePerDelayGraph1.MaxHolesCount = 0;
            this.controlInstantaneousChargePerDelayGraph1.Name = "controlInstantaneousChargePerDelayGraph1";
            this.controlInstantaneousChargePerDelayGraph1.SelectedIndexChanged += new System.EventHandler(this.controlInstantaneousChargePerDelayGraph1_SelectedIndexChanged);
            this.controlInstantaneousChargePerDelayGraph1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.controlInstantaneousChargePerDelayGraph1_KeyDown);
            // 
            // panelGraphRight
            // 
            resources.ApplyResources(this.panelGraphRight, "panelGraphRight");
            this.panelGraphRight.Name = "panelGraphRight";
            this.panelGraphRight.Paint += new System.Windows.Forms.PaintEventHandler(this.panelGraphRight_Paint);
            // 
            // panelGraphBottom
            // 
            resources.ApplyResources(this.panelGraphBottom, "panelGraphBottom");
            this.panelGraphBottom.Name = "panelGraphBottom";
            this.panelGraphBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.panelGraphBottom_Paint);
            // 
            // buttonZoomOut
            // 
            resources.ApplyResources(this.buttonZoomOut, "buttonZoomOut");
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.buttonZoomOut.UseVisualStyleBackColor = true;
            this.buttonZoomOut.Click += new System.EventHandler(this.buttonZoomOut_Click);
            // 
            // buttonZoomIn
            // 
            resources.ApplyResources(this.buttonZoomIn, "buttonZoomIn");
            this.buttonZoomIn.Name = "buttonZoomIn";
            this.buttonZoomIn.UseVisualStyleBackColor = true;
            this.buttonZoomIn.Click += new System.EventHandler(this.buttonZoomIn_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelItemStatus
            // 
            resources.ApplyResources(this.labelItemStatus, "labelItemStatus");
            this.labelItemStatus.Name = "labelItemStatus";
            // 
            // labelWindowSize
            // 
            resources.ApplyResources(this.labelWindowSize, "labelWindowSize");
            this.labelWindowSize.Name = "labelWindowSize";
            // 
            // formInstantaneousChargePerDelay
            // 
            this.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelWindowSize);
            this.Controls.Add(this.labelItemStatus);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonZoomOut);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonZoomIn);
            this.DockAreas = BLASTPlanControls.Docking.DockAreas.DockRight;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formInstantaneousChargePerDelay";
            this.TabText = "Instantaneous Charge";
            this.Resize += new System.EventHandler(this.formHolesPerDelay_Resize);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
