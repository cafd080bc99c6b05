/*
 * Fetches the home sections, one section's content and the ringtones from the content server over
 * one shared RestClient. Each call returns the client's task without awaiting it. The base address
 * is read from the environment once, when the service is built, so a later change to
 * NORLENO_API_URL has no effect on it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NorleNo.Core.Model;
using RestSharp;

namespace NorleNo.Core
{
    /// <summary>
    /// Reads the content server at NORLENO_API_URL, else http://localhost:5080/. A failed request
    /// throws, so the returned task faults.
    /// </summary>
    public class CoreService : ICoreService
    {
        private readonly RestClient _client = new RestClient(Environment.GetEnvironmentVariable("NORLENO_API_URL") ?? "http://localhost:5080/");

        public Task<List<ContenidoSeccion>> GetContenidoSeccionAsync(string tag, CancellationToken cancellationToken = new CancellationToken())
        {
            return _client.GetAsync<List<ContenidoSeccion>>(new RestRequest("contenido").AddQueryParameter("tag", tag), cancellationToken);
        }

        public Task<List<Seccion>> GetSeccionesHomeAsync()
        {
            return _client.GetAsync<List<Seccion>>("secciones");
        }

        public Task<List<Ringtone>> GetRingtonesAsync()
        {
            return _client.GetAsync<List<Ringtone>>("ringtones");
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
