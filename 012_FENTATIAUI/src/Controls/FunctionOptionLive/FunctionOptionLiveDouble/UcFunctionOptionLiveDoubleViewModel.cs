/*
 * View model behind the live numeric option control. It stores the values the control mirrors,
 * raises PropertyChanged only when a value actually changes, and tracks which of two displays is
 * visible. Read mode shows LiveData, and edit mode shows the editor seeded from LiveData. Leaving
 * edit mode either drops the edit or copies UserEditData into LiveData and writes it into the
 * option found by ParameterId in the OptionManager singleton. It then asks that manager to send
 * the parameter to the controller.
 */
using System;
using System.Windows;

namespace FENTATIA.UI.Controls.FunctionOptionLive.FunctionOptionLiveDouble
{
    /// <summary>
    /// Double
    /// </summary>
    public class UcFunctionOptionLiveDoubleViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        int _ParameterId;
        /// <summary>
        /// SwitchToReadMode uses this key to look up the option, so it must hold the right
        /// identifier before an edit is confirmed.
        /// </summary>
        public int ParameterId
        {
            get { return _ParameterId; }
            set
            {
                if (_ParameterId != value)
                {
                    _ParameterId = value;
                    OnPropertyChanged(nameof(ParameterId));
                }
            }
        }

        string _Label;
        public string Label
        {
            get { return _Label; }
            // The internal setter limits changes to code in this assembly, such as the control's
            // dependency property callback.
            internal set
            {
                // The static string.Equals treats two nulls as equal and compares ordinally. Null
                // to null therefore raises nothing, while null to "" does.
                if (string.Equals(_Label, value))
                    return;
                _Label = value;
                OnPropertyChanged(nameof(Label));
            }
        }

        double _LiveData;
        public double LiveData
        {
            get { return _LiveData; }
            // The setter is internal, like Label's; inside this class SwitchToReadMode assigns it
            // when an edit is confirmed.
            internal set { if (_LiveData != value) { _LiveData = value; OnPropertyChanged(nameof(LiveData)); } }
        }

        double _UserEditData;
        public double UserEditData
        {
            get { return _UserEditData; }
            set { if (_UserEditData != value) { _UserEditData = value; OnPropertyChanged(nameof(UserEditData)); } }
        }

        double _UserEditDataMin;
        public double UserEditDataMin
        {
            get { return _UserEditDataMin; }
            // Stored as given; this class does not compare it with UserEditDataMax or limit
            // UserEditData by it.
            set { if (_UserEditDataMin != value) { _UserEditDataMin = value; OnPropertyChanged(nameof(UserEditDataMin)); } }
        }

        double _UserEditDataMax;
        public double UserEditDataMax
        {
            get { return _UserEditDataMax; }
            set { if (_UserEditDataMax != value) { _UserEditDataMax = value; OnPropertyChanged(nameof(UserEditDataMax)); } }
        }

        string _LiveUnit;
        public string LiveUnit
        {
            get { return _LiveUnit; }
            set
            {
                // A null passed to this setter from outside is stored; only the control's callback
                // filters nulls out.
                if (string.Equals(_LiveUnit, value))
                    return;
                _LiveUnit = value;
                OnPropertyChanged(nameof(LiveUnit));
            }
        }

        double _UserIncrement;
        public double UserIncrement
        {
            get { return _UserIncrement; }
            set { if (_UserIncrement != value) { _UserIncrement = value; OnPropertyChanged(nameof(UserIncrement)); } }
        }

        bool _UserFloat;
        public bool UserFloat
        {
            get { return _UserFloat; }
            set { if (_UserFloat != value) { _UserFloat = value; OnPropertyChanged(nameof(UserFloat)); } }
        }


        #region Second line property
        string _SharedColumnLabel;
        public string SharedColumnLabel
        {
            get { return _SharedColumnLabel; }
            set
            {
                if (string.Equals(_SharedColumnLabel, value))
                    return;
                _SharedColumnLabel = value;
                OnPropertyChanged(nameof(SharedColumnLabel));
            }
        }

        string _SharedColumnValue;
        public string SharedColumnValue
        {
            get { return _SharedColumnValue; }
            set
            {
                if (string.Equals(_SharedColumnValue, value))
                    return;
                _SharedColumnValue = value;
                OnPropertyChanged(nameof(SharedColumnValue));
            }
        }

