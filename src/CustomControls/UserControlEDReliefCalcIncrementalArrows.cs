/*
 * Provides a panel for editing incremental timing arrows. It copies the active
 * bpEDCalcIncrementalTimingArrows object's last-used increment and its four preset values into a
 * spin box and four buttons, and sends commands through the base class's ControlCommandClicked.
 * Clicking a preset copies it into the spin box, whose ValueChanged handler sends
 * IncrementalTimingValueChange and stores the value back on the object; pressing Enter or leaving
 * the box sends it again. The two draw buttons send add-single or add-auto commands carrying the
 * current increment. Each preset's context menu opens a dialog that rewrites that preset and its
 * caption.
 */
using System;
using System.Windows.Forms;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;

namespace BLASTPlanSystem.CustomControls
{
    public partial class UserControlEDReliefCalcIncrementalArrows : UserControlEDReliefCalcBase
    {
        public UserControlEDReliefCalcIncrementalArrows()
        {
            InitializeComponent();
            // The images are set after InitializeComponent so that they replace whatever the
            // resource file applied to these buttons.
            buttonAddIncrementArrow.Image = Properties.Resources.DrawIncrementArrowSingle.ToBitmap();
            buttonAutoIncrementalArrow.Image = Properties.Resources.DrawIncrementArrowMultiple.ToBitmap();
        }

        /// <summary>
        /// Refreshes the controls only when the new active object is the incremental-arrows type;
        /// any other object leaves the controls showing their previous values.
        /// </summary>
        protected override void OnActiveObjectChanged()
        {
            if (mActiveMainObject is bpEDCalcIncrementalTimingArrows)
            {
                try
                {
                    // Setting Value raises ValueChanged when the number differs, so this step also
                    // sends the increment command and writes it back. A stored value outside
                    // -10000..10000 throws, and the empty catch then skips the button captions
                    // below.
                    numericUpDownDefaultIncrement.Value = (decimal)(mActiveMainObject as bpEDCalcIncrementalTimingArrows).LastUsedIncrementValue;

                    buttonIncrementValue1.Text = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton1Value.ToString() + " ms";
                    buttonIncrementValue2.Text = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton2Value.ToString() + " ms";
                    buttonIncrementValue3.Text = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton3Value.ToString() + " ms";
                    buttonIncrementValue4.Text = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton4Value.ToString() + " ms";
                }
                catch { }
            }
        }

        private void buttonAddIncrementArrow_Click(object sender, EventArgs e)
        {
            // The cast to int drops any fractional part of the spin box value, so 12.7 is sent as
            // 12.
            ControlCommandClicked(classElectronicTimingCalculate.eEDTimingCommand.IncrementalArrowsAddSingle, (int)numericUpDownDefaultIncrement.Value);
        }

        private void buttonAutoIncrementalArrow_Click(object sender, EventArgs e)
        {
            ControlCommandClicked(classElectronicTimingCalculate.eEDTimingCommand.IncrementalArrowsAddAuto, (int)numericUpDownDefaultIncrement.Value);
        }

        private void numericUpDownDefaultIncrement_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter resends the current value even when it has not changed, because ValueChanged
            // alone would not fire in that case.
            if (e.KeyChar == (char)Keys.Enter)
            { 
                numericUpDownDefaultIncrement_ValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Sends the command before storing LastUsedIncrementValue. If the active object is not the
        /// incremental type, the as-cast yields null and the store throws; the empty catch swallows
        /// this after the command has already gone out.
        /// </summary>
        private void numericUpDownDefaultIncrement_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int newValue = (int)numericUpDownDefaultIncrement.Value;

                ControlCommandClicked(classElectronicTimingCalculate.eEDTimingCommand.IncrementalTimingValueChange, newValue);

                (mActiveMainObject as bpEDCalcIncrementalTimingArrows).LastUsedIncrementValue = newValue;
            }
            catch { }
        }

        /// <summary>
        /// Leaving the box commits a typed value that has not yet raised ValueChanged; an unchanged
        /// value is simply sent again.
        /// </summary>
        private void numericUpDownDefaultIncrement_Leave(object sender, EventArgs e)
        {
            numericUpDownDefaultIncrement_ValueChanged(this, new EventArgs());
        }

        /// <summary>
        /// Shared by all four context-menu handlers; any button other than the four presets is
        /// ignored.
        /// </summary>
        private void ChangeButtonTiming(Button button)
        {
            if (button == buttonIncrementValue1 || button == buttonIncrementValue2 || button == buttonIncrementValue3 || button == buttonIncrementValue4)
            {
                int oldValue = 0;

                if (button == buttonIncrementValue1) oldValue = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton1Value;
                if (button == buttonIncrementValue2) oldValue = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton2Value;
                if (button == buttonIncrementValue3) oldValue = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton3Value;
                if (button == buttonIncrementValue4) oldValue = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton4Value;

                using (formIncrementalTimingArrowsChangeButtonValue frmChange = new formIncrementalTimingArrowsChangeButtonValue(oldValue))
                {
                    // Cancelling the dialog leaves both the stored preset and the caption
                    // unchanged. The using block disposes the dialog either way.
                    if (frmChange.ShowDialog() == DialogResult.OK)
                    {
                        if (button == buttonIncrementValue1) (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton1Value = frmChange.Value;
                        if (button == buttonIncrementValue2) (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton2Value = frmChange.Value;
                        if (button == buttonIncrementValue3) (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton3Value = frmChange.Value;
                        if (button == buttonIncrementValue4) (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton4Value = frmChange.Value;

                        button.Text = frmChange.Value.ToString() + " ms";
                    }
                }

            }
        }
        private void buttonIncrementValue1_Click(object sender, EventArgs e)
        {
            // Assigning a preset goes through numericUpDownDefaultIncrement_ValueChanged, which
            // sends the command and stores it as the last-used value. For example, a 25 preset
            // sets the box to 25 and sends 25.
            numericUpDownDefaultIncrement.Value = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton1Value;
        }

        private void buttonIncrementValue2_Click(object sender, EventArgs e)
        {
            numericUpDownDefaultIncrement.Value = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton2Value;
        }

        private void buttonIncrementValue3_Click(object sender, EventArgs e)
        {
            numericUpDownDefaultIncrement.Value = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton3Value;
        }

        private void buttonIncrementValue4_Click(object sender, EventArgs e)
        {
            numericUpDownDefaultIncrement.Value = (mActiveMainObject as bpEDCalcIncrementalTimingArrows).IncrementButton4Value;
        }


        /// <summary>
        /// Each context-menu item edits only its own button's preset.
        /// </summary>
        private void toolStripMenuItemChangeTimingValueButton1_Click(object sender, EventArgs e)
        {
            ChangeButtonTiming(buttonIncrementValue1);
        }

        private void toolStripMenuItemChangeTimingValueButton2_Click(object sender, EventArgs e)
        {
            ChangeButtonTiming(buttonIncrementValue2);
        }

        private void toolStripMenuItemChangeTimingValueButton3_Click(object sender, EventArgs e)
        {
            ChangeButtonTiming(buttonIncrementValue3);
        }

        private void toolStripMenuItemChangeTimingValueButton4_Click(object sender, EventArgs e)
        {
            ChangeButtonTiming(buttonIncrementValue4);
        }
    }

}
