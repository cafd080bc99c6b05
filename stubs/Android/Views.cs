// Stands in for Mono.Android's Android.Views, Android.Widget and Android.Webkit: views built from
// the app's layout files, on a 1280x720 display.
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum ScrollbarStyles { OutsideOverlay = 33554432 }

    public class Display : Java.Lang.Object
    {
        public int Width => 1280;
    }

    public class WindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class View : Java.Lang.Object
    {
        readonly Dictionary<int, Java.Lang.Object> _tags = new Dictionary<int, Java.Lang.Object>();

        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public int Background { get; private set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(-1, -2);
        public event EventHandler Click;

        public bool PerformClick() { Click?.Invoke(this, EventArgs.Empty); return true; }
        public void SetTag(int key, Java.Lang.Object tag) => _tags[key] = tag;
        public Java.Lang.Object GetTag(int key) => _tags.GetValueOrDefault(key);
        public void SetBackgroundResource(int resid) => Background = resid;
        public void RefreshDrawableState() { }
        /// <summary>
        /// Runs the action at once under MainLooper, where Android queues it to run later on the UI
        /// thread.
        /// </summary>
        public bool Post(Action action) { lock (Looper.MainLooper) action(); return true; }
        public virtual View FindViewById(int id) => Id == id ? this : null;
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => _children.Count;
        public View GetChildAt(int index) => _children[index];
        public void AddView(View child) => _children.Add(child);
        public void RemoveAllViews() => _children.Clear();
        public override View FindViewById(int id) => base.FindViewById(id) ?? _children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);

        public class LayoutParams : Java.Lang.Object
        {
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        readonly Context _context;

        public LayoutInflater(Context context) { _context = context; }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // Root is used only when attaching; Android also takes layout parameters from a root
            // given without attaching.
            var view = Build(XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources/layout", Resources.Name("Layout", resource) + ".axml")));
            if (!attachToRoot) return view;
            root.AddView(view);
            return root;
        }

        View Build(XElement element)
        {
            // Only id and visibility are read, and the tag must name a stub view class or First
            // throws. Android applies every attribute.
            var type = typeof(View).Assembly.GetTypes().First(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t));
            var view = (View)Activator.CreateInstance(type, _context);
            var id = (string)element.Attribute(A + "id");
            if (id == "@android:id/list") view.Id = Android.Resource.Id.List;
            else if (id != null) view.Id = _context.Resources.GetIdentifier(id.Substring(id.IndexOf('/') + 1), "id", null);
            view.Visibility = Enum.Parse<ViewStates>((string)element.Attribute(A + "visibility") ?? "visible", true);
            foreach (var child in element.Elements()) ((ViewGroup)view).AddView(Build(child));
            return view;
        }
    }
}

namespace Android.Widget
{
    public enum ChoiceMode { None, Single }

    public enum ToastLength { Short, Long }

    public class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }

    public class LinearLayout : ViewGroup { public LinearLayout(Context context) : base(context) { } }

    public class ProgressBar : View { public ProgressBar(Context context) : base(context) { } }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; }
        public Typeface Typeface { get; set; }
    }

    public class Button : TextView { public Button(Context context) : base(context) { } }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public Drawable Drawable { get; private set; }
        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;
        public void SetImageResource(int resId) => Drawable = resId == 0 ? null : Drawable.FromResource(resId);
    }

    public class ItemClickEventArgs : EventArgs
    {
        public int Position { get; set; }
    }

    /// <summary>Lays out a row for each of its adapter's items as soon as it gets the adapter.</summary>
    public class ListView : ViewGroup
    {
        BaseAdapter _adapter;

        public ListView(Context context) : base(context) { }

        public ChoiceMode ChoiceMode { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;

        public BaseAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter = value;
                RemoveAllViews();
                // Builds every row at once and never passes a convertView to reuse, where Android
                // builds only the rows on screen. A null adapter throws here.
                for (var i = 0; i < value.Count; i++) AddView(value.GetView(i, null, this));
            }
        }

        public bool PerformItemClick(int position)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs { Position = position });
            return true;
        }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public abstract class ArrayAdapter<T> : BaseAdapter
    {
        readonly IList<T> _objects;

        /// <summary>
        /// The context and textViewResourceId are ignored and GetView is left to subclasses, where
        /// Android's ArrayAdapter builds rows from that resource.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { _objects = objects; }

        public override int Count => _objects.Count;
        public T GetItem(int position) => _objects[position];
        public override long GetItemId(int position) => position;
    }

    public class Toast : Java.Lang.Object
    {
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { Texto = text };
        public void Show() => Console.WriteLine("Toast: " + Texto);
    }
}

namespace Android.Webkit
{
    public enum ClientError { Unknown = -1 }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool PluginsEnabled { get; set; }
        public bool AllowFileAccess { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
    }

    public class WebChromeClient : Java.Lang.Object { }

    /// <summary>Keeps what it was last asked to load; a load starts and finishes at once.</summary>
    public class WebView : ViewGroup
    {
        const string AssetUrl = "file:///android_asset/";
        WebViewClient _client;

        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();
        public ScrollbarStyles ScrollBarStyle { get; set; }
        public bool ScrollbarFadingEnabled { get; set; }
        public string Url { get; private set; }
        public string Data { get; private set; }

        public void SetWebViewClient(WebViewClient client) => _client = client;
        public void SetWebChromeClient(WebChromeClient client) { }

        public void LoadUrl(string url) =>
            Load(url, url.StartsWith(AssetUrl) ? new StreamReader(Context.Assets.Open(url.Substring(AssetUrl.Length))).ReadToEnd() : null);

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Load(baseUrl, data);

        /// <summary>
        /// Both callbacks run at once on the caller's thread, and neither OnReceivedError nor
        /// ShouldOverrideUrlLoading is ever called. Android reports page events later.
        /// </summary>
        void Load(string url, string data)
        {
            Url = url;
            Data = data;
            _client?.OnPageStarted(this, url, null);
            _client?.OnPageFinished(this, url);
        }
    }
}
