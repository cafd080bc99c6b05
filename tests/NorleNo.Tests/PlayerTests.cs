/*
 * Opens a video through two row taps and checks the player: its title, visits and description
 * texts, the embed markup in the web view, file access off, the web view sent to a blank page on
 * back, and what each share button sends.
 */
using Android.Webkit;
using NorleNo.Droid;
using NorleNo.Droid.UI;
using Xunit;
using static NorleNo.Tests.Dispositivo;

namespace NorleNo.Tests
{
    public class PlayerTests
    {
        static void OpenVideo(int seccion, int video)
        {
            Start();
            Run("tap " + seccion);
            Run("tap " + video);
            Assert.IsType<PlayerViewActivity>(Top);
        }

        [Fact]
        public void PlayerShowsTheVideoAndBlanksOnLeaving()
        {
            OpenVideo(2, 1);
            var screen = Run("show");
            Assert.Contains("TextView #tv_titulo \"Los mejores bloopers de la television de ...\"", screen);
            Assert.Contains("ProgressBar #progressBar1 Invisible", screen);
            // The embed markup is in the WebView's data, which show prints after data=.
            Assert.Contains("<param name=\"width\" value=\"100%\" /><param name=\"height\" value=\"98%\" />", screen);
            Assert.Contains("TextView #tv_visitas \"Visitas: 987\"\n  TextView #tv_descripcion \"Una seleccion de los bloopers", screen);

            var webView = Top.FindViewById<WebView>(Resource.Id.wv_video);
            Assert.False(webView.Settings.AllowFileAccess);
            Run("back");
            Assert.Equal("file:///android_asset/blank.html", webView.Url);
            Assert.IsType<PlayLlistActivity>(Top);
        }

        [Fact]
        public void TwitterSharesTheDecodedCutDescriptionAndFacebookAllOfIt()
        {
            OpenVideo(0, 0);
            var link = " links=" + Servidor.Url + "img/bendita.png }";
            var twitter = Run("click ib_twitter");
            Assert.StartsWith("Twitter shared\nIntent: { act=android.intent.action.SEND android.intent.extra.TEXT=Lo mejor de la mañana: el panel", twitter);
            var text = twitter.Substring(twitter.IndexOf("TEXT=") + 5);
            // The text after TEXT= is the cut description of 140 - 26 characters, then the four of
            // " ...", the link part and the final newline.
            Assert.Equal(140 - 26 + 4 + link.Length + 1, text.Length);
            Assert.EndsWith(" ..." + link + "\n", twitter);

            var facebook = Run("click ib_facebook");
            Assert.StartsWith("Facebook shared\nIntent: { act=android.intent.action.SEND android.intent.extra.TEXT=Lo mejor de la ma\\u00f1ana", facebook);
            Assert.EndsWith("programas de la tarde." + link + "\n", facebook);
        }
    }
}
