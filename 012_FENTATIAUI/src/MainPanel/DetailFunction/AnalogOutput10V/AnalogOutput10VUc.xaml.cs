/*
 * Shows the live status of an FnAnalogOutput10V function and sends its commands to the controller.
 * AnalogOutput10VUc forwards each IDetailFunction call to whatever DetailFunctionBase sits in its
 * DataContext, and falls back to -1, null or an empty string when there is none.
 * AnalogOutput10VViewModel keeps the bound function in FxModel. OnBind loads it along with
 * localized captions. OnCmdExexute turns command names into an action code, writes it into
 * FxModel.Action and sends that parameter by id. OnUpdateLive copies status values into string
 * properties that notify only on change. FxModel is null outside a bind, so the command and
 * live-update overrides need a bound function.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.DataAccess;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxAnalogOutput10V.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction.AnalogOutput10V
{
    /// <summary>
    /// Interaction logic for AnalogOutput10VUc.xaml
    /// </summary>
    public partial class AnalogOutput10VUc : UserControl, IDetailFunction
    {
        public AnalogOutput10VUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Looked up from DataContext on every read. It is null when DataContext is not a
        /// DetailFunctionBase, which makes Bind, Unbind, UpdateLive and UpdateLivelink no-ops and
        /// makes the getters return their fallbacks.
        /// </summary>
        public DetailFunctionBase ViewModel => DataContext as DetailFunctionBase;

        public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel)
        {
            ViewModel?.Bind(iFun, mainPanelViewModel);
        }

        public void Unbind()
        {
            ViewModel?.Unbind();
        }

        public int GetId()
        {
            // Returns -1 when there is no view model to ask.
            return ViewModel?.GetId() ?? -1;
        }

        public void UpdateLive()
        {
            ViewModel?.UpdateLive();
        }

        public IList<int> GetSignalLinked()
        {
            // Returns null, not an empty list, when there is no view model.
            return ViewModel?.GetSignalLinked();
        }

        public void UpdateLivelink(int id)
        {
            ViewModel?.UpdateLivelink(id);
        }

        public string GetTitle()
        {
            return ViewModel?.LinkedDetailTitle ?? string.Empty;
        }
    }

    #region ViewModel

    public class AnalogOutput10VViewModel : DetailFunctionBase
    {
        /// <summary>
        /// Set in OnBind and set back to null in OnUnbind. The command handler, Send and
        /// OnUpdateLive read it without a null check, so they need a bound function.
        /// </summary>
        public FnAnalogOutput10V FxModel;

        protected override void OnBind(IFunction iFun)
        {
            // The as-cast gives null unless the predefined function is an FnAnalogOutput10V. The
            // lines that follow read FxModel directly, so the bound function must be of that type.
            FxModel = iFun.GetAsPredefinedFunction() as FnAnalogOutput10V;

            // Captions come from the localization keys of the status entries and are set once per
            // bind. OnUpdateLive refreshes only the values, never these labels.
            ValueOutputTxt = FxModel.Status.ValueOutput.LocalizationKey.Localize();
            ValueInputTxt = FxModel.Status.ValueInput.LocalizationKey.Localize();
            ValueForceTxt = FxModel.Status.ValueForce.LocalizationKey.Localize();
            ValueDisableTxt = FxModel.Status.ValueDisable.LocalizationKey.Localize();
            TimerRefreshTxt = FxModel.Status.TimerRefresh.LocalizationKey.Localize();
            TimerDisableTxt = FxModel.Status.TimerDisable.LocalizationKey.Localize();

            // The empty ActionWithArgument sets the command type the panel works with. The Custom
            // case below acts only when SaveAndGetCommand returns this same type.
            var myActionValue = new ActionWithArgument();
            Action = new ActionPanelViewModel(myActionValue, FxModel.RawFunction.GetPartNumber(), FxModel, false);
            Action.Refresh();
        }

        protected override void OnUnbind()
        {
            FxModel = null;
        }

        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                #region PreDefined commands

                // Opens the live settings editor modally with the main window as owner. Execution
                // stays here until the dialog closes.
                case "OpenSettingsEditor":
                    var myEditor = new LiveEditorUc();
                    myEditor.BindFunction(FxModel);
                    myEditor.Owner = Application.Current.MainWindow;
                    myEditor.ShowDialog();
                    break;

                // Each predefined command maps to one fixed action code, which is sent through
                // Send.
                case "Refresh":
                    Send(AnalogOutput10VEnum.Action.PeriodicUpdateToggle);
                    break;

                case "DisableToggle":
                    Send(AnalogOutput10VEnum.Action.DisableWithTimeoutToggle);
                    break;

                case "ForceToggle":
                    Send(AnalogOutput10VEnum.Action.ForceWithTimeoutToggle);
                    break;

                #endregion PreDefined commands

                #region Custom commands

                // Nothing is sent when the panel is null, when it returns another command type, or
                // when the action code is zero or negative. Otherwise the code and the argument,
                // parsed from its text by OptionHelper.DoubleFromString, are both written into the
                // model before the parameter is sent.
                case "Custom":
                    var myCommand = Action?.SaveAndGetCommand();
                    if (myCommand is ActionWithArgument myActionCommand && myActionCommand.Action > 0)
                    {
                        FxModel.Action.Action.Value = myActionCommand.Action;
                        FxModel.Action.Argument.Value = OptionHelper.DoubleFromString(myActionCommand.Value);
                        OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                    }
                    break;

                #endregion Custom commands
            }
        }

        /// <summary>
        /// Writes the enum's integer value into the action parameter, then asks OptManager to send
        /// the parameter with that id. The write must come first for the new code to be in the
        /// model at send time. Unlike the Custom case, the argument keeps its previous value.
        /// </summary>
        private void Send(AnalogOutput10VEnum.Action action)
        {
            FxModel.Action.Action.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        #region Status

        /// <summary>
        /// Each status and label property skips the assignment and the PropertyChanged notification
        /// when the new string is ordinally equal to the old one. For example, setting "5" twice
        /// raises a single notification, so live refreshes with unchanged text stay silent.
        /// </summary>
        public string State
        {
            get { return _state; }
            set
            {
                if (string.Equals(_state, value, StringComparison.Ordinal))
                    return;

                _state = value;
                OnPropertyChanged("State");
            }
        }

        public string ValueOutput
        {
            get { return _valueOutput; }
            set
            {
                if (string.Equals(_valueOutput, value, StringComparison.Ordinal))
                    return;

                _valueOutput = value;
                OnPropertyChanged("ValueOutput");
            }
        }

        public string ValueInput
        {
            get { return _valueInput; }
            set
            {
                if (string.Equals(_valueInput, value, StringComparison.Ordinal))
                    return;

                _valueInput = value;
                OnPropertyChanged("ValueInput");
            }
        }

        public string ValueForce
        {
            get { return _valueForce; }
            set
            {
                if (string.Equals(_valueForce, value, StringComparison.Ordinal))
                    return;

                _valueForce = value;
                OnPropertyChanged("ValueForce");
            }
        }

        public string ValueDisable
        {
            get { return _valueDisable; }
            set
            {
                if (string.Equals(_valueDisable, value, StringComparison.Ordinal))
                    return;

                _valueDisable = value;
                OnPropertyChanged("ValueDisable");
            }
        }

        public string TimerDisable
        {
            get { return _timerDisable; }
            set 
            {
                if (string.Equals(_timerDisable, value, StringComparison.Ordinal))
                    return;

                _timerDisable = value;
                OnPropertyChanged("TimerDisable");
            }
        }

        public string TimerRefresh
        {
            get { return _timerRefresh; }
            set
            {
                if (string.Equals(_timerRefresh, value, StringComparison.Ordinal))
                    return;

                _timerRefresh = value;
                OnPropertyChanged("TimerRefresh");
            }
        }

        /// <summary>
        /// Compared as an enum, so assigning the same Visibility again raises no change.
        /// </summary>
        public Visibility ValueDisableVisibility
        {
            get { return _valueDisableVisibility; }
            set 
            {
                if (_valueDisableVisibility == value)
                    return;

                _valueDisableVisibility = value;
                OnPropertyChanged("ValueDisableVisibility");
            }
        }

        //Labels
        public string ValueOutputTxt
        {
            get { return _valueOutputTxt; }
            set 
            {
                if (string.Equals(_valueOutputTxt, value, StringComparison.Ordinal))
                    return;

                _valueOutputTxt = value;
                OnPropertyChanged("ValueOutputTxt");
            }
        }

        public string ValueInputTxt
        {
            get { return _valueInputTxt; }
            set 
            {
                if (string.Equals(_valueInputTxt, value, StringComparison.Ordinal))
                    return;

                _valueInputTxt = value;
                OnPropertyChanged("ValueInputTxt");
            }
        }

        public string ValueForceTxt
        {
            get { return _valueForceTxt; }
            set 
            {
                if (string.Equals(_valueForceTxt, value, StringComparison.Ordinal))
                    return;

                _valueForceTxt = value;
                OnPropertyChanged("ValueForceTxt");
            }
        }

        public string ValueDisableTxt
        {
            get { return _valueDisableTxt; }
            set 
            {
                if (string.Equals(_valueDisableTxt, value, StringComparison.Ordinal))
                    return;

                _valueDisableTxt = value;
                OnPropertyChanged("ValueDisableTxt");
            }
        }

        public string TimerDisableTxt
        {
            get { return _timerDisableTxt; }
            set 
            {
                if (string.Equals(_timerDisableTxt, value, StringComparison.Ordinal))
                    return;

                _timerDisableTxt = value;
                OnPropertyChanged("TimerDisableTxt");
            }
        }

        public string TimerRefreshTxt
        {
            get { return _timerRefreshTxt; }
            set
            {
                if (string.Equals(_timerRefreshTxt, value, StringComparison.Ordinal))
                    return;

                _timerRefreshTxt = value;
                OnPropertyChanged("TimerRefreshTxt");
            }
        }


        /// <summary>
        /// Backing fields start as null. The visibility field starts at Visible, the enum's default
        /// value, until the first live update sets it.
        /// </summary>
        private string _state;
        private string _valueOutput;
        private string _valueInput;
        private string _valueForce;
        private string _valueDisable;
        private string _timerRefresh;
        private string _timerDisable;
        private Visibility _valueDisableVisibility;

        //Labels
        private string _valueOutputTxt;
        private string _valueInputTxt;
        private string _valueForceTxt;
        private string _valueDisableTxt;
        private string _timerDisableTxt;
        private string _timerRefreshTxt;


        /// <summary>
        /// Runs on each live refresh. It reads the current status from FxModel and pushes it into
        /// the bound properties, which notify only when the text actually changes.
        /// </summary>
        protected override void OnUpdateLive()
        {
            State = GetValueStr(FxModel.Status.State);
            // Analog values are formatted with the function's configured resolution through
            // DetailFunctionHelper. State and timers go through GetValueStr instead.
            ValueOutput = DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.ValueOutput, FxModel.Settings.Resolution.Value);
            ValueInput = DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.ValueInput, FxModel.Settings.Resolution.Value);
            ValueForce = DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.ValueForce, FxModel.Settings.Resolution.Value);
            ValueDisable = DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.ValueDisable, FxModel.Settings.Resolution.Value);
            TimerDisable = GetValueStr(FxModel.Status.TimerDisable);
            TimerRefresh = GetValueStr(FxModel.Status.TimerRefresh);
            // The disable value is visible only while the state's current value equals the
            // ValueDisable status code. Any other state collapses it, so it takes no layout space.
            ValueDisableVisibility = FxModel.Status.State.CurrentValue == (int)AnalogOutput10VEnum.Status.ValueDisable ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion Status
    }

    #endregion ViewModel
}
