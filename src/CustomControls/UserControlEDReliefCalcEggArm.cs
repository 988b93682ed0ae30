/*
 * Edits the relief value and reverse-timing flag of the active sub-object when it is an egg-arm
 * calculation. Showing an object loads its relief value, rounded to one decimal, into the numeric
 * editor. The Apply button, or a switch to another object after an in-range value was shown,
 * writes an edited value back and issues a contour relief-segment time update command. The check
 * box writes the master egg's reverse-timing flag at once.
 */
using System;
using System.Windows.Forms;

namespace BLASTPlanSystem.CustomControls
{
    public partial class UserControlEDReliefCalcEggArm : BLASTPlanSystem.CustomControls.UserControlEDReliefCalcBase
    {
        /// <summary>
        /// True only when the object's value fitted the editor range and was shown as is; it stops
        /// OnActiveObjectChanging from writing a clamped value back.
        /// </summary>
        private bool mReliefValueShown;

        public UserControlEDReliefCalcEggArm()
        {
            InitializeComponent();
        }

        protected override void OnActiveObjectChanged()
        {
            if (mActiveSubObject is DrawingObjects.bpEDCalcEggArm)
            {
                checkBoxReverseTiming.Checked =  (mActiveSubObject as DrawingObjects.bpEDCalcEggArm).MasterEgg.ReverseTiming;
                mReliefValueShown = false;
                try
                {
                    // Rounding to one decimal matches the editor's format, so 12.34 shows as 12.3.
                    // A value outside the range, such as 1200, is clamped to 1000 for display and
                    // the flag stays false. Any exception in this block is swallowed.
                    double val = Math.Round((mActiveSubObject as DrawingObjects.bpEDCalcEggArm).ReliefValue,1);
                    if (val >= (int)ultraNumericEditorReliefValue.MinValue && val <= (int)ultraNumericEditorReliefValue.MaxValue)
                    {
                        ultraNumericEditorReliefValue.Value = val;
                        mReliefValueShown = true;
                    }
                    else
                    {
                        ultraNumericEditorReliefValue.Value = Math.Max((int)ultraNumericEditorReliefValue.MinValue, Math.Min((int)ultraNumericEditorReliefValue.MaxValue, val));
                    }
                }
                catch
                {
                }
            }
        }

        protected override void OnActiveObjectChanging()
        {
            if (mActiveSubObject is DrawingObjects.bpEDCalcEggArm && mReliefValueShown)
            {
                ApplyReliefValue();
            }
        }

        private void ApplyReliefValue()
        {
            // The value is written and the update command issued only when the edited value
            // differs, so an unchanged value sends no command.
            if ((mActiveSubObject as DrawingObjects.bpEDCalcEggArm).ReliefValue != (double) ultraNumericEditorReliefValue.Value)
            {
                (mActiveSubObject as DrawingObjects.bpEDCalcEggArm).ReliefValue = (double) ultraNumericEditorReliefValue.Value;
                ControlCommandClicked(Analysis.classElectronicTimingCalculate.eEDTimingCommand.ContourUpdateControlReliefSegmentTime, null);
            }
        }

        private void buttonApplyReliefValue_Click(object sender, EventArgs e)
        {
            ApplyReliefValue();
        }

        private void ReliefValueClickOrEnter(object sender, EventArgs e)
        {
            // Selecting all on click or focus lets the user type over the whole value.
            ultraNumericEditorReliefValue.SelectAll();
        }

        private void checkBoxReverseTiming_CheckedChanged(object sender, EventArgs e)
        {
            (mActiveSubObject as DrawingObjects.bpEDCalcEggArm).MasterEgg.ReverseTiming = checkBoxReverseTiming.Checked;
        }
    }
}
