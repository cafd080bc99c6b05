/*
 * Callback through which an updated image is reported by its URI.
 */
using System;
using Android.Util;
using RestSharp;

namespace NorleNo.Droid.Utilities
{
    public interface IImageUpdated
    {
        void UpdatedImage(Uri uri);
    }
}
