/*
 * Holds the state of the log-settings flyout, where the user chooses how the checked signal rows
 * of the main panel are logged, and writes those choices back to each signal. Each signal kind has
 * its own group of bound properties, and each setter stores the value and raises a change
 * notification only when the value differs. OnOpenPanel ORs together the type flags of the checked
 * signal rows and shows only the groups whose kinds occur in that union. The Apply command carries
 * the parameter "SetLog", which OnPanelCmdExecute routes to SetLog. SetLog builds log flags for
 * each signal from the current property values on a separate task, updates the bound elements and
 * rows, and then reloads the main panel's details.
 */
namespace FENTATIA.UI.MainPanel.FlyOut.LogSettings
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    using FENTATIA.UI.MainPanel.Components.FlyOutBase;

    using FENTATIA.Assets;
    using FENTATIA.Localization;
    using FENTATIA.Localization.Keys;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
    using static FENTATIA.Common.LogSignal;
    using static FENTATIA.Common.Used;
    
    /// <summary>
    /// 
    /// </summary>
    public class FlyOutLogSettingsViewModel : FlyOutBaseViewModel
    {
        /// <summary>
        /// Owning main panel view model. It supplies the checked rows (ItemList), the waiting
        /// indicator and the details reload, so every read and write of rows here goes through it.
        /// </summary>
        private MainPanelViewModel _vm;
        /// <summary>
        /// Int-keyed string entries, loaded once in the constructor from ObjectTypeManager.
        /// </summary>
        private IDictionary<int, string> _timeList;
        /// <summary>
        /// True when at least one checked row is a signal. OnOpenPanel recomputes it every time,
        /// even when the panel ends up closed.
        /// </summary>
        private bool _cmdEnableSetLog;
        /// <summary>
        /// The per-kind groups follow, each a Visibility plus the options that kind uses.
        /// Visibility fields start at the enum default, Visible, so every group shows until
        /// OnOpenPanel first assigns them.
        /// </summary>
        private Visibility _inputAnalogVisibility;
        private bool _inputAnalogRealTime;
        private bool _inputAnalogAvg;
        /// <summary>
        /// Each kind's Time and Delta start at zero until the view sets them. SetLog copies them
        /// into the signal's LogAvgTime and LogEventDelta only for the analog input, counter,
        /// demand and analog output kinds.
        /// </summary>
        private int _inputAnalogTime;
        private bool _inputAnalogEvent;
        private double _inputAnalogDelta;
        private Visibility _inputCounterVisibility;
        private bool _inputCounterRealTime;
        private bool _inputCounterAvg;
        private int _inputCounterTime;
        private bool _inputCounterEvent;
        private double _inputCounterDelta;
        private Visibility _inputDmdVisibility;
        /// <summary>
        /// The demand group has no RealTime option, and SetLog never writes EnableRealTime for
        /// demand signals.
        /// </summary>
        private bool _inputDmdAvg;
        private int _inputDmdTime;
        private bool _inputDmdEvent;
        private double _inputDmdDelta;
        private Visibility _inputDigitalVisibility;
        private bool _inputDigitalRealTime;
        private bool _inputDigitalEvent;
        /// <summary>
        /// Enum inputs have only RealTime and Event choices, with no time or delta.
        /// </summary>
        private Visibility _inputEnumVisibility;
        private bool _inputEnumRealTime;
        private bool _inputEnumEvent;
        private Visibility _outputDigitalVisibility;
        private bool _outputDigitalRealTime;
        private bool _outputDigitalEvent;
        /// <summary>
        /// Output enums have only an Event choice.
        /// </summary>
        private Visibility _outputEnumVisibility;
        private bool _outputEnumEvent;
        private Visibility _outputAnalogVisibility;
        private bool _outputAnalogAvg;
        private int _outputAnalogTime;
        private bool _outputAnalogEvent;
        private double _outputAnalogDelta;
        /// <summary>
        /// DeltaIncrement and DeltaMax are assigned once in the constructor, and nothing else in
        /// this class changes them.
        /// </summary>
        private double _deltaIncrement;
        private double _deltaMax;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="vm"></param>
        public FlyOutLogSettingsViewModel(MainPanelViewModel vm)
        {
            // Kept for OnOpenPanel and SetLog, which both read _vm.ItemList at the moment they run
            // rather than a stored copy.
            _vm = vm;
            this.Type = "LogSettings";
            this.Name = (string)ModuleManager.LogSettings.Title;
            this.PanelCmdText = (string)ModuleManager.LogSettings.Apply;
            // This value must stay equal to the "SetLog" case in OnPanelCmdExecute. Otherwise
            // Apply reaches no branch and does nothing.
            this.PanelCmdParameter = "SetLog";
            
            // These are set through the properties. Both differ from the default 0 the setters
            // compare against, so both raise a notification.
            DeltaMax = 1000;
            DeltaIncrement = 0.001;

            // Bind Data
            this.TimeList = ObjectTypeManager.Instance.GetLogTimeList();
        }

        /// <summary>
        /// 
        /// </summary>
        public IDictionary<int, string> TimeList
        {
            get { return _timeList; }
            set
            {
                // Equals uses the object's own Equals, which is reference equality for an ordinary
                // Dictionary. A new instance with identical entries is therefore still stored and
                // announced.
                if (Equals(_timeList, value))
                {
                    return;
                }
                _timeList = value;
                OnPropertyChanged(nameof(TimeList));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool CmdEnableSetLog
        {
            get { return _cmdEnableSetLog; }
            set
            {
                // Every setter below uses the same guard: an equal value returns early, so
                // bindings are notified only on a real change.
                if (_cmdEnableSetLog == value)
                {
                    return;
                }
                _cmdEnableSetLog = value;
                OnPropertyChanged(nameof(CmdEnableSetLog));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Visibility InputAnalogVisibility
        {
            get { return _inputAnalogVisibility; }
            set
            {
                if (_inputAnalogVisibility == value) { return; }
                _inputAnalogVisibility = value;
                OnPropertyChanged(nameof(InputAnalogVisibility));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public bool InputAnalogRealTime
        {
            get { return _inputAnalogRealTime; }
            set
            {
                if (_inputAnalogRealTime == value) { return; }
                _inputAnalogRealTime = value;
                OnPropertyChanged(nameof(InputAnalogRealTime));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public bool InputAnalogAvg
        {
            get { return _inputAnalogAvg; }
            set
            {
                if (_inputAnalogAvg == value) { return; }
                _inputAnalogAvg = value;
                OnPropertyChanged(nameof(InputAnalogAvg));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public int InputAnalogTime
        {
            get { return _inputAnalogTime; }
            set
            {
                if (_inputAnalogTime == value) { return; }
                _inputAnalogTime = value;
                OnPropertyChanged(nameof(InputAnalogTime));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public bool InputAnalogEvent
        {
            get { return _inputAnalogEvent; }
            set
            {
                if (_inputAnalogEvent == value) { return; }
                _inputAnalogEvent = value;
                OnPropertyChanged(nameof(InputAnalogEvent));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public double InputAnalogDelta
        {
            get { return _inputAnalogDelta; }
            set
            {
                // This is an exact double comparison. A value that differs only in its last bits,
                // such as 0.1+0.2 against 0.3, counts as a change and notifies.
                if (_inputAnalogDelta == value) { return; }
                _inputAnalogDelta = value;
                OnPropertyChanged(nameof(InputAnalogDelta));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public Visibility InputCounterVisibility
        {
            get { return _inputCounterVisibility; }
            set
            {
                if (_inputCounterVisibility == value) { return; }
                _inputCounterVisibility = value;
                OnPropertyChanged(nameof(InputCounterVisibility));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool InputCounterRealTime
        {
            get { return _inputCounterRealTime; }
            set
            {
                if (_inputCounterRealTime == value) { return; }
                _inputCounterRealTime = value;
                OnPropertyChanged(nameof(InputCounterRealTime));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public bool InputCounterAvg
        {
            get { return _inputCounterAvg; }
            set
            {
                if (_inputCounterAvg == value) { return; }
                _inputCounterAvg = value;
                OnPropertyChanged(nameof(InputCounterAvg));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public int InputCounterTime
        {
            get { return _inputCounterTime; }
            set
            {
                if (_inputCounterTime == value) { return; }
                _inputCounterTime = value;
                OnPropertyChanged(nameof(InputCounterTime));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public bool InputCounterEvent
        {
            get { return _inputCounterEvent; }
            set
            {
                if (_inputCounterEvent == value) { return; }
                _inputCounterEvent = value;
                OnPropertyChanged(nameof(InputCounterEvent));
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public double InputCounterDelta
        {
            get { return _inputCounterDelta; }
            set
            {
                if (_inputCounterDelta == value) { return; }
                _inputCounterDelta = value;
                OnPropertyChanged(nameof(InputCounterDelta));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Visibility InputDmdVisibility
        {
            get { return _inputDmdVisibility; }
            set
            {
                if (_inputDmdVisibility == value) { return; }
                _inputDmdVisibility = value;
                OnPropertyChanged(nameof(InputDmdVisibility));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool InputDmdAvg
        {
            get { return _inputDmdAvg; }
            set
            {
                if (_inputDmdAvg == value) { return; }
                _inputDmdAvg = value;
                OnPropertyChanged(nameof(InputDmdAvg));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public int InputDmdTime
        {
            get { return _inputDmdTime; }
            set
            {
                if (_inputDmdTime == value) { return; }
                _inputDmdTime = value;
                OnPropertyChanged(nameof(InputDmdTime));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public bool InputDmdEvent
        {
            get { return _inputDmdEvent; }
            set
            {
                if (_inputDmdEvent == value) { return; }
                _inputDmdEvent = value;
                OnPropertyChanged(nameof(InputDmdEvent));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public double InputDmdDelta
        {
            get { return _inputDmdDelta; }
            set
            {
                if (_inputDmdDelta == value) { return; }
                _inputDmdDelta = value;
                OnPropertyChanged(nameof(InputDmdDelta));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Visibility InputDigitalVisibility
        {
            get { return _inputDigitalVisibility; }
            set
            {
                if (_inputDigitalVisibility == value) { return; }
                _inputDigitalVisibility = value;
                OnPropertyChanged(nameof(InputDigitalVisibility));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public bool InputDigitalRealTime
        {
            get { return _inputDigitalRealTime; }
            set
            {
                if (_inputDigitalRealTime == value) { return; }
                _inputDigitalRealTime = value;
                OnPropertyChanged(nameof(InputDigitalRealTime));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool InputDigitalEvent
        {
            get { return _inputDigitalEvent; }
            set
            {
                if (_inputDigitalEvent == value) { return; }
                _inputDigitalEvent = value;
                OnPropertyChanged(nameof(InputDigitalEvent));
            }
        }

        public Visibility InputEnumVisibility
        {
            get { return _inputEnumVisibility; }
            set
            {
                if (_inputEnumVisibility == value) { return; }
                _inputEnumVisibility = value;
                OnPropertyChanged(nameof(InputEnumVisibility));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public bool InputEnumRealTime
        {
            get { return _inputEnumRealTime; }
            set
            {
                if (_inputEnumRealTime == value) { return; }
                _inputEnumRealTime = value;
                OnPropertyChanged(nameof(InputEnumRealTime));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public bool InputEnumEvent
        {
            get { return _inputEnumEvent; }
            set
            {
                if (_inputEnumEvent == value) { return; }
                _inputEnumEvent = value;
                OnPropertyChanged(nameof(InputEnumEvent));
            }
        }

        public Visibility OutputDigitalVisibility
        {
            get { return _outputDigitalVisibility; }
            set
            {
                if (_outputDigitalVisibility == value) { return; }
                _outputDigitalVisibility = value;
                OnPropertyChanged(nameof(OutputDigitalVisibility));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public bool OutputDigitalRealTime
        {
            get { return _outputDigitalRealTime; }
            set
            {
                if (_outputDigitalRealTime == value) { return; }
                _outputDigitalRealTime = value;
                OnPropertyChanged(nameof(OutputDigitalRealTime));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool OutputDigitalEvent
        {
            get { return _outputDigitalEvent; }
            set
            {
                if (_outputDigitalEvent == value) { return; }
                _outputDigitalEvent = value;
                OnPropertyChanged(nameof(OutputDigitalEvent));
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public Visibility OutputEnumVisibility
        {
            get { return _outputEnumVisibility; }
            set
            {
                if (_outputEnumVisibility == value) { return; }
                _outputEnumVisibility = value;
                OnPropertyChanged(nameof(OutputEnumVisibility));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool OutputEnumEvent
        {
            get { return _outputEnumEvent; }
            set
            {
                if (_outputEnumEvent == value) { return; }
                _outputEnumEvent = value;
                OnPropertyChanged(nameof(OutputEnumEvent));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Visibility OutputAnalogVisibility
        {
            get { return _outputAnalogVisibility; }
            set
            {
                if (_outputAnalogVisibility == value) { return; }
                _outputAnalogVisibility = value;
                OnPropertyChanged(nameof(OutputAnalogVisibility));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool OutputAnalogAvg
        {
            get { return _outputAnalogAvg; }
            set
            {
                if (_outputAnalogAvg == value) { return; }
                _outputAnalogAvg = value;
                OnPropertyChanged(nameof(OutputAnalogAvg));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int OutputAnalogTime
        {
            get { return _outputAnalogTime; }
            set
            {
                if (_outputAnalogTime == value) { return; }
                _outputAnalogTime = value;
                OnPropertyChanged(nameof(OutputAnalogTime));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool OutputAnalogEvent
        {
            get { return _outputAnalogEvent; }
            set
            {
                if (_outputAnalogEvent == value) { return; }
                _outputAnalogEvent = value;
                OnPropertyChanged(nameof(OutputAnalogEvent));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double OutputAnalogDelta
        {
            get { return _outputAnalogDelta; }
            set
            {
                if (_outputAnalogDelta == value) { return; }
                _outputAnalogDelta = value;
                OnPropertyChanged(nameof(OutputAnalogDelta));
            }
        }

        public double DeltaIncrement
        {
            get { return _deltaIncrement; }
            set
            {
                if (_deltaIncrement == value) { return; }
                _deltaIncrement = value;
                OnPropertyChanged(nameof(DeltaIncrement));
            }
        }

        public double DeltaMax
        {
            get { return _deltaMax; }
            set
            {
                if (_deltaMax == value) { return; }
                _deltaMax = value;
                OnPropertyChanged(nameof(DeltaMax));
            }
        }

        /// <summary>
        /// Updates whether Apply is enabled. Then, only while IsOpen is true, it fits the visible
        /// groups to the checked signal rows, or closes the panel if there are none.
        /// </summary>
        protected override void OnOpenPanel()
        {
            // Manage Visiblity of Panel Command
            CmdEnableSetLog = _vm.ItemList.Any(o => o.GetCheckedNotFalse() && o.IsSignal);
            
            // CheckIsOpen

            if (IsOpen == false)
            {
                // CmdEnableSetLog is already updated by this point, so a closed panel still
                // reports whether Apply has rows to act on.
                return;
            }
            
            // Manage Panel

            SignalProperty.SignalTypeEnum typeFlag = SignalProperty.SignalTypeEnum.None;

            // Uses the same filter as CmdEnableSetLog and SetLog: GetCheckedNotFalse holds and
            // IsSignal is true. ToList takes a snapshot, so the loop below works on a fixed set.
            var list = _vm.ItemList.Where(o => o.GetCheckedNotFalse() && o.IsSignal).ToList();

            if (list.Any() == false)
            {
                // With no matching rows, the panel is closed instead of being shown with every
                // group collapsed.
                IsOpen = false;
                return;
            }
            
            foreach (ItemRow item in list)
            {
                // OR-ing collects every kind present. One analog input plus one digital output
                // gives InputAnalog|BiOutputDigital, so exactly those two groups become Visible
                // below.
                typeFlag |= item.BoundSignal.GetSignalProperty().TypeFlag.Value;
            }
            
            // Each group is Visible when its kind's bit is in the union and Collapsed otherwise,
            // so groups shown at an earlier opening are hidden again.
            InputAnalogVisibility = typeFlag.HasFlag(SignalProperty.SignalTypeEnum.InputAnalog)  ? Visibility.Visible : Visibility.Collapsed;
            InputCounterVisibility = typeFlag.HasFlag(SignalProperty.SignalTypeEnum.InputCounter) ? Visibility.Visible : Visibility.Collapsed;
            InputDmdVisibility = typeFlag.HasFlag(SignalProperty.SignalTypeEnum.InputDemand) ? Visibility.Visible : Visibility.Collapsed;
            // The digital input group covers both InputDigital and BiInputDigital, matching the
            // single SetLog branch that handles both.
            InputDigitalVisibility = typeFlag.HasFlag(SignalProperty.SignalTypeEnum.InputDigital) || typeFlag.HasFlag(SignalProperty.SignalTypeEnum.BiInputDigital) ? Visibility.Visible : Visibility.Collapsed;
            InputEnumVisibility = typeFlag.HasFlag(SignalProperty.SignalTypeEnum.InputEnum) ? Visibility.Visible : Visibility.Collapsed;
            // The Bi kinds are split: BiOutputDigital and BiOutputEnum drive the output groups,
            // while BiInputDigital feeds the digital input group above.
            OutputDigitalVisibility= typeFlag.HasFlag(SignalProperty.SignalTypeEnum.BiOutputDigital) ? Visibility.Visible : Visibility.Collapsed;
            OutputEnumVisibility= typeFlag.HasFlag(SignalProperty.SignalTypeEnum.BiOutputEnum) ? Visibility.Visible : Visibility.Collapsed;
            OutputAnalogVisibility = typeFlag.HasFlag(SignalProperty.SignalTypeEnum.OutputAnalog) ? Visibility.Visible : Visibility.Collapsed;

            // Reached only after a non-empty selection has been processed. The early returns above
            // leave PanelCmdVisibility as it was.
            PanelCmdVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Dispatches the flyout's command parameter. A null, empty or unknown command does
        /// nothing.
        /// </summary>
        protected override void OnPanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
            {
                return;
            }

            switch (cmd)
            {
                case "SetLog":
                    // SetLog returns as soon as its task is started, so this case finishes before
                    // any signal has changed.
                    SetLog();
                    break;
            }
        }

        /// <summary>
        /// Applies the current group settings to every checked signal row on a separate task. The
        /// main view's waiting state is set before the task starts and reset at the end of the task
        /// body.
        /// </summary>
        public void SetLog()
        {
           _vm.MainViewViewModel.SetWaiting("Applying settings");

            // Creating the Task and calling Start schedules the body instead of running it inline,
            // and SetLog does not wait for it.
            Task t = new Task(() =>
            {
                // The selection is read again when the task runs. It reflects the rows checked at
                // that moment, which need not be those seen by OnOpenPanel.
                var list =_vm.ItemList.Where(o => o.GetCheckedNotFalse() && o.IsSignal).ToList();

                foreach (ItemRow item in list)
                {
                    var property = item.BoundSignal.GetSignalProperty();
                    // The else-if chain applies only the first matching kind, in this order:
                    // analog input, counter, demand, digital input, enum input, output digital,
                    // output enum, analog output. A flag holding both BiInputDigital and
                    // BiOutputDigital therefore gets only the digital input settings.
                    var typeFlag = property.TypeFlag.Value;
                    
                    if (typeFlag.HasFlag(SignalProperty.SignalTypeEnum.InputAnalog))
                    {
                        // Starting from None means the result depends only on the current
                        // properties and replaces whatever LogSetting the signal had.
                        LogSignalSettings settings = LogSignalSettings.None;

                        // InputAnalogAvg alone drives the Snapshot, Average and RealTime bits.
                        // With Avg and Event both on, the result is
                        // Snapshot|Average|RealTime|Event, while InputAnalogRealTime goes
                        // separately to EnableRealTime.
                        settings |= InputAnalogAvg ? LogSignalSettings.Snapshot : LogSignalSettings.None;
                        settings |= InputAnalogAvg ? LogSignalSettings.Average : LogSignalSettings.None;
                        settings |= InputAnalogAvg ? LogSignalSettings.RealTime : LogSignalSettings.None;
                        settings |= InputAnalogEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                        property.LogSetting.Value = settings;
                        property.LogAvgTime.Value = InputAnalogTime;
                        property.LogEventDelta.Value = InputAnalogDelta;
                        property.EnableRealTime.Value = InputAnalogRealTime;
                    }
                    else if (typeFlag.HasFlag(SignalProperty.SignalTypeEnum.InputCounter))
                    {
                        LogSignalSettings settings = LogSignalSettings.None;

                        // For counters, Avg sets only the Snapshot bit, so Avg and Event both on
                        // give Snapshot|Event.
                        settings |= InputCounterAvg ? LogSignalSettings.Snapshot : LogSignalSettings.None;
                        settings |= InputCounterEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                        property.LogSetting.Value = settings;
                        property.LogAvgTime.Value = InputCounterTime;
                        property.LogEventDelta.Value = InputCounterDelta;
                        property.EnableRealTime.Value = InputCounterRealTime;
                        
                    }
                    else if (typeFlag.HasFlag(SignalProperty.SignalTypeEnum.InputDemand))
                    {
                        LogSignalSettings settings = LogSignalSettings.None;

                        settings |= InputDmdAvg ? LogSignalSettings.Snapshot : LogSignalSettings.None;
                        settings |= InputDmdEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                        // There is no EnableRealTime write in this branch, so the later
                        // UpdateUsedFlag call passes the signal's existing value for demand
                        // signals.
                        property.LogSetting.Value = settings;
                        property.LogAvgTime.Value = InputDmdTime;
                        property.LogEventDelta.Value = InputDmdDelta;
                    }
                    else if (typeFlag.HasFlag(SignalProperty.SignalTypeEnum.InputDigital) || typeFlag.HasFlag(SignalProperty.SignalTypeEnum.BiInputDigital))
                    {
                        // Digital and enum kinds get only the Event bit or None. Their signal's
                        // time and delta values are left as they were.
                        property.LogSetting.Value = InputDigitalEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                        property.EnableRealTime.Value = InputDigitalRealTime;
                    }
                    else if (typeFlag.HasFlag(SignalProperty.SignalTypeEnum.InputEnum))
                    {
                        property.LogSetting.Value = InputEnumEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                        property.EnableRealTime.Value = InputEnumRealTime;
                    }
                    else if (typeFlag.HasFlag(SignalProperty.SignalTypeEnum.BiOutputDigital))
                    {
                        property.LogSetting.Value = OutputDigitalEvent ? LogSignalSettings.Event: LogSignalSettings.None;
                        property.EnableRealTime.Value = OutputDigitalRealTime;
                    }
                    else if (typeFlag.HasFlag(SignalProperty.SignalTypeEnum.BiOutputEnum))
                    {
                        // Output enums set only LogSetting, and EnableRealTime keeps its existing
                        // value.
                        property.LogSetting.Value = OutputEnumEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                    }
                    else if (typeFlag.HasFlag(SignalProperty.SignalTypeEnum.OutputAnalog))
                    {
                        LogSignalSettings settings = LogSignalSettings.None;

                        // One Avg flag sets the same three bits as in the analog input branch. The
                        // order differs, which does not change the OR result.
                        settings |= OutputAnalogAvg ? LogSignalSettings.RealTime : LogSignalSettings.None;
                        settings |= OutputAnalogAvg ? LogSignalSettings.Average : LogSignalSettings.None;
                        settings |= OutputAnalogAvg ? LogSignalSettings.Snapshot : LogSignalSettings.None;
                        settings |= OutputAnalogEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                        property.LogSetting.Value = settings;
                        property.LogAvgTime.Value = OutputAnalogTime;
                        property.LogEventDelta.Value = OutputAnalogDelta;
                    }
                    
                    // After Signal Property Set LogSetting
                    
                    ElementHelper.UpdateUsedLog(item.BoundElement, property.LogSetting.Value);
                    // This call and the UpdateUsedLog call above run for every row after its
                    // branch. A signal matching no branch still has its unchanged LogSetting and
                    // EnableRealTime pushed to the element.
                    ElementHelper.UpdateUsedFlag(item.BoundElement, UsedEnum.UsedRealTime, property.EnableRealTime.Value);

                    // The row is refreshed only after its element flags are updated, so it shows
                    // the new values.
                    ItemHelper.RefreshElement(item);
                }
                
                // Reloaded once after all rows are processed, not once per row.
                _vm.ReloadPanelDetails();
                
                // Clears the waiting state set at the start of SetLog. Because it sits at the end
                // of the task body, it is reached only after the loop and the reload have run.
                _vm.MainViewViewModel.ResetWaiting();
            });
            t.Start();
        }
    }
}
