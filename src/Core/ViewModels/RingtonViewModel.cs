/*
 * Loads the ringtone list through ICoreService and exposes it as ListRingtons, raising a change
 * notification each time a new list is assigned.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NorleNo.Core.Model;
using NorleNo.Core.Utilities;

namespace NorleNo.Core.ViewModels
{
    public class RingtonViewModel : PropertyChangedBase
    {
        private readonly ICoreService _coreService;
        private List<Ringtone> _listRingtons = new List<Ringtone>();

        public RingtonViewModel(ICoreService coreService)
        {
            _coreService = coreService;
        }

        public List<Ringtone> ListRingtons
        {
            get { return _listRingtons; }
            set
            {
                _listRingtons = value;
                OnPropertyChanged("ListRingtons");
            }
        }

        public async Task GetRingtonesAsync()
        {
            // A failed request propagates out of this task, and ListRingtons keeps its old value.
            ListRingtons = await _coreService.GetRingtonesAsync();
        }
    }
}
