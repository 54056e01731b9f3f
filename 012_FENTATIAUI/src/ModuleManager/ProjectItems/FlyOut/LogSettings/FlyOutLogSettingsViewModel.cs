/*
 * Drives a fly-out panel that applies logging settings to every checked signal item in the parent
 * module list. Opening the panel, or an outside call to UpdateVisibility, ORs together the type
 * flags of the checked signals and shows only the sections for the types present. The same call
 * keeps the apply command enabled only while at least one checked item is a signal. The bound
 * properties hold one set of choices per signal type. The "SetLog" command reaches SetLog through
 * OnPanelCmdExecute, which copies the matching choices onto each checked signal's property on a
 * background task while the parent's IsWorking is held true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using DevExpress.Mvvm;
using FENTATIA.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using static FENTATIA.Common.LogSignal;
using static FENTATIA.Common.Used;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.ProjectItems.FlyOut.LogSettings;

/// <summary>
/// IsOpen, PanelCmdText, PanelCmdParameter and PanelCmdVisibility come from FlyOutBaseViewModel;
/// OnOpenPanel and OnPanelCmdExecute are the overrides through which the base class drives this
/// panel.
/// </summary>
public class FlyOutLogSettingsViewModel : FlyOutBaseViewModel
{
    #region Sentinel

    /// <summary>
    /// Parent view model, shared rather than owned: its ModuleList supplies the checked items, and
    /// SetLog drives its IsWorking flag and CreateEditorForCurrentItem.
    /// </summary>
    private ProjectItemsViewModel _vm;

    #endregion
    #region Properties

    #region TimeList

    /// <summary>
    /// Averaging-time choices from ObjectTypeManager. As SetDefaultTimes shows, the keys are the
    /// integers stored in the *Time properties. The dictionary may be null or empty, which
    /// SetDefaultTimes tolerates.
    /// </summary>
    private IDictionary<int, string> _timeList;

    public IDictionary<int, string> TimeList
    {
        get => _timeList;
        set
        {
            // Skips notification when the new value equals the old one. Every setter below uses
            // the same guard, so assigning an unchanged value raises no PropertyChanged.
            if (Equals(_timeList, value))
            {
                return;
            }

            _timeList = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region CmdEnableSetLog

    private bool _cmdEnableSetLog;

    /// <summary>
    /// True while at least one checked item is a signal. UpdateVisibility recomputes it even when
    /// the panel is closed.
    /// </summary>
    public bool CmdEnableSetLog
    {
        get => _cmdEnableSetLog;
        set
        {
            if (_cmdEnableSetLog == value)
            {
                return;
            }

            _cmdEnableSetLog = value;
            OnPropertyChanged();
        }
    }

    #endregion

    #endregion

    public FlyOutLogSettingsViewModel(ProjectItemsViewModel vm)
    {
        _vm = vm;
        Type = "LogSettings";
        Name = (string) Keys.ModuleManager.LogSettings.Title;
        PanelCmdText = (string) Keys.ModuleManager.LogSettings.Apply;
        // Matches the "SetLog" string tested in OnPanelCmdExecute; a different value here would
        // make the apply command do nothing.
        PanelCmdParameter = "SetLog";
        // Upper limit 1000 and step 0.001 for the delta values; the *Delta setters below do not
        // check against these bounds.
        DeltaMax = 1000;
        DeltaIncrement = 0.001;
        // Must be filled before SetDefaultTimes, which reads it.
        TimeList = ObjectTypeManager.Instance.GetLogTimeList();
        SetDefaultTimes();
    }

    /// <summary>
    /// Gives the analog input, counter, DMD and analog output averaging times a starting value of
    /// 7, but only when TimeList has that key. Otherwise, including when TimeList is null or empty,
    /// all four keep the int default 0.
    /// </summary>
    private void SetDefaultTimes()
    {
        if (TimeList != null && TimeList.Any())
        {
            const int defaultTime = 7;
            // Checking the key keeps the four times on keys that exist in TimeList.
            if (TimeList.ContainsKey(defaultTime))
            {
                InputCounterTime = defaultTime;
                InputDmdTime = defaultTime;
                InputAnalogTime = defaultTime;
                OutputAnalogTime = defaultTime;
            }
        }
    }

    /// <summary>
    /// Each opening recalculates section visibility and command enablement from the current
    /// selection.
    /// </summary>
    protected override void OnOpenPanel()
    {
        UpdateVisibility();
    }

    #region InputAnalogVisibility

    /// <summary>
    /// Visibility.Visible is the enum's zero value, so every section field starts visible until
    /// UpdateVisibility runs with the panel open.
    /// </summary>
    private Visibility _inputAnalogVisibility;

    public Visibility InputAnalogVisibility
    {
        get => _inputAnalogVisibility;
        set
        {
            if (_inputAnalogVisibility == value)
            {
                return;
            }

            _inputAnalogVisibility = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputAnalogRealTime

    private bool _inputAnalogRealTime;

    /// <summary>
    /// SetLog copies this to EnableRealTime of analog input signals.
    /// </summary>
    public bool InputAnalogRealTime
    {
        get => _inputAnalogRealTime;
        set
        {
            if (_inputAnalogRealTime == value)
            {
                return;
            }

            _inputAnalogRealTime = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputAnalogAvg

    private bool _inputAnalogAvg;

    /// <summary>
    /// One switch for analog inputs: SetLog turns it into Avg, Min and Max together.
    /// </summary>
    public bool InputAnalogAvg
    {
        get => _inputAnalogAvg;
        set
        {
            if (_inputAnalogAvg == value)
            {
                return;
            }

            _inputAnalogAvg = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputAnalogTime

    /// <summary>
    /// Averaging time for analog inputs, taken from the TimeList keys and defaulted by
    /// SetDefaultTimes.
    /// </summary>
    private int _inputAnalogTime;

    public int InputAnalogTime
    {
        get => _inputAnalogTime;
        set
        {
            if (_inputAnalogTime == value)
            {
                return;
            }

            _inputAnalogTime = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputAnalogEvent

    private bool _inputAnalogEvent;

    public bool InputAnalogEvent
    {
        get => _inputAnalogEvent;
        set
        {
            if (_inputAnalogEvent == value)
            {
                return;
            }

            _inputAnalogEvent = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputAnalogDelta

    private double _inputAnalogDelta;

    /// <summary>
    /// Compared with exact double equality, so any change in the bound value, however small, raises
    /// PropertyChanged.
    /// </summary>
    public double InputAnalogDelta
    {
        get => _inputAnalogDelta;
        set
        {
            if (_inputAnalogDelta == value)
            {
                return;
            }

            _inputAnalogDelta = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputCounterVisibility

    private Visibility _inputCounterVisibility;

    public Visibility InputCounterVisibility
    {
        get => _inputCounterVisibility;
        set
        {
            if (_inputCounterVisibility == value)
            {
                return;
            }

            _inputCounterVisibility = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputCounterRealTime

    private bool _inputCounterRealTime;

    public bool InputCounterRealTime
    {
        get => _inputCounterRealTime;
        set
        {
            if (_inputCounterRealTime == value)
            {
                return;
            }

            _inputCounterRealTime = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputCounterAvg

    private bool _inputCounterAvg;

    /// <summary>
    /// For counters, Avg maps only to the Avg flag, unlike analog signals, which also get Min and
    /// Max.
    /// </summary>
    public bool InputCounterAvg
    {
        get => _inputCounterAvg;
        set
        {
            if (_inputCounterAvg == value)
            {
                return;
            }

            _inputCounterAvg = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputCounterTime

    private int _inputCounterTime;

    public int InputCounterTime
    {
        get => _inputCounterTime;
        set
        {
            if (_inputCounterTime == value)
            {
                return;
            }

            _inputCounterTime = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputCounterEvent

    private bool _inputCounterEvent;

    public bool InputCounterEvent
    {
        get => _inputCounterEvent;
        set
        {
            if (_inputCounterEvent == value)
            {
                return;
            }

            _inputCounterEvent = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputCounterDelta

    private double _inputCounterDelta;

    public double InputCounterDelta
    {
        get => _inputCounterDelta;
        set
        {
            if (_inputCounterDelta == value)
            {
                return;
            }

            _inputCounterDelta = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputDmdVisibility

    private Visibility _inputDmdVisibility;

    public Visibility InputDmdVisibility
    {
        get => _inputDmdVisibility;
        set
        {
            if (_inputDmdVisibility == value)
            {
                return;
            }

            _inputDmdVisibility = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputDmdAvg

    /// <summary>
    /// DMD signals have no real-time switch here, so SetLog leaves their EnableRealTime as it was.
    /// </summary>
    private bool _inputDmdAvg;

    public bool InputDmdAvg
    {
        get => _inputDmdAvg;
        set
        {
            if (_inputDmdAvg == value)
            {
                return;
            }

            _inputDmdAvg = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputDmdTime

    private int _inputDmdTime;

    public int InputDmdTime
    {
        get => _inputDmdTime;
        set
        {
            if (_inputDmdTime == value)
            {
                return;
            }

            _inputDmdTime = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputDmdEvent

    private bool _inputDmdEvent;

    public bool InputDmdEvent
    {
        get => _inputDmdEvent;
        set
        {
            if (_inputDmdEvent == value)
            {
                return;
            }

            _inputDmdEvent = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputDmdDelta

    private double _inputDmdDelta;

    public double InputDmdDelta
    {
        get => _inputDmdDelta;
        set
        {
            if (_inputDmdDelta == value)
            {
                return;
            }

            _inputDmdDelta = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputDigitalVisibility

    private Visibility _inputDigitalVisibility;

    public Visibility InputDigitalVisibility
    {
        get => _inputDigitalVisibility;
        set
        {
            if (_inputDigitalVisibility == value)
            {
                return;
            }

            _inputDigitalVisibility = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputDigitalRealTime

    private bool _inputDigitalRealTime;

    /// <summary>
    /// Shared by InputDigital and InputFromDevice signals, which both UpdateVisibility and SetLog
    /// treat as one section.
    /// </summary>
    public bool InputDigitalRealTime
    {
        get => _inputDigitalRealTime;
        set
        {
            if (_inputDigitalRealTime == value)
            {
                return;
            }

            _inputDigitalRealTime = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputDigitalEvent

    private bool _inputDigitalEvent;

    public bool InputDigitalEvent
    {
        get => _inputDigitalEvent;
        set
        {
            if (_inputDigitalEvent == value)
            {
                return;
            }

            _inputDigitalEvent = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputEnumVisibility

    private Visibility _inputEnumVisibility;

    /// <summary>
    /// Shown for signals of the Flag type.
    /// </summary>
    public Visibility InputEnumVisibility
    {
        get => _inputEnumVisibility;
        set
        {
            if (_inputEnumVisibility == value)
            {
                return;
            }

            _inputEnumVisibility = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputEnumRealTime

    private bool _inputEnumRealTime;

    public bool InputEnumRealTime
    {
        get => _inputEnumRealTime;
        set
        {
            if (_inputEnumRealTime == value)
            {
                return;
            }

            _inputEnumRealTime = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region InputEnumEvent

    private bool _inputEnumEvent;

    public bool InputEnumEvent
    {
        get => _inputEnumEvent;
        set
        {
            if (_inputEnumEvent == value)
            {
                return;
            }

            _inputEnumEvent = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region OutputDigitalVisibility

    private Visibility _outputDigitalVisibility;

    public Visibility OutputDigitalVisibility
    {
        get => _outputDigitalVisibility;
        set
        {
            if (_outputDigitalVisibility == value)
            {
                return;
            }

            _outputDigitalVisibility = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region OutputDigitalRealTime

    private bool _outputDigitalRealTime;

    public bool OutputDigitalRealTime
    {
        get => _outputDigitalRealTime;
        set
        {
            if (_outputDigitalRealTime == value)
            {
                return;
            }

            _outputDigitalRealTime = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region OutputDigitalEvent

    private bool _outputDigitalEvent;

    public bool OutputDigitalEvent
    {
        get => _outputDigitalEvent;
        set
        {
            if (_outputDigitalEvent == value)
            {
                return;
            }

            _outputDigitalEvent = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region OutputEnumVisibility

    private Visibility _outputEnumVisibility;

    public Visibility OutputEnumVisibility
    {
        get => _outputEnumVisibility;
        set
        {
            if (_outputEnumVisibility == value)
            {
                return;
            }

            _outputEnumVisibility = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region OutputEnumEvent

    private bool _outputEnumEvent;

    /// <summary>
    /// Enum outputs offer only an event switch; SetLog writes nothing else for them.
    /// </summary>
    public bool OutputEnumEvent
    {
        get => _outputEnumEvent;
        set
        {
            if (_outputEnumEvent == value)
            {
                return;
            }

            _outputEnumEvent = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region OutputAnalogVisibility

    private Visibility _outputAnalogVisibility;

    public Visibility OutputAnalogVisibility
    {
        get => _outputAnalogVisibility;
        set
        {
            if (_outputAnalogVisibility == value)
            {
                return;
            }

            _outputAnalogVisibility = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region OutputAnalogAvg

    private bool _outputAnalogAvg;

    /// <summary>
    /// Like the analog input Avg switch, this sets Avg, Min and Max together.
    /// </summary>
    public bool OutputAnalogAvg
    {
        get => _outputAnalogAvg;
        set
        {
            if (_outputAnalogAvg == value)
            {
                return;
            }

            _outputAnalogAvg = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region OutputAnalogTime

    private int _outputAnalogTime;

    public int OutputAnalogTime
    {
        get => _outputAnalogTime;
        set
        {
            if (_outputAnalogTime == value)
            {
                return;
            }

            // Written to LogAvgTime of analog output signals by SetLog.
            _outputAnalogTime = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region OutputAnalogEvent

    private bool _outputAnalogEvent;

    public bool OutputAnalogEvent
    {
        get => _outputAnalogEvent;
        set
        {
            if (_outputAnalogEvent == value)
            {
                return;
            }

            _outputAnalogEvent = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region OutputAnalogDelta

    private double _outputAnalogDelta;

    public double OutputAnalogDelta
    {
        get => _outputAnalogDelta;
        set
        {
            if (_outputAnalogDelta == value)
            {
                return;
            }

            _outputAnalogDelta = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region DeltaIncrement

    private double _deltaIncrement;

    /// <summary>
    /// Fixed at 0.001 by the constructor.
    /// </summary>
    public double DeltaIncrement
    {
        get => _deltaIncrement;
        set
        {
            if (_deltaIncrement == value)
            {
                return;
            }

            _deltaIncrement = value;
            OnPropertyChanged();
        }
    }

    #endregion
    #region DeltaMax

    private double _deltaMax;

    public double DeltaMax
    {
        get => _deltaMax;
        set
        {
            if (_deltaMax == value)
            {
                return;
            }

            _deltaMax = value;
            OnPropertyChanged();
        }
    }

    #endregion

  #region public

  /// <summary>
  /// Safe to call while the panel is closed: CmdEnableSetLog is always refreshed, but section
  /// visibility is updated only when IsOpen is true.
  /// </summary>
  public void UpdateVisibility()
    {
        CmdEnableSetLog = _vm.ModuleList.Any(o => o.GetCheckedNotFalse() && o.IsSignal);
        // Returns early when the panel is closed. OnOpenPanel calls this method again on opening,
        // which brings the sections up to date then.
        if (IsOpen == false)
        {
            return;
        }

        // ORs the type bits of every checked signal. For example, one analog and one counter
        // signal give Analog|Counter, so both sections become visible. With nothing checked, flag
        // stays 0.
        var flag = 0;
        foreach (var e in _vm.ModuleList.Where(o => o.GetCheckedNotFalse() && o.IsSignal))
        {
            flag |= (int) e.Signal.GetSignalProperty().TypeFlag.Value;
        }

        // The cast only reinterprets the combined int. HasFlag then tests each section against the
        // full mask.
        var signalTypeEnum = (SignalProperty.SignalTypeEnum) flag;
        InputAnalogVisibility =
            signalTypeEnum.HasFlag(SignalProperty.SignalTypeEnum.Analog) ? Visibility.Visible : Visibility.Collapsed;
        InputCounterVisibility =
            signalTypeEnum.HasFlag(SignalProperty.SignalTypeEnum.Counter) ? Visibility.Visible : Visibility.Collapsed;
        InputDmdVisibility =
            signalTypeEnum.HasFlag(SignalProperty.SignalTypeEnum.Dmd) ? Visibility.Visible : Visibility.Collapsed;
        // Digital-in and from-device signals both show the one shared digital input section.
        InputDigitalVisibility = signalTypeEnum.HasFlag(SignalProperty.SignalTypeEnum.InputDigital)
                                 || signalTypeEnum.HasFlag(SignalProperty.SignalTypeEnum.InputFromDevice)
                                     ? Visibility.Visible
                                     : Visibility.Collapsed;
        InputEnumVisibility =
            signalTypeEnum.HasFlag(SignalProperty.SignalTypeEnum.Flag) ? Visibility.Visible : Visibility.Collapsed;
        OutputDigitalVisibility = signalTypeEnum.HasFlag(SignalProperty.SignalTypeEnum.OutputDigital)
                                      ? Visibility.Visible
                                      : Visibility.Collapsed;
        OutputEnumVisibility = signalTypeEnum.HasFlag(SignalProperty.SignalTypeEnum.EnumOutput)
                                   ? Visibility.Visible
                                   : Visibility.Collapsed;
        OutputAnalogVisibility = signalTypeEnum.HasFlag(SignalProperty.SignalTypeEnum.AnalogOutput)
                                     ? Visibility.Visible
                                     : Visibility.Collapsed;
        // The apply command is shown once visibility has been computed, whatever the selection.
        PanelCmdVisibility = Visibility.Visible;
    }

    protected override void OnPanelCmdExecute(string cmd)
    {
        // Null, empty and any command other than "SetLog" are ignored.
        if (string.IsNullOrEmpty(cmd))
        {
            return;
        }

        if (cmd == "SetLog")
        {
            SetLog();
        }
    }

    /// <summary>
    /// IsWorking is set on the calling thread before the task starts and cleared in finally, so it
    /// returns to false even when a signal update throws.
    /// </summary>
    public void SetLog()
    {
        _vm.IsWorking = true;
        // new Task plus Start runs the work on the default scheduler, so SetLog returns before any
        // signal is updated. The view-model properties are read inside the task, at the time each
        // item is processed.
        var task = new Task(() =>
        {
            try
            {
            // ToList takes the checked signals once, so the loop works on a fixed set.
            var selectedList = _vm.ModuleList.Where(o => o.GetCheckedNotFalse() && o.IsSignal).ToList();
            foreach (var item in selectedList)
            {
                var property = item.Signal.GetSignalProperty();
                var flags = property.TypeFlag.Value;
                // The else-if order sets precedence. A signal with several type bits gets only the
                // first matching branch, checked in this order: Analog, Counter, Dmd, digital
                // input, Flag, OutputDigital, EnumOutput, AnalogOutput.
                if (flags.HasFlag(SignalProperty.SignalTypeEnum.Analog))
                {
                    // For example, InputAnalogAvg true and InputAnalogEvent false give
                    // Avg|Min|Max; both false give None.
                    var s = LogSignalSettings.None;
                    s |= InputAnalogAvg ? LogSignalSettings.Avg : LogSignalSettings.None;
                    s |= InputAnalogAvg ? LogSignalSettings.Min : LogSignalSettings.None;
                    s |= InputAnalogAvg ? LogSignalSettings.Max : LogSignalSettings.None;
                    s |= InputAnalogEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                    property.LogSetting.Value = s;
                    property.LogAvgTime.Value = InputAnalogTime;
                    property.LogEventDelta.Value = InputAnalogDelta;
                    property.EnableRealTime.Value = InputAnalogRealTime;
                }
                else if (flags.HasFlag(SignalProperty.SignalTypeEnum.Counter))
                {
                    var s = LogSignalSettings.None;
                    s |= InputCounterAvg ? LogSignalSettings.Avg : LogSignalSettings.None;
                    s |= InputCounterEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                    property.LogSetting.Value = s;
                    property.LogAvgTime.Value = InputCounterTime;
                    property.LogEventDelta.Value = InputCounterDelta;
                    property.EnableRealTime.Value = InputCounterRealTime;
                }
                else if (flags.HasFlag(SignalProperty.SignalTypeEnum.Dmd))
                {
                    // This branch writes no EnableRealTime, so UpdateUsedFlag below receives the
                    // signal's existing value.
                    var s = LogSignalSettings.None;
                    s |= InputDmdAvg ? LogSignalSettings.Avg : LogSignalSettings.None;
                    s |= InputDmdEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                    property.LogSetting.Value = s;
                    property.LogAvgTime.Value = InputDmdTime;
                    property.LogEventDelta.Value = InputDmdDelta;
                }
                else if (flags.HasFlag(SignalProperty.SignalTypeEnum.InputDigital)
                         || flags.HasFlag(SignalProperty.SignalTypeEnum.InputFromDevice))
                {
                    var s = LogSignalSettings.None;
                    s |= InputDigitalEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                    property.LogSetting.Value = s;
                    property.EnableRealTime.Value = InputDigitalRealTime;
                }
                else if (flags.HasFlag(SignalProperty.SignalTypeEnum.Flag))
                {
                    var s = LogSignalSettings.None;
                    s |= InputEnumEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                    property.LogSetting.Value = s;
                    property.EnableRealTime.Value = InputEnumRealTime;
                }
                else if (flags.HasFlag(SignalProperty.SignalTypeEnum.OutputDigital))
                {
                    var s = LogSignalSettings.None;
                    s |= OutputDigitalEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                    property.LogSetting.Value = s;
                    property.EnableRealTime.Value = OutputDigitalRealTime;
                }
                else if (flags.HasFlag(SignalProperty.SignalTypeEnum.EnumOutput))
                {
                    // Only LogSetting is written for enum outputs; the time, delta and real-time
                    // values stay as they were.
                    var s = LogSignalSettings.None;
                    s |= OutputEnumEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                    property.LogSetting.Value = s;
                }
                else if (flags.HasFlag(SignalProperty.SignalTypeEnum.AnalogOutput))
                {
                    // This branch writes no EnableRealTime, so the existing value flows into
                    // UpdateUsedFlag below.
                    var s = LogSignalSettings.None;
                    s |= OutputAnalogAvg ? LogSignalSettings.Avg : LogSignalSettings.None;
                    s |= OutputAnalogAvg ? LogSignalSettings.Min : LogSignalSettings.None;
                    s |= OutputAnalogAvg ? LogSignalSettings.Max : LogSignalSettings.None;
                    s |= OutputAnalogEvent ? LogSignalSettings.Event : LogSignalSettings.None;
                    property.LogSetting.Value = s;
                    property.LogAvgTime.Value = OutputAnalogTime;
                    property.LogEventDelta.Value = OutputAnalogDelta;
                }

                // Runs for every selected item, even when no branch matched. In that case
                // LogSetting and EnableRealTime are the signal's unchanged values.
                item.Element.UpdateUsedLog(property.LogSetting.Value);
                item.Element.UpdateUsedFlag(UsedEnum.Log, property.EnableRealTime.Value);
                // Reloads the item's log status from its element only after both used-state
                // updates, so it reflects the new settings.
                item.LogStatus.Reload(item.Element);
            }


            // Called once, after all signals are updated, and still on the task's thread.
            _vm.CreateEditorForCurrentItem();
            }
            finally
            {
                _vm.IsWorking = false;
            }
        });
        task.Start();
    }

    #endregion
}
