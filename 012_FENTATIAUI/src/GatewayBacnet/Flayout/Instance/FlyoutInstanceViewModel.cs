/*
 * Collects a set of per-object-kind starting numbers and a tri-state manual choice for the items
 * checked in the owning gateway view model, and passes them on when the panel command runs. Each
 * of nine object kinds has an include flag (default true), a starting number copied from the
 * workspace BACnet settings at construction, and a visibility. The visibility is recomputed from
 * the checked items every time the panel opens. When the "Istance" command arrives, the class
 * fills a BuilInstanceNumberRequest from those values and hands it, together with ChangeValue and
 * SetManual, to the owning view model's FlayoutInstanceCommand.
 */
using System;
using System.Linq;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using System.Net.NetworkInformation;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.ObjectModel.GatewayBacnet;
using System.Windows.Controls;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.GatewayBacnet.Flayout.Instance
{
    public class FlyoutInstanceViewModel : FlyOutBaseViewModel
    {
        /// <summary>
        /// Owning view model. It supplies ItemList for the visibility scan and receives the final
        /// FlayoutInstanceCommand call.
        /// </summary>
        private GatewayBacnetViewModel _vm;
        public FlyoutInstanceViewModel(GatewayBacnetViewModel vm)
        {
            _vm = vm;

            Type = "GatewayBacnetInstance";
            Name = Keys.GatewayBacnet.Instance.Title;
            PanelCmdText = Keys.GatewayBacnet.CmdApply;
            // This string must match the case label in OnPanelCmdParameterExecuted. If the two
            // differ, the apply command falls through the switch and does nothing.
            PanelCmdParameter = "Istance";

            // Each starting number comes from its own GetBacnetSettings() call. The ints are
            // copied once here, so this instance does not see later changes to the settings.
            ValueAI = WorkSpace.GetBacnetSettings().AnalogInput;
            ValueAO = WorkSpace.GetBacnetSettings().AnalogOutput;
            ValueAV = WorkSpace.GetBacnetSettings().AnalogueValue;

            ValueBI = WorkSpace.GetBacnetSettings().BinaryInput;
            ValueBO = WorkSpace.GetBacnetSettings().BinaryOutput;
            ValueBV = WorkSpace.GetBacnetSettings().BinaryOutput;

            ValueMI = WorkSpace.GetBacnetSettings().MultistateInput;
            ValueMO = WorkSpace.GetBacnetSettings().MultistateOutput;
            ValueBS = WorkSpace.GetBacnetSettings().BitStringInput;

            // SetManual is still null at this point, so the first tooltip is "Do not change".
            ActionManualTooltip = GetTooltip(SetManual);
        }

        /// <summary>
        /// Only the ChangeValue setter writes this; it starts Collapsed.
        /// </summary>
        public Visibility VisibilityChangeValue
        {
            get => _VisibilityChangeValue;
            set
            {
                if (_VisibilityChangeValue == value) return;
                _VisibilityChangeValue = value;
                OnPropertyChanged(nameof(VisibilityChangeValue));
            }
        }
        private Visibility _VisibilityChangeValue = Visibility.Collapsed;

        /// <summary>
        /// ChangeValue is one of the two conditions that let the apply command send a request. Its
        /// setter also shows or hides the area bound to VisibilityChangeValue.
        /// </summary>
        public bool ChangeValue
        {
            get => _ChangeValue;
            set
            {
                if (_ChangeValue != value)
                {
                    _ChangeValue = value;
                    OnPropertyChanged(nameof(ChangeValue));
                    VisibilityChangeValue = ChangeValue ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
        private bool _ChangeValue;

        /// <summary>
        /// This is a tri-state choice: null leaves the manual state alone, and true or false ask
        /// for it to be set. A non-null value alone is enough to let apply send a request, even
        /// when ChangeValue is false. Each real change refreshes the tooltip.
        /// </summary>
        public bool? SetManual
        {
            get => _SetManual;
            set
            {
                // After this early return, the inner check that follows is always true.
                if (_SetManual == value) return;

                if (_SetManual != value)
                {
                    _SetManual = value;
                    OnPropertyChanged(nameof(SetManual));
                    ActionManualTooltip = GetTooltip(SetManual);
                }
            }
        }
        private bool? _SetManual;

        private string _ActionManualTooltip;
        public string ActionManualTooltip
        {
            get => _ActionManualTooltip;
            set
            {
                if (string.Equals(_ActionManualTooltip, value, StringComparison.Ordinal))
                    return;

                _ActionManualTooltip = value;
                OnPropertyChanged(nameof(ActionManualTooltip));
            }
        }

        /// <summary>
        /// Maps the tri-state to a fixed English text: null gives "Do not change", true gives "Set
        /// ON", and false gives "Set OFF".
        /// </summary>
        private string GetTooltip(bool? op)
        {
            string tt = "Do not change";
            if (op != null)
            {
                tt = op.Value ? "Set ON" : "Set OFF";
            }
            return tt;
        }

        #region Analog Input
        /// <summary>
        /// The nine regions repeat the same trio: a Set flag that defaults to true, a Value seeded
        /// in the constructor, and a Visibility that stays Collapsed until UpdateObjectVisibility
        /// runs. Each setter ignores equal values, so reassigning the same value raises no
        /// notification.
        /// </summary>
        public bool SetAI
        {
            get => _setAI;
            set
            {
                if (_setAI == value) return;

                _setAI = value;
                OnPropertyChanged(nameof(SetAI));
            }
        }
        private bool _setAI = true;

        /// <summary>
        /// This is the starting number sent as AiStart. No range check is done here; any int,
        /// including negative values, passes through to the request.
        /// </summary>
        public int ValueAI
        {
            get => _valueAI;
            set
            {
                if (_valueAI == value) return;

                _valueAI = value;
                OnPropertyChanged(nameof(ValueAI));
            }
        }
        private int _valueAI;

        /// <summary>
        /// Written by UpdateObjectVisibility. A Collapsed value also forces the Ai flag in the
        /// request to false.
        /// </summary>
        public Visibility VisibilityAI
        {
            get => _VisibilityAI;
            set
            {
                if (_VisibilityAI == value) return;
                _VisibilityAI = value;
                OnPropertyChanged(nameof(VisibilityAI));
            }
        }
        private Visibility _VisibilityAI = Visibility.Collapsed; //visibile ho non visibile 
        #endregion

        #region Analog Ouput

        public bool SetAO
        {
            get => _setAO;
            set
            {
                if (_setAO == value) return;

                _setAO = value;
                OnPropertyChanged(nameof(SetAO));
            }
        }
        private bool _setAO = true;

        public int ValueAO
        {
            get => _valueAO;
            set
            {
                if (_valueAO == value) return;

                _valueAO = value;
                OnPropertyChanged(nameof(ValueAO));
            }
        }
        private int _valueAO;

        public Visibility VisibilityAO
        {
            get => _VisibilityAO;
            set
            {
                if (_VisibilityAO == value) return;
                _VisibilityAO = value;
                OnPropertyChanged(nameof(VisibilityAO));
            }
        }
        private Visibility _VisibilityAO = Visibility.Collapsed; //visibile ho non visibile 
        #endregion

        #region Analog Value
        public bool SetAV
        {
            get => _setAV;
            set
            {
                if (_setAV == value) return;

                _setAV = value;
                OnPropertyChanged(nameof(SetAV));
            }
        }
        private bool _setAV = true;

        public int ValueAV
        {
            get => _valueAV;
            set
            {
                if (_valueAV == value) return;

                _valueAV = value;
                OnPropertyChanged(nameof(ValueAV));
            }
        }
        private int _valueAV;

        public Visibility VisibilityAV
        {
            get => _VisibilityAV;
            set
            {
                if (_VisibilityAV == value) return;
                _VisibilityAV = value;
                OnPropertyChanged(nameof(VisibilityAV));
            }
        }
        private Visibility _VisibilityAV = Visibility.Collapsed; //visibile ho non visibile 
        #endregion

        #region Binary Input
        public bool SetBI
        {
            get => _setBI;
            set
            {
                if (_setBI == value) return;

                _setBI = value;
                OnPropertyChanged(nameof(SetBI));
            }
        }
        private bool _setBI = true;

        public int ValueBI
        {
            get => _valueBI;
            set
            {
                if (_valueBI == value) return;

                _valueBI = value;
                OnPropertyChanged(nameof(ValueBI));
            }
        }
        private int _valueBI;

        public Visibility VisibilityBI
        {
            get => _VisibilityBI;
            set
            {
                if (_VisibilityBI == value) return;
                _VisibilityBI = value;
                OnPropertyChanged(nameof(VisibilityBI));
            }
        }
        private Visibility _VisibilityBI = Visibility.Collapsed; //visibile ho non visibile 
        #endregion

        #region Binary Output

        public bool SetBO
        {
            get => _setBO;
            set
            {
                if (_setBO == value) return;

                _setBO = value;
                OnPropertyChanged(nameof(SetBO));
            }
        }
        private bool _setBO = true;

        public int ValueBO
        {
            get => _valueBO;
            set
            {
                if (_valueBO == value) return;

                _valueBO = value;
                OnPropertyChanged(nameof(ValueBO));
            }
        }
        private int _valueBO;

        public Visibility VisibilityBO
        {
            get => _VisibilityBO;
            set
            {
                if (_VisibilityBO == value) return;
                _VisibilityBO = value;
                OnPropertyChanged(nameof(VisibilityBO));
            }
        }
        private Visibility _VisibilityBO = Visibility.Collapsed; //visibile ho non visibile 
        #endregion

        #region Binary Value
        public bool SetBV
        {
            get => _setBV;
            set
            {
                if (_setBV == value) return;

                _setBV = value;
                OnPropertyChanged(nameof(SetBV));
            }
        }
        private bool _setBV = true;

        public int ValueBV
        {
            get => _valueBV;
            set
            {
                if (_valueBV == value) return;

                _valueBV = value;
                OnPropertyChanged(nameof(ValueBV));
            }
        }
        private int _valueBV;

        public Visibility VisibilityBV
        {
            get => _VisibilityBV;
            set
            {
                if (_VisibilityBV == value) return;
                _VisibilityBV = value;
                OnPropertyChanged(nameof(VisibilityBV));
            }
        }
        private Visibility _VisibilityBV = Visibility.Collapsed; //visibile ho non visibile 
         #endregion

        #region MultiState Input
        public bool SetMI
        {
            get => _setMI;
            set
            {
                if (_setMI == value) return;

                _setMI = value;
                OnPropertyChanged(nameof(SetMI));
            }
        }
        private bool _setMI = true;

        public int ValueMI
        {
            get => _valueMI;
            set
            {
                if (_valueMI == value) return;

                _valueMI = value;
                OnPropertyChanged(nameof(ValueMI));
            }
        }
        private int _valueMI;

        public Visibility VisibilityMI
        {
            get => _VisibilityMI;
            set
            {
                if (_VisibilityMI == value) return;
                _VisibilityMI = value;
                OnPropertyChanged(nameof(VisibilityMI));
            }
        }
        private Visibility _VisibilityMI = Visibility.Collapsed; //visibile ho non visibile 
        #endregion

        #region MultiState Output

        public bool SetMO
        {
            get => _setMO;
            set
            {
                if (_setMO == value) return;

                _setMO = value;
                OnPropertyChanged(nameof(SetMO));
            }
        }
        private bool _setMO = true;

        public int ValueMO
        {
            get => _valueMO;
            set
            {
                if (_valueMO == value) return;

                _valueMO = value;
                OnPropertyChanged(nameof(ValueMO));
            }
        }
        private int _valueMO;

        public Visibility VisibilityMO
        {
            get => _VisibilityMO;
            set
            {
                if (_VisibilityMO == value) return;
                _VisibilityMO = value;
                OnPropertyChanged(nameof(VisibilityMO));
            }
        }
        private Visibility _VisibilityMO = Visibility.Collapsed; //visibile ho non visibile 
        #endregion

        #region Bit String Input

        public bool SetBS
        {
            get => _setBS;
            set
            {
                if (_setBS == value) return;

                _setBS = value;
                OnPropertyChanged(nameof(SetBS));
            }
        }
        private bool _setBS = true;

        public int ValueBS
        {
            get => _valueBS;
            set
            {
                if (_valueBS == value) return;

                _valueBS = value;
                OnPropertyChanged(nameof(ValueBS));
            }
        }
        private int _valueBS;

        public Visibility VisibilityBS
        {
            get => _VisibilityBS;
            set
            {
                if (_VisibilityBS == value) return;
                _VisibilityBS = value;
                OnPropertyChanged(nameof(VisibilityBS));
            }
        }
        private Visibility _VisibilityBS = Visibility.Collapsed; //visibile ho non visibile 
        #endregion

        /// <summary>
        /// For each object kind, the visibility becomes Visible only if at least one item in
        /// ItemList has IsChecked == true and that BacnetObject type. A null or false IsChecked
        /// counts as unchecked. An empty list collapses every row, and a null ItemList makes Any
        /// throw ArgumentNullException. The method is public, so callers can rerun it when checks
        /// change while the panel is open.
        /// </summary>
        public void UpdateObjectVisibility()
        {
            VisibilityAI = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetObject == BacEnum.Obj.AnalogInput) ? Visibility.Visible : Visibility.Collapsed;
            VisibilityAO = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetObject == BacEnum.Obj.AnalogOutput) ? Visibility.Visible : Visibility.Collapsed;
            VisibilityAV = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetObject == BacEnum.Obj.AnalogValue) ? Visibility.Visible : Visibility.Collapsed;
            VisibilityBI = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetObject == BacEnum.Obj.BinaryInput) ? Visibility.Visible : Visibility.Collapsed;
            VisibilityBO = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetObject == BacEnum.Obj.BinaryOutput) ? Visibility.Visible : Visibility.Collapsed;
            VisibilityBV = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetObject == BacEnum.Obj.BinaryValue) ? Visibility.Visible : Visibility.Collapsed;
            VisibilityMI = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetObject == BacEnum.Obj.MultiStateInput) ? Visibility.Visible : Visibility.Collapsed;
            VisibilityMO = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetObject == BacEnum.Obj.MultiStateOutput) ? Visibility.Visible : Visibility.Collapsed;
            // The BS row is driven by items whose type is BitStringValue.
            VisibilityBS = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetObject == BacEnum.Obj.BitStringValue) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Visibility is recomputed on each open, so items checked while the flyout was closed are
        /// reflected before the user sees it.
        /// </summary>
        protected override void OnOpenPanel()
        {
            PanelCmdVisibility = Visibility.Visible;
            UpdateObjectVisibility();
        }

        /// <summary>
        /// Null or empty commands are ignored, and any string other than "Istance" matches no case
        /// and does nothing.
        /// </summary>
        protected override void OnPanelCmdParameterExecuted(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;
            switch (cmd)
            {
                case "Istance":
                {
                    // If ChangeValue is false and SetManual is null, no request is built and the
                    // owning view model is not called.
                    if (ChangeValue || SetManual != null)
                    {
                        var st = new BuilInstanceNumberRequest();
                        // Each kind is included only when the user left its Set flag on and the
                        // kind is visible, meaning checked items of that type exist. For example,
                        // with SetAI true and ValueAI 100 but no checked AnalogInput items, Ai is
                        // false and AiStart is still 100. The start values are copied whether or
                        // not their kind is included.
                        st.Ai = SetAI && VisibilityAI == Visibility.Visible;
                        st.AiStart = ValueAI;
                        st.Ao = SetAO && VisibilityAO == Visibility.Visible;
                        st.AoStart = ValueAO;
                        st.Av = SetAV && VisibilityAV == Visibility.Visible;
                        st.AvStart = ValueAV;

                        st.Bi = SetBI && VisibilityBI == Visibility.Visible;
                        st.BiStart = ValueBI;
                        st.Bo = SetBO && VisibilityBO == Visibility.Visible;
                        st.BoStart = ValueBO;
                        st.Bv = SetBV && VisibilityBV == Visibility.Visible;
                        st.BvStart = ValueBV;

                        st.Mi = SetMI && VisibilityMI == Visibility.Visible;
                        st.MiStart = ValueMI;
                        st.Mo = SetMO && VisibilityMO == Visibility.Visible;
                        st.MoStart = ValueMO;
                        st.Bs = SetBS && VisibilityBS == Visibility.Visible;
                        st.BsStart = ValueBS;

                        // The request goes to the owning view model together with the raw
                        // ChangeValue and SetManual values, which the owner reads to decide what
                        // to apply.
                        _vm.FlayoutInstanceCommand(ChangeValue, SetManual, st);
                    }
                    break;
                }
            }
        }
    }
}
