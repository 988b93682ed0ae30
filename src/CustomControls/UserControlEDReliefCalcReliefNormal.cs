/*
 * Panel with two buttons that raise contour timing commands through ControlCommandClicked; the
 * controlling-relief button flags the active sub object before it raises its command.
 */
using System;
using System.Windows.Forms;

namespace BLASTPlanSystem.CustomControls
{
    public partial class UserControlEDReliefCalcReliefNormal : UserControlEDReliefCalcBase
    {
        public UserControlEDReliefCalcReliefNormal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ActiveSubObject must be a relief segment here, because otherwise the as cast yields null
        /// and the assignment throws.
        /// </summary>
        private void buttonSetAsControllingRelief_Click(object sender, EventArgs e)
        {
            (ActiveSubObject as BLASTPlanSystem.DrawingObjects.bpEDCalcContourLineReliefSegment).IsControllingRelief = true;

            this.ControlCommandClicked(BLASTPlanSystem.Analysis.classElectronicTimingCalculate.eEDTimingCommand.ContourSetAsControllingReliefSegment, null);

        }

        private void buttonSwapReliefDirection_Click(object sender, EventArgs e)
        {
            this.ControlCommandClicked(BLASTPlanSystem.Analysis.classElectronicTimingCalculate.eEDTimingCommand.ContourSwapReliefDirection, null);
        }

    }
}
