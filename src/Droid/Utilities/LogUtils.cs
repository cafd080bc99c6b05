/*
 * Thin wrappers over Android's Log that prefix tags and append an exception's text to error
 * messages.
 */
using System;
using Android.Util;

namespace NorleNo.Droid.Utilities
{
    public static class LogUtils
    {
        private const string LogPrefix = "NorleNo_";

        public static string MakeLogTag(string str)
        {
            // For example, "ImageLoader" becomes "NorleNo_ImageLoader".
            return LogPrefix + str;
        }

        public static void LogInfo(string tag, string message)
        {
            Log.Info(tag, message);
        }

        public static void LogDebug(string tag, string message)
        {
            Log.Debug(tag, message);
        }

        public static void LogError(string tag, string message)
        {
            Log.Error(tag, message);
        }

        public static void LogError(string tag, string message, Exception exception)
        {
            // The exception's ToString, with its type, message and stack trace, goes on a new line
            // after the message.
            Log.Error(tag, message + "\n" + exception);
        }
    }
}
