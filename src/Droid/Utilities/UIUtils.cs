using System.Globalization;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Net;

namespace NorleNo.Droid.Utilities
{
    public static class UIUtils
    {
        public static bool IsNetworkAvailable(Context context)
        {
            var connectivityManager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            var activeNetworkInfo = connectivityManager.ActiveNetworkInfo;
            // No active network gives false, and so does a network that exists but is not
            // connected.
            return activeNetworkInfo != null && activeNetworkInfo.IsConnected;
        }

        /// <summary>
        /// Turns "\uXXXX" escapes into the characters they stand for.
        /// </summary>
        public static string DecodeEncodedNonAsciiCharacters(string value)
        {
            return Regex.Replace(value, @"\\u(?<Value>[a-fA-F0-9]{4})",
                m => ((char)int.Parse(m.Groups["Value"].Value, NumberStyles.HexNumber)).ToString());
        }
    }
}
