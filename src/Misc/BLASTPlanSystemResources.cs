/*
 * Exposes the application's resource manager and migrates saved user settings when the settings
 * flag says an upgrade is needed.
 */
namespace BLASTPlanSystem.Misc
{
    using System;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public static class BLASTPlanSystemResources
    {
        public static ResourceManager BLASTPlanSystemResourceManager
        {
            get
            {
                return BLASTPlanSystem.Properties.Resources.ResourceManager;
            }
        }

        /// <summary>
        /// Upgrade brings forward settings saved by an earlier application version; the flag is
        /// then cleared and saved so this runs only once. On failure the error is logged and the
        /// flag is still cleared, so a failed upgrade is not retried, and false is returned;
        /// otherwise true is returned, including when no upgrade was needed.
        /// </summary>
        public static bool UpgradeProperties()
        {
            if (BLASTPlanSystem.Properties.Settings.Default.UpgradeRequired)
            {
                try
                {
                    BLASTPlanSystem.Properties.Settings.Default.Upgrade();
                    BLASTPlanSystem.Properties.Settings.Default.UpgradeRequired = false;
                    BLASTPlanSystem.Properties.Settings.Default.Save();
                }
                catch (Exception ex)
                {
                    Log.Error("Failed to upgrade settings", ex);
                    BLASTPlanSystem.Properties.Settings.Default.UpgradeRequired = false;
                    BLASTPlanSystem.Properties.Settings.Default.Save();
                    return false;
                }
            }
            return true;
        }
    }
}
