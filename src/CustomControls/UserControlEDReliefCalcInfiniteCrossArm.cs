/*
 * Lets the user edit the relief value of an infinite cross-arm sub-object through a numeric
 * editor. When a new sub-object is assigned, the base setter calls OnActiveObjectChanging first,
 * which writes any pending edit back to the outgoing object, and then OnActiveObjectChanged, which
 * loads the incoming object's value into the editor.
 */
using System;
using System.Windows.Forms;


using BLASTPlanSystem.Analysis;

namespace BLASTPlanSystem.CustomControls
{
    public partial class UserControlEDReliefCalcInfiniteCrossArm : UserControlEDReliefCalcBase
    {

        /// <summary>
        /// Value last loaded into or applied from the editor. NaN compares unequal to everything,
        /// so after a failed load any editor value counts as changed.
        /// </summary>
        private double mShownReliefValue = double.NaN;

        #region Event handlers




        #endregion

        protected override void OnActiveObjectChanged()
        {
            if (mActiveSubObject is DrawingObjects.bpEDCalcInfiniteCrossArm)
            {
                mShownReliefValue = double.NaN;
                try
                {
                    // Rounded to one decimal to match the editor's format, e.g. 12.34 becomes
                    // 12.3.
                    double ReliefValue = Math.Round((mActiveSubObject as DrawingObjects.bpEDCalcInfiniteCrossArm).ReliefValue, 1);
                    // A value outside -1000..1000 is skipped, so the editor keeps its previous
                    // value, and that value is recorded as shown.
                    if (ReliefValue >= (int)ultraNumericEditorReliefValue.MinValue
                        && ReliefValue <= (int)ultraNumericEditorReliefValue.MaxValue)
                    {
                        ultraNumericEditorReliefValue.Value = ReliefValue;
                    }
                    mShownReliefValue = (double)ultraNumericEditorReliefValue.Value;
                }
                catch { }
            }
        }

        protected override void OnActiveObjectChanging()
        {
            if (mActiveSubObject is DrawingObjects.bpEDCalcInfiniteCrossArm)
            {
                ApplyReliefValue();
            }   
        }

        private void ApplyReliefValue()
        {
            // Writes back only when the editor differs from both the object and the last shown
            // value, so an untouched, out-of-range value is not pushed onto the object.
            if ((mActiveSubObject as DrawingObjects.bpEDCalcInfiniteCrossArm).ReliefValue != (double)ultraNumericEditorReliefValue.Value
                && (double)ultraNumericEditorReliefValue.Value != mShownReliefValue)
            {
                (mActiveSubObject as DrawingObjects.bpEDCalcInfiniteCrossArm).ReliefValue = (double)ultraNumericEditorReliefValue.Value;
                mShownReliefValue = (double)ultraNumericEditorReliefValue.Value;
                ControlCommandClicked(classElectronicTimingCalculate.eEDTimingCommand.ContourUpdateControlReliefSegmentTime, null);
            }
        }

        private void buttonApplyReliefValue_Click(object sender, EventArgs e)
        {
            ApplyReliefValue();
        }

        private void ReliefValueClickOrEnter(object sender, EventArgs e)
        {
            // Selecting all lets typing replace the whole value.
            ultraNumericEditorReliefValue.SelectAll();
        }


    }
}
