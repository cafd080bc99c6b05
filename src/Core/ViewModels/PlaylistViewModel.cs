/*
 * Loads the content of one section. The caller sets Tag, then awaits GetContenidoSeccionAsync,
 * which asks ICoreService for that tag's content and publishes it through ListContenidoSeccion
 * with a change notification.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NorleNo.Core.Model;
using NorleNo.Core.Utilities;

namespace NorleNo.Core.ViewModels
{
    public class PlaylistViewModel : PropertyChangedBase
    {
        private readonly ICoreService _coreService;
        private List<ContenidoSeccion> _listContenidoSeccion = new List<ContenidoSeccion>();

        public PlaylistViewModel(ICoreService coreService)
        {
            _coreService = coreService;
        }

        /// <summary>
        /// The section's FilterTag, whose videos are loaded.
        /// </summary>
        public string Tag { get; set; }

        public List<ContenidoSeccion> ListContenidoSeccion
        {
            get { return _listContenidoSeccion; }
            set
            {
                _listContenidoSeccion = value;
                OnPropertyChanged("ListContenidoSeccion");
            }
        }

        public async Task GetContenidoSeccionAsync()
        {
            // Tag is read when the call starts, so it must be set first. A faulted request throws
            // here and the previous list stays in place.
            ListContenidoSeccion = await _coreService.GetContenidoSeccionAsync(Tag);
        }
    }
}
