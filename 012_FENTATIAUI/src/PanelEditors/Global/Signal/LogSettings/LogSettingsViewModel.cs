/*
 * Lets the user edit the logging options of one signal in a popup, working against the signal's
 * property object `_pSig`. The "Open" command calls `UpdateVisibility`, which copies the stored
 * settings into the bindable edit fields and chooses which sections show for the signal's type.
 * The "Close" command calls `Save`, which writes those fields back, and then `UpdateText`, which
 * rebuilds a one-line summary from the stored values. All three methods pick their branch from the
 * same `SigClass` and `TypeFlag` checks, so a change to one type's handling has to be made in each
 * of them. `Copy` pushes another instance's edit fields into this one and then runs the same save,
 * summary and reload steps.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Core;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.Controls;
using static FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty;
using static FENTATIA.Common.LogSignal;
using static FENTATIA.Common.Used;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Signal.LogSettings
{
    /// <summary>
    /// Bindable state for the log settings popup of one signal; every edit field only reaches the
    /// model when `Save` runs.
    /// </summary>
    public class LogSettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Only used at the end of `Save`, to call `IssueEvent` once the stored settings have
        /// changed.
        /// </summary>
        private readonly GlobalPanelBaseViewModel _vm;

        /// <summary>
        /// The edited signal; when it is null, `UpdateText`, `UpdateVisibility` and `Save` all
        /// return at once and leave every field as it was.
        /// </summary>
        private readonly ISignal _iSig;
        /// <summary>
        /// Taken from `_iSig` once in the constructor, and null when `_iSig` is null; every read
        /// and write of the stored log settings goes through it.
        /// </summary>
        private readonly SignalProperty _pSig;

        /// <summary>
        /// Filled once in the constructor from `ObjectTypeManager` and not refreshed anywhere else
        /// in this class.
        /// </summary>
        private IDictionary<int, string> _TimeList;
        public IDictionary<int, string> TimeList
        {
            get => _TimeList;
            set => SetField(ref _TimeList, value);
        }

        /// <summary>
        /// Comma-separated summary built by `UpdateText`; it stays null if the constructor received
        /// no signal.
        /// </summary>
        private string _LogText;
        public string LogText
        {
            get => _LogText;
            set => SetField(ref _LogText, value);
        }

        /// <summary>
        /// Set to true on "Open" only after the fields have been loaded, and set to false on
        /// "Close" before saving.
        /// </summary>
        private bool _IsOpen;
        public bool IsOpen
        {
            get => _IsOpen;
            set => SetField(ref _IsOpen, value);
        }

        /// <summary>
        /// Loaded and saved for every signal type, including class 13, so the real-time option
        /// never depends on the type branches.
        /// </summary>
        private bool _EnableRealTime;
        public bool EnableRealTime
        {
            get => _EnableRealTime;
            set => SetField(ref _EnableRealTime, value);
        }


        /// <summary>
        /// One toggle standing for three stored flags; it loads as true if any of Average, Min or
        /// Max is set, and it saves as all three. For example, stored Min alone loads as true and
        /// is saved back as Average|Min|Max.
        /// </summary>
        private bool _EnableAvg;
        public bool EnableAvg
        {
            get => _EnableAvg;
            set => SetField(ref _EnableAvg, value);
        }

        /// <summary>
        /// Copied from `LogAvgTime` for numeric types; event-only branches force it to 0.
        /// </summary>
        private int _Time;
        public int Time
        {
            get => _Time;
            set => SetField(ref _Time, value);
        }


        private bool _EnableEvent;
        public bool EnableEvent
        {
            get => _EnableEvent;
            set => SetField(ref _EnableEvent, value);
        }

        /// <summary>
        /// Copied from `LogEventDelta` for numeric types and bounded in the view by
        /// `DeltaIncrement` and `DeltaMax`.
        /// </summary>
        private double _Delta;
        public double Delta
        {
            get => _Delta;
            set => SetField(ref _Delta, value);
        }

        /// <summary>
        /// Like every section visibility here, it starts Collapsed and only changes when
        /// `UpdateVisibility` runs.
        /// </summary>
        private Visibility _RealTimeVisibility = Visibility.Collapsed;
        public Visibility RealTimeVisibility
        {
            get => _RealTimeVisibility;
            set => SetField(ref _RealTimeVisibility, value);
        }

        private Visibility _AvgVisibility = Visibility.Collapsed;
        public Visibility AvgVisibility
        {
            get => _AvgVisibility;
            set => SetField(ref _AvgVisibility, value);
        }

        private string _AvgText;
        public string AvgText
        {
            get => _AvgText;
            set => SetField(ref _AvgText, value);
        }

        private Visibility _EventVisibility = Visibility.Collapsed;
        public Visibility EventVisibility
        {
            get => _EventVisibility;
            set => SetField(ref _EventVisibility, value);
        }

        private string _EventText;
        public string EventText
        {
            get => _EventText;
            set => SetField(ref _EventText, value);
        }


        private Visibility _DeltaVisibility = Visibility.Collapsed;
        public Visibility DeltaVisibility
        {
            get => _DeltaVisibility;
            set => SetField(ref _DeltaVisibility, value);
        }

        private string _DeltaText;
        public string DeltaText
        {
            get => _DeltaText;
            set => SetField(ref _DeltaText, value);
        }


        private Visibility _MsgVisibility = Visibility.Collapsed;
        public Visibility MsgVisibility
        {
            get => _MsgVisibility;
            set => SetField(ref _MsgVisibility, value);
        }

        /// <summary>
        /// Starts as the key constant `MsgLora` itself, and `UpdateText` copies this value into
        /// `LogText` unchanged for class 13.
        /// </summary>
        private string _MsgText = Keys.ModuleManager.LogSettings.MsgLora;
        public string MsgText
        {
            get => _MsgText;
            set => SetField(ref _MsgText, value);
        }



        /// <summary>
        /// Step size for the delta editor: `GetIncrement()` for numeric types, 1 for event-only
        /// types, and 0.001 until the first load.
        /// </summary>
        private double _DeltaIncrement;

        public double DeltaIncrement
        {
            get => _DeltaIncrement;
            set => SetField(ref _DeltaIncrement, value);
        }

        /// <summary>
        /// Upper bound for the delta editor. Numeric types use `ValueMax` when it is positive and
        /// otherwise 1000, so `ValueMax` 250 gives 250 and `ValueMax` 0 gives 1000; event-only
        /// types use 1.
        /// </summary>
        private double _DeltaMax;

        public double DeltaMax
        {
            get => _DeltaMax;
            set => SetField(ref _DeltaMax, value);
        }


        #region Constuctor

        /// <summary>
        /// A null `iSig` is accepted and produces an inert instance, but `vm` is not checked and is
        /// needed by `Save` whenever a signal is present.
        /// </summary>
        public LogSettingsViewModel(ISignal iSig, GlobalPanelBaseViewModel vm)
        {
            _iSig   = iSig;
            _pSig   = iSig?.GetSignalProperty();
            _vm     = vm;
            PanelCmd = new PanelCommand(this);

            // Defaults that only hold until `UpdateVisibility` replaces them with the signal's own
            // values.
            DeltaMax = 1000;
            DeltaIncrement = 0.001;
            TimeList = ObjectTypeManager.Instance.GetLogTimeList();
            // Builds the summary straight away, so it shows before the popup is ever opened.
            UpdateText();
        }

        #endregion

        /// <summary>
        /// Builds the summary from the values stored in `_pSig`, not from the edit fields, so edits
        /// only appear after `Save`. The branches are tested in order and the first match wins,
        /// with class 13 ahead of any type flag. For example, an Analog signal with Average and Max
        /// stored and real-time on gives "AVG, MAX, RealTime".
        /// </summary>
        public void UpdateText()
        {
            if (_iSig == null)
                return;
            // Same as a plain null check; the `!` only silences a nullable warning.
            if (_pSig == null!)
                return;

            string txt = string.Empty;
            SignalTypeEnum flag   = _pSig.TypeFlag.Value;
            var log = _pSig.LogSetting.Value;

            // Class 13 overrides the type flags and shows `MsgText` in place of any flag list.
            if (_pSig.SigClass.Value == 13)
            {
                txt = MsgText;
            }
            else if (flag.HasFlag(SignalTypeEnum.Analog) || flag.HasFlag(SignalTypeEnum.Demand) || flag.HasFlag(SignalTypeEnum.Mom))
            {
                if (log.HasFlag(LogSignalSettings.Average))
                {
                    // A separator is added only once something is already in the text, so the
                    // first item has no leading comma.
                    txt += string.IsNullOrEmpty(txt) ? "" : ", ";
                    txt += "AVG";
                }
                if (log.HasFlag(LogSignalSettings.Min))
                {
                    txt += string.IsNullOrEmpty(txt) ? "" : ", ";
                    txt += "MIN";
                }
                if (log.HasFlag(LogSignalSettings.Max))
                {
                    txt += string.IsNullOrEmpty(txt) ? "" : ", ";
                    txt += "MAX";
                }
                if (log.HasFlag(LogSignalSettings.Event))
                {
                    txt += string.IsNullOrEmpty(txt) ? "" : ", ";
                    txt += "Event";
                }
                if (_pSig.EnableRealTime.Value)
                {
                    txt += string.IsNullOrEmpty(txt) ? "" : ", ";
                    txt += "RealTime";
                }
            }
            else if (flag.HasFlag(SignalTypeEnum.Counter))
            {
                // For counters only the Average flag is shown, as "MAX, DELTA"; the Min and Max
                // flags are not listed, even though `Save` stores them alongside Average.
                if (log.HasFlag(LogSignalSettings.Average))
                {
                    txt += string.IsNullOrEmpty(txt) ? "" : ", ";
                    txt += "MAX, DELTA";
                }
                if (log.HasFlag(LogSignalSettings.Event))
                {
                    txt += string.IsNullOrEmpty(txt) ? "" : ", ";
                    txt += "Event";
                }
                if (_pSig.EnableRealTime.Value)
                {
                    txt += string.IsNullOrEmpty(txt) ? "" : ", ";
                    txt += "RealTime";
                }
            }
            else if (flag.HasFlag(SignalTypeEnum.Boolean) || flag.HasFlag(SignalTypeEnum.LeverMomentary) || flag.HasFlag(SignalTypeEnum.DiscreteAo) || flag.HasFlag(SignalTypeEnum.Discrete) || flag.HasFlag(SignalTypeEnum.LeverMomentaryAo))
            {
                // Discrete-style types show only "Event" or nothing, and real-time is not listed
                // for them; a type that matches no branch leaves `LogText` empty.
                txt += log.HasFlag(LogSignalSettings.Event) ? "Event" : "";
            }


            LogText = txt;
        }

        /// <summary>
        /// Loads the stored settings into the edit fields and sets which sections and captions
        /// show. It runs two independent chains. The first handles class 13, Analog, Counter,
        /// Demand, Boolean or LeverMomentaryAo, and LeverMomentary. The second handles Mom,
        /// DiscreteAo and Discrete, and it runs even for class 13, so it overwrites whatever the
        /// first chain set when one of its flags is present.
        /// </summary>
        public void UpdateVisibility() 
        {
            if (_iSig == null)
                return;
            if (_pSig == null!)
                return;
            var log = _pSig.LogSetting.Value;


            SignalTypeEnum flag   = _pSig.TypeFlag.Value;

            // The class-13 branch only changes visibilities, so the edit fields keep whatever
            // values they held before.
            if (_pSig.SigClass.Value == 13)
            {
                AvgVisibility   = Visibility.Collapsed;
                EventVisibility = Visibility.Collapsed;
                DeltaVisibility = Visibility.Collapsed;
                MsgVisibility   = Visibility.Visible;
            }
            else
            {
                if (flag.HasFlag(SignalTypeEnum.Analog))
                {
                    MsgVisibility       = Visibility.Collapsed;

                    AvgVisibility   = Visibility.Visible;
                    AvgText         = Keys.ModuleManager.LogSettings.InputAnalog.Avg.Localize();


                    EventVisibility = Visibility.Visible;
                    EventText       = Keys.ModuleManager.LogSettings.LogEvent.Localize();

                    DeltaVisibility = Visibility.Visible;
                    DeltaText       = Keys.ModuleManager.LogSettings.LogDelta.Localize();
                    DeltaIncrement  = _pSig.GetIncrement();
                    // Falls back to 1000 when the signal has no positive maximum, so the editor
                    // always keeps a usable range.
                    DeltaMax        = _pSig.ValueMax.Value > 0 ? _pSig.ValueMax.Value : 1000;

                    // Any one of the three stored flags turns the single toggle on, matching how
                    // `Save` expands it again.
                    EnableAvg   = log.HasFlag(LogSignalSettings.Average)|| log.HasFlag(LogSignalSettings.Min)|| log.HasFlag(LogSignalSettings.Max);
                    Time        = _pSig.LogAvgTime.Value;
                    EnableEvent = log.HasFlag(LogSignalSettings.Event);
                    Delta       = _pSig.LogEventDelta.Value;
                }
                else if (flag.HasFlag(SignalTypeEnum.Counter))
                {
                    MsgVisibility       = Visibility.Collapsed;

                    AvgVisibility   = Visibility.Visible;
                    AvgText         = Keys.ModuleManager.LogSettings.InputCounter.Avg.Localize();

                    EventVisibility = Visibility.Visible;
                    EventText       = Keys.ModuleManager.LogSettings.LogEvent.Localize();


                    DeltaVisibility = Visibility.Visible;
                    DeltaText       = Keys.ModuleManager.LogSettings.LogDelta.Localize();
                    DeltaIncrement  = _pSig.GetIncrement();
                    DeltaMax        = _pSig.ValueMax.Value > 0 ? _pSig.ValueMax.Value : 1000;

                    EnableAvg   = log.HasFlag(LogSignalSettings.Average)|| log.HasFlag(LogSignalSettings.Min)|| log.HasFlag(LogSignalSettings.Max);
                    Time        = _pSig.LogAvgTime.Value;
                    EnableEvent = log.HasFlag(LogSignalSettings.Event);
                    Delta       = _pSig.LogEventDelta.Value;
                }
                else if (flag.HasFlag(SignalTypeEnum.Demand))
                {
                    MsgVisibility       = Visibility.Collapsed;

                    AvgVisibility   = Visibility.Visible;
                    AvgText         = Keys.ModuleManager.LogSettings.InputDmd.Avg.Localize();

                    EventVisibility = Visibility.Visible;
                    EventText       = Keys.ModuleManager.LogSettings.LogEvent.Localize();


                    DeltaVisibility = Visibility.Visible;
                    DeltaText       = Keys.ModuleManager.LogSettings.LogDelta.Localize();
                    DeltaIncrement  = _pSig.GetIncrement();
                    DeltaMax        = _pSig.ValueMax.Value > 0 ? _pSig.ValueMax.Value : 1000;

                    EnableAvg   = log.HasFlag(LogSignalSettings.Average)|| log.HasFlag(LogSignalSettings.Min)|| log.HasFlag(LogSignalSettings.Max);
                    Time        = _pSig.LogAvgTime.Value;
                    EnableEvent = log.HasFlag(LogSignalSettings.Event);
                    Delta       = _pSig.LogEventDelta.Value;
                }
                else if (flag.HasFlag(SignalTypeEnum.Boolean) || flag.HasFlag(SignalTypeEnum.LeverMomentaryAo))
                {
                    MsgVisibility       = Visibility.Collapsed;

                    // `EnableAvg` is not touched in this branch, so it keeps its earlier value
                    // while its section is hidden.
                    AvgVisibility   = Visibility.Collapsed;
                    AvgText         = string.Empty;

                    EventVisibility = Visibility.Visible;
                    EventText       = Keys.ModuleManager.LogSettings.LogEvent.Localize();

                    DeltaVisibility = Visibility.Collapsed;
                    DeltaText       = string.Empty;
                    DeltaIncrement  = 1;
                    DeltaMax        = 1;

                    // Zeroing the fields keeps the view in line with `Save`, which stores 0 for
                    // time and delta on event-only types whatever the fields hold.
                    Time        = 0;
                    Delta       = 0;
                    EnableEvent = log.HasFlag(LogSignalSettings.Event);
                }
                else if (flag.HasFlag(SignalTypeEnum.LeverMomentary))
                {
                    MsgVisibility       = Visibility.Collapsed;

                    AvgVisibility   = Visibility.Collapsed;
                    AvgText         = string.Empty;

                    EventVisibility = Visibility.Visible;
                    EventText       = Keys.ModuleManager.LogSettings.LogEvent.Localize();

                    DeltaVisibility = Visibility.Collapsed;
                    DeltaText       = string.Empty;
                    DeltaIncrement  = 1;
                    DeltaMax        = 1;

                    Time        = 0;
                    Delta       = 0;
                    EnableEvent = log.HasFlag(LogSignalSettings.Event);
                }
            }

            // Second chain, evaluated after the first: a type carrying Mom as well as, for
            // example, Analog ends up with the Mom settings.
            if (flag.HasFlag(SignalTypeEnum.Mom))
            {
                MsgVisibility   = Visibility.Collapsed;

                AvgVisibility   = Visibility.Visible;
                AvgText         = Keys.ModuleManager.LogSettings.InputAnalog.Avg.Localize();

                EventVisibility = Visibility.Visible;
                EventText       = Keys.ModuleManager.LogSettings.LogEvent.Localize();


                DeltaVisibility = Visibility.Visible;
                DeltaText       = Keys.ModuleManager.LogSettings.LogDelta.Localize();
                DeltaIncrement  = _pSig.GetIncrement();
                DeltaMax        = _pSig.ValueMax.Value > 0 ? _pSig.ValueMax.Value : 1000;

                EnableAvg   = log.HasFlag(LogSignalSettings.Average)|| log.HasFlag(LogSignalSettings.Min)|| log.HasFlag(LogSignalSettings.Max);
                Time        = _pSig.LogAvgTime.Value;
                EnableEvent = log.HasFlag(LogSignalSettings.Event);
                Delta       = _pSig.LogEventDelta.Value;
            }
            else if (flag.HasFlag(SignalTypeEnum.DiscreteAo))
            {
                MsgVisibility       = Visibility.Collapsed;

                AvgVisibility   = Visibility.Collapsed;
                AvgText         = string.Empty;

                EventVisibility = Visibility.Visible;
                EventText       = Keys.ModuleManager.LogSettings.LogEvent.Localize();

                DeltaVisibility = Visibility.Collapsed;
                DeltaText       = string.Empty;
                DeltaIncrement  = 1;
                DeltaMax        = 1;

                Time        = 0;
                Delta       = 0;
                EnableEvent = log.HasFlag(LogSignalSettings.Event);
            }
            else if (flag.HasFlag(SignalTypeEnum.Discrete))
            {
                MsgVisibility       = Visibility.Collapsed;

                AvgVisibility   = Visibility.Collapsed;
                AvgText         = string.Empty;

                EventVisibility = Visibility.Visible;
                EventText       = Keys.ModuleManager.LogSettings.LogEvent.Localize();

                DeltaVisibility = Visibility.Collapsed;
                DeltaText       = string.Empty;
                DeltaIncrement  = 1;
                DeltaMax        = 1;

                Time        = 0;
                Delta       = 0;
                EnableEvent = log.HasFlag(LogSignalSettings.Event);
            }

            // The real-time section is always shown and always loaded, whatever branch ran before.
            RealTimeVisibility = Visibility.Visible;
            EnableRealTime = _pSig.EnableRealTime.Value;
        }

        /// <summary>
        /// Writes the edit fields back into `_pSig`, using the same two chains and flag order as
        /// `UpdateVisibility`, so a type is saved by the branch that loaded it. For class 13 the
        /// first chain is skipped, so log flags, time and delta are only written there if Mom,
        /// DiscreteAo or Discrete matches. Real-time is always written. The used-state helpers and
        /// `IssueEvent` then run on the final stored values.
        /// </summary>
        public void Save()
        {
            if (_iSig == null)
                return;
            if (_pSig == null!)
                return;

            SignalTypeEnum flag = _pSig.TypeFlag.Value;

            if (_pSig.SigClass.Value != 13)
            {
                if (flag.HasFlag(SignalTypeEnum.Analog))
                {
                    var log = LogSignalSettings.None;
                    // The three lines expand the single toggle; with `EnableAvg` true and
                    // `EnableEvent` false the stored value becomes Average|Min|Max.
                    log |= EnableAvg    ? LogSignalSettings.Average : LogSignalSettings.None;
                    log |= EnableAvg    ? LogSignalSettings.Min : LogSignalSettings.None;
                    log |= EnableAvg    ? LogSignalSettings.Max : LogSignalSettings.None;
                    log |= EnableEvent  ? LogSignalSettings.Event : LogSignalSettings.None;

                    _pSig.LogSetting.Value = log;
                    _pSig.LogAvgTime.Value = Time;
                    _pSig.LogEventDelta.Value = Delta;

                }
                else if (flag.HasFlag(SignalTypeEnum.Counter))
                {
                    var log = LogSignalSettings.None;
                    log |= EnableAvg    ? LogSignalSettings.Average : LogSignalSettings.None;
                    log |= EnableAvg    ? LogSignalSettings.Min : LogSignalSettings.None;
                    log |= EnableAvg    ? LogSignalSettings.Max : LogSignalSettings.None;
                    log |= EnableEvent  ? LogSignalSettings.Event : LogSignalSettings.None;

                    _pSig.LogSetting.Value = log;
                    _pSig.LogAvgTime.Value = Time;
                    _pSig.LogEventDelta.Value = Delta;

                }
                else if (flag.HasFlag(SignalTypeEnum.Demand))
                {
                    var log = LogSignalSettings.None;
                    log |= EnableAvg    ? LogSignalSettings.Average : LogSignalSettings.None;
                    log |= EnableAvg    ? LogSignalSettings.Min : LogSignalSettings.None;
                    log |= EnableAvg    ? LogSignalSettings.Max : LogSignalSettings.None;
                    log |= EnableEvent  ? LogSignalSettings.Event : LogSignalSettings.None;

                    _pSig.LogSetting.Value = log;
                    _pSig.LogAvgTime.Value = Time;
                    _pSig.LogEventDelta.Value = Delta;

                }
                else if (flag.HasFlag(SignalTypeEnum.Boolean) || flag.HasFlag(SignalTypeEnum.LeverMomentaryAo))
                {
                    var log = LogSignalSettings.None;
                    log |= EnableEvent ? LogSignalSettings.Event : LogSignalSettings.None;

                    _pSig.LogSetting.Value = log;
                    // Event-only types store zero averaging time and delta regardless of the edit
                    // fields.
                    _pSig.LogAvgTime.Value = 0;
                    _pSig.LogEventDelta.Value = 0;
                }
                else if (flag.HasFlag(SignalTypeEnum.LeverMomentary))
                {
                    var log = LogSignalSettings.None;
                    log |= EnableEvent ? LogSignalSettings.Event : LogSignalSettings.None;

                    _pSig.LogSetting.Value = log;
                    _pSig.LogAvgTime.Value = 0;
                    _pSig.LogEventDelta.Value = 0;
                }
            }
                    

            // Runs after the first chain, so for a type that also carries Mom these values replace
            // any that were written above.
            if (flag.HasFlag(SignalTypeEnum.Mom))
            {
                var log = LogSignalSettings.None;
                log |= EnableAvg    ? LogSignalSettings.Average : LogSignalSettings.None;
                log |= EnableAvg    ? LogSignalSettings.Min : LogSignalSettings.None;
                log |= EnableAvg    ? LogSignalSettings.Max : LogSignalSettings.None;
                log |= EnableEvent  ? LogSignalSettings.Event : LogSignalSettings.None;

                _pSig.LogSetting.Value = log;
                _pSig.LogAvgTime.Value = Time;
                _pSig.LogEventDelta.Value = Delta;
            }
            else if (flag.HasFlag(SignalTypeEnum.DiscreteAo))
            {
                var log = LogSignalSettings.None;
                log |= EnableEvent ? LogSignalSettings.Event : LogSignalSettings.None;

                _pSig.LogSetting.Value = log;
                _pSig.LogAvgTime.Value = 0;
                _pSig.LogEventDelta.Value = 0;
            }
            else if (flag.HasFlag(SignalTypeEnum.Discrete))
            {
                var log = LogSignalSettings.None;
                log |= EnableEvent ? LogSignalSettings.Event : LogSignalSettings.None;

                _pSig.LogSetting.Value = log;
                _pSig.LogAvgTime.Value = 0;
                _pSig.LogEventDelta.Value = 0;
                // Only this branch also resets the view's `Time` and `Delta` fields after saving.
                Time = 0;
                Delta = 0;
            }

            _pSig.EnableRealTime.Value = EnableRealTime;

            // Reads back from `_pSig`, so these calls see the values written just above; they must
            // stay after the writes.
            ElementHelper.UpdateUsedLog(_iSig, _pSig.LogSetting.Value);
            ElementHelper.UpdateUsedFlag(_iSig, UsedEnum.LogRealTime, _pSig.EnableRealTime.Value);


            // Notifies the owning panel only after the model and its used-state flags are both
            // updated.
            _vm.IssueEvent();
        }



        #region PanelCmd
        
        private PanelCommand _PanelCmd;
        public PanelCommand PanelCmd
        {
            get => _PanelCmd;
            set => SetField(ref _PanelCmd, value);
        }

        /// <summary>
        /// Handles the string commands sent through `PanelCmd`; empty or unknown commands do
        /// nothing.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if(String.IsNullOrEmpty(cmd))
                return;
            switch (cmd)
            {
                case "Open":
                    // Loads the stored values before showing the popup, so the bound controls
                    // never open with stale data.
                    UpdateVisibility();
                    IsOpen = true;
                    break;
                case "Close":
                    // Saves before refreshing the summary, because `UpdateText` reads the stored
                    // values rather than the edit fields.
                    IsOpen = false;
                    Save();
                    UpdateText();
                    break;
            }
        }

        /// <summary>
        /// Takes another instance's edit fields and applies them to this signal through `Save`;
        /// `log` must not be null. Time and delta are still zeroed for event-only types by `Save`.
        /// The final `UpdateVisibility` reloads from this signal, which replaces the copied
        /// `DeltaIncrement` and `DeltaMax` for any type it handles.
        /// </summary>
        public void Copy(LogSettingsViewModel log)
        {
            EnableRealTime = log.EnableRealTime;
            EnableAvg = log.EnableAvg;
            EnableEvent = log.EnableEvent;
            DeltaIncrement = log.DeltaIncrement;
            Time = log.Time;
            Delta = log.Delta;
            DeltaIncrement = log.DeltaIncrement;
            DeltaMax = log.DeltaMax;

            // The summary and the reload come after the save, so both reflect the values now
            // stored on this signal.
            Save();
            UpdateText();
            UpdateVisibility();
        }


        #endregion

    }
}
