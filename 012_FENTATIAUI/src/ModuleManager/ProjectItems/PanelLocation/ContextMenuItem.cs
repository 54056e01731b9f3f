/*
 * Holds the display and command data for one context menu entry as a bindable view model. Each
 * setter compares the new value with the stored one and returns early when they match, so
 * OnPropertyChanged from BaseViewModel is raised only on a real change. String properties compare
 * ordinally, so a change in letter case alone still counts as a change and notifies bindings.
 */
namespace FENTATIA.UI.ModuleManager.ProjectItems.PanelLocation
{
    using System.Windows.Input;
    using System.Windows.Media;
    using FENTATIA.UI.Controls;

    public class ContextMenuItem : BaseViewModel
    {
        private string _header;
        private ImageSource _icon;
        private ICommand _command;
        private string _commandParameter;
        private string _index;
        private string _keyGesture;
        /// <summary>
        /// Items start enabled and visible, so a new entry can be shown and used until one of these
        /// is set to false.
        /// </summary>
        private bool _isEnabled = true;
        private bool _isVisible = true;

        public ContextMenuItem()
        {
            // The field starts null, and string.Equals(null, "", Ordinal) is false, so this
            // assignment stores an empty string and already raises a change notification for
            // KeyGesture during construction.
            KeyGesture = string.Empty;
        }

        public string Header
        {
            get
            {
                return _header;
            }
            set
            {
                if (string.Equals(_header, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _header = value;
                OnPropertyChanged(nameof(Header));
            }
        }

        public ImageSource Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                // This is object.Equals, so two nulls count as equal and returns early, while two
                // non-null images are compared by the image's own Equals.
                if (Equals(_icon, value))
                {
                    return;
                }

                _icon = value;
                OnPropertyChanged(nameof(Icon));
            }
        }

        public ICommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                // The same check as Icon: assigning the same command instance again, or null
                // twice, raises no notification.
                if (Equals(_command, value))
                {
                    return;
                }

                _command = value;
                OnPropertyChanged(nameof(Command));
            }
        }

        public string CommandParameter
        {
            get
            {
                return _commandParameter;
            }
            set
            {
                if (string.Equals(_commandParameter, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _commandParameter = value;
                OnPropertyChanged(nameof(CommandParameter));
            }
        }

        /// <summary>
        /// Index is kept as text, not a number, so values compare by characters: "2" and "02"
        /// differ and switching between them raises a change.
        /// </summary>
        public string Index
        {
            get
            {
                return _index;
            }
            set
            {
                if (string.Equals(_index, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _index = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        public string KeyGesture
        {
            get
            {
                return _keyGesture;
            }
            set
            {
                if (string.Equals(_keyGesture, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _keyGesture = value;
                OnPropertyChanged(nameof(KeyGesture));
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                // Booleans compare directly, so setting IsEnabled to its current value leaves
                // bindings untouched.
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                if (_isVisible == value)
                {
                    return;
                }

                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }
    }
}
