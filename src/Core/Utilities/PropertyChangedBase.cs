using System.ComponentModel;

namespace NorleNo.Core.Utilities
{
    public class PropertyChangedBase :
        INotifyPropertyChanged
    {
        /// <summary>
        /// The property changed event is used by binders to know when changes occur to the current view model.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies subscribers of the property change.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copy the delegate so a handler removed on another thread after the null check cannot
            // cause a null reference.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
