/*
 * Drives the home screen through launcher commands against the shared stub server: the dump must
 * show one row per section with its drawable, a row tap must open that section with its tag and
 * name in the intent, and with the network off only the ringtones row still opens a screen. The
 * second test points the app at a throwaway server whose section tag has no drawable.
 */
using System;
using Android.App;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using NorleNo.Droid.UI;
using Xunit;
using static NorleNo.Tests.Dispositivo;

namespace NorleNo.Tests
{
    public class HomeTests
    {
        [Fact]
        public void SplashGivesWayToHomeWhoseRowsOpenTheirSections()
        {
            Start();
            Assert.IsType<HomeActivity>(Assert.Single(Activity.Stack));
            var screen = Run("show");
            foreach (var drawable in new[] { "bendita_tvio", "archivo_expiatorio", "bloopers", "descontrol_remoto", "efemerides", "lo_mejor_y_lo_peor", "separados_nacer", "superproducciones", "ringtones" })
            {
                // Eight spaces put the ImageView two levels under the row's MainView, since Print
                // indents four under a ListView and two under any other group.
                Assert.Contains("LinearLayout #ll_row 1280x400\n        ImageView #img_button [" + drawable + " 640x200]", screen);
            }

            Run("tap 2");
            var playlist = Assert.IsType<PlayLlistActivity>(Top);
            Assert.Equal("bloopers", playlist.Intent.GetStringExtra("FilterTag"));
            Assert.Equal("Bloopers", playlist.Intent.GetStringExtra("Name"));
            Run("back");

            // With the network off, tapping a video section leaves HomeActivity on top, while the
            // ringtones row at 8 still opens its screen.
            Run("net off");
            Run("tap 2");
            Assert.IsType<HomeActivity>(Top);
            Run("tap 8");
            Assert.IsType<RingtonesActivity>(Top);
        }

        [Fact]
        public void ASectionWhoseTagHasNoDrawableGetsARowWithoutAPicture()
        {
            var url = "http://127.0.0.1:" + Servidor.FreePort() + "/";
            var server = WebApplication.Create();
            server.MapGet("/secciones", () => new[] { new { name = "Nueva", filterTag = "nueva" }, new { name = "Bloopers", filterTag = "bloopers" } });
            server.Urls.Add(url);
            server.Start();
            // The shared server sets NORLENO_API_URL when it starts, so it starts before this one is set.
            Assert.NotNull(Servidor.Url);
            Environment.SetEnvironmentVariable("NORLENO_API_URL", url);
            try
            {
                Start(2);
                // The new section's row prints no size and no drawable, unlike the bloopers row
                // after it.
                Assert.EndsWith("LinearLayout #ll_row\n        ImageView #img_button\n  row 1:\n    MainView\n      LinearLayout #ll_row 1280x400\n        ImageView #img_button [bloopers 640x200]\n", Run("show"));
            }
            finally
            {
                // Putting the shared URL back lets later tests reach the shared server again.
                Environment.SetEnvironmentVariable("NORLENO_API_URL", Servidor.Url);
                server.StopAsync().Wait();
            }
        }
    }
}
