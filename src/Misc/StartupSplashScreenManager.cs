/*
 * Keeps one static reference to the startup splash form and shows or hides it; SplashForm must be
 * assigned before ShowStartupSplashPanel, and HideStartupSplashPanel stops its timer and waits
 * until it is hidden.
 */
using System.Windows.Forms;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Misc
{
    /// <summary>
    /// This class is used to keep a handle onto the startup splash screen.
    /// </summary>
    public static class StartupSplashScreenManager
    {
        static formStartupSplashPanel mSplashForm = null;
        static int mMinUpTime = 0;

        public static formStartupSplashPanel SplashForm
        {
            get { return mSplashForm; }
            set { mSplashForm = value; }
        }
        public static void ShowStartupSplashPanel(int minUpTime)
        {
            mMinUpTime = minUpTime;

            // When memory usage display is on, the form is not shown here, yet its minimum-up-time
            // timer is still started below.
            if (GlobalSettingsManager.GlobalSettings.DisplayMemoryUsage == false)
            {
                // show image quickly .. then continue!
                mSplashForm.Show();
            }
            mSplashForm.timerMinUpTime.Enabled = true;

            // Pumps pending messages so the form can paint before startup work continues on this
            // thread.
            Application.DoEvents();
        }

        public static void HideStartupSplashPanel()
        {
            if (mSplashForm != null)
            {
                mSplashForm.timerMinUpTime.Enabled = false;
                mSplashForm.Hide();
                // Keeps pumping messages until the form reports it is no longer visible.
                while (mSplashForm.Visible == true)
                {
                    Application.DoEvents();
                }
            }
        }
    }
}
