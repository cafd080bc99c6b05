/*
 * Android application class that creates a CoreService when the app starts and keeps it in a
 * static property, so other code can reach that one shared instance.
 */
using System;
using Android.App;
using Android.Runtime;
using NorleNo.Core;

namespace NorleNo.Droid
{
    [Application(Label = "@string/app_name", Icon = "@drawable/ic_luncher", Theme = "@style/AppTheme")]
    public class Application : Android.App.Application
    {
        private static ICoreService _coreService;

        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        public static ICoreService CoreService
        {
            get { return _coreService; }
            set { _coreService = value; }
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // CoreService stays null until this line runs.
            CoreService = new CoreService();
        }
    }
}
