/*
 * Application entry point: after single-instance initialisation succeeds, it sets the language,
 * shows the splash and runs the basic main form.
 */
using System;
using System.Windows.Forms;

namespace BLASTPlanSystem
{
    static class classMain
    {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            if (BLASTPlanSystem.Misc.SingleInstanceApplicationManager<System.Diagnostics.Process>.InitialiseApplication())
            {
                    BLASTPlanSystem.Startup.classProgramStartup.SetLanguage();
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    string fileNameForStartup;
                    bool csvImport;
                    BLASTPlanSystem.Forms.formStartupSplashPanel splashPanel = new BLASTPlanSystem.Forms.formStartupSplashPanel();
                    splashPanel.Show();
                    // The main form runs only if system startup succeeds; this call supplies the
                    // startup file name and the CSV import flag.
                    if (BLASTPlanSystem.Startup.classProgramStartup.DoSystemStartup(BLASTPlanSystem.Globals.GlobalDefines.eOEMVersion.None, splashPanel, new BLASTPlanSystem.Forms.formAbout(), out fileNameForStartup, out csvImport))
                    {
                        Application.Run(new BLASTPlanSystem.Forms.formBLASTPlanMain_Basic(fileNameForStartup, csvImport));
                    }
            }
        }

    } // classMain
}//namespace
