/*
 * Holds the state behind a timer option row, whose live value is a whole number of seconds shown
 * as a time-of-day style label, and lets the user switch between a read view and an edit view. The
 * control in the same namespace copies each of its dependency properties into the matching setter
 * here and mirrors each PropertyChanged back. The equality check in every setter stops that
 * two-way copy from looping. SwitchToEditMode must come before SwitchToReadMode(true), so that the
 * edit value starts from the live value before it is committed and sent to the controller.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace FENTATIA.UI.Controls.FunctionOptionLive.FunctionOptionLiveTimer
{
    /// <summary>
    /// View Model for the FunctionOptionLiveTimer Control.
    /// </summary>
    public class UcFunctionOptionLiveTimerViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Fires when a property's value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="pName">The property which has been changed.</param>
        private void OnPropertyChanged(string pName)
        {
            // With no subscriber, a change is still stored but nobody is told.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pName));
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public UcFunctionOptionLiveTimerViewModel()
        {
            // At this point _userEditData still holds its default 0, so LiveData stays 0 and its
            // setter raises nothing.
            LiveData = UserEditData;
            // Sets the label directly, because the LiveData setter skipped its own label update; 0
            // seconds gives "00:00:00".
            LiveDataLabel = (new TimeSpan(0, 0, UserEditData)).ToString();

            // Starts in read mode: the live label is shown and the spin editor is hidden.
            LiveDataVisibility = Visibility.Visible;
            SpinEditVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Parameter identifier.
        /// </summary>
        private int _parameterId;
        public int ParameterId
        {
            get
            {
                return _parameterId;
            }
            set
            {
                // Returning on equal values ends the round trip with the control, which writes the
                // same value back when this event fires.
                if (_parameterId == value)
                    return;

                _parameterId = value;
                OnPropertyChanged(nameof(ParameterId));
            }
        }

        /// <summary>
        /// First column.
        /// </summary>
        private string _label;
        public string Label
        {
            get
            {
                return _label;
            }
            internal set
            {
                // Ordinal comparison treats null and "" as different, so switching between them
                // still raises a change.
                if (string.Equals(_label, value, StringComparison.Ordinal))
                    return;

                _label = value;
                OnPropertyChanged(nameof(Label));
            }
        }

        /// <summary>
        /// Second column.
        /// </summary>
        private int _liveData;
        public int LiveData
        {
            get => _liveData;
            internal set
            {
                if (_liveData != value)
                {
                    _liveData = value;
                    OnPropertyChanged(nameof(LiveData));

                    // Reformats the seconds as a TimeSpan string. For example, 3725 becomes
                    // "01:02:05", 90000 becomes "1.01:00:00" and -5 becomes "-00:00:05".
                    LiveDataLabel = new TimeSpan(0, 0, LiveData).ToString();
                }
            }
        }

        /// <summary>
        /// Second column.
        /// </summary>
        private string _liveDataLabel;
        /// <summary>
        /// The control does not mirror this property to a dependency property, so it reaches the
        /// view only through this change event.
        /// </summary>
        public string LiveDataLabel
        {
            get
            {
                return _liveDataLabel;
            }
            internal set
            {
                if (string.Equals(_liveDataLabel, value, StringComparison.Ordinal))
                    return;

                _liveDataLabel = value;
                OnPropertyChanged(nameof(LiveDataLabel));
            }
        }

        private int _userEditData;
        public int UserEditData
        {
            get
            {
                return _userEditData;
            }
            // Holds the value being edited, kept apart from LiveData until the edit is confirmed.
            set
            {
                if (_userEditData == value)
                    return;

                _userEditData = value;
                OnPropertyChanged(nameof(UserEditData));
            }
        }

        private int _userEditDataMin;
        public int UserEditDataMin 
        {
            get
            {
                return _userEditDataMin;
            }
            // UserEditData is not clamped to this bound or to UserEditDataMax here.
            set
            {
                if (_userEditDataMin == value)
                    return;

                _userEditDataMin = value;
                OnPropertyChanged(nameof(UserEditDataMin));
            }
        }

        private int _userEditDataMax;
        public int UserEditDataMax
        {
            get
            {
                return _userEditDataMax;
            }
            set
            {
                if (_userEditDataMax == value)
                    return;

                _userEditDataMax = value;
                OnPropertyChanged(nameof(UserEditDataMax));
            }
        }

        /// <summary>
        /// First column.
        /// </summary>
        private string _sharedColumnLabel;
        /// <summary>
        /// Unlike Label, this property and the other SharedColumn properties have public setters.
        /// </summary>
        public string SharedColumnLabel
        {
            get
            {
                return _sharedColumnLabel;
            }
            set
            {
                if (string.Equals(_sharedColumnLabel, value, StringComparison.Ordinal))
                    return;

                _sharedColumnLabel = value;
                OnPropertyChanged(nameof(SharedColumnLabel));
            }
        }

        /// <summary>
        /// Second column.
        /// </summary>
        private string _sharedColumnValue;
        public string SharedColumnValue
        {
            get
            {
                return _sharedColumnValue;
            }
            set
            {
                if (string.Equals(_sharedColumnValue, value, StringComparison.Ordinal))
                    return;

                _sharedColumnValue = value;
                OnPropertyChanged(nameof(SharedColumnValue));
            }
        }

        /// <summary>
        /// Third column.
        /// </summary>
        private string _sharedColumnUnit;
        public string SharedColumnUnit
        {
            get
            {
                return _sharedColumnUnit;
            }
            set
            {
                if (string.Equals(_sharedColumnUnit, value, StringComparison.Ordinal))
                    return;

                _sharedColumnUnit = value;
                OnPropertyChanged(nameof(SharedColumnUnit));
            }
        }

        /// <summary>
        /// Fourth column.
        /// </summary>
        private string _sharedColumnButton;
        public string SharedColumnButton
        {
            get
            {
                return _sharedColumnButton;
            }
            set
            {
                if (string.Equals(_sharedColumnButton, value, StringComparison.Ordinal))
                    return;

                _sharedColumnButton = value;
                OnPropertyChanged(nameof(SharedColumnButton));
            }
        }

        /// <summary>
        /// Fifth column.
        /// </summary>
        private string _sharedColumnButtonB;
        public string SharedColumnButtonB
        {
            get
            {
                return _sharedColumnButtonB;
            }
            set
            {
                if (string.Equals(_sharedColumnButtonB, value, StringComparison.Ordinal))
                    return;

                _sharedColumnButtonB = value;
                OnPropertyChanged(nameof(SharedColumnButtonB));
            }
        }

        /// <summary>
        /// Sixth column.
        /// </summary>
        private string _sharedColumnButtonC;
        public string SharedColumnButtonC
        {
            get
            {
                return _sharedColumnButtonC;
            }
            set
            {
                if (string.Equals(_sharedColumnButtonC, value, StringComparison.Ordinal))
                    return;

                _sharedColumnButtonC = value;
                OnPropertyChanged(nameof(SharedColumnButtonC));
            }
        }

        /// <summary>
        /// Called by the control's EnterToEditMode handler. Hides the live label, shows the spin
        /// editor, and seeds it with the current live seconds.
        /// </summary>
        public void SwitchToEditMode()
        {
            LiveDataVisibility = Visibility.Collapsed;
            SpinEditVisibility = Visibility.Visible;
            // Without this seed, the editor would show whatever was left over from an earlier
            // cancelled edit.
            UserEditData = LiveData;
        }

        /// <summary>
        /// The control's ConfirmCommand handler passes true and its EscCommand handler passes
        /// false. With false, only the view switches back, and the edited value stays in
        /// UserEditData.
        /// </summary>
        public void SwitchToReadMode(bool sendToController = false)
        {
            LiveDataVisibility = Visibility.Visible;
            SpinEditVisibility = Visibility.Collapsed;

            if (sendToController)
            {
                // Commits the edit locally first; the LiveData setter also refreshes the label
                // when the value changes.
                LiveData = UserEditData;

                // The option stored under ParameterId must be a FunctionOptionInt; otherwise the
                // "as" cast yields null and the next line throws before anything is sent.
                FENTATIA.Model.Parameters.v2.OptionManager optionManager = FENTATIA.Model.Parameters.v2.OptionManager.Instance;
                (optionManager.Get(ParameterId) as FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt).Content.Value = UserEditData;
                // Sends only after the option's content holds the new seconds, so the controller
                // receives the committed value.
                optionManager.SendParameterDataToController(ParameterId);
            }
            // Rebuilds the label from LiveData on both paths. On cancel, this restores the text
            // for the unchanged live value.
            LiveDataLabel = new TimeSpan(0, 0, LiveData).ToString();
        }

        /// <summary>
        /// LiveData visibility.
        /// </summary>
        private Visibility _liveDataVisibility;
        /// <summary>
        /// Switched opposite to SpinEditVisibility, so at any time only one of the live label and
        /// the spin editor is visible.
        /// </summary>
        public Visibility LiveDataVisibility
        {
            get
            {
                return _liveDataVisibility;
            }
            set
            {
                if (_liveDataVisibility == value)
                    return;

                _liveDataVisibility = value;
                OnPropertyChanged(nameof(LiveDataVisibility));
            }
        }

        /// <summary>
        /// SpinEdit visibility.
        /// </summary>
        private Visibility _spinEditVisibility;
        public Visibility SpinEditVisibility
        {
            get
            {
                return _spinEditVisibility;
            }
            set
            {
                if (_spinEditVisibility == value)
                    return;

                _spinEditVisibility = value;
                OnPropertyChanged(nameof(SpinEditVisibility));
            }
        }
    }
}
