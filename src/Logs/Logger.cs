/*
 * Appends timestamped, level-tagged lines to the file named by the static LogFile, through one
 * shared instance created on first use. LogFile must be set before the first write.
 */
using System;
using System.IO;

namespace Logs
{
    public enum LogLevel
    {
        Error,
        Info
    }

    /// <summary>
    /// Writes the plugin's log file
    /// </summary>
    public class Logger
    {
        private static Logger instance;

        public static string LogFile;

        public static Logger GetInstance()
        {
            if (instance == null)
            {
                instance = new Logger();
            }
            return instance;
        }

        public void WriteLog(string Text, LogLevel Level)
        {
            // Each call opens the file, appends one line and closes the file again, creating the
            // file if it does not exist.
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + Level + "] " + Text + Environment.NewLine);
        }
    }
}
