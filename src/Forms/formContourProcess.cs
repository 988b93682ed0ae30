using System;
using System.Windows.Forms;
using BLASTPlanSystem.Analysis;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Progress dialog that runs the contour or relief calculation of the grid it is given. The grid
    /// closes the dialog itself when it has finished (OK) or found nothing to do (Ignore).
    /// </summary>
    public partial class formContourProcess : Form
    {
        private classContourAndReliefCalculate mGrid = null;

        public formContourProcess(classContourAndReliefCalculate grid)
        {
            InitializeComponent();
            mGrid = grid;
            mGrid.ContourProcessForm = this;
        }

        private void formContourProcess_Shown(object sender, EventArgs e)
        {
            // Started once the dialog is up, so the grid can set the title, own its messages and close it.
            timerGridCalcMonitor.Enabled = true;
            mGrid.StartProcessing();
        }

        private void timerGridCalcMonitor_Tick(object sender, EventArgs e)
        {
            mGrid.CheckProcessTimer();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            timerGridCalcMonitor.Enabled = false;
            mGrid.CancelProcessing();
        }
    }
}
