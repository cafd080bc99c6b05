// Stands in for Xamarin.Social: a service's share screen is an ACTION_SEND intent with the item's
// text and links, and the share reports Done.
using Android.App;
using Android.Content;

namespace Xamarin.Social
{
    public enum ShareResult { Cancelled, Done }

    public class Item : IDisposable
    {
        public string Text { get; set; }
        public List<Uri> Links { get; set; } = new List<Uri>();
        public void Dispose() { }
    }

    public abstract class Service
    {
        public abstract string Title { get; }
        public virtual int MaxTextLength => int.MaxValue;

        public Intent GetShareUI(Activity activity, Item item, Action<ShareResult> completionHandler)
        {
            var intent = new Intent(Intent.ActionSend).PutExtra(Intent.ExtraText, item.Text).PutExtra("links", string.Join(" ", item.Links));
            // Reports Done at once, before any share screen is shown; Xamarin.Social calls the
            // handler only when the user finishes or cancels the share.
            completionHandler(ShareResult.Done);
            return intent;
        }
    }
}

namespace Xamarin.Social.Services
{
    public class FacebookService : Service
    {
        public string ClientId { get; set; }
        public Uri RedirectUrl { get; set; }
        public override string Title => "Facebook";
    }

    public class TwitterService : Service
    {
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
        public Uri CallbackUrl { get; set; }
        public override string Title => "Twitter";
        public override int MaxTextLength => 140;
    }
}
