// Stands in for Mono.Android's Android.App and Android.Support.V4.App: the app, its activities and
// the device's stack of them.
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label, Icon, Theme;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label, Theme;
        public ScreenOrientation ScreenOrientation;
        public bool MainLauncher, NoHistory;
    }

    public class Application : Context
    {
        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
            Resources.R = GetType().Assembly.GetTypes().First(t => t.Name == "Resource");
        }

        public virtual void OnCreate() { }
    }

    public class Activity : Context
    {
        /// <summary>The device's activities, the foreground one last.</summary>
        public static readonly List<Activity> Stack = new List<Activity>();

        public Intent Intent { get; set; }
        public View ContentView { get; private set; }
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public WindowManager WindowManager { get; } = new WindowManager();

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnStop() { }
        protected internal virtual void OnDestroy() { }

        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.Inflate(layoutResID, null, false);
        public View FindViewById(int id) => ContentView?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        /// <summary>
        /// Runs the action at once on the calling thread while holding MainLooper, rethrowing after
        /// logging. Android's RunOnUiThread posts it to the UI thread unless the caller is already
        /// there.
        /// </summary>
        public void RunOnUiThread(Action action)
        {
            lock (Looper.MainLooper)
            {
                try { action(); }
                catch (Exception e) { Console.Error.WriteLine("E/AndroidRuntime: " + e); throw; }
            }
        }

        internal void Start(Intent intent)
        {
            var below = Stack.LastOrDefault();
            below?.OnPause();
            Intent = intent;
            Stack.Add(this);
            OnCreate(null);
            if (Stack.LastOrDefault() == this) OnResume();
            if (below == null) return;
            below.OnStop();
            if (below.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
            {
                below.OnDestroy();
                Stack.Remove(below);
            }
        }

        /// <summary>
        /// Runs the whole teardown before returning, where Android's Finish only requests it and
        /// the callbacks come later.
        /// </summary>
        public void Finish()
        {
            lock (Looper.MainLooper)
            {
                OnPause();
                Stack.Remove(this);
                Stack.LastOrDefault()?.OnResume();
                OnStop();
                OnDestroy();
            }
        }
    }

    public class ListActivity : Activity
    {
        public ListView ListView => FindViewById<ListView>(Android.Resource.Id.List);
    }
}

namespace Android.Support.V4.App
{
    public class FragmentActivity : Android.App.Activity { }
}

namespace Android
{
    public static class Resource
    {
        public static class Id
        {
            public const int List = 16908298;
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Landscape = 0, Portrait = 1 }
}
