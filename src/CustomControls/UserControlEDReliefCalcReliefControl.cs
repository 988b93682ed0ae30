/*
 * Edits the relief value of the selected contour relief segment through a numeric box that takes 0
 * to 1000 with one decimal. When the selection changes, the segment's value is loaded and marked
 * as shown. Just before the next selection change, and when the apply button is pressed, a value
 * that differs is written back and a relief-segment time update command is issued. The swap button
 * only issues a direction-swap command.
 */
using System;
using System.Windows.Forms;

using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.CustomControls
{
    public partial class UserControlEDReliefCalcReliefControl : UserControlEDReliefCalcBase
    {
        /// <summary>
        /// True only after a segment's value was loaded into the editor, so OnActiveObjectChanging
        /// never writes the editor's leftover value onto a segment that never displayed it.
        /// </summary>
        private bool mReliefValueShown;

        public UserControlEDReliefCalcReliefControl()
        {
            InitializeComponent();
        }

        protected override void OnActiveObjectChanged()
        {
            // try and set local value from currently selected ReliefSegment
            mReliefValueShown = false;
            if (mActiveSubObject is bpEDCalcContourLineReliefSegment)
            {
                try
                {
                    // The value is rounded to one decimal to match the editor's mask; a value
                    // outside the editor's range, or any exception here, leaves mReliefValueShown
                    // false.
                    double val = Math.Round((mActiveSubObject as bpEDCalcContourLineReliefSegment).ReliefValue, 1);
                    if (val >= (int)ultraNumericEditorReliefValue.MinValue && val <= (int)ultraNumericEditorReliefValue.MaxValue)
                    {
                        ultraNumericEditorReliefValue.Value = val;
                        mReliefValueShown = true;
                    }
                }
                catch
                {
                }
            }
        }

        protected override void OnActiveObjectChanging()
        {
            // if set value changed, apply new value to currently selected ReliefSegment
            if (mActiveSubObject is bpEDCalcContourLineReliefSegment && mReliefValueShown)
            {
                ApplyReliefValue();
            }
        }

        private void ApplyReliefValue()
        {
            // Comparing the rounded segment value skips the write and recalculation when only
            // hidden digits differ, e.g. a stored 12.34 and a shown 12.3 count as equal.
            if (Math.Round((mActiveSubObject as bpEDCalcContourLineReliefSegment).ReliefValue, 1) != (double)ultraNumericEditorReliefValue.Value)
            {
                (mActiveSubObject as bpEDCalcContourLineReliefSegment).ReliefValue = (double)ultraNumericEditorReliefValue.Value;
                ControlCommandClicked(classElectronicTimingCalculate.eEDTimingCommand.ContourUpdateControlReliefSegmentTime, null);
            }
        }

        private void buttonApplyReliefValue_Click(object sender, EventArgs e)
        {
            ApplyReliefValue();
        }

        private void buttonSwapReliefDirection_Click(object sender, EventArgs e)
        {
            ControlCommandClicked(classElectronicTimingCalculate.eEDTimingCommand.ContourSwapReliefDirection, null);
        }

        private void OnEnterOrMouseClick(object sender, EventArgs e)
        {
            // Selecting all text on entry or click lets a typed number replace the old one instead
            // of being inserted into it.
            ultraNumericEditorReliefValue.SelectAll();
        }
    }
}
