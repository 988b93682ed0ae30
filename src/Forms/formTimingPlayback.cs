/*
 * Steps a timing position along a slider and writes it into the active document's playback
 * settings, redrawing the drawing at that point. SetTimingDetails loads the slider's range and
 * start position with its change handler detached, then stops playback. The timer, the step
 * buttons and the first/last buttons all move the position slider, and
 * colorSliderPosition_ValueChanged stores each new value, updates the label and redraws. The speed
 * slider sets the step size, and mProcessingTimer both blocks nested ticks and makes the value
 * handler skip its redraw while a tick runs.
 */
#region Using directives

using System;  
using System.Drawing;  
using System.Windows.Forms;  

using VectorDraw.Geometry;  
using VectorDraw.Serialize;  

#endregion

namespace BLASTPlanSystem.Forms
{
    public class formTimingPlayback : BLASTPlanSystem.Forms.formBaseAnalysisObjectForm
    {
        private Infragistics.Win.Misc.UltraButton buttonPlayPause;
        private System.Windows.Forms.Timer timerPlayback;
        private Infragistics.Win.Misc.UltraButton buttonPlayFirst;
        private Infragistics.Win.Misc.UltraButton buttonPlayLast;
        private System.Windows.Forms.Label label1_100; 
        private System.Windows.Forms.Label labelPosition;
        private BLASTPlanControls.ColorSlider colorSliderSpeed;
        private BLASTPlanControls.ColorSlider colorSliderPosition;
        private System.Windows.Forms.Label label1_50;
        private System.Windows.Forms.Label label1_10;
        private System.Windows.Forms.Label label1_5;
        private System.Windows.Forms.Label label1_1;
        private Infragistics.Win.Misc.UltraButton buttonPlayPrevious;
        private Infragistics.Win.Misc.UltraButton buttonPlayNext;

        /// <summary>
        /// True only while timerPlayback_Tick is running; any ValueChanged raised in that window
        /// skips the document redraw.
        /// </summary>
        private bool mProcessingTimer = false; 

        private System.ComponentModel.IContainer components = null;

        public formTimingPlayback()
        {
            // Set before InitializeComponent, so the base form has the playback type before any
            // control exists.
            base.mBaseObjectType = typeof(BLASTPlanSystem.Analysis.classPlayback);
            InitializeComponent();
        }

        public void SetTimingDetails(int timingMin, int timingMax, int currPos)
        {
            // Detached so that setting the range and position here writes no playback setting and
            // causes no redraw; the finally reattaches it even if an assignment throws.
            colorSliderPosition.ValueChanged -= new EventHandler(colorSliderPosition_ValueChanged);

            try
            {
                //stop the playback before we change 
                timerPlayback.Enabled = false;

                try
                {
                    colorSliderPosition.Maximum = timingMax;
                    colorSliderPosition.Minimum = timingMin;
                    colorSliderPosition.Value = currPos;
                }
                catch
                {
                    // If any of the three assignments above throws, the position falls back to
                    // timingMin; an exception from this line is not caught here.
                    colorSliderPosition.Value = timingMin;
                }
                
            }
            finally
            {
                colorSliderPosition.ValueChanged += new EventHandler(this.colorSliderPosition_ValueChanged);            
            }

            // The label is refreshed explicitly because the detached handler did not run while the
            // value changed.
            this.StopPlayback();
            this.RefreshTimingLabel();
        }

        public void StartPlayback()
        { 
            timerPlayback.Enabled = true;
            buttonPlayPause.Appearance.ImageBackground = global::BLASTPlanSystem.Properties.Resources.Button_Pause_32x32;  
        }

        public void StopPlayback()
        {
            try
            {
                buttonPlayPause.Appearance.ImageBackground = global::BLASTPlanSystem.Properties.Resources.Button_Play_32x32;   
                // The designer sets Interval to 1 ms, so each tick tries to advance the position
                // by one speed step.
                timerPlayback.Enabled = false;
            }
            catch
            {
            } 
        }

        private void colorSliderPosition_ValueChanged(object sender, EventArgs e)
        { 
            // This document setting is the shared position; the slider value is copied into it on
            // every change.
            Globals.ActiveDocumentSettings.DocumentSettings.Playback.CurrentTimingPosition = (int)colorSliderPosition.Value;
            RefreshTimingLabel();          
            
            //only repaint if we are not part of a larger processing loop via the timer 
            if (mProcessingTimer == false)
                Globals.ActiveDocumentSettings.DocumentSettings.Document.Redraw(false);
            
        }

