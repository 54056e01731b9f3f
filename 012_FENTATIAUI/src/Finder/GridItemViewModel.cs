/*
 * Wraps an IIdentificable item for a grid row, exposing its key, name and location and adding
 * per-row selection and inversion flags. The constructor subscribes to the item's PropertyChanged
 * and re-raises each change from this wrapper under the same property name, so bindings on the
 * wrapper see edits made directly on the item. The flag setters notify only on an actual change,
 * while the Name setter always notifies.
 */
using System.ComponentModel;
using FENTATIA.ObjectModel;
using FENTATIA.Model;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.Finder
{
    public class GridItemViewModel : INotifyPropertyChanged
    {
        private IIdentificable _current;

        #region constructor

        public GridItemViewModel(IIdentificable toShow)
        {
            _current = toShow;
            _current.PropertyChanged += OnCurrentElementPropertyChanged;
        }
        
        private void OnCurrentElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name is passed through unchanged, so only item properties that share a name with
            // a property here, such as Name, map onto something bindable.
            OnPropertyChanged(e.PropertyName);
        }

        #endregion

        #region IIdentificable 
        public IIdentificable Current { get { return _current; } }

        public int UidKey { get { return _current.UId; } }

        public string Name
        {
            get { return _current.Name; }
            set
            {
                if (_current.Name != value)
                {
                    _current.Name = value;
                }
                // This runs even when the value is unchanged; if the item also raises Name,
                // listeners receive it twice.
                OnPropertyChanged(nameof(Name));
            }
        }
        #endregion 

        #region extra props for specific editors/asks

        protected bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // Assigning the current value returns early, so no notification is raised.
                if (_isSelected == value)
                    return;
                
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        protected bool _isInverted;
        public bool IsInverted
        {
            get
            {
                return _isInverted;
            }
            set
            {
                if (_isInverted == value)
                    return;
                
                _isInverted = value;
                OnPropertyChanged(nameof(IsInverted));
            }
        }

        protected bool _isInvertible;
        public bool IsInvertible
        {
            get
            {
                return _isInvertible;
            }
            set
            {
                if (_isInvertible == value)
                    return;
                
                _isInvertible = value;
                OnPropertyChanged(nameof(IsInvertible));
            }
        }

        /// <summary>
        /// This is recomputed on every read and has no setter, so bindings refresh only when a
        /// "Location" notification arrives, for instance one forwarded from the item.
        /// </summary>
        public string Location { get { return Current.GetLocationName(); } }

        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propName)
        {
            // The check skips raising the event when nothing has subscribed yet.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
        #endregion
    }
}
