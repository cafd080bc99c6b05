using System;
using System.Linq;
using System.Threading.Tasks;
using NorleNo.Core;
using NorleNo.Core.ViewModels;
using Xunit;

namespace NorleNo.Tests
{
    public class CoreTests
    {
        [Fact]
        public async Task ViewModelsLoadTheServersContent()
        {
            Assert.NotNull(Servidor.Url);
            var service = new CoreService();
            var home = new HomeViewModel(service);
            await home.GetSeccionesHome();
            Assert.Equal(9, home.ListSecciones.Count);
            Assert.Contains(home.ListSecciones, s => s.FilterTag == "ringtones" && s.Name == "Ringtones");

            var playlist = new PlaylistViewModel(service) { Tag = "bloopers" };
            await playlist.GetContenidoSeccionAsync();
            Assert.Equal(new[] { "Bloopers del noticiero", "Los mejores bloopers de la television del anio pasado" },
                playlist.ListContenidoSeccion.Select(c => c.Name));
            Assert.Equal(1520, playlist.ListContenidoSeccion[0].Plays);
            Assert.Equal(Servidor.Url + "img/noticiero.png", playlist.ListContenidoSeccion[0].SnapshotUrl);

            var ringtones = new RingtonViewModel(service);
            await ringtones.GetRingtonesAsync();
            Assert.Equal("risa", ringtones.ListRingtons[0].File);

            Environment.SetEnvironmentVariable("NORLENO_API_URL", "http://127.0.0.1:" + Servidor.FreePort() + "/");
            var sinServidor = new PlaylistViewModel(new CoreService()) { Tag = "bloopers" };
            Environment.SetEnvironmentVariable("NORLENO_API_URL", Servidor.Url);
            await Assert.ThrowsAnyAsync<Exception>(sinServidor.GetContenidoSeccionAsync);
            Assert.Empty(sinServidor.ListContenidoSeccion);
        }
    }
}
