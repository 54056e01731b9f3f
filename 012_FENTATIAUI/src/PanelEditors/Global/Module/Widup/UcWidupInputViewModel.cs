/*
 * Backs a WPF editor panel for a wireless module's input options. It fills the combo-box sources,
 * copies values between the bound properties and a WidupInput option object, and turns raw codes
 * into time labels with a seconds unit. The base class drives it through overrides: OnLoad
 * captures the option, OnUndo and OnDefault load stored or default values, OnCopyFrom takes values
 * from another panel of the same type, and OnSave writes them back. After loading, LoadInfo checks
 * the module's digital signals and may force pairing off. Changes to most time codes or to the
 * pairing flags call UpdateVisibility, and the OnUpdateVisibility override recomputes the labels
 * and which pairing controls are shown.
 */
using DevExpress.Xpf.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Modules.Widup;
using ElementType = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    /// <summary>
    /// Every property setter ignores an unchanged value, so bindings get PropertyChanged only on a
    /// real change.
    /// </summary>
    public class UcWidupInputViewModel : GlobalPanelBaseSinViewModel
    {
        /// <summary>
        /// The option being edited. It is null until OnLoad runs, and also null when Option is not
        /// a WidupInput; in either case undo, default and save return without doing anything.
        /// </summary>
        private WidupInput _opt;

        /// <summary>
        /// Each combo source is keyed by the value it selects: the PowerTx level number for this
        /// one, and the FirstA or FirstB flag for the two below.
        /// </summary>
        private IDictionary<int, string> _PowerTxList;
        private IDictionary<bool, string> _FirstAList;
        private IDictionary<bool, string> _FirstBList;

        private int _RouterId;
        private int _IsRouter;
        private int _PowerTx;
        private int _Encrypt;

        /// <summary>
        /// Each ...Str field holds the display label that OnUpdateVisibility builds from the raw
        /// code stored next to it.
        /// </summary>
        private string _TimeHearConfigStr;
        private int _TimeHearConfig;

        private string _TimeoutConfigStr;
        private int _TimeoutConfig;

        private string _TimeHeartbeatStr;
        private int _TimeHeartbeat;

        private string _TimeOrphanStr;
        private int _TimeOrphan;

        private int _TimeSendAnalog;

        private bool _PairA;
        private string _ToolTipPairA;
        private bool _EnablePairA;
        private bool _FirstA;

        private bool _PairB;
        private string _ToolTipPairB;
        private bool _EnablePairB;
        private bool _FirstB;

        private double _Delay;

        private Visibility _VisibilityFirstA;
        private Visibility _VisibilityFirstB;
        private Visibility _VisibilityDelay;

        /// <summary>
        /// Unit symbol appended to each of the four time labels built in OnUpdateVisibility.
        /// </summary>
        private readonly string sec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec");
        private readonly string msec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec");

        public UcWidupInputViewModel() : base()
        {
            // The power levels offered depend on the mode. Debug mode lists levels 0 to 6, while
            // normal mode lists only 0 to 2. Level 2 is labelled as the default in both modes.
            PowerTxList = new Dictionary<int, string>();

            if (WorkSpace.CmdDebugMode)
            {
                PowerTxList.Add(0, Localization.Keys.PanelComboBox.Lowest + " " + Localization.Keys.PanelComboBox.Level + " 0");
                PowerTxList.Add(1, Localization.Keys.PanelComboBox.Level + " 1");
                PowerTxList.Add(2, "(Default) " + Localization.Keys.PanelComboBox.Level + " 2");
                PowerTxList.Add(3, Localization.Keys.PanelComboBox.Level + " 3");
                PowerTxList.Add(4, Localization.Keys.PanelComboBox.Level + " 4");
                PowerTxList.Add(5, Localization.Keys.PanelComboBox.Level + " 5");
                PowerTxList.Add(6, Localization.Keys.PanelComboBox.Level + " 6");
            }
            else
            {
                PowerTxList.Add(0, Localization.Keys.PanelComboBox.Lowest + " " + Localization.Keys.PanelComboBox.Level + " 0");
                PowerTxList.Add(1, Localization.Keys.PanelComboBox.Level + " 1");
                PowerTxList.Add(2, "(Default) " + Localization.Keys.PanelComboBox.Level + " 2");
            }

            // For FirstA, false selects the entry shown as In1 and true the entry shown as In2.
            // FirstBList does the same with In3 and In4.
            FirstAList = new Dictionary<bool, string>();
            FirstAList.Add(false, "In1");
            FirstAList.Add(true, "In2");

            FirstBList = new Dictionary<bool, string>();
            FirstBList.Add(false, "In3");
            FirstBList.Add(true, "In4");

        }

        protected override void OnLoad()
        {
            // Only captures the option and loads no property. The panel therefore shows values
            // only after OnUndo, OnDefault or OnCopyFrom runs.
            _opt = Option as WidupInput;
        }

        protected override void OnUndo()
        {
            // With no WidupInput there is nothing to restore, so the panel keeps its current
            // values.
            if (_opt == null)
                return;

            // The assignments go through the property setters, so bindings are notified. For the
            // time codes and pairing flags that have it, the setter also calls UpdateVisibility.
            PowerTx = _opt.PowerTx.Value;
            TimeHearConfig = _opt.TimeHearConfig.Value;
            TimeoutConfig = _opt.TimeoutConfig.Value;
            TimeHeartbeat = _opt.TimeHeartbeat.Value;
            TimeOrphan = _opt.TimeOrphan.Value;
            TimeSendAnalog = _opt.TimeSendAnalog.Value;

            PairA = _opt.PairA.Value;
            PairB = _opt.PairB.Value;
            FirstA = _opt.FirstA.Value;
            FirstB = _opt.FirstB.Value;
            Delay = _opt.Delay.Value;

            // LoadInfo runs last so it can clear a PairA or PairB loaded above when the module's
            // signals do not allow pairing. In the reverse order, a stored true would reach the
            // view unchecked.
            LoadInfo();
        }
        protected override void OnDefault()
        {
            if (_opt == null)
                return;

            // Same sequence as OnUndo, but each value comes from the option's Default rather than
            // its stored Value.
            PowerTx = _opt.PowerTx.Default;
            TimeHearConfig = _opt.TimeHearConfig.Default;
            TimeoutConfig = _opt.TimeoutConfig.Default;
            TimeHeartbeat = _opt.TimeHeartbeat.Default;
            TimeOrphan = _opt.TimeOrphan.Default;
            TimeSendAnalog = _opt.TimeSendAnalog.Default;

            PairA = _opt.PairA.Default;
            PairB = _opt.PairB.Default;
            FirstA = _opt.FirstA.Default;
            FirstB = _opt.FirstB.Default;
            Delay = _opt.Delay.Default;

            LoadInfo();
        }
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Only a panel whose view model is also a UcWidupInputViewModel can be copied. Any
            // other panel leaves this one unchanged.
            UcWidupInputViewModel vm = gp.GetViewModel() as UcWidupInputViewModel;

            if (vm == null)
                return;

            PowerTx = vm.PowerTx;

            TimeHearConfig = vm.TimeHearConfig;
            TimeoutConfig = vm.TimeoutConfig;

            TimeHeartbeat = vm.TimeHeartbeat;
            TimeOrphan = vm.TimeOrphan;

            TimeSendAnalog = vm.TimeSendAnalog;

            PairA = vm.PairA;
            PairB = vm.PairB;

            FirstA = vm.FirstA;
            FirstB = vm.FirstB;

            Delay = vm.Delay;

            // The copied pairing flags are rechecked against this panel's own module, because the
            // source panel may belong to a module whose signals are in different work modes.
            LoadInfo();
        }
        protected override void OnSave()
        {
            // Values reach the option only here; the property setters alone never touch _opt.
            if (_opt == null)
                return;

            _opt.PowerTx.Value = PowerTx;

            _opt.TimeHearConfig.Value = TimeHearConfig;
            _opt.TimeoutConfig.Value = TimeoutConfig;

            _opt.TimeHeartbeat.Value = TimeHeartbeat;
            _opt.TimeOrphan.Value = TimeOrphan;

            _opt.TimeSendAnalog.Value = TimeSendAnalog;

            _opt.PairA.Value = PairA;
            _opt.PairB.Value = PairB;

            _opt.FirstA.Value = FirstA;
            _opt.FirstB.Value = FirstB;

            _opt.Delay.Value = Delay;
        }
        /// <summary>
        /// Decides whether each input/output pair may be paired. For WT4 and TS4 modules it looks
        /// up digital input and output 1 (pair A) and 2 (pair B) among the module's signals. A pair
        /// is enabled only when both of its signals exist and both report work mode index 0.
        /// Otherwise its flag is forced false, the control is disabled and an explanatory tooltip
        /// is set. If Element is not an IModule, nothing changes.
        /// </summary>
        private void LoadInfo()
        {
            Model.Core.Modules.IModule widup = Element as Model.Core.Modules.IModule;
            if (widup != null)
            {

                Model.Core.Signals.ISignal sigInput1 = null;
                Model.Core.Signals.ISignal sigOutput1 = null;
                Model.Core.Signals.ISignal sigInput2 = null;
                Model.Core.Signals.ISignal sigOutput2 = null;

                // Both blocks test the same ObjectType, so at most one of them fills the four
                // signals. For any other module type all four stay null, and both pairs end up
                // disabled.
                if (widup.ObjectType == ElementType.WT4)
                {
                    sigInput1 = widup.SignalList.FirstOrDefault(o => o.Value.ObjectType == ElementType.WT4_DIGITAL_INPUT1).Value;
                    sigOutput1 = widup.SignalList.FirstOrDefault(o => o.Value.ObjectType == ElementType.WT4_DIGITAL_OUTPUT1).Value;
                    sigInput2 = widup.SignalList.FirstOrDefault(o => o.Value.ObjectType == ElementType.WT4_DIGITAL_INPUT2).Value;
                    sigOutput2 = widup.SignalList.FirstOrDefault(o => o.Value.ObjectType == ElementType.WT4_DIGITAL_OUTPUT2).Value;
                }

                if (widup.ObjectType == ElementType.TS4)
                {
                    sigInput1 = widup.SignalList.FirstOrDefault(o => o.Value.ObjectType == ElementType.TS4_DIGITAL_INPUT1).Value;
                    sigOutput1 = widup.SignalList.FirstOrDefault(o => o.Value.ObjectType == ElementType.TS4_DIGITAL_OUTPUT1).Value;
                    sigInput2 = widup.SignalList.FirstOrDefault(o => o.Value.ObjectType == ElementType.TS4_DIGITAL_INPUT2).Value;
                    sigOutput2 = widup.SignalList.FirstOrDefault(o => o.Value.ObjectType == ElementType.TS4_DIGITAL_OUTPUT2).Value;
                }

                // Example: input 1 and output 1 both found in work mode 0 enables pair A with an
                // empty tooltip. If output 1 is in any other work mode, PairA is set false and
                // pair A is disabled.
                if (sigInput1 != null && sigOutput1 != null && sigInput1.GetWorkModeIndex() == 0 && sigOutput1.GetWorkModeIndex() == 0)
                {
                    EnablePairA = true;
                    ToolTipPairA = "";
                }
                else
                {
                    // Clearing the flag here means a pairing loaded from the option or copied from
                    // another panel never stays on for a signal pair that cannot be paired.
                    PairA = false;
                    EnablePairA = false;
                    ToolTipPairA = Localization.Keys.Module.Properties.Global.ToolTip.PairA;
                }
                if (sigInput2 != null && sigOutput2 != null && sigInput2.GetWorkModeIndex() == 0 && sigOutput2.GetWorkModeIndex() == 0)
                {
                    EnablePairB = true;
                    ToolTipPairB = "";
                }
                else
                {
                    PairB = false;
                    EnablePairB = false;
                    ToolTipPairB = Localization.Keys.Module.Properties.Global.ToolTip.PairB;
                }
            }
        }
        /// <summary>
        /// A new list is accepted only when Equals says it differs. For Dictionary that means
        /// reference identity, so editing entries in place raises no change.
        /// </summary>
        public IDictionary<int, string> PowerTxList
        {
            get => _PowerTxList;
            set
            {
                if (Equals(_PowerTxList, value))
                {
                    return;
                }

                _PowerTxList = value;

                OnPropertyChanged(nameof(PowerTxList));
            }
        }
       
        public IDictionary<bool, string> FirstAList
        {
            get => _FirstAList;
            set
            {
                if (Equals(_FirstAList, value))
                {
                    return;
                }

                _FirstAList = value;

                OnPropertyChanged(nameof(FirstAList));
            }
        }

        public IDictionary<bool, string> FirstBList
        {
            get => _FirstBList;
            set
            {
                if (Equals(_FirstBList, value))
                {
                    return;
                }

                _FirstBList = value;

                OnPropertyChanged(nameof(FirstBList));
            }
        }
        /// <summary>
        /// Rebuilds the time labels from their codes and sets which pairing controls are shown.
        /// Examples: TimeHearConfig 3 gives 3 × 2.5 + 2.5 = 10 sec; TimeoutConfig 2 gives (2 + 1) ×
        /// 50 = 150 sec; TimeHeartbeat or TimeOrphan 3 gives (3 + 1) × 8 = 32 sec. A code of 0
        /// gives the smallest step: 2.5, 50 or 8 sec.
        /// </summary>
        protected override void OnUpdateVisibility()
        {
            // Only the hear time uses a double, which keeps the half-second steps; the other three
            // labels use integer math. double.ToString() follows the current culture, so 2.5 may
            // appear with a comma.
            double tm = (TimeHearConfig * 2.5) + 2.5;
            TimeHearConfigStr = tm.ToString() + " " + sec;

            int tm1 = (TimeoutConfig + 1) * 50;
            TimeoutConfigStr = tm1.ToString() + " " + sec;

            int tm2 = (TimeHeartbeat + 1) * 8;
            TimeHeartbeatStr = tm2.ToString() + " " + sec;

            int tm3 = (TimeOrphan + 1) * 8;
            TimeOrphanStr = tm3.ToString() + " " + sec;

            // Delay starts collapsed and becomes visible if either pair is on. Example: PairA
            // false and PairB true collapse the FirstA selector but show FirstB and the delay.
            Visibility visDelay = Visibility.Collapsed;

            if(PairA)
            {
                VisibilityFirstA = Visibility.Visible;
                visDelay = Visibility.Visible;
            }
            else
                VisibilityFirstA = Visibility.Collapsed;

            if (PairB)
            {
                VisibilityFirstB = Visibility.Visible;
                visDelay = Visibility.Visible;
            }
            else
                VisibilityFirstB = Visibility.Collapsed;

            VisibilityDelay = visDelay;
        }

        public int RouterId
        {
            get => _RouterId;
            set
            {
                if (_RouterId == value)
                {
                    return;
                }

                _RouterId = value;

                OnPropertyChanged(nameof(RouterId));
            }
        }
        public int IsRouter
        {
            get => _IsRouter;
            set
            {
                if (_IsRouter == value)
                {
                    return;
                }

                _IsRouter = value;

                OnPropertyChanged(nameof(IsRouter));
            }
        }

        /// <summary>
        /// This value is the key into PowerTxList. A level above 2 has no entry in the list built
        /// outside debug mode.
        /// </summary>
        public int PowerTx
        {
            get => _PowerTx;
            set
            {
                if (_PowerTx == value)
                {
                    return;
                }

                _PowerTx = value;

                OnPropertyChanged(nameof(PowerTx));
            }
        }
        public int Encrypt
        {
            get => _Encrypt;
            set
            {
                if (_Encrypt == value)
                {
                    return;
                }

                _Encrypt = value;

                OnPropertyChanged(nameof(Encrypt));
            }
        }

        public string TimeHearConfigStr
        {
            get => _TimeHearConfigStr;
            set
            {
                if (string.Equals(_TimeHearConfigStr, value, StringComparison.Ordinal))
                {
                    return;
                }

                _TimeHearConfigStr = value;

                OnPropertyChanged(nameof(TimeHearConfigStr));
            }
        }
        /// <summary>
        /// Unlike the plain setters, a change here also calls UpdateVisibility. TimeoutConfig,
        /// TimeHeartbeat, PairA and PairB do the same.
        /// </summary>
        public int TimeHearConfig
        {
            get => _TimeHearConfig;
            set
            {
                if (_TimeHearConfig != value)
                {
                    _TimeHearConfig = value;

                    OnPropertyChanged(nameof(TimeHearConfig));

                    UpdateVisibility();
                }
            }
        }

        public string TimeoutConfigStr
        {
            get => _TimeoutConfigStr;
            set
            {
                if (string.Equals(_TimeoutConfigStr, value, StringComparison.Ordinal))
                {
                    return;
                }

                _TimeoutConfigStr = value;

                OnPropertyChanged(nameof(TimeoutConfigStr));
            }
        }
        public int TimeoutConfig
        {
            get => _TimeoutConfig;
            set
            {
                if (_TimeoutConfig != value)
                {
                    _TimeoutConfig = value;

                    OnPropertyChanged(nameof(TimeoutConfig));

                    UpdateVisibility();
                }
            }
        }

        public string TimeHeartbeatStr
        {
            get => _TimeHeartbeatStr;
            set
            {
                if (string.Equals(_TimeHeartbeatStr, value, StringComparison.Ordinal))
                {
                    return;
                }

                _TimeHeartbeatStr = value;

                OnPropertyChanged(nameof(TimeHeartbeatStr));
            }
        }
        public int TimeHeartbeat
        {
            get => _TimeHeartbeat;
            set
            {
                if (_TimeHeartbeat != value)
                {
                    _TimeHeartbeat = value;

                    OnPropertyChanged(nameof(TimeHeartbeat));

                    UpdateVisibility();
                }
            }
        }

        public string TimeOrphanStr
        {
            get => _TimeOrphanStr;
            set
            {
                if (string.Equals(_TimeOrphanStr, value, StringComparison.Ordinal))
                {
                    return;
                }

                _TimeOrphanStr = value;

                OnPropertyChanged(nameof(TimeOrphanStr));
            }
        }
        /// <summary>
        /// A change here only raises PropertyChanged. Unlike the other three time codes, it does
        /// not call UpdateVisibility.
        /// </summary>
        public int TimeOrphan
        {
            get => _TimeOrphan;
            set
            {
                if (_TimeOrphan != value)
                {
                    _TimeOrphan = value;

                    OnPropertyChanged(nameof(TimeOrphan));
                }
            }
        }

        public int TimeSendAnalog
        {
            get => _TimeSendAnalog;
            set
            {
                if (_TimeSendAnalog == value)
                {
                    return;
                }

                _TimeSendAnalog = value;

                OnPropertyChanged(nameof(TimeSendAnalog));
            }
        }

        /// <summary>
        /// LoadInfo also forces this false when the pair A signals are not both in work mode 0.
        /// </summary>
        public bool PairA
        {
            get => _PairA;
            set
            {
                if (_PairA != value)
                {
                    _PairA = value;

                    OnPropertyChanged(nameof(PairA));

                    UpdateVisibility();
                }
            }
        }
        public string ToolTipPairA
        {
            get => _ToolTipPairA;
            set
            {
                if (string.Equals(_ToolTipPairA, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ToolTipPairA = value;

                OnPropertyChanged(nameof(ToolTipPairA));
            }
        }
        /// <summary>
        /// LoadInfo sets this true only when both pair A signals exist and are in work mode 0.
        /// </summary>
        public bool EnablePairA
        {
            get => _EnablePairA;
            set
            {
                if (_EnablePairA == value)
                {
                    return;
                }

                _EnablePairA = value;

                OnPropertyChanged(nameof(EnablePairA));
            }
        }
        public bool FirstA
        {
            get => _FirstA;
            set
            {
                if (_FirstA == value)
                {
                    return;
                }

                _FirstA = value;

                OnPropertyChanged(nameof(FirstA));
            }
        }

        public bool PairB
        {
            get => _PairB;
            set
            {
                if (_PairB != value)
                {
                    _PairB = value;

                    OnPropertyChanged(nameof(PairB));

                    UpdateVisibility();
                }
            }
        }
        public string ToolTipPairB
        {
            get => _ToolTipPairB;
            set
            {
                if (string.Equals(_ToolTipPairB, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ToolTipPairB = value;

                OnPropertyChanged(nameof(ToolTipPairB));
            }
        }
        public bool EnablePairB
        {
            get => _EnablePairB;
            set
            {
                if (_EnablePairB == value)
                {
                    return;
                }

                _EnablePairB = value;

                OnPropertyChanged(nameof(EnablePairB));
            }
        }
        /// <summary>
        /// Selected through FirstBList, where false is the entry shown as In3 and true the entry
        /// shown as In4.
        /// </summary>
        public bool FirstB
        {
            get => _FirstB;
            set
            {
                if (_FirstB == value)
                {
                    return;
                }

                _FirstB = value;

                OnPropertyChanged(nameof(FirstB));
            }
        }

        /// <summary>
        /// Compared with exact ==, so even a tiny floating-point difference counts as a change and
        /// notifies.
        /// </summary>
        public double Delay
        {
            get => _Delay;
            set
            {
                if (_Delay == value)
                {
                    return;
                }

                _Delay = value;

                OnPropertyChanged(nameof(Delay));
            }
        }

        /// <summary>
        /// Within this class, the three Visibility properties are written only by
        /// OnUpdateVisibility.
        /// </summary>
        public Visibility VisibilityFirstA
        {
            get => _VisibilityFirstA;
            set
            {
                if (_VisibilityFirstA == value)
                {
                    return;
                }

                _VisibilityFirstA = value;

                OnPropertyChanged(nameof(VisibilityFirstA));
            }
        }
        public Visibility VisibilityFirstB
        {
            get => _VisibilityFirstB;
            set
            {
                if (_VisibilityFirstB == value)
                {
                    return;
                }

                _VisibilityFirstB = value;

                OnPropertyChanged(nameof(VisibilityFirstB));
            }
        }
        public Visibility VisibilityDelay
        {
            get => _VisibilityDelay;
            set
            {
                if (_VisibilityDelay == value)
                {
                    return;
                }

                _VisibilityDelay = value;

                OnPropertyChanged(nameof(VisibilityDelay));
            }
        }

    }
}
