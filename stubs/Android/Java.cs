// Stands in for Mono.Android's Java.* types and Java.Interop's JavaCast.
namespace Java.Lang
{
    public class Object
    {
        internal string Texto;
        public static implicit operator Object(string value) => new Object { Texto = value };
        public static implicit operator Object(int value) => new Object { Texto = value.ToString() };
        public static explicit operator int(Object value) => int.Parse(value.Texto);
        public override string ToString() => Texto ?? base.ToString();
    }

    public class Throwable : System.Exception
    {
        public Throwable(string message = null) : base(message) { }
    }

    public class Exception : Throwable
    {
        public Exception(string message = null) : base(message) { }
    }

    public static class Thread
    {
        public static void Sleep(long ms) => System.Threading.Thread.Sleep((int)ms);
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException(string message = null) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    public class UnsupportedEncodingException : IOException { }

    public class File : Java.Lang.Object
    {
        public File(string path) { Texto = path; }
    }

    public class FileDescriptor : Java.Lang.Object { }
}

namespace Java.Interop
{
    public static class JavaObjectExtensions
    {
        public static T JavaCast<T>(this Java.Lang.Object instance) where T : Java.Lang.Object => (T)instance;
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing here, where Xamarin's version updates the app's Resource ids.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}
