/*
 * Opens the bloopers section from home and checks its rows against the stub server's videos, and
 * that a failing server gives a toast and hides both the progress bar and the list.
 */
using System;
using NorleNo.Core;
using Xunit;
using static NorleNo.Tests.Dispositivo;

namespace NorleNo.Tests
{
    public class PlaylistTests
    {
        [Fact]
        public void SectionListsItsVideosWithTheirSnapshots()
        {
            Start();
            Run("tap 2");
            // Waits until a second row exists and no row still shows the ic_no_icon drawable, so
            // the rows carry their downloaded snapshots.
            Until(() => Run("show") is var shown && shown.Contains("row 1:") && !shown.Contains("ic_no_icon"));
            var screen = Run("show");
            Assert.Contains("TextView #tv_titulo \"BLOOPERS\"\n  ProgressBar #progressContainer Gone\n  ListView #list\n", screen);
            Assert.Contains("ImageView #img_snapshot_url [" + Servidor.Url + "img/noticiero.png 480x270]\n"
                + "        TextView #tv_titulo \"Bloopers del noticiero\"\n"
                + "        TextView #tv_visitas \"1520 visitas\"\n"
                + "        TextView #tv_duracion \"02:31\"", screen);
            Assert.Contains("\"987 visitas\"", screen);
            Assert.DoesNotContain("La ma", screen);
        }

        [Fact]
        public void ServerFailureToastsAndHidesTheProgress()
        {
            Start();
            // Only the construction of the new CoreService sees NORLENO_API_URL on a port with
            // nothing listening; the shared URL is back before the tap.
            Environment.SetEnvironmentVariable("NORLENO_API_URL", "http://127.0.0.1:" + Servidor.FreePort() + "/");
            NorleNo.Droid.Application.CoreService = new CoreService();
            Environment.SetEnvironmentVariable("NORLENO_API_URL", Servidor.Url);
            Run("tap 2");
            Until(() => Salida.ToString().Contains("Toast: Problemas al obtener el contenido"));
            Assert.Contains("ProgressBar #progressContainer Gone\n  ListView #list Invisible\n", Run("show"));
        }
    }
}
