/*
 * Declares the asynchronous source of section contents, home sections and ringtones. Every
 * implementation must also be disposable, so callers can release it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NorleNo.Core.Model;

namespace NorleNo.Core
{
    public interface ICoreService : IDisposable
    {
        Task<List<ContenidoSeccion>> GetContenidoSeccionAsync(string tag, CancellationToken cancellationToken = new CancellationToken());

        Task<List<Seccion>> GetSeccionesHomeAsync();

        Task<List<Ringtone>> GetRingtonesAsync();
    }
}
