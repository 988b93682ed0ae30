/*
 * Writes messages to the Windows Application event log under a fixed source, and builds text
 * reports of exception chains and of the machine environment. The static constructor registers the
 * source if needed and opens the log once. If any step fails the log stays null and every write
 * method does nothing. ExceptionTrace and SystemInformation only return strings and write nothing
 * themselves.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Net;
using System.Security.Principal;
using System.Reflection;

namespace BLASTPlanSystem.Misc
{
    class Log
    {
        #region Static Stuff
        public const string EVENT_LOG_SOURCE = "BLASTPLAN";
        private static EventLog mLog = null;
        #endregion

        #region Constructor
        static Log()
        {
            try
            {
                // Creating an event source needs rights the process may lack; the exception then
                // falls through to the catch below.
                if (!EventLog.SourceExists(EVENT_LOG_SOURCE))
                {
                    EventLog.CreateEventSource(EVENT_LOG_SOURCE, "Application");
                }

                mLog = new EventLog();
                mLog.Source = EVENT_LOG_SOURCE;
            }
            catch
            {
                // Null turns logging off for the life of the process, since the static constructor
                // runs only once.
                mLog = null;
            }
        }
        #endregion

        #region Implementation
        public static void Info(string msg)
        {
            if (mLog != null)
                mLog.WriteEntry(msg, EventLogEntryType.Information);
        }

        public static void Warning(string msg)
        {
            if (mLog != null)
                mLog.WriteEntry(msg, EventLogEntryType.Warning);
        }

        public static void Warning(string msg, Exception ex)
        {
            // The exception overloads append the full inner-exception chain from ExceptionTrace
            // after a newline.
            if (mLog != null)
                mLog.WriteEntry(msg + "\n" + ExceptionTrace(ex), EventLogEntryType.Warning);
        }
        
        
        public static void Error(string msg)
        {
            if (mLog != null)
                mLog.WriteEntry(msg, EventLogEntryType.Error);
        }

        public static void Error(string msg, Exception ex)
        {
            if (mLog != null)
                mLog.WriteEntry(msg + "\n" + ExceptionTrace(ex), EventLogEntryType.Error);
        }

        /// <summary>
        /// retrieves the entire stacktrace of the exception, 
        /// including the stacktrace of all inner exceptions
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static string ExceptionTrace(Exception ex)
        {
            StringBuilder sb = new StringBuilder();

            // Example: an outer exception wrapping one inner exception gives two blocks of type
            // name, message and stack trace, the second starting with "Caused by".
            while (ex != null)
            {
                sb.Append(ex.GetType().Name);
                sb.Append(": ");
                sb.AppendLine(ex.Message);
                sb.AppendLine(ex.StackTrace);

                ex = ex.InnerException;
                if (ex != null)
                {
                    sb.Append("Caused by ");
                }
            }

            return sb.ToString();
        }

        public static string SystemInformation()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("-- System Information --");
            sb.Append("OS: ");
            sb.AppendLine(Environment.OSVersion.ToString());

            sb.Append("Machine Name: ");
            // Each environment lookup that can throw is wrapped, so the report always completes,
            // with the exception message or a fallback in place of the missing value.
            try
            {
                sb.AppendLine(Environment.MachineName);
            }
            catch (Exception ex)
            {
                sb.AppendLine(ex.Message);
            }

            sb.Append("IP Address: ");
            try
            {
                // Takes only the first address the host name resolves to; a resolution failure
                // writes a loopback literal instead.
                sb.AppendLine(Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString());
            }
            catch
            {
                sb.AppendLine("127.0.0.1");
            }


            sb.Append("Current User: ");
            sb.AppendLine(GetUserIdentity());

            sb.AppendLine();
            sb.Append("Application Domain: ");
            try
            {
                sb.AppendLine(AppDomain.CurrentDomain.FriendlyName);
            }
            catch(Exception ex)
            {
                sb.AppendLine(ex.Message);
            }

            sb.AppendLine();
            sb.AppendLine("-- Loaded Assemblies --");
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in assemblies)
            {
                sb.AppendLine(assembly.FullName);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Tries the Windows identity first, then the domain and user name from Environment, and
        /// returns an empty string if both fail.
        /// </summary>
        private static string GetUserIdentity()
        {
            string identity = "";
            try
            {
                identity = WindowsIdentity.GetCurrent().Name;
            }
            catch
            {
            }

            if (string.IsNullOrEmpty(identity))
            {
                try
                {
                    identity = Environment.UserDomainName + "\\" + Environment.UserName;
                }
                catch
                {
                }
            }

            return identity;
        }
        #endregion
    }
}
