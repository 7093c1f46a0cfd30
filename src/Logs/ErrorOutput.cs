/*
 * Sends diagnostic text to the Logger at Error level, but only after ExzessiveLogging(true) has
 * switched it on; until then each call is dropped. Text comes plain, with a value appended, or as
 * a numbered template from Messages that string.Format fills in.
 */
using System.Collections.Generic;

namespace Logs
{
    /// <summary>
    /// Detailed output for finding errors, written to the log only with "Excessive Logging" on
    /// </summary>
    public static class ErrorOutput
    {
        private static bool excessiveLogging;

        private static readonly Dictionary<int, string> Messages = new Dictionary<int, string>
        {
            { 26, "Changing the MediaPortal configuration" },
            { 31, "MediaPortal configuration changed with {0} error(s)" },
            { 100, "Start changing the BASS device" },
            { 101, "The music player is not BASS (playerId {0})" },
            { 102, "BASS index changed from {0} to {1}" },
        };

        public static void ExzessiveLogging(bool On)
        {
            excessiveLogging = On;
        }

        public static void Error(string Text)
        {
            if (excessiveLogging)
            {
                Logger.GetInstance().WriteLog(Text, LogLevel.Error);
            }
        }

        public static void Error(string Text, string Value)
        {
            Error(Text + Value);
        }

        /// <summary>
        /// The lookup and formatting run even while logging is off, so an unknown number throws
        /// KeyNotFoundException either way. For example, Error(102, 0, 2) logs "BASS index changed
        /// from 0 to 2".
        /// </summary>
        public static void Error(int Number, params object[] Values)
        {
            Error(string.Format(Messages[Number], Values));
        }
    }
}
