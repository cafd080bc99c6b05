using Android.App;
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
                Assert.Contains("LinearLayout #ll_row 1280x400\n        ImageView #img_button [" + drawable + " 640x200]", screen);
            }

            Run("tap 2");
            var playlist = Assert.IsType<PlayLlistActivity>(Top);
            Assert.Equal("bloopers", playlist.Intent.GetStringExtra("FilterTag"));
            Assert.Equal("Bloopers", playlist.Intent.GetStringExtra("Name"));
            Run("back");

            Run("net off");
            Run("tap 2");
            Assert.IsType<HomeActivity>(Top);
            Run("tap 8");
            Assert.IsType<RingtonesActivity>(Top);
        }
    }
}
