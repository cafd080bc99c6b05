/*
 * Holds the home screen's section list, loading it through ICoreService and raising a change
 * notification for ListSecciones so bound views refresh.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NorleNo.Core.Model;
using NorleNo.Core.Utilities;

namespace NorleNo.Core.ViewModels
{
    public class HomeViewModel : PropertyChangedBase
    {
        private readonly ICoreService _coreService;
        /// <summary>
        /// Starts empty, so anything reading the list before the first load sees no items rather
        /// than null.
        /// </summary>
        private List<Seccion> _listSecciones = new List<Seccion>();

        public HomeViewModel(ICoreService coreService)
        {
            _coreService = coreService;
        }

        public List<Seccion> ListSecciones
        {
            get { return _listSecciones; }
            set
            {
                _listSecciones = value;
                OnPropertyChanged("ListSecciones");
            }
        }

        public async Task GetSeccionesHome()
        {
            // If the request fails, the await throws before the assignment and the previous list
            // stays.
            ListSecciones = await _coreService.GetSeccionesHomeAsync();
        }
    }
}
