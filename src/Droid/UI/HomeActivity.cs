/*
 * Shows the home sections as a list in landscape and opens a screen for the section that is
 * tapped. The constructor builds the view model on the shared core service. OnCreate sets the
 * layout, hooks the click handler and then starts loading. When loading finishes, the continuation
 * looks up a drawable for each section and installs the adapter on the UI thread. Taps index the
 * view model's list by position, so that list must already be loaded when a click arrives.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using NorleNo.Core.Model;
using NorleNo.Core.ViewModels;
using NorleNo.Droid.Utilities;

namespace NorleNo.Droid.UI
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Landscape)] 
    public class HomeActivity : ListActivity
	{
        readonly HomeViewModel _viewModel;


        public HomeActivity()
        {
            _viewModel = new HomeViewModel(Application.CoreService);
        }
        protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.Home);

            var dm = Resources.DisplayMetrics;

            var d = "Density:" + dm.Density;
            d += " DensityDpi:" + dm.DensityDpi;
            d += " HeightPixels:" + dm.HeightPixels;
            d += " WidthPixels:" + dm.WidthPixels;

            ListView.ItemClick += (sender, args) =>
				{
                    // The tap position can index ListSecciones directly because the adapter was
                    // built from that same list.
                    var seccion = _viewModel.ListSecciones[args.Position];
                    var type = GetActivityByTag(seccion.FilterTag);
                    // The ringtones screen is the only one that opens without a network; a tap on
                    // any other section while offline is ignored without any message.
                    if (type != typeof (RingtonesActivity) && !UIUtils.IsNetworkAvailable(this))
                    {
                        return;
                    }
                    var intent = new Intent(this, type);
                    intent.PutExtra("FilterTag", seccion.FilterTag);
                    intent.PutExtra("Name", seccion.Name);
                    StartActivity(intent);

				};

		    PopulateAdapter();
		}

        /// <summary>
        /// Maps a filter tag to a screen type: "ringtones" gives RingtonesActivity, and every other
        /// tag, null included, falls back to PlayLlistActivity.
        /// </summary>
        private static Type GetActivityByTag(string filterTag)
        {
            var t = typeof (PlayLlistActivity);

            switch (filterTag)
            {
                case "ringtones":
                    t = typeof (RingtonesActivity);
                    break;
            }

            return t;
        }

        private void PopulateAdapter()
        {
            // The continuation also runs when the load fails, and it may run off the UI thread, so
            // all view work is moved onto the UI thread with RunOnUiThread.
            _viewModel.GetSeccionesHome().ContinueWith(t =>
                                                                    {
                                                                        RunOnUiThread(() =>
                                                                                          {
                                                                                              foreach (var s in _viewModel.ListSecciones)
                                                                                              {
                                                                                                  // Resource names can't contain dashes, so the dashes
                                                                                                  // in a tag become underscores; for example, "top-10"
                                                                                                  // looks up the drawable "top_10". A name that isn't
                                                                                                  // found gives the id 0.
                                                                                                  s.ImageResourceId =Resources.GetIdentifier(s.FilterTag.Replace("-","_"),"drawable",PackageName);
                                                                                              }
                                                                                              ListView.Adapter = new ItemsListAdapter(this, _viewModel.ListSecciones);
                                                                                              ListView.RefreshDrawableState();
                                                                                          });
                                                                    });
        }


        /// <summary>
        /// Binds each section to a reused MainView and sizes the row from its picture.
        /// </summary>
        private class ItemsListAdapter : ArrayAdapter<Seccion>
        {
            private readonly Activity _activity;
            static readonly string TAG = LogUtils.MakeLogTag("ItemsListAdapter");

            public ItemsListAdapter(Activity activity, List<Seccion> secciones)
                : base(activity, 0, secciones)
            {
                _activity = activity;
            }

            MainView EnsureView(View convertView)
            {
                // A recycled row is reused only if it is a MainView; otherwise a new row is
                // inflated.
                return convertView as MainView ?? new MainView(_activity);
            }


            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                MainView itemListingView = EnsureView(convertView);
                var image = itemListingView.FindViewById<ImageView>(Resource.Id.img_button);
                var layout = itemListingView.FindViewById<LinearLayout>(Resource.Id.ll_row);

                Seccion seccion = GetItem(position);

                // The image is set before the size is measured, so Drawable holds this section's
                // picture and not the one the recycled row showed before.
                image.SetImageResource(seccion.ImageResourceId);

                var display = _activity.WindowManager.DefaultDisplay;

                var width = display.Width;

                // The picture is scaled to fill the width and keep its aspect ratio. For example,
                // a 1280 px display and a 640x200 drawable give scale 2.0 and a row height of 400.
                // A tag with no drawable leaves the row without a picture and its size as it is.
                if (image.Drawable != null)
                {
                    // The cast to double keeps the ratio fractional; integer division would round
                    // it down, for example 1.5 to 1.
                    var scaleW = width / (double)image.Drawable.IntrinsicWidth;

                    LogUtils.LogInfo(TAG, "scaleW " + scaleW);
                    var layoutParams = layout.LayoutParameters;
                    layoutParams.Width = width;
                    layoutParams.Height = (int)(image.Drawable.IntrinsicHeight * scaleW);
                    layout.LayoutParameters = layoutParams;
                }
                itemListingView.Seccion = seccion;
                image.SetImageResource(seccion.ImageResourceId);
                
                
                
                return itemListingView;
            }
        }
	}
}
