/*
 * Holds the filter state for the wireless orphans discovery view: a text value and the boolean
 * CkIsInError. Each setter stores only a changed value and then raises PropertyChanged with the
 * property name. The event is raised on the calling thread, with no dispatcher involved.
 */
using System.ComponentModel;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    public class FilterTaskFullViewModel : INotifyPropertyChanged
    {

        private string _filterText;
        private bool _ckIsInError;

        public string FilterText
        {
            get { return _filterText; }
            set
            {
                // String != compares values ordinally, so changing from null to an empty string
                // still counts as a change and notifies.
                if (value != _filterText)
                {
                    _filterText = value;
                    OnPropertyChanged("FilterText");
                }
            }
        }
        public bool CkIsInError
        {
            get { return _ckIsInError; }
            set
            {
                if (value != _ckIsInError)
                {
                    _ckIsInError = value;
                    OnPropertyChanged("CkIsInError");
                }
            }
        }

        /// <summary>
        /// With no subscribers the call does nothing; otherwise subscribers run synchronously on
        /// the thread that set the property.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
