/*
 * Shows the live status of an FnAstronomicalClock function and sends its commands to the
 * controller. AstronomicalClockUc forwards each IDetailFunction call to the DetailFunctionBase in
 * its DataContext, and falls back to -1, null or an empty string when there is none.
 * AstronomicalClockViewModel holds the bound function in FxModel between OnBind and OnUnbind.
 * Commands become an integer that is written to FxModel.Action.Content and sent by parameter id.
 * OnUpdateLive copies the state, sunrise and sunset times and events, and the disable timer into
 * change-notifying strings.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.DataAccess;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock;
using FENTATIA.UI.FunctionManagers.FxAstronomicalClock.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction.AstronomicalClock
{
    /// <summary>
    /// Interaction logic for AstronomicalClockUc.xaml
    /// </summary>
    public partial class AstronomicalClockUc : UserControl, IDetailFunction
    {
        public AstronomicalClockUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Looked up from DataContext on every access. It is null when DataContext is not a
        /// DetailFunctionBase, which turns the forwarding methods into no-ops or fallbacks.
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
            // Returns null when there is no view model.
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

    public class AstronomicalClockViewModel : DetailFunctionBase
    {
        /// <summary>
        /// Valid only between OnBind and OnUnbind. Send and OnUpdateLive dereference it directly.
        /// </summary>
        public FnAstronomicalClock FxModel;
        
        protected override void OnBind(IFunction iFun)
        {
            // The bound function must resolve to an FnAstronomicalClock, because FxModel is used
            // right after this without a null check.
            FxModel = iFun.GetAsPredefinedFunction() as FnAstronomicalClock;

            // ActionInt matches the type that the Custom case tests for on the result of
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

                // Shows the live settings editor modally with the main window as owner. Execution
                // continues only after the dialog closes.
                case "OpenSettingsEditor":
                    var myEditor = new LiveEditorUc();
                    myEditor.BindFunction(FxModel);
                    myEditor.Owner = Application.Current.MainWindow;
                    myEditor.ShowDialog();
                    break;

                // Each predefined command sends one fixed member of AstronomicalClockEnum.Action.
                case "DisableToggleTimeout":
                    Send(AstronomicalClockEnum.Action.A04_DisableToggleTimeout);
                    break;

                case "ForceOnToggle":
                    Send(AstronomicalClockEnum.Action.A07_ForceOnToggle);
                    break;

                case "ForceOffToggle":
                    Send(AstronomicalClockEnum.Action.A10_ForceOffToggle);
                    break;

                #endregion PreDefined commands

                #region Custom commands

                // Nothing is sent when the panel is null, when it returns a command of another
                // type, or when its action is zero or negative. The int-to-enum cast checks no
                // membership, so any positive code, such as 42, is written and sent unchanged.
                case "Custom":
                    var myCommand = Action?.SaveAndGetCommand();
                    if (myCommand is ActionInt myActionCommand && myActionCommand.Action > 0)
                    {
                        Send((AstronomicalClockEnum.Action)myActionCommand.Action);
                    }

                    break;

                    #endregion Custom commands
            }
        }

        /// <summary>
        /// Content is written before the send, so the parameter identified by ParameterId carries
        /// the new action code when OptManager sends it.
        /// </summary>
        private void Send(AstronomicalClockEnum.Action action)
        {
            FxModel.Action.Content.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        #region Status

        /// <summary>
        /// These properties skip the assignment and PropertyChanged when the new string is
        /// ordinally equal to the old one, so an unchanged live value raises nothing.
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

        public string SunRiseTime
        {
            get { return _sunRiseTime; }
            set
            {
                if (string.Equals(_sunRiseTime, value, StringComparison.Ordinal))
                    return;
                
                _sunRiseTime = value;
                OnPropertyChanged("SunRiseTime");
            }
        }

        public string SunSetTime
        {
            get { return _sunSetTime; }
            set
            {
                if (string.Equals(_sunSetTime, value, StringComparison.Ordinal))
                    return;

                _sunSetTime = value;
                OnPropertyChanged("SunSetTime");
            }
        }

        public string SunRiseEvent
        {
            get { return _sunRiseEvent; }
            set
            {
                if (string.Equals(_sunRiseEvent, value, StringComparison.Ordinal))
                    return;

                _sunRiseEvent = value;
                OnPropertyChanged("SunRiseEvent");
            }
        }

        public string SunSetEvent
        {
            get { return _sunSetEvent; }
            set
            {
                if (string.Equals(_sunSetEvent, value, StringComparison.Ordinal))
                    return;

                _sunSetEvent = value;
                OnPropertyChanged("SunSetEvent");
            }
        }

        public string TimerDisableLive
        {
            get { return _timerDisableLive; }
            set
            {
                if (string.Equals(_timerDisableLive, value, StringComparison.Ordinal))
                    return;

                _timerDisableLive = value;
                OnPropertyChanged("TimerDisableLive");
            }
        }

        private string _state;
        private string _sunRiseTime;
        private string _sunSetTime;
        private string _sunRiseEvent;
        private string _sunSetEvent;
        private string _timerDisableLive;

        /// <summary>
        /// Refreshes every status property from FxModel through GetValueStr. Values that have not
        /// changed raise no notification.
        /// </summary>
        protected override void OnUpdateLive()
        {
            State = GetValueStr(FxModel.Status.State);
            TimerDisableLive = GetValueStr(FxModel.Status.TimerDisable);
            SunRiseTime = GetValueStr(FxModel.Status.SunRiseTime);
            SunSetTime = GetValueStr(FxModel.Status.SunSetTime);
            SunRiseEvent = GetValueStr(FxModel.Status.SunRiseEvent);
            SunSetEvent = GetValueStr(FxModel.Status.SunSetEvent);
        }

        #endregion Status
    }

    #endregion ViewModel
}
