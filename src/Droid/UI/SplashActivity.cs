using System.Threading;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace NorleNo.Droid.UI
{
    /// <summary>
    /// A launcher screen that shows the splash theme, blocks the UI thread for one second, then
    /// opens HomeActivity; NoHistory keeps it off the back stack, so Back from home does not return
    /// here.
    /// </summary>
    [Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/SplashTheme", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : FragmentActivity
    {

        public SplashActivity()
        {
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Java.Lang.Thread.Sleep(1000L);
            StartActivity(typeof(HomeActivity));
        }

    }
}
