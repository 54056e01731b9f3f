/*
 * Edits the people counter settings of a module: two input pairs that can each be switched on, a
 * first-input choice for each pair, and a delay. OnLoad caches the option. OnUndo, OnDefault and
 * OnCopyFrom fill the bound properties from the stored values, from the defaults or from another
 * panel of the same kind. They then call LoadInfo, which checks the module's signals and switches
 * off any pair whose inputs are not usable. OnSave writes the properties back to the option, and
 * changing PairA or PairB calls the base UpdateVisibility, while OnUpdateVisibility shows or hides
 * the first-input and delay fields from the two pair flags.
 */
#region
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Modules.PeopleCounter;
using source = FENTATIA.Localization.Keys.Module.Properties;
using UwpObjectType = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;
#endregion //

namespace FENTATIA.UI.PanelEditors.Global.Module.Counter
{
    public class UcPeopleCounterViewModel : GlobalPanelBaseSinViewModel
    {
        /// <summary>
        /// Set only in OnLoad by an as-cast, so it stays null when Option is not a PeopleCounter;
        /// OnUndo, OnDefault and OnSave then return without doing anything.
        /// </summary>
        private PeopleCounter _opt;

        /// <summary>
        /// Fills the two choice lists for FirstA and FirstB, keyed by the same bool those
        /// properties hold, so false is labelled In1 or In3 and true is labelled In2 or In4.
        /// </summary>
        public UcPeopleCounterViewModel()

        {
            FirstAList = new Dictionary<bool, string>();
            FirstAList.Add(false, "In1");
            FirstAList.Add(true, "In2");

            FirstBList = new Dictionary<bool, string>();
            FirstBList.Add(false, "In3");
            FirstBList.Add(true, "In4");
        }

        protected override void OnLoad()
        {
            _opt = Option as PeopleCounter;
        }

        protected override void OnUndo()
        {
            if (_opt == null) return;
            PairA = _opt.PairA.Value;
            PairB = _opt.PairB.Value;
            FirstA = _opt.FirstA.Value;
            FirstB = _opt.FirstB.Value;
            Delay = _opt.Delay.Value;
            // LoadInfo runs after the assignments because it may reset PairA or PairB to false; a
            // loaded pair value is kept only when that pair's signals allow it.
            LoadInfo();
        }

        protected override void OnDefault()
        {
            if (_opt == null) return;
            PairA = _opt.PairA.Default;
            PairB = _opt.PairB.Default;
            FirstA = _opt.FirstA.Default;
            FirstB = _opt.FirstB.Default;
            Delay = _opt.Delay.Default;
            LoadInfo();
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Copies only when the other panel's view model is also a people counter view model;
            // otherwise nothing changes. LoadInfo then checks the copied values against this
            // panel's own module, so a pair that is on in the source can still be turned off here.
            if (!(gp.GetViewModel() is UcPeopleCounterViewModel vm)) return;
            PairA = vm.PairA;
            PairB = vm.PairB;
            FirstA = vm.FirstA;
            FirstB = vm.FirstB;
            Delay = vm.Delay;
            LoadInfo();
        }

        protected override void OnSave()
        {
            // OnSave does not run LoadInfo, so it stores PairA and PairB as they stand, including
            // a false forced by the last LoadInfo call.
            if (_opt == null) return;
            _opt.PairA.Value = PairA;
            _opt.PairB.Value = PairB;
            _opt.FirstA.Value = FirstA;
            _opt.FirstB.Value = FirstB;
            _opt.Delay.Value = Delay;
        }

        private IDictionary<bool, string> _FirstAList;

        public IDictionary<bool, string> FirstAList
        {
            get => _FirstAList;
            set
            {
                if (Equals(_FirstAList, value)) return;
                _FirstAList = value;
                OnPropertyChanged(nameof(FirstAList));
            }
        }

