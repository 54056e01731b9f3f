/*
 * Holds the state behind the boolean option control: the live value, the value being edited, a
 * label, the column strings, and two Visibility values that switch between showing the live value
 * and showing a check box. Every setter compares before storing and raises PropertyChanged only on
 * a real change, which the control relies on to end its two-way copying. SwitchToEditMode and
 * SwitchToReadMode form the edit cycle. A confirmed switch writes the edited value into the
 * OptionManager entry for ParameterId and asks OptionManager to send it to the controller.
 */
using System.ComponentModel;

namespace FENTATIA.UI.Controls.FunctionOptionLive.FunctionOptionLiveBool
{
    using global::FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
    using global::FENTATIA.Model.Parameters.v2;
    using System;
    using System.Windows;

    public class UcFunctionOptionLiveBoolViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The name passed in must match the property name exactly, because the control's handler
        /// dispatches on this string.
        /// </summary>
        void OnPropertyChanged(string pName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(pName));
            }
        }

        /// <summary>
        /// Starts in read mode. Both bool fields begin false, so the LiveData assignment leaves it
        /// false and raises nothing. LiveDataVisibility is already Visible, the enum's zero value,
        /// so only CheckBoxVisibility actually changes here.
        /// </summary>
        public UcFunctionOptionLiveBoolViewModel()
        {
            this.LiveData = this.UserEditData;
            this.LiveDataVisibility = Visibility.Visible;
            this.CheckBoxVisibility = Visibility.Collapsed;

        }

        private int _ParameterId;

        public int ParameterId
        {
            get { return _ParameterId; }
            set
            {
                if (_ParameterId != value) { _ParameterId = value; OnPropertyChanged("ParameterId"); }
            }
        }

        private string _Label;

        public string Label
        {
            get { return _Label; }
            // The internal setter limits writes to this assembly, such as the control's Label
            // callback. LiveData below is restricted the same way.
            internal set
            {
                if (!string.Equals(_Label, value))
                {
                    _Label = value;
                    OnPropertyChanged("Label");
                }
            }
        }

        private bool _LiveData = false;

        public bool LiveData
        {
            get { return _LiveData; }
            internal set
            {
                if (_LiveData != value) { _LiveData = value; OnPropertyChanged("LiveData"); }
            }
        }


        private bool _UserEditData = false;

        public bool UserEditData
        {
            get { return _UserEditData; }
            set
            {
                if (_UserEditData != value) { _UserEditData = value; OnPropertyChanged("UserEditData"); }
            }
        }

        private string _SharedColumnLabel;

        public string SharedColumnLabel
        {
            get { return _SharedColumnLabel; }
            set
            {
                if (!string.Equals(_SharedColumnLabel, value))
                {
                    _SharedColumnLabel = value;
                    OnPropertyChanged("SharedColumnLabel");
                }
            }
        }

        private string _SharedColumnValue;

        public string SharedColumnValue
        {
            get { return _SharedColumnValue; }
            set
            {
                if (!string.Equals(_SharedColumnValue, value))
                {
                    _SharedColumnValue = value;
                    OnPropertyChanged("SharedColumnValue");
                }
            }
        }

        private string _SharedColumnUnit;

        public string SharedColumnUnit
        {
            get { return _SharedColumnUnit; }
            set
            {
                if (!string.Equals(_SharedColumnUnit, value))
                {
                    _SharedColumnUnit = value;
                    OnPropertyChanged("SharedColumnUnit");
                }
            }
        }

        private string _SharedColumnButton;

        public string SharedColumnButton
        {
            get { return _SharedColumnButton; }
            set
            {
                if (!string.Equals(_SharedColumnButton, value))
                {
                    _SharedColumnButton = value;
                    OnPropertyChanged("SharedColumnButton");
                }
            }
        }

        private string _SharedColumnButtonB;

        public string SharedColumnButtonB
        {
            get { return _SharedColumnButtonB; }
            set
            {
                if (!string.Equals(_SharedColumnButtonB, value))
                {
                    _SharedColumnButtonB = value;
                    OnPropertyChanged("SharedColumnButtonB");
                }
            }
        }

        private string _SharedColumnButtonC;

        public string SharedColumnButtonC
        {
            get { return _SharedColumnButtonC; }
            set
            {
                if (!string.Equals(_SharedColumnButtonC, value))
                {
                    _SharedColumnButtonC = value;
                    OnPropertyChanged("SharedColumnButtonC");
                }
            }
        }

        /// <summary>
        /// Seeding UserEditData from LiveData makes each edit start from the current live value
        /// rather than from an earlier discarded edit.
        /// </summary>
        public void SwitchToEditMode()
        {
            this.LiveDataVisibility = Visibility.Collapsed;
            this.CheckBoxVisibility = Visibility.Visible;
            this.UserEditData = this.LiveData;
        }

        /// <summary>
        /// Always restores the read display. Only when sendToController is true does it commit:
        /// LiveData takes UserEditData, and the value is written into the option's Content.Value
        /// before SendParameterDataToController, which receives just the id. ParameterId must name
        /// a FunctionOptionBool in OptionManager; otherwise the as-cast gives null and the
        /// assignment throws.
        /// </summary>
        public void SwitchToReadMode(bool sendToController = false)
        {
            this.LiveDataVisibility = Visibility.Visible;
            this.CheckBoxVisibility = Visibility.Collapsed;
            if (sendToController == true)
            {
                this.LiveData = UserEditData;
                OptionManager optionManager = OptionManager.Instance;
                var FunctionOption = optionManager.Get(ParameterId) as FunctionOptionBool;
                FunctionOption.Content.Value = UserEditData;
                optionManager.SendParameterDataToController(ParameterId);
            }
        }

        /// <summary>
        /// Starts as Visible, the enum's default value, so the live value is shown before the
        /// constructor runs.
        /// </summary>
        private Visibility _LiveDataVisibility;

        public Visibility LiveDataVisibility
        {
            get { return _LiveDataVisibility; }
            set
            {
                if (_LiveDataVisibility != value) { _LiveDataVisibility = value; OnPropertyChanged("LiveDataVisibility"); }
            }
        }

        private Visibility _CheckBoxVisibility;

        public Visibility CheckBoxVisibility
        {
            get { return _CheckBoxVisibility; }
            set
            {
                if (_CheckBoxVisibility != value) { _CheckBoxVisibility = value; OnPropertyChanged("CheckBoxVisibility"); }
            }
        }
    }
}
