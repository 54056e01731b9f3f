/*
 * View-model state for a filter view: a filter text and an error-only flag. Each setter raises
 * PropertyChanged with its property's name only when the value actually changes, so bound views
 * update without redundant notifications.
 */
using System.ComponentModel;

namespace FENTATIA.UI.Modules.Network
{
    public class FilterViewSinAddressModulesViewModel : INotifyPropertyChanged
    {
        private string _filterText;
        private bool _ckIsInError;

        public string FilterText
        {
            get { return _filterText; }
            set
            {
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
        /// Copies the handler into a local before testing it, so a subscriber removed between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler eh = PropertyChanged;
            if (eh != null)
            {
                eh(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

    }
}
