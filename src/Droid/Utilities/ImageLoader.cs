/*
 * Caches downloaded images by uri and merges concurrent requests for the same uri. The first
 * caller for a uri starts one background download, and each later caller queues in Pendientes
 * until it ends. On success the drawable is cached and every queued IImageUpdated is told, outside
 * the lock. On failure the error is logged and the queue is dropped with no notice. The lock on
 * Cache guards both dictionaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Graphics.Drawables;

namespace NorleNo.Droid.Utilities
{
    /// <summary>
    /// Downloads each image once and keeps it; whoever asked for it while it downloaded is told
    /// through IImageUpdated.
    /// </summary>
    public static class ImageLoader
    {
        private static readonly string TAG = LogUtils.MakeLogTag("ImageLoader");
        private static readonly HttpClient Http = new HttpClient();
        private static readonly Dictionary<Uri, Drawable> Cache = new Dictionary<Uri, Drawable>();
        private static readonly Dictionary<Uri, List<IImageUpdated>> Pendientes = new Dictionary<Uri, List<IImageUpdated>>();

        /// <summary>
        /// The cached image, or null while it downloads.
        /// </summary>
        public static Drawable DefaultRequestImage(Uri uri, IImageUpdated notify)
        {
            lock (Cache)
            {
                Drawable drawable;
                if (Cache.TryGetValue(uri, out drawable))
                {
                    return drawable;
                }
                List<IImageUpdated> pendientes;
                if (Pendientes.TryGetValue(uri, out pendientes))
                {
                    pendientes.Add(notify);
                    return null;
                }
                // The uri is registered before Download starts, so any request made meanwhile
                // joins this list instead of starting a second download.
                Pendientes[uri] = new List<IImageUpdated> { notify };
            }
            Task.Run(() => Download(uri));
            return null;
        }

        public static void Purge()
        {
            lock (Cache)
            {
                // Only finished images are dropped; downloads in flight still complete and refill
                // their entries.
                Cache.Clear();
            }
        }

        private static async Task Download(Uri uri)
        {
            List<IImageUpdated> pendientes;
            try
            {
                var bytes = await Http.GetByteArrayAsync(uri);
                var drawable = Drawable.CreateFromStream(new MemoryStream(bytes), uri.ToString());
                lock (Cache)
                {
                    Cache[uri] = drawable;
                    // The listeners are taken under the same lock that caches the image. A request
                    // arriving after this point finds the cache, so no listener is added too late
                    // to be told.
                    pendientes = Pendientes[uri];
                    Pendientes.Remove(uri);
                }
            }
            catch (Exception e)
            {
                LogUtils.LogError(TAG, "Download " + uri, e);
                lock (Cache)
                {
                    Pendientes.Remove(uri);
                }
                return;
            }
            foreach (var notify in pendientes)
            {
                notify.UpdatedImage(uri);
            }
        }
    }
}
