/*
 * Catches the exceptions nothing else handled (on the user interface thread and on other threads),
 * writes them to the log and shows them in formExceptionOccurred, where the user can go on or quit.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Manager
{
    public static class GenericExceptionHandler
    {
        /// <summary>
        /// Installs the handlers; called first thing in the system start.
        /// </summary>
        public static void Initialise()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(OnThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
        }

        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowException(e.Exception);
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ShowException(e.ExceptionObject as Exception ?? new Exception(Convert.ToString(e.ExceptionObject)));
        }

        private static void ShowException(Exception ex)
        {
            Log.Error("Unhandled exception", ex);
            using (formExceptionOccurred form = new formExceptionOccurred(ex))
            {
                form.ShowDialog();
            }
        }
    }
}
