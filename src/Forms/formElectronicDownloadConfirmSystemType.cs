using System;
using System.Windows.Forms;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Asked before each timing download: shows the blasting system the plan is about to go to, so the
    /// user confirms (OK) or stops (Cancel) before anything is sent.
    /// </summary>
    public partial class formElectronicDownloadConfirmSystemType : Form
    {
        public formElectronicDownloadConfirmSystemType(GlobalDefines.eElectronicDetonatorType detonatorType, GlobalDefines.eDBSystemType dbSystemType)
        {
            InitializeComponent();

            string systemName = detonatorType.ToString();
            switch (detonatorType)
            {
                case GlobalDefines.eElectronicDetonatorType.TeldaRia:
                    systemName += " " + GlobalDefines.DB_SYSTEM_NAMES[(int)dbSystemType];
                    if (dbSystemType == GlobalDefines.eDBSystemType.Standard)
                    {
                        pictureBoxSystem.Image = Properties.Resources.SplashDownloadToTeldaRia600;
                    }
                    else
                    {
                        pictureBoxSystem.Image = Properties.Resources.SplashDownloadToTeldaRiaSynchro600;
                    }
                    break;
                case GlobalDefines.eElectronicDetonatorType.ZenneVia:
                    pictureBoxSystem.Image = Properties.Resources.SplashDownloadToZenneVia600;
                    break;
                case GlobalDefines.eElectronicDetonatorType.Galmevo:
                    pictureBoxSystem.Image = Properties.Resources.SplashDownloadToGalmevo600;
                    break;
                case GlobalDefines.eElectronicDetonatorType.Quaronex:
                    pictureBoxSystem.Image = Properties.Resources.SplashDownloadToQuaronex600;
                    break;
            }
            labelSystem.Text = systemName;
        }
    }
}
