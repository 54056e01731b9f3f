/*
 * View model for the integer option control: it holds the label, live value, edit value with its
 * bounds, unit and shared-column texts, plus two visibilities that switch between showing the live
 * value and showing an editor. Every setter raises PropertyChanged only when the value differs,
 * which drives the XAML bindings and also ends the echo through the control's dependency
 * properties. SwitchToEditMode and SwitchToReadMode flip the visibilities. A confirmed switch to
 * reading mode also commits the edit to the shared option manager and requests a send for that
 * parameter.
 */
using System.Windows;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.Model.Parameters.v2;
using System.ComponentModel;

namespace FENTATIA.UI.Controls.FunctionOptionLive.FunctionOptionLiveInt
{
    public class UcFunctionOptionLiveIntViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string pName)
        {
            // With no subscribers there is nothing to notify, and the constructor's assignments
            // run before the control has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(pName));
            }
        }

        #region Public Props

        public UcFunctionOptionLiveIntViewModel()
        {
            // Both values are still 0 here, so this assignment changes nothing and raises no
            // event.
            LiveData = UserEditData;
            // The control starts in reading mode. Visible is the enum's default value, so only the
            // SpinEditVisibility assignment actually changes a field.
            LiveDataVisibility = Visibility.Visible;
            SpinEditVisibility = Visibility.Collapsed;
        }

        private int _ParameterId;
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

        private string _Label;
        public string Label
        {
            get { return _Label; }
            // Because the setter is internal, code outside this assembly can read Label but has to
            // set it through the control's Label property.
            internal set
            {
                if (_Label != value)
                {
                    _Label = value;
                    OnPropertyChanged(nameof(Label));
                }
            }
        }

        private int _LiveData;
        public int LiveData
        {
            get { return _LiveData; }
            internal set
            {
                if (_LiveData != value)
                {
                    _LiveData = value;
                    OnPropertyChanged(nameof(LiveData));
                }
            }
        }

        private int _UserEditData;
        public int UserEditData
        {
            get { return _UserEditData; }
            set
            {
                if (_UserEditData != value)
                {
                    _UserEditData = value;
                    OnPropertyChanged(nameof(UserEditData));
                }
            }
        }

        /// <summary>
        /// UserEditDataMin and UserEditDataMax are stored and announced for the editor's bindings.
        /// No setter here limits UserEditData to them.
        /// </summary>
        private int _UserEditDataMin;
        public int UserEditDataMin
        {
            get { return _UserEditDataMin; }
            set
            {
                if (_UserEditDataMin != value)
                {
                    _UserEditDataMin = value;
                    OnPropertyChanged(nameof(UserEditDataMin));
                }
            }
        }

        private int _UserEditDataMax;
        public int UserEditDataMax
        {
            get { return _UserEditDataMax; }
            set
            {
                if (_UserEditDataMax != value)
                {
                    _UserEditDataMax = value;
                    OnPropertyChanged(nameof(UserEditDataMax));
                }
            }
        }

        private string _LiveUnit;
        public string LiveUnit
        {
            get { return _LiveUnit; }
            set
            {
                if (_LiveUnit != value)
                {
                    _LiveUnit = value;
                    OnPropertyChanged(nameof(LiveUnit));
                }
            }
        }

        private string _SharedColumnLabel;
        public string SharedColumnLabel
        {
            get { return _SharedColumnLabel; }
            set
            {
                if (_SharedColumnLabel != value)
                {
                    _SharedColumnLabel = value;
                    OnPropertyChanged(nameof(SharedColumnLabel));
                }
            }
        }

        private string _SharedColumnValue;
        public string SharedColumnValue
        {
            get { return _SharedColumnValue; }
            set
            {
                if (_SharedColumnValue != value)
                {
                    _SharedColumnValue = value;
                    OnPropertyChanged(nameof(SharedColumnValue));
                }
            }
        }

        private string _SharedColumnUnit;
        public string SharedColumnUnit
        {
            get { return _SharedColumnUnit; }
            set
            {
                if (_SharedColumnUnit != value)
                {
                    _SharedColumnUnit = value;
                    OnPropertyChanged(nameof(SharedColumnUnit));
                }
            }
        }

        private string _SharedColumnButton;
        public string SharedColumnButton
        {
            get { return _SharedColumnButton; }
            set
            {
                if (_SharedColumnButton != value)
                {
                    _SharedColumnButton = value;
                    OnPropertyChanged(nameof(SharedColumnButton));
                }
            }
        }

        private string _SharedColumnButtonB;
        public string SharedColumnButtonB
        {
            get { return _SharedColumnButtonB; }
            set
            {
                if (_SharedColumnButtonB != value)
                {
                    _SharedColumnButtonB = value;
                    OnPropertyChanged(nameof(SharedColumnButtonB));
                }
            }
        }

        private string _SharedColumnButtonC;
        public string SharedColumnButtonC
        {
            get { return _SharedColumnButtonC; }
            set
            {
                if (_SharedColumnButtonC != value)
                {
                    _SharedColumnButtonC = value;
                    OnPropertyChanged(nameof(SharedColumnButtonC));
                }
            }
        }

        /// <summary>
        /// Seeds the editor from the live value, so each edit starts from what is shown and not
        /// from an earlier cancelled edit.
        /// </summary>
        public void SwitchToEditMode()
        {
            LiveDataVisibility = Visibility.Collapsed;
            SpinEditVisibility = Visibility.Visible;
            UserEditData = LiveData;
        }

        /// <summary>
        /// The default of false is the cancel path and changes only the visibilities. With true,
        /// LiveData is updated first so the display shows the committed value. The option with
        /// ParameterId then receives the value, and a send is requested for that id.
        /// </summary>
        public void SwitchToReadMode(bool sendToController = false)
        {
            LiveDataVisibility = Visibility.Visible;
            SpinEditVisibility = Visibility.Collapsed;
            if (sendToController)
            {
                OptionManager _optionManager = OptionManager.Instance;
                LiveData = UserEditData;
                (_optionManager.Get(ParameterId) as FunctionOptionInt).Content.Value = UserEditData;
                // This call comes after the write above, so the option already holds the new value
                // when the send is requested.
                _optionManager.SendParameterDataToController(ParameterId);
            }
        }

        /// <summary>
        /// After either switch method runs, this value is the opposite of SpinEditVisibility.
        /// </summary>
        private Visibility _LiveDataVisibility;
        public Visibility LiveDataVisibility
        {
            get { return _LiveDataVisibility; }
            set
            {
                if (_LiveDataVisibility != value)
                {
                    _LiveDataVisibility = value;
                    OnPropertyChanged(nameof(LiveDataVisibility));
                }
            }
        }

        private Visibility _SpinEditVisibility;
        public Visibility SpinEditVisibility
        {
            get { return _SpinEditVisibility; }
            set
            {
                if (_SpinEditVisibility != value)
                {
                    _SpinEditVisibility = value;
                    OnPropertyChanged(nameof(SpinEditVisibility));
                }
            }
        }

        #endregion //Public Props
    }
}
