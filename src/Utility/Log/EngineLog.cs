/*
 * Formats every level through one Write helper, and Warn and Error append the exception's full
 * type name and message to the text.
 */
using System;

namespace Utility.Log
{
    // Writes one line a call to standard output: time, level, message.
    public static class EngineLog
    {
        public static void Info(string message) { Write("INFO", message); }

        public static void Debug(string message) { Write("DEBUG", message); }

        public static void Warn(string message, Exception e) { Write("WARN", message, e); }

        public static void Error(string message, Exception e) { Write("ERROR", message, e); }

        static void Write(string level, string message, Exception e = null)
        {
            if (e != null)
            {
                message += ": " + e.GetType().FullName + ": " + e.Message;
            }
            // Goes through Console.WriteLine, so a writer installed with Console.SetOut receives
            // the line; the time is local, to milliseconds.
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + message);
        }
    }
}