        private void timerPlayback_Tick(object sender, EventArgs e)
        {            
            // A tick that arrives while the previous one is still running is dropped rather than
            // nested.
            if (mProcessingTimer == false)
            {
                try
                {
                    mProcessingTimer = true;

                    int speed = colorSliderSpeed.Value; 
                    // Example: Value 90, speed 10, Maximum 100 gives 100, which still fits; on the
                    // next tick 110 exceeds 100, so the value is clamped to 100 and playback
                    // stops.
                    if (colorSliderPosition.Value + speed <= colorSliderPosition.Maximum)
                    {
                        colorSliderPosition.Value += speed;
                    }
                    else
                    {
                        colorSliderPosition.Value = colorSliderPosition.Maximum;
                        StopPlayback();
                    } 
                }
                finally
                {
                    // Cleared in finally so a throwing handler cannot leave every later tick
                    // skipped.
                    mProcessingTimer = false;
                }
            }
        }
         
        private void buttonPlayPause_Click(object sender, EventArgs e)
        {
            if (timerPlayback.Enabled == true)
            { 
                StopPlayback();
            }
            else
            {
                StartPlayback();  
            }
            // Focus returns to the position slider after each press.
            this.colorSliderPosition.Focus();
        }

        private void buttonPlayFirst_Click(object sender, EventArgs e)
        {
            // The designer sets Minimum to -1 until SetTimingDetails replaces it.
            colorSliderPosition.Value = colorSliderPosition.Minimum;
            this.colorSliderPosition.Focus();
        }

        private void buttonPlayLast_Click(object sender, EventArgs e)
        {
            colorSliderPosition.Value = colorSliderPosition.Maximum;
            this.colorSliderPosition.Focus();
        }

        private void formTimingPlayback_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the panel stops the timer so it does not keep changing the position unseen.
            if (this.Visible == false)
                StopPlayback();
        }

        private void RefreshTimingLabel()
        {
            // Shows the position over the maximum, for example 250/1200ms; Refresh repaints the
            // label at once instead of waiting for the message loop.
            labelPosition.Text = colorSliderPosition.Value.ToString() + "/" + colorSliderPosition.Maximum.ToString() +"ms";
            labelPosition.Refresh(); 
        }

        private void label1_100Click(object sender, EventArgs e)
        {
            // The speed presets are Minimum (1 from the designer), 2, 10, 20 and Maximum, each
            // used as the step size.
            this.colorSliderSpeed.Value = colorSliderSpeed.Minimum;
        }

        private void label1_50_Click(object sender, EventArgs e)
        {
            this.colorSliderSpeed.Value = 2;
        }

        private void label1_10_Click(object sender, EventArgs e)
        {
            this.colorSliderSpeed.Value = 10;
        }

        private void label1_5_Click(object sender, EventArgs e)
        {
            this.colorSliderSpeed.Value = 20;
        }

        private void label1_1_Click(object sender, EventArgs e)
        {
            this.colorSliderSpeed.Value = colorSliderSpeed.Maximum;
        }

        private void formTimingPlayback_LocationChanged(object sender, EventArgs e)
        {

        }

        private void buttonPlayPrevious_Click(object sender, EventArgs e)
        {
            int speed = colorSliderSpeed.Value;
            // Example: Value 3, speed 10, Minimum -1 gives -7, below -1, so the position is
            // clamped to -1 and playback stops.
            if (colorSliderPosition.Value - speed >= colorSliderPosition.Minimum)
            {
                colorSliderPosition.Value -= speed; //means that we change which causes an automatic repaint
            }
            else
            {
                colorSliderPosition.Value = colorSliderPosition.Minimum;
                StopPlayback();
            }
        }

