/*
 * The panel shown while the program starts: product name and version from the program's assembly.
 * StartupSplashScreenManager shows and hides it; while it is up, timerMinUpTime keeps it painted.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Forms
{
    public partial class formStartupSplashPanel : Form
    {
        public formStartupSplashPanel()
        {
            InitializeComponent();

            string product;
            string description;
            string copyright;
            string version;
            classHelperFunctions.GetAssemblyAttributes(Assembly.GetExecutingAssembly(), out product, out description, out copyright, out version);
            labelProduct.Text = product;
            labelVersion.Text = string.Format(labelVersion.Text, version);
        }

        private void timerMinUpTime_Tick(object sender, EventArgs e)
        {
            this.Refresh();
        }
    }
}
