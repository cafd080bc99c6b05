using System;
using Android.App;
using Android.Widget;

namespace NorleNo.Droid.Utilities
{
    /// <summary>
    /// Sets a downloaded image on its view, unless the view has since been given another uri.
    /// </summary>
    public class ImageWrapper : IImageUpdated
    {
        private readonly ImageView _imageView;
        private readonly Activity _activity;

        public ImageWrapper(ImageView imageView, Activity activity)
        {
            _imageView = imageView;
            _activity = activity;
        }

        public void UpdatedImage(Uri uri)
        {
            _activity.RunOnUiThread(() =>
            {
                if (_imageView.Tag != null && _imageView.Tag.ToString() == uri.ToString())
                {
                    _imageView.SetImageDrawable(ImageLoader.DefaultRequestImage(uri, this));
                }
            });
        }
    }
}
