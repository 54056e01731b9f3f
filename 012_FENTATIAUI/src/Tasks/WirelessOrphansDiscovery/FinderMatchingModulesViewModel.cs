using System.ComponentModel;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    /// <summary>
    /// Finder matching modules view model
    /// </summary>
    public class FinderMatchingModulesViewModel : INotifyPropertyChanged
    {
        string _filterText;

        public string FilterText
        {
            get { return _filterText; }

            set
            {
                // Raising only on a real change avoids rebuilding the grid filter when the same
                // text is assigned again.
                if (value != _filterText)
                {
                    _filterText = value;
                    OnPropertyChanged("FilterText");
                }
            }
        }

        bool _ckIsInError;

        /// <summary>
        /// CkIsInError getter setter
        /// Binded to a checkbox 'Only in error'
        /// </summary>
        public bool CkIsInError
        {
            get { return _ckIsInError; }

            set
            {
                // As with FilterText, no event is raised when the value is unchanged.
                if (value != _ckIsInError)
                {
                    _ckIsInError = value;
                    OnPropertyChanged("CkIsInError");
                }
            }
        }

        /// <summary>
        /// OnPropertyChanged event handler
        /// </summary>
        /// <param name="propertyName">property name</param>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