        private void buttonPlayNext_Click(object sender, EventArgs e)
        {
            int speed = colorSliderSpeed.Value;
            // Same stepping as a tick, but mProcessingTimer is false here, so the value handler
            // also redraws the document.
            if (colorSliderPosition.Value + speed <= colorSliderPosition.Maximum)
            {
                colorSliderPosition.Value += speed; //means that we change which causes an automatic repaint
            }
            else
            {
                colorSliderPosition.Value = colorSliderPosition.Maximum;
                StopPlayback();
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns timerPlayback, which was created with it, so the timer is disposed
            // here together with the container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formTimingPlayback));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.buttonPlayPause = new Infragistics.Win.Misc.UltraButton();
            this.timerPlayback = new System.Windows.Forms.Timer(this.components);
            this.buttonPlayFirst = new Infragistics.Win.Misc.UltraButton();
            this.buttonPlayLast = new Infragistics.Win.Misc.UltraButton();
            this.label1_100 = new System.Windows.Forms.Label();
            this.labelPosition = new System.Windows.Forms.Label(); 
            this.colorSliderPosition = new BLASTPlanControls.ColorSlider();
            this.colorSliderSpeed = new BLASTPlanControls.ColorSlider();
            this.label1_50 = new System.Windows.Forms.Label();
            this.label1_10 = new System.Windows.Forms.Label();
            this.label1_5 = new System.Windows.Forms.Label();
            this.label1_1 = new System.Windows.Forms.Label();
            this.buttonPlayPrevious = new Infragistics.Win.Misc.UltraButton();
            this.buttonPlayNext = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // buttonPlayPause
            // 
            resources.ApplyResources(this.buttonPlayPause, "buttonPlayPause");
            appearance5.ImageBackground = global::BLASTPlanSystem.Properties.Resources.Button_Play_32x32;
            appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "FontData|";
            this.buttonPlayPause.Appearance = appearance5;
            this.buttonPlayPause.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.buttonPlayPause.ImageSize = new System.Drawing.Size(48, 48);
            this.buttonPlayPause.Name = "buttonPlayPause";
            this.buttonPlayPause.ShapeImage = global::BLASTPlanSystem.Properties.Resources.Button_Play_32x32;
            this.buttonPlayPause.ShowFocusRect = false;
            this.buttonPlayPause.Click += new System.EventHandler(this.buttonPlayPause_Click);
            // 
            // timerPlayback
            // 
            this.timerPlayback.Interval = 1;
            this.timerPlayback.Tick += new System.EventHandler(this.timerPlayback_Tick);
            // 
            // buttonPlayFirst
            // 
            resources.ApplyResources(this.buttonPlayFirst, "buttonPlayFirst");
            appearance3.ImageBackground = global::BLASTPlanSystem.Properties.Resources.Button_First_24x24;
            appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "FontData|";
            this.buttonPlayFirst.Appearance = appearance3;
            this.buttonPlayFirst.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.buttonPlayFirst.ImageSize = new System.Drawing.Size(48, 48);
            this.buttonPlayFirst.Name = "buttonPlayFirst";
            this.buttonPlayFirst.ShapeImage = global::BLASTPlanSystem.Properties.Resources.Button_First_24x24;
            this.buttonPlayFirst.ShowFocusRect = false;
            this.buttonPlayFirst.Click += new System.EventHandler(this.buttonPlayFirst_Click);
            // 
            // buttonPlayLast
            // 
            resources.ApplyResources(this.buttonPlayLast, "buttonPlayLast");
            appearance4.ImageBackground = global::BLASTPlanSystem.Properties.Resources.Button_Last_24x24;
            appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "FontData|";
            this.buttonPlayLast.Appearance = appearance4;
            this.buttonPlayLast.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.buttonPlayLast.ImageSize = new System.Drawing.Size(48, 48);
            this.buttonPlayLast.Name = "buttonPlayLast";
            this.buttonPlayLast.ShapeImage = global::BLASTPlanSystem.Properties.Resources.Button_Last_24x24;
            this.buttonPlayLast.ShowFocusRect = false;
            this.buttonPlayLast.Click += new System.EventHandler(this.buttonPlayLast_Click);
            // 
            // label1_100
            // 
            resources.ApplyResources(this.label1_100, "label1_100");
            this.label1_100.ForeColor = System.Drawing.Color.White;
            this.label1_100.Name = "label1_100";
            this.label1_100.Click += new System.EventHandler(this.label1_100Click);
            // 
            // labelPosition
            // 
            resources.ApplyResources(this.labelPosition, "labelPosition");
            this.labelPosition.ForeColor = System.Drawing.Color.White;
            this.labelPosition.Name = "labelPosition";
            // 
            // colorSliderPosition
            // 
            resources.ApplyResources(this.colorSliderPosition, "colorSliderPosition");
            this.colorSliderPosition.BackColor = System.Drawing.Color.Transparent;
            this.colorSliderPosition.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.colorSliderPosition.DrawFocusRectangle = false;
            this.colorSliderPosition.LargeChange = ((uint)(5u));
            this.colorSliderPosition.Minimum = -1;
            this.colorSliderPosition.MouseWheelScrollAllowed = false;
            this.colorSliderPosition.Name = "colorSliderPosition";
            this.colorSliderPosition.SmallChange = ((uint)(1u));
            this.colorSliderPosition.ThumbRoundRectSize = new System.Drawing.Size(4, 4);
            this.colorSliderPosition.ThumbSize = 5;
            this.colorSliderPosition.Value = 0;
            this.colorSliderPosition.ValueChanged += new System.EventHandler(this.colorSliderPosition_ValueChanged);
            // 
            // colorSliderSpeed
            // 
            resources.ApplyResources(this.colorSliderSpeed, "colorSliderSpeed");
            this.colorSliderSpeed.BackColor = System.Drawing.Color.Transparent;
            this.colorSliderSpeed.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.colorSliderSpeed.DrawFocusRectangle = false;
            this.colorSliderSpeed.LargeChange = ((uint)(5u));
            this.colorSliderSpeed.Minimum = 1;
            this.colorSliderSpeed.MouseWheelScrollAllowed = false;
            this.colorSliderSpeed.Name = "colorSliderSpeed";
            this.colorSliderSpeed.SmallChange = ((uint)(1u));
            this.colorSliderSpeed.ThumbRoundRectSize = new System.Drawing.Size(4, 4);
            this.colorSliderSpeed.ThumbSize = 5;
            this.colorSliderSpeed.Value = 1;
            // 
            // label1_50
            // 
            resources.ApplyResources(this.label1_50, "label1_50");
            this.label1_50.ForeColor = System.Drawing.Color.White;
            this.label1_50.Name = "label1_50";
            this.label1_50.Click += new System.EventHandler(this.label1_50_Click);
            // 
            // label1_10
            // 
            resources.ApplyResources(this.label1_10, "label1_10");
            this.label1_10.ForeColor = System.Drawing.Color.White;
            this.label1_10.Name = "label1_10";
            this.label1_10.Click += new System.EventHandler(this.label1_10_Click);
            // 
            // label1_5
            // 
            resources.ApplyResources(this.label1_5, "label1_5");
            this.label1_5.ForeColor = System.Drawing.Color.White;
            this.label1_5.Name = "label1_5";
            this.label1_5.Click += new System.EventHandler(this.label1_5_Click);
            // 
            // label1_1
            // 
            resources.ApplyResources(this.label1_1, "label1_1");
            this.label1_1.ForeColor = System.Drawing.Color.White;
            this.label1_1.Name = "label1_1";
            this.label1_1.Click += new System.EventHandler(this.label1_1_Click);
            // 
            // buttonPlayPrevious
            // 
            resources.ApplyResources(this.buttonPlayPrevious, "buttonPlayPrevious");
            appearance2.ImageBackground = global::BLASTPlanSystem.Properties.Resources.Button_Rewind_24x24;
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.buttonPlayPrevious.Appearance = appearance2;
            this.buttonPlayPrevious.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.buttonPlayPrevious.ImageSize = new System.Drawing.Size(48, 48);
            this.buttonPlayPrevious.Name = "buttonPlayPrevious";
            this.buttonPlayPrevious.ShapeImage = global::BLASTPlanSystem.Properties.Resources.Button_Rewind_24x24;
            this.buttonPlayPrevious.ShowFocusRect = false;
            this.buttonPlayPrevious.Click += new System.EventHandler(this.buttonPlayPrevious_Click);
            // 
            // buttonPlayNext
            // 
            resources.ApplyResources(this.buttonPlayNext, "buttonPlayNext");
            appearance1.ImageBackground = global::BLASTPlanSystem.Properties.Resources.Button_Fast_Forward_24x24;
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.buttonPlayNext.Appearance = appearance1;
            this.buttonPlayNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.buttonPlayNext.ImageSize = new System.Drawing.Size(48, 48);
            this.buttonPlayNext.Name = "buttonPlayNext";
            this.buttonPlayNext.ShapeImage = global::BLASTPlanSystem.Properties.Resources.Button_Fast_Forward_24x24;
            this.buttonPlayNext.ShowFocusRect = false;
            this.buttonPlayNext.Click += new System.EventHandler(this.buttonPlayNext_Click);
            // 
            // formTimingPlayback
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.buttonPlayNext);
            this.Controls.Add(this.buttonPlayPrevious);
            this.Controls.Add(this.label1_1);
            this.Controls.Add(this.label1_5);
            this.Controls.Add(this.label1_10);
            this.Controls.Add(this.label1_50);
            this.Controls.Add(this.colorSliderPosition);
            this.Controls.Add(this.colorSliderSpeed);
            this.Controls.Add(this.labelPosition);
            this.Controls.Add(this.label1_100);
            this.Controls.Add(this.buttonPlayLast);
            this.Controls.Add(this.buttonPlayFirst);
            this.Controls.Add(this.buttonPlayPause);
            this.DockAreas = BLASTPlanControls.Docking.DockAreas.DockBottom;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MinimizeBox = false;
            this.Name = "formTimingPlayback";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TabText = "Simulación de Detonación";
            this.LocationChanged += new System.EventHandler(this.formTimingPlayback_LocationChanged);
            this.VisibleChanged += new System.EventHandler(this.formTimingPlayback_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
