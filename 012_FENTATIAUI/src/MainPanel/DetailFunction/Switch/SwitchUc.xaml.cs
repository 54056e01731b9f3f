/*
 * Shows the live detail view of a switch function. SwitchUc forwards each IDetailFunction call to
 * whatever DetailFunctionBase sits in its DataContext, and falls back to -1, null or an empty
 * title when there is none. SwitchViewModel casts the bound function to FnSwitch on bind and
 * builds an action panel for it. View commands either open a modal editor owned by the main
 * window, or write an action code into the model's Action parameter and push that parameter to the
 * controller. OnUpdateLive copies status fields into string properties that notify the view only
 * when their text changes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.FxSwitch.LiveEditor;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Windows.RtcLocalEditor;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.Assets;
using static FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch.SwitchEnum;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction.Switch
{
    /// <summary>
    /// Interaction logic for SwitchUc.xaml
    /// </summary>
    public partial class SwitchUc : UserControl, IDetailFunction
    {
        public SwitchUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-read from DataContext on every access, so replacing the DataContext redirects all
        /// later calls; it is null when the DataContext is not a DetailFunctionBase.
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
            if (ViewModel != null)
                return ViewModel.GetId();
            // -1 stands for no attached view model.
            return -1;
        }

        public void UpdateLive()
        {
            ViewModel?.UpdateLive();
        }

        public IList<int> GetSignalLinked()
        {
            // Yields null, not an empty list, when no view model is attached.
            return ViewModel?.GetSignalLinked();
        }

        public void UpdateLivelink(int id)
        {
            ViewModel?.UpdateLivelink(id);
        }

        public string GetTitle()
        {
            if (ViewModel != null)
                return ViewModel.LinkedDetailTitle;
            return string.Empty;
        }
    }

    public class SwitchViewModel : DetailFunctionBase
    {
        /// <summary>
        /// Set by OnBind only when the bound function converts to an FnSwitch, and cleared by
        /// OnUnbind; commands and live updates read it.
        /// </summary>
        public FnSwitch FxModel = null;

        #region Info
        private string state;
        public string State
        {
            get => state;
            set
            {
                // Ordinal comparison skips the notification when the text is unchanged; two nulls
                // compare equal, so assigning null twice notifies once.
                if (string.Equals(state, value, StringComparison.Ordinal))
                    return;
                state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        private string status;
        public string Status
        {
            get => status;
            set
            {
                if (string.Equals(status, value, StringComparison.Ordinal))
                    return;
                status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        private string timerOffRunning;
        public string TimerOffRunning
        {
            get => timerOffRunning;
            set
            {
                if (string.Equals(timerOffRunning, value, StringComparison.Ordinal))
                    return;
                timerOffRunning = value;
                OnPropertyChanged(nameof(TimerOffRunning));
            }
        }

        private string timerDelayRunning;
        public string TimerDelayRunning
        {
            get => timerDelayRunning;
            set
            {
                if (string.Equals(timerDelayRunning, value, StringComparison.Ordinal))
                    return;
                timerDelayRunning = value;
                OnPropertyChanged(nameof(TimerDelayRunning));
            }
        }
        #endregion

        protected override void OnBind(IFunction iFun)
        {
            // A function that is not an FnSwitch leaves FxModel null, and the method returns
            // before any action panel is built.
            FxModel = iFun.GetAsPredefinedFunction() as FnSwitch;
            if (FxModel == null)
                return;

            // The panel edits an ActionInt, which the Custom command later reads back as an
            // integer action code.
            BaseAction baseAction = new ActionInt();
            Action = new ActionPanelViewModel(baseAction, FxModel.RawFunction.GetPartNumber(), FxModel);
            Action.Refresh();
        }

        protected override void OnUnbind()
        {
            FxModel = null;
        }

        /// <summary>
        /// The parameter is the command string from the view; any string not listed falls to
        /// default and does nothing.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                case "OpenSettingsEditor":
                    {
                        LiveEditorUc editor = new LiveEditorUc();
                        editor.BindFunction(FxModel);
                        // Owned by the main window so the dialog stays above it; ShowDialog blocks
                        // until the editor closes.
                        editor.Owner = Application.Current.MainWindow;
                        editor.ShowDialog();
                    }
                    break;
                case "OpenRtcLocal":
                    {
                        RtcLocalEditor editor = new RtcLocalEditor();
                        editor.BindFunction(FxModel.RtcLocal, FxModel);
                        editor.Owner = Application.Current.MainWindow;
                        editor.ShowDialog();
                    }
                    break;

                // Each of these cases maps a fixed command string to its SwitchEnum.Action and
                // sends it immediately.
                case "TurnOnWithTimeout":
                    Send(SwitchEnum.Action.TurnOnWithTimeout);
                    break;

                case "TurnOff":
                    Send(SwitchEnum.Action.TurnOff);
                    break;

                case "DisableOnToggleTimeout":
                    Send(SwitchEnum.Action.DisableOnToggleTimeout);
                    break;

                case "ForceOnToggle":
                    Send(SwitchEnum.Action.ForceOnToggle);
                    break;

                case "ForceOffToggle":
                    Send(SwitchEnum.Action.ForceOffToggle);
                    break;

                case "Custom":
                    if (Action != null)
                    {
                        // Nothing is sent when the saved command is not an ActionInt or its code
                        // is zero or less. For example, a code of 3 is cast to SwitchEnum.Action
                        // and sent, while 0 is ignored.
                        var actionObj = Action.SaveAndGetCommand() as ActionInt;
                        if (actionObj != null && actionObj.Action > 0)
                        {
                            Send((SwitchEnum.Action)actionObj.Action);
                        }
                    }
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// The code is written into the model's Action parameter before OptManager sends that
        /// parameter by its id, so the controller receives the new value.
        /// </summary>
        private void Send(FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch.SwitchEnum.Action action)
        {
            FxModel.Action.Content.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        protected override void OnUpdateLive()
        {
            // GetValueStr turns each status field into display text; TimerDelayRunning is filled
            // from the TimerDisable status field.
            State = GetValueStr(FxModel.Status.State);
            TimerOffRunning = GetValueStr(FxModel.Status.TimerOff);
            TimerDelayRunning = GetValueStr(FxModel.Status.TimerDisable);
        }
    }


}
