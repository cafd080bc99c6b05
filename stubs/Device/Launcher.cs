// The launcher: does the device's part, starts the app as the device would, then takes one
// command a line: show, tap N, click ID [N], back, net off|on, quit.
using System.Reflection;
using Android.App;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using NorleNo.Droid;

namespace NorleNo.Device
{
    public static class Launcher
    {
        static Activity Top => Activity.Stack.LastOrDefault();

        public static void Main()
        {
            Start();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
        }

        /// <summary>Creates the app, runs its OnCreate and starts its MainLauncher activity on the UI thread.</summary>
        public static void Start()
        {
            Activity.Stack.Clear();
            ConnectivityManager.NetworkOn = true;
            var app = new NorleNo.Droid.Application(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            app.OnCreate();
            var main = app.GetType().Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            new Thread(() => app.StartActivity(main)).Start();
        }

        /// <summary>Runs one command; tap and click wait up to 5 s for their row or view to be shown.</summary>
        public static void Run(string line)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return;
            if (w[0] == "net") ConnectivityManager.NetworkOn = w[1] == "on";
            else if (w[0] == "show")
            {
                if (!Monitor.TryEnter(Looper.MainLooper, 200))
                {
                    Console.WriteLine("== " + Top?.GetType().Name + " (busy)");
                    return;
                }
                Console.WriteLine("== " + Top?.GetType().Name);
                if (Top?.ContentView != null) Print(Top.ContentView, "");
                Monitor.Exit(Looper.MainLooper);
            }
            else if (w[0] == "back") Top?.Finish();
            else if (w[0] == "tap" || w[0] == "click")
            {
                for (var i = 0; i < 50; i++, Thread.Sleep(100))
                    lock (Looper.MainLooper)
                    {
                        var top = Top;
                        var list = top?.FindViewById<ListView>(Android.Resource.Id.List);
                        var n = int.Parse(w.Length > 2 ? w[2] : w[0] == "tap" ? w[1] : "-1");
                        if (n >= (list?.ChildCount ?? 0)) continue;
                        if (w[0] == "tap")
                        {
                            list.PerformItemClick(n);
                            return;
                        }
                        var id = top.Resources.GetIdentifier(w[1], "id", top.PackageName);
                        var view = id == 0 ? null : (n < 0 ? top.ContentView : list.GetChildAt(n))?.FindViewById(id);
                        if (view == null) continue;
                        view.PerformClick();
                        return;
                    }
                Console.WriteLine("nothing to " + line);
            }
            else Console.WriteLine("unknown command: " + line);
        }

        static string Name(Type type, int id) => type.GetFields().FirstOrDefault(f => (int)f.GetRawConstantValue() == id)?.Name;

        static void Print(View v, string indent)
        {
            var s = indent + v.GetType().Name;
            if (v.Id != 0) s += " #" + (v.Id == Android.Resource.Id.List ? "list" : Name(typeof(Resource.Id), v.Id));
            if (v is TextView t) s += " \"" + t.Text + "\"";
            if (v is ImageView i && i.Drawable != null) s += " [" + i.Drawable + " " + i.Drawable.IntrinsicWidth + "x" + i.Drawable.IntrinsicHeight + "]";
            if (v.LayoutParameters.Width > 0) s += " " + v.LayoutParameters.Width + "x" + v.LayoutParameters.Height;
            if (v.Background != 0) s += " bg=" + Name(typeof(Resource.Drawable), v.Background);
            if (v.Visibility != ViewStates.Visible) s += " " + v.Visibility;
            if (v is WebView web) s += " url=" + web.Url + " data=" + web.Data;
            Console.WriteLine(s);
            if (v is ViewGroup g)
                for (var n = 0; n < g.ChildCount; n++)
                {
                    if (v is ListView) Console.WriteLine(indent + "  row " + n + ":");
                    Print(g.GetChildAt(n), indent + (v is ListView ? "    " : "  "));
                }
        }
    }
}
