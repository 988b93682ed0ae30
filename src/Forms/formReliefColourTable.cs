/*
 * Docked tool panel that edits the relief colour settings held in a bpDocumentSettings object and
 * redraws that document after each change. SetReliefDetails must run first: it stores the
 * settings, loads the two gradient colours, fills the colour type list, selects the stored type
 * and builds one button per relief band. Every later edit (a new type, a gradient end colour, or a
 * band colour picked through a button) is written into the settings. The edit then asks the grid
 * to rebuild its colour array, rebuilds the buttons from that array, and updates and redraws the
 * document. A close by the user is cancelled and triggers a relief recalculation instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Menus;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Dialogs;


namespace BLASTPlanSystem.Forms
{
    public partial class formReliefColourTable : formToolWindow
    {
        /// <summary>
        /// Working copies of the custom gradient's start and end colours, shown by the two colour
        /// combo boxes and sharing mColourPalette; the ValueChanged handlers copy picked colours
        /// into them.
        /// </summary>
        private vdColor mGradientColorStart = null;
        private vdColor mGradientColorEnd = null;
        private vdPalette mColourPalette = new vdPalette();

        /// <summary>
        /// Set by SetReliefDetails; the handlers read it without a null check, so that method must
        /// run before the panel is used.
        /// </summary>
        private bpDocumentSettings mDocSettings = null;

        #region Constructors & Destructors
        public formReliefColourTable()
        {
            InitializeComponent();

            // Green and red are shown until SetReliefDetails overwrites both colours from the
            // settings. The gradient ValueChanged handlers act only when UserDefinedGradient is
            // selected, and the type list is still empty here.
            mGradientColorStart = new VectorDraw.Professional.vdObjects.vdColor(Color.Green);
            mGradientColorStart.Palette = mColourPalette;

            mGradientColorEnd = new VectorDraw.Professional.vdObjects.vdColor(Color.Red);
            mGradientColorEnd.Palette = mColourPalette;

            this.comboBoxVdColorCustomGradientStart.Value = mGradientColorStart;
            this.comboBoxVdColorCustomGradientEnd.Value = mGradientColorEnd;

        }

        #endregion

        #region Public Methods
        public void SetReliefDetails(bpDocumentSettings docSettings)
        {
            mDocSettings = docSettings;

            // Settings hold colours as ARGB integers; the held vdColor objects are updated from
            // them and then reassigned to the combo boxes so they show the loaded values.
            mGradientColorStart.FromSystemColor(Color.FromArgb(docSettings.ReliefCustomGradientColourStart));
            mGradientColorEnd.FromSystemColor(Color.FromArgb(docSettings.ReliefCustomGradientColourEnd));

            this.comboBoxVdColorCustomGradientStart.Value = mGradientColorStart;
            this.comboBoxVdColorCustomGradientEnd.Value = mGradientColorEnd;
            
            //Populate the colour method type combo box from the definition array
            this.comboBoxColourSetType.Items.Clear();
            // The list order must match eReliefColourType, because the selected index is cast
            // straight to that enum throughout this class.
            for (int idx = 0; idx < classContourAndReliefCalculate.RELIEF_COLOUR_TYPE_NAME.Length; idx++)
            {
                this.comboBoxColourSetType.Items.Add(classContourAndReliefCalculate.RELIEF_COLOUR_TYPE_NAME[idx]);
            }

            // A stored type past the end of the list falls back to the first entry; with five
            // names, a stored value of 7 selects index 0. Setting SelectedIndex can raise
            // comboBoxColourSetType_SelectedIndexChanged, which writes the type back to the
            // settings.
            if ((int)(docSettings.ReliefColourType) < this.comboBoxColourSetType.Items.Count)
            {
                this.comboBoxColourSetType.SelectedIndex = (int)(docSettings.ReliefColourType);
            }
            else
            {
                this.comboBoxColourSetType.SelectedIndex = 0;
            }


            // Called directly so the buttons and visibility are rebuilt even if the selection did
            // not raise its change event.
            SetColourIndexButtons();

            SetDisplayVisibleItems();
        }
        #endregion

        #region Private or Protected Methods
        private void SetColourIndexButtons()
        {
            //Remove any current child controls
            int ctrlCount = this.flowLayoutPanelColourIndexes.Controls.Count - 1;
            // Removal runs from the last index down, so each RemoveAt leaves the lower indices
            // valid until the panel is empty.
            for (; ctrlCount >= 0; ctrlCount--)
            {
                Control oldCtrl = this.flowLayoutPanelColourIndexes.Controls[ctrlCount];
                this.flowLayoutPanelColourIndexes.Controls.RemoveAt(ctrlCount);
                oldCtrl.Dispose();
            }
            // Unit suffix for the band limits: ms/m for metric documents, ms/ft for any other unit
            // setting.
            string qty = "ms/m";
            if (mDocSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
            {
                qty = "ms/m";
            }
            else
            {
                qty = "ms/ft";
            }
            
            //Add new buttons
            for (int idx = 0; idx < mDocSettings.ContourOrReliefGrid.ReliefCount; idx++)
            {
                Button butt = new Button();
                butt.Width = 0x5a;
                butt.Height = 27;
                // The band index is kept as a string and parsed back in ColourIndexButton_Click to
                // pick the custom colour slot.
                butt.Tag = idx.ToString();
                // Painted from ReliefColourArray, not from ReliefCustomColourArray, which the
                // click handler writes.
                butt.BackColor = Color.FromArgb(mDocSettings.ReliefColourArray[idx]);

                // For these two gridding methods every band is an upper limit with one decimal:
                // 12.34 gives "< 12.3 ms/m". Other methods use whole numbers and make the last
                // band open-ended: limits 5, 10 and 15 in feet give "< 5 ms/ft", "< 10 ms/ft" and
                // ">= 15 ms/ft".
                if (mDocSettings.ContourOrReliefGrid.GriddingMethod == classContourAndReliefCalculate.eContourGriddingMethod.Precision 
                    || mDocSettings.ContourOrReliefGrid.GriddingMethod == classContourAndReliefCalculate.eContourGriddingMethod.Standard)
                {
                    butt.Text = string.Format("< {0} {1}", mDocSettings.ContourOrReliefGrid.ReliefValues[idx].Value.ToString("###0.0"), qty);
                }
                else
                {
                    if (idx < mDocSettings.ContourOrReliefGrid.ReliefCount - 1)
                    {
                        butt.Text = string.Format("< {0} {1}", mDocSettings.ContourOrReliefGrid.ReliefValues[idx].Value.ToString("###0"), qty);
                    }
                    else
                    {
                        butt.Text = string.Format(">= {0} {1}", mDocSettings.ContourOrReliefGrid.ReliefValues[idx].Value.ToString("###0"), qty);
                    }
                }
                
                butt.FlatStyle = FlatStyle.Flat;
                butt.Margin = new Padding(0);
                // Setting Parent adds the button to the flow panel, which lays the buttons out in
                // band order; zero margin keeps them touching.
                butt.Parent = this.flowLayoutPanelColourIndexes;

                // Bands can be clicked only under the user-defined fixed colour type.
                butt.Enabled = (this.comboBoxColourSetType.SelectedIndex == (int)classContourAndReliefCalculate.eReliefColourType.UserDefinedFixed);

                butt.Click += ColourIndexButton_Click;
            }
        }

        

        private void ColourIndexButton_Click(object sender, EventArgs e)
        {
            if (this.comboBoxColourSetType.SelectedIndex == (int)classContourAndReliefCalculate.eReliefColourType.UserDefinedFixed)
            {
                if (sender is Button)
                {
                    Button butt = sender as Button;
                    int ind = int.Parse((string)butt.Tag);


                    //Get a VectorDraw color from the swf color
                    VectorDraw.Professional.vdObjects.vdColor clr = new VectorDraw.Professional.vdObjects.vdColor(butt.BackColor);
                    // clr gets its own palette. The dialog is handed clr, and the chosen colour is
                    // read back from it after OK.
                    clr.Palette = new vdPalette();


                    using (frmColor frm = new frmColor(clr, true))
                    {
                        frm.StartPosition = FormStartPosition.CenterScreen;

                        // Cancelling the dialog leaves the settings and buttons untouched.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // Only the custom slot is written; InitialiseReliefColourArray runs
                            // before the buttons are rebuilt, so they are painted from the
                            // refreshed array.
                            mDocSettings.ReliefCustomColourArray[ind] = clr.SystemColor.ToArgb();

                            mDocSettings.ContourOrReliefGrid.InitialiseReliefColourArray();



                            //Set the buttons - as a check
                            SetColourIndexButtons();


                            mDocSettings.Document.Update();

                            mDocSettings.Document.Redraw(true);

                        }
                    }
                }
            }
        }

        private void SetDisplayVisibleItems()
        {
            // Preset types hide every custom control, the gradient type shows its two pickers and
            // labels, and the fixed type shows only its label; any other index, such as -1 with
            // nothing selected, leaves visibility as it was.
            switch ((classContourAndReliefCalculate.eReliefColourType)this.comboBoxColourSetType.SelectedIndex)
            {
                case classContourAndReliefCalculate.eReliefColourType.GradientBlueYellow:
                case classContourAndReliefCalculate.eReliefColourType.GradientGreenRed:
                case classContourAndReliefCalculate.eReliefColourType.FixedRainbow7:
                case classContourAndReliefCalculate.eReliefColourType.FixedBlueGreenOrangeRedWhite5:

                    this.comboBoxVdColorCustomGradientStart.Visible = false;
                    this.comboBoxVdColorCustomGradientEnd.Visible = false;
                    this.labelCustomGradientStart.Visible = false;
                    this.labelCustomGradientEnd.Visible = false;
                    this.labelCustomFixedColour.Visible = false;
                    

                    break;
                case classContourAndReliefCalculate.eReliefColourType.UserDefinedGradient:

                    this.comboBoxVdColorCustomGradientStart.Visible = true;
                    this.comboBoxVdColorCustomGradientEnd.Visible = true;
                    this.labelCustomGradientStart.Visible = true;
                    this.labelCustomGradientEnd.Visible = true;
                    this.labelCustomFixedColour.Visible = false;
                    
                    break;
                case classContourAndReliefCalculate.eReliefColourType.UserDefinedFixed:

                    this.comboBoxVdColorCustomGradientStart.Visible = false;
                    this.comboBoxVdColorCustomGradientEnd.Visible = false;
                    this.labelCustomGradientStart.Visible = false;
                    this.labelCustomGradientEnd.Visible = false;
                    this.labelCustomFixedColour.Visible = true;

                    break;
            }

        }
        #endregion

        #region Events
        private void formReliefColourTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled, so the panel object stays alive to be shown
            // again; other close reasons proceed.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;

                // Relief is recalculated only while the main form has an active document window.
                if (BLASTPlanMenuController.MenuSystem.MainForm.ActiveMdiChild != null)
                {
                    ExtraCommands.CalculateRelief(mDocSettings.Document);
                }
            }
        }

        private void comboBoxColourSetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDisplayVisibleItems();

            switch ((classContourAndReliefCalculate.eReliefColourType)this.comboBoxColourSetType.SelectedIndex)
            {
                case classContourAndReliefCalculate.eReliefColourType.GradientBlueYellow:
                case classContourAndReliefCalculate.eReliefColourType.GradientGreenRed:
                case classContourAndReliefCalculate.eReliefColourType.FixedRainbow7:
                case classContourAndReliefCalculate.eReliefColourType.FixedBlueGreenOrangeRedWhite5:

                    this.comboBoxVdColorCustomGradientStart.Visible = false;
                    this.comboBoxVdColorCustomGradientEnd.Visible = false;
                    this.labelCustomGradientStart.Visible = false;
                    this.labelCustomGradientEnd.Visible = false;
                    this.labelCustomFixedColour.Visible = false;


                    break;
                case classContourAndReliefCalculate.eReliefColourType.UserDefinedGradient:

                    this.comboBoxVdColorCustomGradientStart.Visible = true;
                    this.comboBoxVdColorCustomGradientEnd.Visible = true;
                    this.labelCustomGradientStart.Visible = true;
                    this.labelCustomGradientEnd.Visible = true;
                    this.labelCustomFixedColour.Visible = false;

                    break;
                case classContourAndReliefCalculate.eReliefColourType.UserDefinedFixed:

                    this.comboBoxVdColorCustomGradientStart.Visible = false;
                    this.comboBoxVdColorCustomGradientEnd.Visible = false;
                    this.labelCustomGradientStart.Visible = false;
                    this.labelCustomGradientEnd.Visible = false;
                    this.labelCustomFixedColour.Visible = true;

                    break;
            }

            // The index is stored as the document's colour type, which relies on the list order
            // matching eReliefColourType.
            mDocSettings.ReliefColourType = (classContourAndReliefCalculate.eReliefColourType)this.comboBoxColourSetType.SelectedIndex;

            // Without a grid, only the type is stored and nothing is redrawn.
            if (mDocSettings.ContourOrReliefGrid != null)
            {
                mDocSettings.ContourOrReliefGrid.InitialiseReliefColourArray();

                //Set the buttons - as a check
                SetColourIndexButtons();

                mDocSettings.Document.Update();

                mDocSettings.Document.Redraw(true);
            }
        }

        private void comboBoxVdColorCustomGradientStart_ValueChanged(object sender, EventArgs e)
        {
            // Picker changes are copied into the settings only while the custom gradient type is
            // selected.
            if (this.comboBoxColourSetType.SelectedIndex == (int)classContourAndReliefCalculate.eReliefColourType.UserDefinedGradient)
            {
                // The picked colour is copied into the held instance rather than replacing it,
                // then stored in the settings as an ARGB integer.
                mGradientColorStart.CopyFrom((vdColor)this.comboBoxVdColorCustomGradientStart.Value);
                mDocSettings.ReliefCustomGradientColourStart = mGradientColorStart.SystemColor.ToArgb();
                mDocSettings.ContourOrReliefGrid.InitialiseReliefColourArray();

                //Set the buttons - as a check
                SetColourIndexButtons();

                mDocSettings.Document.Update();

                mDocSettings.Document.Redraw(true);
            }
        }

        /// <summary>
        /// Same steps as the start handler, for the gradient's end colour.
        /// </summary>
        private void comboBoxVdColorCustomGradientEnd_ValueChanged(object sender, EventArgs e)
        {
            if (this.comboBoxColourSetType.SelectedIndex == (int)classContourAndReliefCalculate.eReliefColourType.UserDefinedGradient)
            {
                mGradientColorEnd.CopyFrom((vdColor)this.comboBoxVdColorCustomGradientEnd.Value);
                mDocSettings.ReliefCustomGradientColourEnd = mGradientColorEnd.SystemColor.ToArgb();
                mDocSettings.ContourOrReliefGrid.InitialiseReliefColourArray();

                //Set the buttons - as a check
                SetColourIndexButtons();

                mDocSettings.Document.Update();

                mDocSettings.Document.Redraw(true);
            }
        }
        #endregion



    }


}
