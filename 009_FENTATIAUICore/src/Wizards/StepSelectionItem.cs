/*
 * Observable entry for one optional wizard step in the selectable step list. It carries the step's
 * display name, system name, visibility, selected state and menu item. Every setter notifies only
 * on a real change, and any change inside the attached menu item is relayed as a StepMenu change
 * so bindings on that path refresh.
 */
using System.ComponentModel;
using System.Windows;

namespace FENTATIA.UI.Core.Wizards
{
    public class StepSelectionItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Quotation of INotifyPropertyChanged Members

        /// <summary>
        /// The optional sender lets a caller raise the event on behalf of another object; when it
        /// is omitted, this item is the sender.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName, object sender = null)
        {
            if (PropertyChanged != null)
            {
                var src = sender ?? this;
                PropertyChanged(src, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Quotation of INotifyPropertyChanged Members

        #region Properties

        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        private WizardStepPageMenuItem _stepMenu;

        private string _stepUserName;

        public string StepUserName
        {
            get { return _stepUserName; }
            set
            {
                if (_stepUserName != value)
                {
                    _stepUserName = value;
                    OnPropertyChanged("StepUserName");
                }
            }
        }

        private string _stepSystemName;

        public string StepSystemName
        {
            get { return _stepSystemName; }
            set
            {
                if (_stepSystemName != value)
                {
                    _stepSystemName = value;
                    OnPropertyChanged("StepSystemName");
                }
            }
        }

        private Visibility _stepVisibility;

        public Visibility StepVisibility
        {
            get { return _stepVisibility; }
            set
            {
                if (_stepVisibility != value)
                {
                    _stepVisibility = value;
                    OnPropertyChanged("StepVisibility");
                }
            }
        }

        public WizardStepPageMenuItem StepMenu
        {
            get { return _stepMenu; }
            set
            {
                if (_stepMenu != value)
                {
                    // The old menu item is unsubscribed before it is replaced, so an item that is
                    // no longer attached stops forwarding its changes to this entry.
                    if (StepMenu != null)
                    {
                        StepMenu.PropertyChanged -= OnStepMenuPropertyChanged;
                    }
                    _stepMenu = value;
                    // From here until StepMenu is set again, the new menu item keeps a reference
                    // to this entry through its event.
                    _stepMenu.PropertyChanged += OnStepMenuPropertyChanged;
                    OnPropertyChanged("StepMenu");
                }
            }
        }

        private void OnStepMenuPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Whatever property changed on the menu item, listeners see it as StepMenu changing,
            // because the original property name is not passed on.
            OnPropertyChanged("StepMenu");
        }
        #endregion Properties
    }
}
