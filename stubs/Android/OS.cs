// Stands in for Mono.Android's Android.OS, Android.Net, Android.Util, Android.Graphics and
// Android.Media: the UI lock, external storage, network state, log, pictures and sound player.
using System.Buffers.Binary;
using Android.Content.Res;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    /// <summary>MainLooper is the UI lock: UI work runs holding it.</summary>
    public class Looper : Java.Lang.Object
    {
        public static readonly Looper MainLooper = new Looper();
    }

    public static class Environment
    {
        public const string DirectoryRingtones = "Ringtones";

        /// <summary>Under EXTERNAL_STORAGE, else ./sdcard.</summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            // Creates the folder, which Android's version does not do.
            var dir = Path.GetFullPath(Path.Combine(System.Environment.GetEnvironmentVariable("EXTERNAL_STORAGE") ?? "sdcard", type));
            Directory.CreateDirectory(dir);
            return new Java.IO.File(dir);
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        public static Uri FromFile(Java.IO.File file) => new Uri { Texto = "file://" + file };
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected => true;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The device's network, switched by the launcher's `net off|on`.</summary>
        public static bool NetworkOn = true;

        public NetworkInfo ActiveNetworkInfo => NetworkOn ? new NetworkInfo() : null;
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);

        static int Write(string priority, string tag, string msg)
        {
            Console.Error.WriteLine(priority + "/" + tag + ": " + msg);
            return 0;
        }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// These are fixed values, where Android reports the device's own.
        /// </summary>
        public float Density => 2f;
        public int DensityDpi => 320;
        public int WidthPixels => 1280;
        public int HeightPixels => 720;
    }
}

namespace Android.Graphics
{
    public class Typeface : Java.Lang.Object
    {
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            mgr.Open(path).Dispose();
            return new Typeface();
        }
    }

    public class Bitmap : Java.Lang.Object { }
}

namespace Android.Graphics.Drawables
{
    /// <summary>A PNG picture, of which its name and size are kept.</summary>
    public class Drawable : Java.Lang.Object
    {
        public int IntrinsicWidth { get; private set; }
        public int IntrinsicHeight { get; private set; }

        /// <summary>
        /// Reads only the first 24 bytes for the size and decodes nothing. A shorter stream throws,
        /// where Android returns null for data it cannot decode.
        /// </summary>
        public static Drawable CreateFromStream(Stream stream, string srcName)
        {
            var header = new byte[24];
            stream.ReadExactly(header);
            return new Drawable
            {
                Texto = srcName,
                IntrinsicWidth = BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)),
                IntrinsicHeight = BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20))
            };
        }

        internal static Drawable FromResource(int resId)
        {
            var name = Resources.Name("Drawable", resId);
            using var stream = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Resources/drawable", name + ".png"));
            return CreateFromStream(stream, name);
        }
    }
}

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {
        Java.IO.FileDescriptor _fuente;

        public bool Looping { get; set; }
        public bool IsPlaying { get; private set; }

        /// <summary>
        /// Offset and length are ignored and no call order is checked, where Android's player
        /// throws IllegalStateException on calls made out of order.
        /// </summary>
        public void SetDataSource(Java.IO.FileDescriptor fd, long offset, long length) => _fuente = fd;
        public void Prepare() { }
        public void Start() { IsPlaying = true; Console.WriteLine("MediaPlayer: playing " + Path.GetFileName(_fuente.ToString())); }
        public void Stop() => IsPlaying = false;
        public void Reset() { IsPlaying = false; _fuente = null; }
        public void Release() => Reset();
    }
}
