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
                    BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings = BLASTPlanSystem.Globals.GlobalSettingsManager.LoadGlobalSettings();
                    BLASTPlanSystem.Globals.GlobalDefines.LoadInstalledProductDefinitions();
                    BLASTPlanSystem.Globals.GlobalDefines.LoadInstalledQuickViewWindowKADIndexFiles();
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    if (BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DebugCount != 0)
                    {
                        System.Diagnostics.Trace.WriteLine("DebugCount is not zero = " + BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DebugCount.ToString());
                        System.Diagnostics.Trace.Flush();
                    }
                    Application.Run(new BLASTPlanSystem.Forms.formBLASTPlanMain());
            }
        }

    } // classMain
}//namespace
