/*
 * Shows a decks-per-delay analysis result in a docked tool window. SetHolesPerDelayDetails stores
 * the analysis object and hands it to the graph control; it must run before any zoom click or
 * graph selection, because those handlers use mDecksPerDelay without a null check. The zoom
 * buttons change ZoomLevel on that shared object, pass it back to the graph and restore the
 * selected time. Two side panels paint the axes: a vertical milliseconds caption and numbered
 * ticks under the graph. Selecting in the graph stores the time on the analysis object, marks the
 * holes firing then and reports how many there are.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.CustomControls;
using Vdraw = VectorDraw.Geometry;


namespace BLASTPlanSystem.Forms
{
	#region Hole Per Delay Form
	//----------------------------------------------
	//	formDecksPerDelay (Formulário)
	//----------------------------------------------
	//	Interface responsável pela apresentação do
	//resultado de uma análise de Holes por Delay.
	public class formDecksPerDelay : BLASTPlanSystem.Forms.formBaseAnalysisObjectForm
	{
		#region Constructors and Destructors

		public formDecksPerDelay()
		{
			mBaseObjectType = typeof(classDecksPerDelay);
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region User Methods

		/// <summary>
		/// Setting the range minimum and maximum both to SelectedTime reselects a single time
		/// rather than a span.
		/// </summary>
		public void SetHolesPerDelayDetails(classDecksPerDelay holesPerDelay)
		{
			mDecksPerDelay = holesPerDelay;
			controlHolesPerDelayGraph1.HolesPerDelay = mDecksPerDelay;
			controlHolesPerDelayGraph1.SetSelectedTimeRange(mDecksPerDelay.SelectedTime,
				mDecksPerDelay.SelectedTime);
			labelWindowSize.Text = mDecksPerDelay.FiringWindow.ToString() + " " +
				BLASTPlanSystem.Properties.Resources.HolePerDelaymsWindow;
		}
		#endregion

		#region User Events

		private void buttonZoomOut_Click(object sender, EventArgs e)
		{
			// Halves the zoom but never goes below 1.5625. For example, 2.0 becomes 1.0 and is
			// clamped to 1.5625; at 1.5625 the click does nothing.
			if (mDecksPerDelay.ZoomLevel > 1.5625)
			{
				mDecksPerDelay.ZoomLevel /= 2;
				if (mDecksPerDelay.ZoomLevel < 1.5625)
					mDecksPerDelay.ZoomLevel = 1.5625;

				// Reassigns the same object to the graph and then restores the selection, the same
				// sequence SetHolesPerDelayDetails uses.
				controlHolesPerDelayGraph1.HolesPerDelay = mDecksPerDelay;
				controlHolesPerDelayGraph1.SetSelectedTimeRange(mDecksPerDelay.SelectedTime,
					mDecksPerDelay.SelectedTime);
			}
		}

		private void buttonZoomIn_Click(object sender, EventArgs e)
		{
			// Doubles the zoom, capped at 100. Six doublings take 1.5625 exactly to 100; from 75
			// the result of 150 is clamped to 100.
			if (mDecksPerDelay.ZoomLevel < 100.0)
			{
				mDecksPerDelay.ZoomLevel *= 2;
				if (mDecksPerDelay.ZoomLevel > 100.0)
					mDecksPerDelay.ZoomLevel = 100.0;

				controlHolesPerDelayGraph1.HolesPerDelay = mDecksPerDelay;
				controlHolesPerDelayGraph1.SetSelectedTimeRange(mDecksPerDelay.SelectedTime,
					mDecksPerDelay.SelectedTime);
			}
		}

		private void panelGraphRight_Paint(object sender, PaintEventArgs e)
		{
			string nameStr = BLASTPlanSystem.Properties.Resources.MillisecondsString;
			Brush brush = new SolidBrush(Color.Black);
			StringFormat strFormat = new StringFormat(StringFormatFlags.DirectionVertical);

			try
			{

				SizeF strSize = e.Graphics.MeasureString(nameStr, this.panelGraphRight.Font);
				// With vertical text the measured height is the drawn width, so Height centres the
				// caption on X and Width centres it on Y.
				float strPosition_X = (int)(this.panelGraphRight.ClientSize.Width/ 2.0 - strSize.Height / 2.0);
				float strPosition_Y = (int)(this.panelGraphRight.ClientSize.Height/ 2.0 - strSize.Width / 2.0);

				e.Graphics.DrawString(nameStr, this.panelGraphRight.Font, brush,
					strPosition_X, strPosition_Y, strFormat);
			}
			finally
			{
				brush.Dispose();
				strFormat.Dispose();
			}
		}

		private void panelGraphBottom_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawLine(Pens.Black,
				new Point(0, 0), new Point(ClientRectangle.Width, 0));

			if (controlHolesPerDelayGraph1 != null  && controlHolesPerDelayGraph1.Items.Count > 0)
			{
				// Tick spacing uses integer division of the graph width, less 4 and a 35-pixel
				// margin, by MaxHolesCount. For example, a width of 339 with 30 counts gives 300 /
				// 30 = 10.
				int itemWidth = (controlHolesPerDelayGraph1.ClientSize.Width - 4 -
					35) / controlHolesPerDelayGraph1.MaxHolesCount;

				Brush brush = new SolidBrush(Color.Black);

				try
				{
                    // The first tick sits past the right panel's width plus the same 35 margin
                    // plus 2 and is drawn to half the panel height. The count ticks that follow
                    // reach only a quarter of the height.
                    int itemPosition_X = (this.panelGraphRight.Width +
                        35 + 2);
                    e.Graphics.DrawLine(Pens.Black,
                        new Point(itemPosition_X, 0),
                        new Point(itemPosition_X, (int)(this.panelGraphBottom.ClientSize.Height / 2.0)));

                    itemPosition_X += itemWidth;
					bool showValue = true;

					for (int i = 0; i < controlHolesPerDelayGraph1.MaxHolesCount; i++)
					{
						e.Graphics.DrawLine(Pens.Black,
							new Point(itemPosition_X, 0),
							new Point(itemPosition_X, (int)(this.panelGraphBottom.ClientSize.Height / 4.0)));

						// Up to 30 counts, every tick gets a label. Above 30, showValue starts
						// true and flips each pass, so only 1, 3, 5 and so on are labelled.
						if (controlHolesPerDelayGraph1.MaxHolesCount <= 30 ||
							(controlHolesPerDelayGraph1.MaxHolesCount > 30 && showValue == true))
						{
							string nameStr = (i+1).ToString();
							SizeF strSize = e.Graphics.MeasureString(nameStr, this.panelGraphBottom.Font);
							// Each label is centred in the cell that ends at its tick: the cell
							// starts at X - itemWidth, so its centre is X - itemWidth/2.
							float strPosition_X = itemPosition_X - itemWidth +
								itemWidth/2.0f - strSize.Width/2.0f;
							float strPosition_Y = this.panelGraphBottom.ClientSize.Height/4.0f + 2;

							e.Graphics.DrawString(nameStr, this.panelGraphBottom.Font, brush,
								strPosition_X, strPosition_Y);
						}
						itemPosition_X += itemWidth;
                        showValue = !showValue;
					}
				}
				finally
				{
					brush.Dispose();
				}
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void controlHolesPerDelayGraph1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedTime is stored even when negative, but holes are fired and the status text
			// is updated only for a time of 0 or more.
			if(controlHolesPerDelayGraph1.SelectedIndices.Count > 0)
			{
				int selectedTime = controlHolesPerDelayGraph1.SelectedTimeRangeMin;
				mDecksPerDelay.SelectedTime = selectedTime;

				if (selectedTime >= 0)
				{
					// Clearing first leaves only the holes at the new time marked.
					mDecksPerDelay.ClearFiredHoles();
					int selectedHolesCount = mDecksPerDelay.FireHolesAtTime(selectedTime);

					labelItemStatus.Text = selectedTime.ToString() + " ms     " +
						selectedHolesCount.ToString() + " " +
						BLASTPlanSystem.Properties.Resources.HolePerDelayHolesFiring;
				}
			}
			else
				labelItemStatus.Text = "";
		}

		private void controlHolesPerDelayGraph1_KeyDown(object sender, KeyEventArgs e)
		{

		}

		/// <summary>
		/// Refresh repaints the form and its child panels, so both axis panels redraw against the
		/// new size.
		/// </summary>
		private void formHolesPerDelay_Resize(object sender, EventArgs e)
		{
			this.Refresh();
			controlHolesPerDelayGraph1.Invalidate();
		}

		#endregion

		#region Components Designer

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formDecksPerDelay));
			this.panel1 = new System.Windows.Forms.Panel();
			this.controlHolesPerDelayGraph1 = new BLASTPlanSystem.CustomControls.ControlDecksPerDelayGraph();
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
			this.panel1.Controls.Add(this.controlHolesPerDelayGraph1);
			this.panel1.Controls.Add(this.panelGraphRight);
			this.panel1.Controls.Add(this.panelGraphBottom);
			this.panel1.Name = "panel1";
			// 
			// controlHolesPerDelayGraph1
			// 
			resources.ApplyResources(this.controlHolesPerDelayGraph1, "controlHolesPerDelayGraph1");
			this.controlHolesPerDelayGraph1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.controlHolesPerDelayGraph1.FormattingEnabled = true;
			this.controlHolesPerDelayGraph1.HolesPerDelay = null;
			this.controlHolesPerDelayGraph1.HPDItems = null;
			this.controlHolesPerDelayGraph1.MaxHolesCount = 0;
			this.controlHolesPerDelayGraph1.Name = "controlHolesPerDelayGraph1";
			this.controlHolesPerDelayGraph1.SelectedIndexChanged += new System.EventHandler(this.controlHolesPerDelayGraph1_SelectedIndexChanged);
			this.controlHolesPerDelayGraph1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.controlHolesPerDelayGraph1_KeyDown);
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
			// formDecksPerDelay
			// 
			this.BackColor = System.Drawing.Color.Gainsboro;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelWindowSize);
			this.Controls.Add(this.labelItemStatus);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonZoomIn);
			this.Controls.Add(this.buttonZoomOut);
			this.Controls.Add(this.panel1);
			this.DockAreas = BLASTPlanControls.Docking.DockAreas.DockRight;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "formDecksPerDelay";
			this.TabText = "Decks por Espera";
			this.Resize += new System.EventHandler(this.formHolesPerDelay_Resize);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region User Attributes

		private const int ITEM_HEIGHT_MAX = 16;
		private const int ITEM_HEIGHT_MIN = 1;

		//Attributes
		private Panel panel1;
		private Panel panelGraphRight;
		private Panel panelGraphBottom;
		private Button buttonZoomIn;
		private Button buttonZoomOut;
		private Button buttonClose;
		private Label labelItemStatus;
		private ControlDecksPerDelayGraph controlHolesPerDelayGraph1;
		private Label labelWindowSize;
		/// <summary>
		/// Stays null until SetHolesPerDelayDetails runs. The graph holds the same object, and the
		/// zoom level and selected time are kept on it.
		/// </summary>
		private classDecksPerDelay mDecksPerDelay = null;

		#endregion
	}

	#endregion

}
