/*
 * A home list row that keeps a reference to the section it shows. The adapter recycles it from one
 * position to the next.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using NorleNo.Core.Model;
using NorleNo.Droid.Utilities;
using Java.Interop;

namespace NorleNo.Droid.UI
{
    /// <summary>
    /// Inflates HomeListItem into itself, so img_button and ll_row are found as its
    /// descendants.
    /// </summary>
    class MainView : FrameLayout
    {
        public long VersionNumber;
        public MainView(Context context) : base(context)
        {

            var inflater = Context.GetSystemService(Context.LayoutInflaterService).JavaCast<LayoutInflater>();
            // Passing true attaches the inflated layout as a child of this frame.
            inflater.Inflate(Resource.Layout.HomeListItem, this, true);
        }

        private Seccion _seccion;

        public Seccion Seccion
        {

            get { return _seccion; }
            // The setter only stores the section; the adapter sets the row's image separately.
            set
            {
                _seccion = value;
            }
        }
    }
}
