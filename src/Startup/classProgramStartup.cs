/*
 * Runs application startup from command-line arguments. SetLanguage picks the UI and formatting
 * culture from language switches and is meant to run first. DoSystemStartup then initialises
 * exception handling and global settings, registers the about and splash forms, and parses the
 * command line through ProcessCmdLineArgs for a start file and the CSV import flag. It validates
 * the license, runs the startup wizard, loads datasets and the default charge standard. Each stage
 * can set systemStart to false, which skips the later stages and clears the saved global settings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Manager;
using BLASTPlanSystem.Misc;
using System.Reflection;
using BLASTPlanSystem.Licensing;
using Infragistics.Win;
using BLASTPlanSystem.ChargeStandard;
using Infragistics.Win.UltraWinEditors;
using System.Threading;
using System.Globalization;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Startup
{
    public class classProgramStartup
    {
        /// <summary>
        /// Scans every argument after the executable path, so when several language switches are
        /// given the last one wins: "/ESLANG /ENLANG" ends in en-AU.
        /// </summary>
        public static void SetLanguage()
        {
            //must be first 
            string[] asCmdArgs = Environment.GetCommandLineArgs();
            // Records whether any switch matched, so the en-AU default below does not overwrite a
            // chosen culture.
            bool lbcSet = false;
            if (asCmdArgs.Length > 1)
            {
                List<string> sFilenames = new List<string>();
                //process other args
                for (int k = 1; k < asCmdArgs.Length; k++)
                {

                    if (asCmdArgs[k].StartsWith("/"))
                    {
                        // The third argument makes the match case-insensitive, so "/eslang" also
                        // selects Spanish.
                        if (string.Compare(asCmdArgs[k], "/ESLANG", true) == 0)
                        {
                            // Both cultures are set: Application.CurrentCulture drives number and
                            // date formatting, and the thread UI culture drives resource lookup.
                            System.Windows.Forms.Application.CurrentCulture = new CultureInfo("es-ES"); ;
                            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
                            lbcSet = true;
                        }
                        if (string.Compare(asCmdArgs[k], "/ENLANG", true) == 0)
                        {
                            System.Windows.Forms.Application.CurrentCulture = new CultureInfo("en-AU"); ;
                            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-AU");
                            lbcSet = true;
                        }
                    }
                }//for 
            }
            if (!lbcSet)
            {
                //set it to default en-AU
                System.Windows.Forms.Application.CurrentCulture = new CultureInfo("en-AU"); ;
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-AU");
            }

        }


        /// <summary>
        /// Returns true only when every stage passes; on false the caller should not continue.
        /// fileNameForStartup and csvImport come straight from ProcessCmdLineArgs.
        /// </summary>
        public static bool DoSystemStartup(GlobalDefines.eOEMVersion oem, formStartupSplashPanel startupSplashPanel, Form aboutForm, out string fileNameForStartup, out bool csvImport)
        {
            //init values out
            fileNameForStartup = string.Empty;

            //setup exception handler
            GenericExceptionHandler.Initialise();


            //check for upgrade
            bool isUpgrade = false;
            // An upgrade counts only when the UpgradeRequired setting is true and the running
            // assembly reports one of the two listed versions; any other version leaves isUpgrade
            // false.
            if (Properties.Settings.Default.UpgradeRequired)
            {
                string product;
                string company;
                string building;
                string version;

                classHelperFunctions.GetAssemblyAttributes(Assembly.GetExecutingAssembly(), out product, out company, out building, out version);

                if (version == "1.0.31.0" || version == "1.0.32.0")
                {
                    isUpgrade = true;
                }
            }

            // A failed settings upgrade only shows a message; startup carries on.
            if (!BLASTPlanSystemResources.UpgradeProperties())
            {
                MessageBox.Show(Properties.Resources.SettingsUpgradeFailedMsg, Properties.Resources.UpgradeError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            //load and initialise the global settings
            //if we have an upgrade we reset the previous position and dock layout to make sure we dont lose any controls
            bool globalSettingLoaded = GlobalSettingsManager.Initialise();
            // This runs after Initialise, so the loaded layout strings are the ones blanked.
            if (isUpgrade)
            {
                GlobalSettingsManager.GlobalSettings.MainFormLayout = string.Empty;
                GlobalSettingsManager.GlobalSettings.DockLayout = string.Empty;
            }
            // The OEM passed by the caller replaces any stored value, and the detonator switch
            // below reads it back.
            GlobalSettingsManager.GlobalSettings.OEMVersion = oem;

            //set the about form
            AboutFormManager.AboutForm = aboutForm;

            //set the splash screen form
            StartupSplashScreenManager.SplashForm = startupSplashPanel;

            // ProcessCmdLineArgs always returns true, so systemStart is true on entry to the
            // license stage.
            bool systemStart = ProcessCmdLineArgs(out fileNameForStartup,out csvImport);

            if (systemStart)
            {
                //validate license - also sets licensed elements
                LicenseSystem.Initialise();

                eLicenseCheckReturn lbcResult = LicenseSystem.Validate();
                // Any result other than OK is reported. Startup continues only for a non-USB
                // license whose re-licensing dialog succeeds.
                if (lbcResult != eLicenseCheckReturn.OK)
                {
                    MessageBox.Show(LicenseSystem.GetLicenseFailureMessage(lbcResult), Properties.Resources.LicensingLicenseInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    //see if we need to reload the license - If broken usb no need to reload
                    if (LicenseSystem.IsUSB || !formReLicenseSystem.ReLicenseSystem())
                    {
                        systemStart = false;
                    }
                }


                //make sure we have any default electronic detonator type set
                //required for backwards compat. The setting can be overridded in the StartupWizard
                if (systemStart && globalSettingLoaded)
                {
                    // This runs only when the license passed and settings loaded. Each named OEM
                    // maps to its own detonator type, and any other OEM value maps to Other.
                    switch (GlobalSettingsManager.GlobalSettings.OEMVersion)
                    {
                        case GlobalDefines.eOEMVersion.ZenneVia:
                            GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.ZenneVia;
                            break;
                        case GlobalDefines.eOEMVersion.Galmevo:
                            GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.Galmevo;
                            break;
                        case GlobalDefines.eOEMVersion.TeldaRia:
                            GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.TeldaRia;
                            break;
                        case GlobalDefines.eOEMVersion.Quaronex:
                            GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.Quaronex;
                            break;
                        default:
                            GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.Other;
                            break;
                    }

                    // Anything but OK from the wizard, such as a cancel, stops startup.
                    using (formStartupWizard startupwizard = new formStartupWizard())
                    {
                        if (startupwizard.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            systemStart = false;
                        }
                    }
                }
            }

            //load all config data
            if (systemStart)
            {
                // Datasets load only after the license and wizard stages have passed.
                GlobalDataSets.InitialiseDatasets();

                //we need this check as it will be licensed and off on US version
                if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                {
                    //check if default electronic product exists - if not ask user to select
                    bool startOpertaion = true;

                    // Looks up the product by its range, type and product ids; null means the
                    // configured default hole product is missing from the product data.
                    if (GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductRangeId, GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductTypeId, GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductId) == null)
                    {
                        startOpertaion = false;
                        MessageBox.Show(Properties.Resources.StartupNoDefaultElectronicProductSet);
                        // If the user cancels this dialog, startOpertaion stays false and startup
                        // fails below.
                        using (formProductSelect dlg = new formProductSelect(true, "", "", "", null, false))
                        {
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductRangeId = dlg.ProductRangeId;
                                GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductTypeId = dlg.ProductTypeId;
                                GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductId = dlg.ProductId;
                                startOpertaion = true;
                            }
                        }
                    }

                    // The default charge standard loads only once a valid default product is
                    // known.
                    if (startOpertaion)
                    {
                        //-- Always load the default charge standard 
                        ChargeStandardGlobals.LoadDefaultChargeStandardGlobalDataSets();
                    }
                    else
                    {
                        systemStart = false;
                    }
                }
                else
                {
                    //-- With no e dets the type must be surface nonelectric
                    GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType = GlobalDefines.eDocumentType.SurfaceNonElectric;
                }
            }

            //check if we need to clear the global settings
            if (systemStart == false && globalSettingLoaded == true)
            {
                // A failed start, such as a bad license, a cancelled wizard or no default product,
                // clears and saves the global settings. If the settings never loaded, nothing is
                // cleared.
                GlobalSettingsManager.ClearGlobalSettingsAndSave();
            }

            return systemStart;

        }

        //this function processes the command line sent to the application
        //notify any messages from command line
        private static bool ProcessCmdLineArgs(out string fileNameForStartup, out bool csv)
        {
            // Nothing sets valid to false, so this method always returns true.
            bool valid = true;

            // Reset on every start, so memory display is on only when /MEMDISPLAY is passed in
            // this run.
            GlobalSettingsManager.GlobalSettings.DisplayMemoryUsage = false;
            csv = false;

            //get the command line args
            string[] arrCmdArgs = Environment.GetCommandLineArgs();

            if (arrCmdArgs.Length > 1)
            {
                List<string> files = new List<string>();
                string fileName = string.Empty;

                // Arguments without a slash are joined with a space to rebuild a path split across
                // arguments, and each switch ends the current name. For "C:\My", "Plans\a.bpf",
                // "/MEMDISPLAY", the name becomes "C:\My Plans\a.bpf", kept if that file exists.
                for (int i = 1; i < arrCmdArgs.Length; i++)
                {
                    if (arrCmdArgs[i].StartsWith("/"))
                    {
                        //store the file name
                        if (fileName != string.Empty)
                        {
                            // Names that do not match an existing file are dropped silently.
                            if (System.IO.File.Exists(fileName.Trim()))
                            {
                                files.Add(fileName.Trim());
                            }
                        }
                        fileName = string.Empty;

                        // Matching is case-insensitive. Unrecognised switches are ignored, though
                        // they still end the current file name.
                        if (string.Compare(arrCmdArgs[i], "/MEMDISPLAY", true) == 0)
                        {
                            GlobalSettingsManager.GlobalSettings.DisplayMemoryUsage = true;
                        }
                        else if (string.Compare(arrCmdArgs[i], "/RESETDISPLAY", true) == 0)
                        {
                            GlobalSettingsManager.GlobalSettings.MainFormLayout = string.Empty;
                            GlobalSettingsManager.GlobalSettings.DockLayout = string.Empty;
                        }
                        else if (string.Compare(arrCmdArgs[i], "/IMPORTDRILLCSV", true) == 0)
                        {
                            csv = true;
                        }
                    }
                    else
                    {
                        // The trailing space is removed by Trim before any existence check on the
                        // collected name.
                        fileName += arrCmdArgs[i] + " ";
                    }

                }

                //pick up any last file name
                if (fileName != string.Empty)
                {
                    if (System.IO.File.Exists(fileName.Trim()))
                    {
                        files.Add(fileName.Trim());
                    }
                }

                // Only the first existing file is used; later ones are ignored.
                if (files.Count > 0)
                {
                    //BlastPlanSystem dont support multiple file start. Maybe sometime. If anyone asks...
                    fileName = files[0].Trim();
                }

                //try file as it may appear in the "" entriy we got from cmd line
                if (System.IO.File.Exists(fileName))
                {
                    // Final check: if no collected file exists, the caller gets an empty string.
                    fileNameForStartup = fileName;
                }
                else
                {
                    fileNameForStartup = string.Empty;
                }
            }
            else
            {
                // With no arguments beyond the executable, there is no start file and csv stays
                // false.
                fileNameForStartup = string.Empty;
            }
            return valid;
        }



    }
}
