/*
 * Opens the ringtones screen with EXTERNAL_STORAGE on a fresh temporary folder and bocina.aac
 * moved out of Assets, then checks that play and download print their player line, scan broadcast
 * and toast, that the saved file matches its asset, and that failing rows print nothing and only
 * log an error.
 */
using System;
using System.IO;
using Xunit;
using static NorleNo.Tests.Dispositivo;

namespace NorleNo.Tests
{
    public class RingtonesTests
    {
        [Fact]
        public void RingtonesPlayAndDownloadAndAMissingAssetIsOnlyLogged()
        {
            var storage = Directory.CreateTempSubdirectory().FullName;
            Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", storage);
            var asset = Path.Combine(AppContext.BaseDirectory, "Assets", "bocina.aac");
            File.Move(asset, asset + ".aparte");
            try
            {
                Start();
                Run("tap 8");
                Until(() => Run("show").Contains("row 2:"));
                var screen = Run("show");
                Assert.Contains("TextView #tv_titulo \"RINGTONES\"", screen);
                Assert.Contains("TextView #tv_titulo \"APLAUSOS\"", screen);

                Assert.Equal("MediaPlayer: playing risa.aac\n", Run("click btn_play 0"));

                var saved = Path.Combine(storage, "Ringtones", "aplausos.aac");
                Assert.Equal("Broadcast: { act=android.intent.action.MEDIA_SCANNER_SCAN_FILE dat=file://" + saved + " }\n"
                    + "Toast: El ringtone \"aplausos\" se bajo correctamente. Gracias\n", Run("click btn_bajar 1"));
                Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assets", "aplausos.aac")), File.ReadAllBytes(saved));

                // A folder at the path where risa.aac would be saved makes row 0's download fail,
                // so it prints nothing.
                Directory.CreateDirectory(Path.Combine(storage, "Ringtones", "risa.aac"));
                Assert.Equal("", Run("click btn_bajar 0"));
                // Row 2's asset was moved aside, so its play and download print nothing and leave
                // only the logged errors.
                Assert.Equal("", Run("click btn_play 2"));
                Assert.Equal("", Run("click btn_bajar 2"));
                Assert.False(File.Exists(Path.Combine(storage, "Ringtones", "bocina.aac")));
                Assert.Contains("E/NorleNo_RingtonesActivity: Error play:", Log.ToString());
                Assert.Contains("E/NorleNo_RingtonesActivity: BajarRingtone:", Log.ToString());
            }
            finally
            {
                // Puts the asset back and clears the variable so later tests see the usual assets
                // and storage.
                File.Move(asset + ".aparte", asset);
                Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", null);
            }
        }
    }
}
