/*
 * Shows the live status of an FnCalendar function and sends its commands to the controller.
 * CalendarUc forwards each IDetailFunction call to the DetailFunctionBase in its DataContext, and
 * falls back to -1, null or an empty string when there is none. CalendarViewModel holds the bound
 * function in FxModel between OnBind and OnUnbind and opens its settings editor and its
 * RtcLocalEditorLevelUc editor. It sends action codes through FxModel.Action.Content and, on each
 * live update, refreshes the state, next time, next activity and disable timer.
 */
using System;
using Keys = FENTATIA.Localization.Keys;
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
using FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar;
using FENTATIA.UI.FunctionManagers.FxCalendar.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.Windows.RtcLocalEditorLevel;

namespace FENTATIA.UI.MainPanel.DetailFunction.Calendar
{
    /// <summary>
    /// Interaction logic for CalendarUc.xaml
    /// </summary>
    public partial class CalendarUc : UserControl, IDetailFunction
    {
        public CalendarUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Looked up from DataContext on every access. It is null when DataContext is not a
        /// DetailFunctionBase, which turns every forwarding method into a no-op or a fallback.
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

    public class CalendarViewModel : DetailFunctionBase
    {
        /// <summary>
        /// The commands and OnUpdateLive use this without a null check, so they need a bound
        /// function. OnUnbind sets it back to null.
        /// </summary>
        public FnCalendar FxModel;

        protected override void OnBind(IFunction iFun)
        {
            // The bound function must be an FnCalendar, because the next lines read FxModel
            // directly.
            FxModel = iFun.GetAsPredefinedFunction() as FnCalendar;

            // ActionInt is the command type that the Custom case checks for on the result of
            // SaveAndGetCommand.
            var myActionValue = new ActionInt();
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

                // The settings editor opens modally with the main window as owner.
                case "OpenSettingsEditor":
                    var uc = new LiveEditorUc();
                    uc.BindFunction(FxModel);
                    uc.Owner = Application.Current.MainWindow;
                    uc.ShowDialog();
                    break;

                // Edits FxModel.RtcLocalLevel in the context of the whole FnCalendar. ShowDialog
                // blocks until the editor closes.
                case "OpenRtcLocal":
                    var editor = new RtcLocalEditorLevelUc();
                    editor.BindFunction(FxModel.RtcLocalLevel, FxModel);
                    editor.ShowDialog();
                    break;

                // Each predefined command sends one fixed member of CalendarEnum.Action.
                case "DisableToggleWithTimeout":
                    Send(CalendarEnum.Action.DisableWithTimeoutToggle);
                    break;

                case "ForceOnToggle":
                    Send(CalendarEnum.Action.ForceOnToggle);
                    break;

                case "ForceOffToggle":
                    Send(CalendarEnum.Action.ForceOffToggle);
                    break;

                #endregion PreDefined commands

                #region Custom commands

                // Nothing is sent for a null panel, a command of another type, or an action of
                // zero or less. Any positive code is cast to the enum without a membership check
                // and sent as is.
                case "Custom":
                    var myCommand = Action?.SaveAndGetCommand();
                    if (myCommand is ActionInt myActionCommand && myActionCommand.Action > 0)
                    {
                        Send((CalendarEnum.Action)myActionCommand.Action);
                    }

                    break;

                    #endregion Custom commands
            }
        }

        /// <summary>
        /// Content is set before the send, so the parameter sent by ParameterId holds the new
        /// action code.
        /// </summary>
        private void Send(CalendarEnum.Action action)
        {
            FxModel.Action.Content.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        #region Status

        /// <summary>
        /// Status properties skip the assignment and PropertyChanged when the new string is
        /// ordinally equal to the old one, so unchanged live values raise nothing.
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

        public string NextTime
        {
            get { return _nextTime; }
            set
            {
                if (string.Equals(_nextTime, value, StringComparison.Ordinal))
                    return;

                _nextTime = value;
                OnPropertyChanged("NextTime");
            }
        }

        public string NextActivity
        {
            get { return _nextActivity; }
            set
            {
                if (string.Equals(_nextActivity, value, StringComparison.Ordinal))
                    return;

                _nextActivity = value;
                OnPropertyChanged("NextActivity");
            }
        }

        public string TimerDisableRunning
        {
            get { return _timerDisableRunning; }
            set
            {
                if (string.Equals(_timerDisableRunning, value, StringComparison.Ordinal))
                    return;

                _timerDisableRunning = value;
                OnPropertyChanged("TimerDisableRunning");
            }
        }

        private string _state;
        private string _nextTime;
        private string _nextActivity;
        private string _timerDisableRunning;

        /// <summary>
        /// Runs on each live refresh and copies the current status from FxModel into the bound
        /// properties.
        /// </summary>
        protected override void OnUpdateLive()
        {
            State = GetValueStr(FxModel.Status.State);
            // A NextTime of 0 shows the localized invalid-date text instead of a formatted 0. Any
            // other value, for example a nonzero raw time, is formatted by GetValueStr.
            if (FxModel.Status.NextTime.CurrentValue == 0)
            {
                NextTime = Keys.Function.Calendar.Status.InvalidDate.Localize();
            }
            else
            {
                NextTime = GetValueStr(FxModel.Status.NextTime);
            }
            // NextActivity is taken as is from the status, without going through GetValueStr.
            NextActivity = FxModel.Status.NextActivity.CurrentValue;
            TimerDisableRunning = GetValueStr(FxModel.Status.TimerDisable);
        }

        #endregion Status
    }

    #endregion ViewModel
}