        private IDictionary<bool, string> _FirstBList;
        public IDictionary<bool, string> FirstBList
        {
            get => _FirstBList;
            set
            {
                if (Equals(_FirstBList, value)) return;
                _FirstBList = value;
                OnPropertyChanged(nameof(FirstBList));
            }
        }
        /// <summary>
        /// Does nothing unless Element is an IModule. For the three people counter module types it
        /// looks up the signals of inputs 6 and 7 for pair A and inputs 8 and 9 for pair B. For any
        /// other module type all four stay null, and both pairs end up disabled.
        /// </summary>
        private void LoadInfo()
        {
            if (Element is IModule mod)
            {
                var signalPairA = (ISignal)null;
                var signalPairAArg = (ISignal)null;
                var signalPairB = (ISignal)null;
                var signalPairBArg = (ISignal)null;
                if (mod.ObjectType == UwpObjectType.ModulePeopleCounterRct)
                {
                    signalPairA = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalRctInput6).Value;
                    signalPairAArg = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalRctInput7).Value;
                    signalPairB = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalRctInput8).Value;
                    signalPairBArg = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalRctInput9).Value;
                }
                else if (mod.ObjectType == UwpObjectType.ModulePeopleCounterNtr)
                {
                    signalPairA = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalNtrInput6).Value;
                    signalPairAArg = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalNtrInput7).Value;
                    signalPairB = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalNtrInput8).Value;
                    signalPairBArg = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalNtrInput9).Value;
                }
                else if (mod.ObjectType == UwpObjectType.ModulePeopleCounterEvo)
                {
                    signalPairA = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalEvoInput6).Value;
                    signalPairAArg = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalEvoInput7).Value;
                    signalPairB = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalEvoInput8).Value;
                    signalPairBArg = mod.SignalList.FirstOrDefault(o => o.Value.ObjectType == UwpObjectType.SignalEvoInput9).Value;
                }
                // A pair stays enabled only when both of its signals are found and each reports
                // work mode index 0. For example, on an Rct module where input 6 is in mode 0 but
                // input 7 is in mode 1, pair A is forced off, its control is disabled and the
                // localized tooltip is set.
                if (signalPairA != null && signalPairAArg != null && signalPairA.GetWorkModeIndex() == 0 && signalPairAArg.GetWorkModeIndex() == 0)
                {
                    EnablePairA = true;
                    // The empty tooltip replaces any earlier explanation once the pair becomes
                    // usable again.
                    ToolTipPairA = "";
                }
                else
                {
                    // Goes through the PairA setter, so if the flag was true the change is raised
                    // and visibility is updated before the control is disabled.
                    PairA = false;
                    EnablePairA = false;
                    ToolTipPairA = source.Global.ToolTip.PairA;
                }

                if (signalPairB != null && signalPairBArg != null && signalPairB.GetWorkModeIndex() == 0 && signalPairBArg.GetWorkModeIndex() == 0)
                {
                    EnablePairB = true;
                    ToolTipPairB = "";
                }
                else
                {
                    PairB = false;
                    EnablePairB = false;
                    ToolTipPairB = source.Global.ToolTip.PairB;
                }
            }
        }

        private bool _PairA;
        public bool PairA
        {
            get => _PairA;
            set
            {
                if (_PairA != value)
                {
                    _PairA = value;
                    OnPropertyChanged(nameof(PairA));
                    // Only a real change raises PropertyChanged and calls the base
                    // UpdateVisibility, since the first-input and delay fields depend on this
                    // flag.
                    UpdateVisibility();
                }
            }
        }

        private string _ToolTipPairA;
        public string ToolTipPairA
        {
            get => _ToolTipPairA;
            set
            {
                if (string.Equals(_ToolTipPairA, value, System.StringComparison.Ordinal)) return;
                _ToolTipPairA = value;
                OnPropertyChanged(nameof(ToolTipPairA));
            }
        }

        private bool _EnablePairA;
        public bool EnablePairA
        {
            get => _EnablePairA;
            set
            {
                if (_EnablePairA == value) return;
                _EnablePairA = value;
                OnPropertyChanged(nameof(EnablePairA));
            }
        }

        private bool _FirstA;
        public bool FirstA
        {
            get => _FirstA;
            set
            {
                if (_FirstA == value) return;
                _FirstA = value;
                OnPropertyChanged(nameof(FirstA));
            }
        }

        private bool _PairB;
        public bool PairB
        {
            get => _PairB;
            set
            {
                if (_PairB != value)
                {
                    _PairB = value;
                    OnPropertyChanged(nameof(PairB));
                    // Same as PairA; the delay field depends on both flags, so a change to either
                    // one triggers the update.
                    UpdateVisibility();
                }
            }
        }

        private string _ToolTipPairB;
        public string ToolTipPairB
        {
            get => _ToolTipPairB;
            set
            {
                if (string.Equals(_ToolTipPairB, value, System.StringComparison.Ordinal)) return;
                _ToolTipPairB = value;
                OnPropertyChanged(nameof(ToolTipPairB));
            }
        }

        private bool _EnablePairB;
        public bool EnablePairB
        {
            get => _EnablePairB;
            set
            {
                if (_EnablePairB == value) return;
                _EnablePairB = value;
                OnPropertyChanged(nameof(EnablePairB));
            }
        }

        private bool _FirstB;
        public bool FirstB
        {
            get => _FirstB;
            set
            {
                if (_FirstB == value) return;
                _FirstB = value;
                OnPropertyChanged(nameof(FirstB));
            }
        }

        private double _Delay;
        public double Delay
        {
            get => _Delay;
            set
            {
                // Compares doubles exactly, so any difference, however small, counts as a change
                // and raises PropertyChanged.
                if (_Delay == value) return;
                _Delay = value;
                OnPropertyChanged(nameof(Delay));
            }
        }

        private Visibility _VisibilityFirstA;
        public Visibility VisibilityFirstA
        {
            get => _VisibilityFirstA;
            set
            {
                if (_VisibilityFirstA == value) return;
                _VisibilityFirstA = value;
                OnPropertyChanged(nameof(VisibilityFirstA));
            }
        }

        private Visibility _VisibilityFirstB;
        public Visibility VisibilityFirstB
        {
            get => _VisibilityFirstB;
            set
            {
                if (_VisibilityFirstB == value) return;
                _VisibilityFirstB = value;
                OnPropertyChanged(nameof(VisibilityFirstB));
            }
        }

        private Visibility _VisibilityDelay;
        public Visibility VisibilityDelay
        {
            get => _VisibilityDelay;
            set
            {
                if (_VisibilityDelay == value) return;
                _VisibilityDelay = value;
                OnPropertyChanged(nameof(VisibilityDelay));
            }
        }

        /// <summary>
        /// Uses Hidden rather than Collapsed, so hidden fields keep their layout space in WPF. The
        /// delay field is shown when at least one pair is on. For example, PairA true and PairB
        /// false gives FirstA Visible, FirstB Hidden and Delay Visible, while both false hides all
        /// three.
        /// </summary>
        protected override void OnUpdateVisibility()
        {
            var vis = Visibility.Hidden;

            if (PairA)
            {
                VisibilityFirstA = Visibility.Visible;
                vis = Visibility.Visible;
            }
            else
                VisibilityFirstA = Visibility.Hidden;

            if (PairB)
            {
                VisibilityFirstB = Visibility.Visible;
                vis = Visibility.Visible;
            }
            else
                VisibilityFirstB = Visibility.Hidden;

            VisibilityDelay = vis;
        }
    }
}