        string _SharedColumnUnit;
        public string SharedColumnUnit
        {
            get { return _SharedColumnUnit; }
            set
            {
                if (string.Equals(_SharedColumnUnit, value))
                    return;
                _SharedColumnUnit = value;
                OnPropertyChanged(nameof(SharedColumnUnit));
            }
        }


        string _SharedColumnButton;
        public string SharedColumnButton
        {
            get { return _SharedColumnButton; }
            set
            {
                if (string.Equals(_SharedColumnButton, value))
                    return;
                _SharedColumnButton = value;
                OnPropertyChanged(nameof(SharedColumnButton));
            }
        }

        string _SharedColumnButtonB;
        public string SharedColumnButtonB
        {
            get { return _SharedColumnButtonB; }
            set
            {
                if (string.Equals(_SharedColumnButtonB, value))
                    return;
                _SharedColumnButtonB = value;
                OnPropertyChanged(nameof(SharedColumnButtonB));
            }
        }

        string _SharedColumnButtonC;
        public string SharedColumnButtonC
        {
            get { return _SharedColumnButtonC; }
            set
            {
                if (string.Equals(_SharedColumnButtonC, value))
                    return;
                _SharedColumnButtonC = value;
                OnPropertyChanged(nameof(SharedColumnButtonC));
            }
        }
        #endregion
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This is raised once per actual change; the control subscribes in its constructor, so
        /// changes made before that, such as in this class's constructor, reach no listener.
        /// </summary>
        private void OnPropertyChanged(string pName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pName));
            }
        }

        /// <summary>
        /// Constructor with essential specification
        /// </summary>
        public UcFunctionOptionLiveDoubleViewModel()
        {
            // Initialization
            this.LiveData = this.UserEditData;
            // The LiveData = UserEditData line above copies 0 onto 0 and changes nothing. Read
            // mode is the starting state. Visible is already the enum's default value, so only
            // SpinEditVisibility actually changes here.
            LiveDataVisibility = Visibility.Visible;
            SpinEditVisibility = Visibility.Collapsed;
        }

        #region [Visibility Control]
        /// <summary>
        /// Swaps the two displays, then copies LiveData into UserEditData, discarding whatever an
        /// earlier cancelled edit left. For example, LiveData 12.5 with a stale UserEditData of 20
        /// leaves the editor at 12.5.
        /// </summary>
        public void SwitchToEditMode()
        {
            LiveDataVisibility = Visibility.Collapsed;
            SpinEditVisibility = Visibility.Visible;

            // User Edit Value for LiveData
            UserEditData = LiveData;
        }
        /// <summary>
        /// With sendToController false (the default), this only swaps the displays back. The edit
        /// stays in UserEditData, but LiveData, and so the read display, is unchanged.
        /// </summary>
        public void SwitchToReadMode(bool sendToController = false)
        {
            LiveDataVisibility = Visibility.Visible;
            SpinEditVisibility = Visibility.Collapsed;

            if (sendToController)
            {
                // Temporary : Workaround for Live Data / User Edit Data initialization is not done in live data feature
                LiveData = UserEditData;

                // ParameterId must identify an option of type FunctionOptionDouble. The as cast
                // below gives null for any other type, and the Content access then throws.
                var opManager = FENTATIA.Model.Parameters.v2.OptionManager.Instance;

                var title = opManager.Get(this.ParameterId);

                // Live Data Value => OCM(View Model)
                (title as FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionDouble).Content.Value = UserEditData;

                // OCM => Controller
                opManager.SendParameterDataToController(this.ParameterId);
            }
        }

        /// <summary>
        /// These two are not mirrored into dependency properties, and the control's handler ignores
        /// them. Both mode switches set them as an opposite pair, one Visible and the other
        /// Collapsed.
        /// </summary>
        private Visibility _LiveDataVisibility;
        public Visibility LiveDataVisibility
        {
            get { return _LiveDataVisibility; }
            set { if (_LiveDataVisibility != value) { _LiveDataVisibility = value; OnPropertyChanged(nameof(LiveDataVisibility)); } }
        }

        private Visibility _SpinEditVisibility;
        public Visibility SpinEditVisibility
        {
            get { return _SpinEditVisibility; }
            set { if (_SpinEditVisibility != value) { _SpinEditVisibility = value; OnPropertyChanged(nameof(SpinEditVisibility)); } }
        }
        #endregion
    }
}
