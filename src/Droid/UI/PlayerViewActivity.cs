/*
 * Shows one video: OnCreate reads the title, description, play count, snapshot link and embed
 * markup from the launching intent, rewrites the embed's fixed width and height, fills the text
 * views and wires the two share buttons. OnResume installs the web clients and, in a posted
 * callback, loads the embed wrapped between htmlPre and htmlPost. OnPause and OnStop replace that
 * page with a blank asset, so each resume rebuilds the player from the stored markup. The progress
 * bar is shared with VideoWebViewClient, which hides it once loading ends or fails. Share sends
 * the description and snapshot link through the Xamarin.Social service tied to the pressed button.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Webkit;
using Android.Graphics;
using NorleNo.Droid.Utilities;
using System.Collections.Generic;
using Uri=System.Uri;
using Xamarin.Social.Services;
using System.Text.RegularExpressions;

namespace NorleNo.Droid.UI
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class PlayerViewActivity : Activity
    {
        private WebView webView;
        private static readonly string TAG = LogUtils.MakeLogTag("PlayerViewActivity");
        /// <summary>
        /// htmlPre and htmlPost wrap the embed markup into a full page, with the viewport meta and
        /// script in the head ahead of the body that holds the embed.
        /// </summary>
        private const string htmlPre = "<html><head> <meta name=\"viewport\" content=\"target-densitydpi=device-dpi\" />" +
                                             "<script language=\"JavaScript\" type=\"text/JavaScript\" src=\"http://admin.brightcove.com/js/BrightcoveExperiences.js\"></script>" +
                                             "</head><body>";
        private Typeface _font;
        private const string htmlPost = "</body></html>";

        /// <summary>
        /// Static, so one service instance is shared by every PlayerViewActivity; its settings are
        /// passed to the library as given.
        /// </summary>
        private static readonly Xamarin.Social.Services.FacebookService Facebook =
      new Xamarin.Social.Services.FacebookService()
      {
          ClientId = "YOUR_FACEBOOK_APP_ID",
          RedirectUrl = new Uri("http://www.facebook.com/connect/login_success.html")
      };


        /// <summary>
        /// Also static and shared across instances, like the Facebook service above.
        /// </summary>
        private static readonly Xamarin.Social.Services.TwitterService Twitter =
      new Xamarin.Social.Services.TwitterService()
      {
          ConsumerKey = "YOUR_TWITTER_CONSUMER_KEY",
          ConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET",
          CallbackUrl = new Uri("http://www.facebook.com/connect/login_success.html")
      };

        private string _visitas; 
        private string _name;
        private string _snapshotUrl;
        private string _description;
        private string _embed;
        private ProgressBar _progress;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.PlayView);

            _font = Typeface.CreateFromAsset(Assets, "fonts/Swiss721BT.ttf");
            
            // Each extra is read from the intent that started this activity, so these keys must
            // match the ones the caller used.
            _visitas = Intent.GetStringExtra("Plays");            
            _name = Intent.GetStringExtra("Name");
            _snapshotUrl = Intent.GetStringExtra("SnapshotUrl");
            _description = Intent.GetStringExtra("Description");

            _embed = Intent.GetStringExtra("Embed");

            // Matches a width param whose value is exactly three digits, so name="width"
            // value="480" becomes value="100%". A two- or four-digit value, or more than one
            // whitespace character between the attributes, leaves the markup unchanged; Replace
            // rewrites every match.
            const string patternW = @"\bname=""width""\svalue=""\d\d\d""";
            string replacementW = "name=\"width\" value=\"100%\"";
            Regex regW = new Regex(patternW);
            _embed = regW.Replace(_embed, replacementW);

            // Same rule for the height param, which is set to 98%.
            const string patternH = @"\bname=""height""\svalue=""\d\d\d""";
            string replacementH = "name=\"height\" value=\"98%\"";
            Regex regH = new Regex(patternH);
            _embed = regH.Replace(_embed, replacementH); 

            LogUtils.LogInfo(TAG, "embed:" + _embed);

            var tvTitle = FindViewById<TextView>(Resource.Id.tv_titulo);
            tvTitle.Typeface = _font;
            tvTitle.Text = _name;
            const int maxLetters = 40;
            // Names of 40 or more characters are cut to their first 40 plus " ...". A 45-character
            // name shows 40 characters and then the ellipsis, and a name of exactly 40 also gets
            // the suffix.
            if (_name.Length >= maxLetters)
            {
                tvTitle.Text = _name.Substring(0, maxLetters) + " ...";
            }

            var tvDescription = FindViewById<TextView>(Resource.Id.tv_descripcion);
            tvDescription.Typeface = _font;
            tvDescription.Text = _description;

            var tvPlays = FindViewById<TextView>(Resource.Id.tv_visitas);
            tvPlays.Typeface = _font;
            tvPlays.Text = "Visitas: " + _visitas;

            
            _progress = FindViewById<ProgressBar>(Resource.Id.progressBar1);

            webView = FindViewById<WebView>(Resource.Id.wv_video);

            var ibTwitter = FindViewById<Button>(Resource.Id.ib_twitter);
            
            var ibFacebook = FindViewById<Button>(Resource.Id.ib_facebook);



            // The handlers read the fields when clicked, so they share the values stored above.
            ibFacebook.Click += delegate
            {
                Share(Facebook, ibFacebook, _description, _snapshotUrl);
            };

            ibTwitter.Click += delegate
            {
               Share(Twitter, ibTwitter, _description, _snapshotUrl);
            };

        }


        protected override void OnResume()
        {
            base.OnResume();


            // New clients are created on every resume, and each holds the same progress bar.
            webView.SetWebViewClient(new VideoWebViewClient(this, _snapshotUrl,_progress));
            webView.SetWebChromeClient(new VideoWebChromeClient());



            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.PluginsEnabled = true;
            webView.Settings.AllowFileAccess = false;


            // Post queues this work on the view's message queue, so the settings and load run on
            // the UI thread after the current resume work.
            webView.Post(() =>
                {
                    try
                    {

                        webView.Settings.LoadWithOverviewMode = true;
                        webView.Settings.UseWideViewPort = true;
                        webView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
                        webView.ScrollbarFadingEnabled = false;
                       
                        
                        // The page is passed as data with the base "null", so relative links in
                        // the embed have no real base to resolve against.
                        webView.LoadDataWithBaseURL("null", htmlPre + _embed + htmlPost, "text/html", "UTF-8", null);

                        LogUtils.LogInfo(TAG, "Load URL: " + htmlPre + _embed + htmlPost);
                    }
                    catch (Java.IO.UnsupportedEncodingException e)
                    {
                        LogUtils.LogError(TAG, "Could not construct the realtime search URL", e);
                    }
                });
        }

        private int GetScale()
        {
            Display display = WindowManager.DefaultDisplay;
            // Ratio of the display width to 820. For example, a width of 1080 gives 1.317 and a
            // scale of 131, and a width of 600 gives 73 after truncation.
            double ratio = display.Width / 820d;
            int scale = (int)(ratio * 100d);
            LogUtils.LogError(TAG, scale.ToString());
            return scale;
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Loading the blank asset replaces the embedded player page, which ends its playback;
            // OnResume loads the embed again.
            webView.LoadUrl("file:///android_asset/blank.html");
        }

        protected override void OnStop()
        {
            base.OnStop();
            webView.LoadUrl("file:///android_asset/blank.html");
        }

        private class VideoWebViewClient : WebViewClient
        {
            private Activity _activity;
            private string _snapshotUrl;
            private ProgressBar _progress;


            public VideoWebViewClient(Activity playerViewActivity, string snapshotUrl,ProgressBar progress)
            {
                _activity = playerViewActivity;
                _progress = progress;
            }

            /// <summary>
            /// The view is hidden while loading, so the page appears only once OnPageFinished makes
            /// it visible again.
            /// </summary>
            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
               
                view.Visibility = ViewStates.Invisible;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                
                view.Visibility = ViewStates.Visible;
                
                _progress.Visibility = ViewStates.Invisible;
            }

            /// <summary>
            /// Returning false lets the WebView load the requested URL itself instead of handing it
            /// to another app.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                
                return false;
            }

            public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
            {
                base.OnReceivedError(view, errorCode, description, failingUrl);
                
                // On an error the progress bar is hidden, but the view stays invisible unless
                // OnPageFinished runs afterward.
                _progress.Visibility = ViewStates.Invisible;
                LogUtils.LogError(TAG, errorCode + ":" + description);
            }
        }

        private class VideoWebChromeClient : WebChromeClient
        {
            private readonly Activity _activity;
            private Bitmap _defaultVideoPoster;
            private readonly string _snapshotUrl ;

            public VideoWebChromeClient()
            {}

        }

        private void Share(Xamarin.Social.Service service, Button shareButton, string description, string url)
        {

            //Check length for twitter
            LogUtils.LogInfo(TAG, "service.MaxTextLength: " + service.MaxTextLength);
            // Only Twitter text is decoded and shortened; Facebook gets the description unchanged.
            if (service is TwitterService)
            {
                LogUtils.LogInfo(TAG, "1-Length: " + description.Length);
                LogUtils.LogInfo(TAG, "1-description: " + description);
                description = UIUtils.DecodeEncodedNonAsciiCharacters(description);
                LogUtils.LogInfo(TAG, "2-description: " + description);
                LogUtils.LogInfo(TAG, "2-Length: " + description.Length);
                // If MaxTextLength were 140, a 150-character text would keep its first 114
                // characters plus " ...", 118 in all. Substring needs MaxTextLength to be at least
                // 26.
                if (description.Length >= service.MaxTextLength)
                {
                    description = description.Substring(0, service.MaxTextLength - 26) + " ...";
                }
            }

            // The Uri constructor throws if the snapshot URL is null or not an absolute URI.
            var item = new Xamarin.Social.Item { Text = description, Links = new List<Uri>() { new Uri(url) } };

            // GetShareUI returns an intent for the service's compose screen. The callback runs
            // when the user finishes, and the item is disposed only when the result is Done.
            var intent = service.GetShareUI(
                       this,
                       item,
                       result =>
                       {
                           if (result == Xamarin.Social.ShareResult.Done)
                           {
                               Console.WriteLine(service.Title + " shared");
                               item.Dispose();
                           }
                       });
            StartActivity(intent);
            
        }
    }
}
