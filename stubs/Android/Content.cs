// Stands in for Mono.Android's Android.Content: contexts, intents, and the assets and resources
// that the app's output folder holds.
using System.Xml.Linq;
using Android.App;
using Android.Content.Res;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public const string ConnectivityService = "connectivity";

        public Resources Resources { get; } = new Resources();
        public AssetManager Assets { get; } = new AssetManager();
        public string PackageName => (string)XElement.Load(Path.Combine(AppContext.BaseDirectory, "Properties/AndroidManifest.xml")).Attribute("package");

        /// <summary>
        /// Any name other than the layout inflater gives a new ConnectivityManager, where Android
        /// returns null for an unknown name.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) =>
            name == LayoutInflaterService ? new LayoutInflater(this) : new ConnectivityManager();

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        /// <summary>Starts the intent's activity of the app, else shows the intent.</summary>
        public void StartActivity(Intent intent)
        {
            // The activity is built and started before this returns, and an intent with no
            // component is only printed. Android starts activities later and resolves implicit
            // intents.
            lock (Looper.MainLooper)
            {
                if (intent.Component == null) Console.WriteLine("Intent: " + intent);
                else ((Activity)Activator.CreateInstance(intent.Component)).Start(intent);
            }
        }

        /// <summary>
        /// Only prints the intent; no receiver gets it.
        /// </summary>
        public void SendBroadcast(Intent intent) => Console.WriteLine("Broadcast: " + intent);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";
        public const string ExtraText = "android.intent.extra.TEXT";

        readonly Dictionary<string, string> _extras = new Dictionary<string, string>();

        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(string action) { Action = action; }

        public string Action { get; }
        public Type Component { get; }
        public Android.Net.Uri Data { get; private set; }

        public Intent PutExtra(string name, string value) { _extras[name] = value; return this; }
        public string GetStringExtra(string name) => _extras.GetValueOrDefault(name);
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }

        public override string ToString() =>
            "{ act=" + Action + (Data == null ? "" : " dat=" + Data) + string.Concat(_extras.Select(e => " " + e.Key + "=" + e.Value)) + " }";
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        static string PathOf(string fileName)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Assets", fileName);
            if (!File.Exists(path)) throw new Java.IO.FileNotFoundException(fileName);
            return path;
        }

        public Stream Open(string fileName) => File.OpenRead(PathOf(fileName));
        public AssetFileDescriptor OpenFd(string fileName) => new AssetFileDescriptor(PathOf(fileName));
    }

    public class AssetFileDescriptor : Java.Lang.Object
    {
        internal AssetFileDescriptor(string path)
        {
            FileDescriptor = new Java.IO.FileDescriptor { Texto = path };
            Length = new FileInfo(path).Length;
        }

        public Java.IO.FileDescriptor FileDescriptor { get; }
        public long StartOffset => 0;
        public long Length { get; }
        public void Close() { }
    }

    public class Resources : Java.Lang.Object
    {
        /// <summary>The app's Resource class, whose nested classes hold the ids.</summary>
        internal static Type R;

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public int GetIdentifier(string name, string defType, string defPackage) =>
            (int?)R.GetNestedType(char.ToUpper(defType[0]) + defType.Substring(1))?.GetField(name)?.GetRawConstantValue() ?? 0;

        internal static string Name(string type, int id) =>
            R.GetNestedType(type).GetFields().First(f => (int)f.GetRawConstantValue() == id).Name;
    }
}
