/*
 * A WPF view model, built on DevExpress MVVM, for the editor panel of a single Modbus driver
 * variable. InitPanelData takes a tree node, keeps it and the DriverVar it wraps, and resets every
 * enable and visibility flag. It then opens fields according to the variable family and the group
 * type, rebuilds the combo sources, and copies the stored values into bindable properties before
 * it initialises the child panel view models. GetPanelData runs the reverse path: it compares each
 * panel value with the DriverVar, writes back the ones that differ, marks the node as changed and
 * forwards the call to the child panels. Several setters cascade into each other. Choosing a var
 * type recomputes the length, the swap toggles, the string field and the swap preview, and the
 * panel visibilities move SelectedTab. The child panel view models must be assigned before either
 * Init or Get runs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Mvvm;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    /// <summary>
    /// Inherits _mainViewModel from its base class; the child panel setters and the
    /// suggested-variable list read it.
    /// </summary>
    public class UcPanelVariableViewModel : UcPanelViewModelBase
    {
        #region Properties
        /// <summary>
        /// Every property below uses the same setter pattern: it returns at once when the value is
        /// unchanged, so no PropertyChanged event fires for an equal value. This one starts true,
        /// and InitPanelData resets it to true before the family switch unlocks it.
        /// </summary>
        private bool _labelIsReadOnly = true;
        public bool LabelIsReadOnly
        {
            get { return _labelIsReadOnly; }
            set
            {
                if (_labelIsReadOnly == value) return;
                _labelIsReadOnly = value;
                OnPropertyChanged(nameof(LabelIsReadOnly));
            }
        }

        private bool _engUnitIsReadOnly = true;
        public bool EngUnitIsReadOnly
        {
            get { return _engUnitIsReadOnly; }
            set
            {
                if (_engUnitIsReadOnly == value) return;
                _engUnitIsReadOnly = value;
                OnPropertyChanged(nameof(EngUnitIsReadOnly));
            }
        }

        /// <summary>
        /// Has no initializer, so it starts false; of the families, only analogue, long and ascii
        /// variables set it true in InitPanelData.
        /// </summary>
        private bool _functionIsEnabled;
        public bool FunctionIsEnabled
        {
            get { return _functionIsEnabled; }
            set
            {
                if (_functionIsEnabled == value) return;
                _functionIsEnabled = value;
                OnPropertyChanged(nameof(FunctionIsEnabled));
            }
        }

        /// <summary>
        /// Only the LongData family enables the binding checkbox; InitPanelData resets it to false
        /// for every other variable.
        /// </summary>
        private bool _bindingVariableIsEnabled = false;
        public bool BindingVariableIsEnabled
        {
            get { return _bindingVariableIsEnabled; }
            set
            {
                if (_bindingVariableIsEnabled == value) return;
                _bindingVariableIsEnabled = value;
                OnPropertyChanged(nameof(BindingVariableIsEnabled));
            }
        }

        /// <summary>
        /// Recomputed by the parameterless SetSwapType from LengthInWord. GetSwapType and
        /// SetGraphicsSwapString ignore a checked 16-bit toggle while this flag is false.
        /// </summary>
        private bool _swapType16bitIsEnabled = false;
        public bool SwapType16bitIsEnabled
        {
            get { return _swapType16bitIsEnabled; }
            set
            {
                if (_swapType16bitIsEnabled == value) return;
                _swapType16bitIsEnabled = value;
                OnPropertyChanged(nameof(SwapType16bitIsEnabled));
            }
        }

        /// <summary>
        /// Set true by SetSwapType once LengthInWord reaches 2.
        /// </summary>
        private bool _swapType32bitIsEnabled = false;
        public bool SwapType32bitIsEnabled
        {
            get { return _swapType32bitIsEnabled; }
            set
            {
                if (_swapType32bitIsEnabled == value) return;
                _swapType32bitIsEnabled = value;
                OnPropertyChanged(nameof(SwapType32bitIsEnabled));
            }
        }

        /// <summary>
        /// Set true by SetSwapType once LengthInWord reaches 3.
        /// </summary>
        private bool _swapType64bitIsEnabled = false;
        public bool SwapType64bitIsEnabled
        {
            get { return _swapType64bitIsEnabled; }
            set
            {
                if (_swapType64bitIsEnabled == value) return;
                _swapType64bitIsEnabled = value;
                OnPropertyChanged(nameof(SwapType64bitIsEnabled));
            }
        }

        /// <summary>
        /// Cleared only for a digital single-bit variable, whose address comes from its parent
        /// bitfield.
        /// </summary>
        private bool _startAddressIsEnabled = true;
        public bool StartAddressIsEnabled
        {
            get { return _startAddressIsEnabled; }
            set
            {
                if (_startAddressIsEnabled == value) return;
                _startAddressIsEnabled = value;
                OnPropertyChanged(nameof(StartAddressIsEnabled));
            }
        }

        /// <summary>
        /// Cleared for digital single-bit variables, together with the other fields that the parent
        /// bitfield owns.
        /// </summary>
        private bool _varTypeIsEnabled = true;
        public bool VarTypeIsEnabled
        {
            get { return _varTypeIsEnabled; }
            set
            {
                if (_varTypeIsEnabled == value) return;
                _varTypeIsEnabled = value;
                OnPropertyChanged(nameof(VarTypeIsEnabled));
            }
        }

        /// <summary>
        /// Locked for digital single-bit variables; the read frequency combo offers only the Fast
        /// and Normal priorities.
        /// </summary>
        private bool _readFrequencyIsEnabled = true;
        public bool ReadFrequencyIsEnabled
        {
            get { return _readFrequencyIsEnabled; }
            set
            {
                if (_readFrequencyIsEnabled == value) return;
                _readFrequencyIsEnabled = value;
                OnPropertyChanged(nameof(ReadFrequencyIsEnabled));
            }
        }

        /// <summary>
        /// Controls the combo that picks a bound sibling variable (SwapVariableSource).
        /// </summary>
        private bool _swapVariableIsEnabled = true;
        public bool SwapVariableIsEnabled
        {
            get { return _swapVariableIsEnabled; }
            set
            {
                if (_swapVariableIsEnabled == value) return;
                _swapVariableIsEnabled = value;
                OnPropertyChanged(nameof(SwapVariableIsEnabled));
            }
        }

        /// <summary>
        /// Usually the opposite of ModbusWriteFunctionIdEnabled: output groups enable writing and
        /// disable reading. Digital single-bit variables disable both.
        /// </summary>
        private bool _modbusReadFunctionIdEnabled = true;
        public bool ModbusReadFunctionIdEnabled
        {
            get { return _modbusReadFunctionIdEnabled; }
            set
            {
                if (_modbusReadFunctionIdEnabled == value) return;
                _modbusReadFunctionIdEnabled = value;
                OnPropertyChanged(nameof(ModbusReadFunctionIdEnabled));
            }
        }

        /// <summary>
        /// Has no initializer and starts false; InitPanelData sets it false again before any
        /// group-specific override.
        /// </summary>
        private bool _modbusWriteFunctionIdEnabled;
        public bool ModbusWriteFunctionIdEnabled
        {
            get { return _modbusWriteFunctionIdEnabled; }
            set
            {
                if (_modbusWriteFunctionIdEnabled == value) return;
                _modbusWriteFunctionIdEnabled = value;
                OnPropertyChanged(nameof(ModbusWriteFunctionIdEnabled));
            }
        }

        /// <summary>
        /// Hidden rather than Collapsed, so the WPF layout keeps the space of the name field while
        /// it is not shown.
        /// </summary>
        private Visibility _nameVisibility = Visibility.Hidden;
        public Visibility NameVisibility
        {
            get { return _nameVisibility; }
            set
            {
                if (_nameVisibility == value) return;
                _nameVisibility = value;
                OnPropertyChanged(nameof(NameVisibility));
            }
        }

        /// <summary>
        /// Shown only for the AnalogueData family; the combo is filled by
        /// LoadSuggestedVariablesCombo.
        /// </summary>
        private Visibility _suggestedVariablesVisibility = Visibility.Hidden;
        public Visibility SuggestedVariablesVisibility
        {
            get { return _suggestedVariablesVisibility; }
            set
            {
                if (_suggestedVariablesVisibility == value) return;
                _suggestedVariablesVisibility = value;
                OnPropertyChanged(nameof(SuggestedVariablesVisibility));
            }
        }

        private Visibility _labelVisibility = Visibility.Visible;
        public Visibility LabelVisibility
        {
            get { return _labelVisibility; }
            set
            {
                if (_labelVisibility == value) return;
                _labelVisibility = value;
                OnPropertyChanged(nameof(LabelVisibility));
            }
        }

        /// <summary>
        /// Follows the selected var type through SetStringCharsVisibility (ASCII shows it), and the
        /// ascii family also shows it in InitPanelData.
        /// </summary>
        private Visibility _stringCharsVisibility = Visibility.Collapsed;
        public Visibility StringCharsVisibility
        {
            get { return _stringCharsVisibility; }
            set
            {
                if (_stringCharsVisibility == value) return;
                _stringCharsVisibility = value;
                OnPropertyChanged(nameof(StringCharsVisibility));
            }
        }

        /// <summary>
        /// Also collapsed as a side effect of PnlDigitalVisibility becoming Visible.
        /// </summary>
        private Visibility _engUnitVisibility = Visibility.Visible;
        public Visibility EngUnitVisibility
        {
            get { return _engUnitVisibility; }
            set
            {
                if (_engUnitVisibility == value) return;
                _engUnitVisibility = value;
                OnPropertyChanged(nameof(EngUnitVisibility));
            }
        }

        /// <summary>
        /// Also toggled by the PnlDigitalVisibility setter.
        /// </summary>
        private Visibility _pnlDetailVisibility = Visibility.Visible;
        public Visibility PnlDetailVisibility
        {
            get { return _pnlDetailVisibility; }
            set
            {
                if (_pnlDetailVisibility == value) return;
                _pnlDetailVisibility = value;
                OnPropertyChanged(nameof(PnlDetailVisibility));
            }
        }

        /// <summary>
        /// Collapsed by the digital cascade and explicitly for the Multistate family.
        /// </summary>
        private Visibility _pnlScaleVisibility = Visibility.Visible;
        public Visibility PnlScaleVisibility
        {
            get { return _pnlScaleVisibility; }
            set
            {
                if (_pnlScaleVisibility == value) return;
                _pnlScaleVisibility = value;
                OnPropertyChanged(nameof(PnlScaleVisibility));
            }
        }

        /// <summary>
        /// Besides the visibility, this property drives which tab is selected (tab 0 while it is
        /// shown).
        /// </summary>
        private Visibility _pnlMultiStateVisibility = Visibility.Collapsed;
        public Visibility PnlMultiStateVisibility
        {
            get { return _pnlMultiStateVisibility; }
            set
            {
                if (_pnlMultiStateVisibility == value) return;
                _pnlMultiStateVisibility = value;

                // Collapsing while tab 0 is selected moves to tab 1, so no hidden tab stays
                // selected. For example, if SelectedTab is 0, setting Collapsed leaves SelectedTab
                // at 1, while Hidden leaves the tab alone.
                if (_pnlMultiStateVisibility == Visibility.Collapsed && SelectedTab == 0)
                {
                    SelectedTab = 1;
                }
                // Showing the multistate panel always jumps to tab 0. SelectedTab is raised before
                // this property's own change event.
                if (_pnlMultiStateVisibility == Visibility.Visible)
                {
                    SelectedTab = 0;
                }
                OnPropertyChanged(nameof(PnlMultiStateVisibility));
            }
        }

        /// <summary>
        /// Shown only for digital variables whose node type is Bitfield; in that case the plain
        /// Label field is collapsed.
        /// </summary>
        private Visibility _bitfieldNameVisibility = Visibility.Collapsed;
        public Visibility BitfieldNameVisibility
        {
            get { return _bitfieldNameVisibility; }
            set
            {
                if (_bitfieldNameVisibility == value) return;
                _bitfieldNameVisibility = value;
                OnPropertyChanged(nameof(BitfieldNameVisibility));
            }
        }

        /// <summary>
        /// Backing field for PnlDigitalVisibility.
        /// </summary>
        public Visibility _digitalVisibility = Visibility.Collapsed;
        /// <summary>
        /// Changing this visibility rearranges the other panels and the selected tab in one step.
        /// </summary>
        public Visibility PnlDigitalVisibility
        {
            get { return _digitalVisibility; }
            set
            {
                if (_digitalVisibility != value)
                {

                    _digitalVisibility = value;

                    switch (_digitalVisibility)
                    {
                        // The digital view hides the engineering unit, detail, scale and
                        // multistate panels and selects tab 4. Collapsing the multistate panel
                        // here may first move the tab from 0 to 1, and the next assignment then
                        // overrides that with 4.
                        case Visibility.Visible:
                            EngUnitVisibility = Visibility.Collapsed;
                            PnlDetailVisibility = Visibility.Collapsed;
                            PnlScaleVisibility = Visibility.Collapsed;
                            PnlMultiStateVisibility = Visibility.Collapsed;
                            SelectedTab = 4;

                            break;

                        // Hidden and Collapsed are treated alike: the analogue panels come back
                        // and multistate stays collapsed. The Multistate family in InitPanelData
                        // shows multistate again afterwards.
                        case Visibility.Hidden:
                        case Visibility.Collapsed:
                            EngUnitVisibility = Visibility.Visible;
                            PnlDetailVisibility = Visibility.Visible;
                            PnlScaleVisibility = Visibility.Visible;
                            PnlMultiStateVisibility = Visibility.Collapsed;
                            // Tab 4 belongs to the digital panel, so leaving the digital view
                            // falls back to tab 1; any other selected tab is kept.
                            if (SelectedTab == 4) SelectedTab = 1;
                            break;
                    }

                    OnPropertyChanged(nameof(PnlDigitalVisibility));
                }
            }
        }

        private Visibility _bitPositionVisibility = Visibility.Collapsed;
        public Visibility BitPositionVisibility
        {
            get { return _bitPositionVisibility; }
            set
            {
                if (_bitPositionVisibility == value) return;
                _bitPositionVisibility = value;
                OnPropertyChanged(nameof(BitPositionVisibility));
            }
        }

        private Visibility _initialValueVisibility = Visibility.Collapsed;
        public Visibility InitialValueVisibility
        {
            get { return _initialValueVisibility; }
            set
            {
                if (_initialValueVisibility == value) return;
                _initialValueVisibility = value;
                OnPropertyChanged(nameof(InitialValueVisibility));
            }
        }

        private Visibility _modbusReadFunctionVisibility = Visibility.Visible;
        public Visibility ModbusReadFunctionVisibility
        {
            get { return _modbusReadFunctionVisibility; }
            set
            {
                if (_modbusReadFunctionVisibility == value) return;
                _modbusReadFunctionVisibility = value;
                OnPropertyChanged(nameof(ModbusReadFunctionVisibility));
            }
        }

        private Visibility _modbusWriteFunctionVisibility = Visibility.Collapsed;
        public Visibility ModbusWriteFunctionVisibility
        {
            get { return _modbusWriteFunctionVisibility; }
            set
            {
                if (_modbusWriteFunctionVisibility == value) return;
                _modbusWriteFunctionVisibility = value;
                OnPropertyChanged(nameof(ModbusWriteFunctionVisibility));
            }
        }

        private Visibility _tabControlVisibility = Visibility.Visible;
        public Visibility TabControlVisibility
        {
            get { return _tabControlVisibility; }
            set
            {
                if (_tabControlVisibility == value) return;
                _tabControlVisibility = value;
                OnPropertyChanged(nameof(TabControlVisibility));
            }
        }

        /// <summary>
        /// Tab index bound to the view. In this class, 0 goes with the multistate panel, 4 with the
        /// digital panel and 1 is the fallback; the default is 1.
        /// </summary>
        private int _selectedTab = 1;
        public int SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                if (_selectedTab == value) return;
                _selectedTab = value;
                OnPropertyChanged(nameof(SelectedTab));
            }
        }

        /// <summary>
        /// The setter hands _mainViewModel, as it is at the moment of assignment, to the new child.
        /// The value must therefore be non-null, because SetMainViewModel is called on it after the
        /// change event.
        /// </summary>
        private UcPanelVariableLimitsViewModel _pnlVariableLimitsViewModel;
        public UcPanelVariableLimitsViewModel PnlVariableLimitsViewModel
        {
            get { return _pnlVariableLimitsViewModel; }
            set
            {
                if (Equals(_pnlVariableLimitsViewModel, value)) return;
                _pnlVariableLimitsViewModel = value;
                OnPropertyChanged(nameof(PnlVariableLimitsViewModel));
                _pnlVariableLimitsViewModel.SetMainViewModel(_mainViewModel);
            }
        }

        /// <summary>
        /// Same pattern as the limits panel: the new value must be non-null and receives
        /// _mainViewModel.
        /// </summary>
        private UcPanelVariableRulesViewModel _pnlVariableRulesViewModel;
        public UcPanelVariableRulesViewModel PnlVariableRulesViewModel
        {
            get { return _pnlVariableRulesViewModel; }
            set
            {
                if (Equals(_pnlVariableRulesViewModel, value)) return;
                _pnlVariableRulesViewModel = value;
                OnPropertyChanged(nameof(PnlVariableRulesViewModel));
                _pnlVariableRulesViewModel.SetMainViewModel(_mainViewModel);
            }
        }

        /// <summary>
        /// Same pattern; GetPanelData and InitPanelData call this child for every family.
        /// </summary>
        private UcPanelVariableScaleViewModel _pnlVariableScaleViewModel;
        public UcPanelVariableScaleViewModel PnlVariableScaleViewModel
        {
            get { return _pnlVariableScaleViewModel; }
            set
            {
                if (Equals(_pnlVariableScaleViewModel, value)) return;
                _pnlVariableScaleViewModel = value;
                OnPropertyChanged(nameof(PnlVariableScaleViewModel));
                _pnlVariableScaleViewModel.SetMainViewModel(_mainViewModel);
            }
        }

        /// <summary>
        /// Same pattern; Init and Get are forwarded to this child only for the Digital family.
        /// </summary>
        private UcPanelVariableDigitalViewModel _pnlVariableDigitalViewModel;
        public UcPanelVariableDigitalViewModel PnlVariableDigitalViewModel
        {
            get { return _pnlVariableDigitalViewModel; }
            set
            {
                if (Equals(_pnlVariableDigitalViewModel, value)) return;
                _pnlVariableDigitalViewModel = value;
                OnPropertyChanged(nameof(PnlVariableDigitalViewModel));
                _pnlVariableDigitalViewModel.SetMainViewModel(_mainViewModel);
            }
        }

        /// <summary>
        /// Same pattern; Init and Get are forwarded to this child only for the Multistate family.
        /// </summary>
        private UcPanelVariableMultiStateViewModel _pnlVariableMultiStateViewModel;
        public UcPanelVariableMultiStateViewModel PnlVariableMultiStateViewModel
        {
            get { return _pnlVariableMultiStateViewModel; }
            set
            {
                if (Equals(_pnlVariableMultiStateViewModel, value)) return;
                _pnlVariableMultiStateViewModel = value;
                OnPropertyChanged(nameof(PnlVariableMultiStateViewModel));
                _pnlVariableMultiStateViewModel.SetMainViewModel(_mainViewModel);
            }
        }

        /// <summary>
        /// Ordinal comparison, so a change in letter case alone still counts as a change.
        /// SetSuggestedVariable also writes this property.
        /// </summary>
        private string _label;
        public string Label
        {
            get { return _label; }
            set
            {
                if (string.Equals(_label, value, StringComparison.Ordinal)) return;
                _label = value;
                OnPropertyChanged(nameof(Label));
            }
        }

        /// <summary>
        /// Edited label of a bitfield node; GetPanelData writes it to DigitalBitfieldLabel and
        /// rebuilds the node name from it.
        /// </summary>
        private string _bitfieldLabel;
        public string BitfieldLabel
        {
            get { return _bitfieldLabel; }
            set
            {
                if (string.Equals(_bitfieldLabel, value, StringComparison.Ordinal)) return;
                _bitfieldLabel = value;
                OnPropertyChanged(nameof(BitfieldLabel));
            }
        }

        /// <summary>
        /// Private setter: only InitPanelData assigns it, from DriverVar.Name. The
        /// suggested-variable shortcut runs only while this starts with "genvar".
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            private set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Address as a hex string. GetPanelData compares it with AddressHexGet() and writes it
        /// through AddressHexSet or SetBitfieldAddress.
        /// </summary>
        private string _startAddress;
        public string StartAddress
        {
            get { return _startAddress; }
            set
            {
                if (string.Equals(_startAddress, value, StringComparison.Ordinal)) return;
                _startAddress = value;
                OnPropertyChanged(nameof(StartAddress));
            }
        }

        /// <summary>
        /// The setter rebuilds GraphicSwap before raising its own change event, so
        /// VarTypeSelectedItem must be non-null whenever a swap toggle changes.
        /// </summary>
        private bool _swapType16bit;
        public bool SwapType16bit
        {
            get { return _swapType16bit; }
            set
            {
                if (_swapType16bit != value)
                {
                    _swapType16bit = value;
                    SetGraphicsSwapString();
                    OnPropertyChanged(nameof(SwapType16bit));
                }
            }
        }

        /// <summary>
        /// Bit 1 (value 2) of the swap mask built by GetSwapType.
        /// </summary>
        private bool _swapType32bit;
        public bool SwapType32bit
        {
            get { return _swapType32bit; }
            set
            {
                if (_swapType32bit != value)
                {
                    _swapType32bit = value;
                    SetGraphicsSwapString();
                    OnPropertyChanged(nameof(SwapType32bit));
                }
            }
        }

        /// <summary>
        /// Bit 2 (value 4) of the swap mask built by GetSwapType.
        /// </summary>
        private bool _swapType64bit;
        public bool SwapType64bit
        {
            get { return _swapType64bit; }
            set
            {
                if (_swapType64bit != value)
                {
                    _swapType64bit = value;
                    SetGraphicsSwapString();
                    OnPropertyChanged(nameof(SwapType64bit));
                }
            }
        }

        /// <summary>
        /// Neither loaded nor saved when the variable is named counter1, counter2 or counter3.
        /// </summary>
        private string _engUnit;
        public string EngUnit
        {
            get { return _engUnit; }
            set
            {
                if (string.Equals(_engUnit, value, StringComparison.Ordinal)) return;
                _engUnit = value;
                OnPropertyChanged(nameof(EngUnit));
            }
        }

        /// <summary>
        /// Built once in the constructor with the Fast and Normal priorities only;
        /// SetReadFrequencySelectedItem searches it by Id.
        /// </summary>
        private AsyncObservableCollection<PanelInputItem> _readFrequencySource;
        public AsyncObservableCollection<PanelInputItem> ReadFrequencySource
        {
            get { return _readFrequencySource; }
            set
            {
                if (Equals(_readFrequencySource, value)) return;
                _readFrequencySource = value;
                OnPropertyChanged(nameof(ReadFrequencySource));
            }
        }

        /// <summary>
        /// Mapped back to VariablePriorityLevelEnum by GetReadFrequency, which falls back to Normal
        /// when nothing is selected.
        /// </summary>
        private PanelInputItem _readFrequencySelectedItem;
        public PanelInputItem ReadFrequencySelectedItem
        {
            get { return _readFrequencySelectedItem; }
            set
            {
                if (Equals(_readFrequencySelectedItem, value)) return;
                _readFrequencySelectedItem = value;
                OnPropertyChanged(nameof(ReadFrequencySelectedItem));
            }
        }

        /// <summary>
        /// Checkbox state, mapped to and from VARIABLE_BIND_TYPE by SetBindingVariable and
        /// GetBindingVariable.
        /// </summary>
        private bool _bindingVariable = false;
        public bool BindingVariable
        {
            get { return _bindingVariable; }
            set
            {
                if (_bindingVariable == value) return;
                _bindingVariable = value;
                OnPropertyChanged(nameof(BindingVariable));
            }
        }

        /// <summary>
        /// Set by SetVariableLengthAndSwap from the var type (for example Bool gives 1, Unum16
        /// gives 2, Unum32 gives 4) or, for ASCII, from the character count. SetSwapType reads it,
        /// and GetPanelData saves it through SetLengthInByte.
        /// </summary>
        private int _lengthInWord;
        public int LengthInWord
        {
            get { return _lengthInWord; }
            set
            {
                if (_lengthInWord == value) return;
                _lengthInWord = value;
                OnPropertyChanged(nameof(LengthInWord));
            }
        }

        /// <summary>
        /// The first entry is a "---" placeholder with Id 0 and an empty Key, so choosing it saves
        /// an empty control variable name.
        /// </summary>
        private AsyncObservableCollection<PanelInputItem> _swapVariableSource;
        public AsyncObservableCollection<PanelInputItem> SwapVariableSource
        {
            get { return _swapVariableSource; }
            set
            {
                if (Equals(_swapVariableSource, value)) return;
                _swapVariableSource = value;
                OnPropertyChanged(nameof(SwapVariableSource));
            }
        }

        /// <summary>
        /// Its Key is the name of the chosen bound variable; GetSwapVariable returns that Key.
        /// </summary>
        private PanelInputItem _swapVariableSelectedItem;
        public PanelInputItem SwapVariableSelectedItem
        {
            get { return _swapVariableSelectedItem; }
            set
            {
                if (Equals(_swapVariableSelectedItem, value)) return;
                _swapVariableSelectedItem = value;
                OnPropertyChanged(nameof(SwapVariableSelectedItem));
            }
        }

        /// <summary>
        /// LoadModbusReadFunctionSource replaces this collection with a new instance, so the view
        /// is notified through this setter rather than through collection events.
        /// </summary>
        private AsyncObservableCollection<PanelInputItem> _modbusReadFunctionSource;
        public AsyncObservableCollection<PanelInputItem> ModbusReadFunctionSource
        {
            get { return _modbusReadFunctionSource; }
            set
            {
                if (Equals(_modbusReadFunctionSource, value)) return;
                _modbusReadFunctionSource = value;
                OnPropertyChanged(nameof(ModbusReadFunctionSource));
            }
        }

        /// <summary>
        /// Replaced by LoadModbusWriteFunctionSource, and edited in place by the
        /// VarTypeSelectedItem setter, which adds or removes WriteSingleRegister.
        /// </summary>
        private AsyncObservableCollection<PanelInputItem> _modbusWriteFunctionSource;
        public AsyncObservableCollection<PanelInputItem> ModbusWriteFunctionSource
        {
            get { return _modbusWriteFunctionSource; }
            set
            {
                if (Equals(_modbusWriteFunctionSource, value)) return;
                _modbusWriteFunctionSource = value;
                OnPropertyChanged(nameof(ModbusWriteFunctionSource));
            }
        }

        /// <summary>
        /// Its Id is cast straight to MODBUS_READ_FN by GetModbusReadFunction.
        /// </summary>
        private PanelInputItem _modbusReadFunctionSelectedItem;
        public PanelInputItem ModbusReadFunctionSelectedItem
        {
            get { return _modbusReadFunctionSelectedItem; }
            set
            {
                if (Equals(_modbusReadFunctionSelectedItem, value)) return;
                _modbusReadFunctionSelectedItem = value;
                OnPropertyChanged(nameof(ModbusReadFunctionSelectedItem));
            }
        }

        /// <summary>
        /// Its Id is cast straight to MODBUS_WRITE_FN by GetModbusWriteFunction.
        /// </summary>
        private PanelInputItem _modbusWriteFunctionSelectedItem;
        public PanelInputItem ModbusWriteFunctionSelectedItem
        {
            get { return _modbusWriteFunctionSelectedItem; }
            set
            {
                if (Equals(_modbusWriteFunctionSelectedItem, value)) return;
                _modbusWriteFunctionSelectedItem = value;
                OnPropertyChanged(nameof(ModbusWriteFunctionSelectedItem));
            }
        }

        /// <summary>
        /// SetVarTypeSource replaces this collection; InitPanelData clears and refills it in place
        /// for the Digital and Multistate families.
        /// </summary>
        private AsyncObservableCollection<PanelInputItem> _varTypeSource;
        public AsyncObservableCollection<PanelInputItem> VarTypeSource
        {
            get { return _varTypeSource; }
            set
            {
                if (Equals(_varTypeSource, value)) return;
                _varTypeSource = value;
                OnPropertyChanged(nameof(VarTypeSource));
            }
        }

        private PanelInputItem _varTypeSelectedItem;
        /// <summary>
        /// Choosing a var type drives the length, the swap toggles, the string field, the swap
        /// preview and, for output groups, the write function list. The check is by reference, so a
        /// different item with the same Id still triggers the whole cascade.
        /// </summary>
        public PanelInputItem VarTypeSelectedItem
        {
            get { return _varTypeSelectedItem; }
            set
            {
                if (_varTypeSelectedItem != value)
                {
                    _varTypeSelectedItem = value;
                    // A null item (for example, no key match in InitPanelData) skips every update
                    // but still raises the change event.
                    if (_varTypeSelectedItem != null)
                    {
                        // The order matters: SetSwapType reads the LengthInWord set first, and
                        // SetGraphicsSwapString reads the enable flags set by SetSwapType.
                        SetVariableLengthAndSwap(_varTypeSelectedItem);
                        SetSwapType();
                        SetStringCharsVisibility(_varTypeSelectedItem);
                        SetGraphicsSwapString();

                        // driverVariableData is still null while the constructor selects the first
                        // type, so this group-dependent part runs only after InitPanelData has
                        // loaded a variable.
                        if (driverVariableData != null)
                        {
                            if (driverVariableData.VarFamily == VariableFamilyEnum.Digital)
                            {
                                SetDigitalVariableMaxBitPosition(_varTypeSelectedItem);
                            }

                            // For these output group types, WriteSingleRegister is offered only
                            // for the single-unit types; the list itself is rebuilt by
                            // LoadModbusWriteFunctionSource.
                            if ((driverVariableData.GetAncestorGroupNode()).GroupType == GroupType.OutputCoil ||
                               (driverVariableData.GetAncestorGroupNode()).GroupType == GroupType.OutputBitMap ||
                               (driverVariableData.GetAncestorGroupNode()).GroupType == GroupType.CommandCoil ||
                               (driverVariableData.GetAncestorGroupNode()).GroupType == GroupType.FeedbackCoil
                               )
                            {
                                switch ((VARTYPE)_varTypeSelectedItem.Id)
                                {
                                    // For these types (LengthInWord 1 in
                                    // SetVariableLengthAndSwap), WriteSingleRegister is added when
                                    // it is missing, so repeated selections do not duplicate it.
                                    case VARTYPE.Bool:
                                    case VARTYPE.Unum8:
                                    case VARTYPE.StateM:
                                    case VARTYPE.Eval:
                                    case VARTYPE.EvalM:
                                    case VARTYPE.Bm:
                                        // check is there in list
                                        if (ModbusWriteFunctionSource.SingleOrDefault(i => i.Id == (int)MODBUS_WRITE_FN.WriteSingleRegister) == null)
                                            ModbusWriteFunctionSource.Add(new PanelInputItem { Id = (int)MODBUS_WRITE_FN.WriteSingleRegister, Key = MODBUS_WRITE_FN.WriteSingleRegister.ToString(), Label = MODBUS_WRITE_FN.WriteSingleRegister.GetDescription(), IsChecked = false });
                                        break;

                                    default:
                                        // SingleOrDefault would throw on two matches; the add
                                        // branch adds only when the item is missing, so at most
                                        // one exists.
                                        var toremove = ModbusWriteFunctionSource.SingleOrDefault(i => i.Id == (int)MODBUS_WRITE_FN.WriteSingleRegister);
                                        if (toremove != null)
                                            ModbusWriteFunctionSource.Remove(toremove);
                                        break;
                                }
                            }
                        }
                    }
                    OnPropertyChanged(nameof(VarTypeSelectedItem));
                }
            }
        }

        private AsyncObservableCollection<PanelInputItem> _varOpTypeSource;
        public AsyncObservableCollection<PanelInputItem> VarOpTypeSource
        {
            get { return _varOpTypeSource; }
            set
            {
                if (Equals(_varOpTypeSource, value)) return;
                _varOpTypeSource = value;
                OnPropertyChanged(nameof(VarOpTypeSource));
            }
        }

        private PanelInputItem _varOpTypeSelectedItem;
        /// <summary>
        /// TryParseVariableVarOpTypeFunction parses this item's Key back into VAROPTYPE when
        /// saving.
        /// </summary>
        public PanelInputItem VarOpTypeSelectedItem
        {
            get { return _varOpTypeSelectedItem; }
            set
            {
                if (Equals(_varOpTypeSelectedItem, value)) return;
                _varOpTypeSelectedItem = value;
                OnPropertyChanged(nameof(VarOpTypeSelectedItem));
            }
        }

        private int _stringCharsNum;
        /// <summary>
        /// Entering a character count recomputes LengthInWord as the count halved and rounded up,
        /// then the swap toggles. For example, 5 characters give 3, which enables all three
        /// toggles. The swap preview is not rebuilt here.
        /// </summary>
        public int StringCharsNum
        {
            get { return _stringCharsNum; }
            set
            {
                if (_stringCharsNum != value)
                {
                    _stringCharsNum = value;
                    SetStringCharsWordsLength();
                    SetSwapType();
                    OnPropertyChanged(nameof(StringCharsNum));
                }
            }
        }

        private int _bitPosition;
        /// <summary>
        /// Bit index of a digital single-bit variable, saved to DigitalPosition; the spin editor's
        /// upper bound is MaxBitSpinEditValue.
        /// </summary>
        public int BitPosition
        {
            get { return _bitPosition; }
            set
            {
                if (_bitPosition == value) return;
                _bitPosition = value;
                OnPropertyChanged(nameof(BitPosition));
            }
        }

        /// <summary>
        /// Upper bound of the bit spin editor. SetBitfieldSize sets it to 15, 31 or 63 by var type,
        /// and it starts at 63.
        /// </summary>
        private int _maxBitSpinEditValue = 63;
        public int MaxBitSpinEditValue
        {
            get { return _maxBitSpinEditValue; }
            set
            {
                if (_maxBitSpinEditValue == value) return;
                _maxBitSpinEditValue = value;
                OnPropertyChanged(nameof(MaxBitSpinEditValue));
            }
        }

        private AsyncObservableCollection<PanelInputItem> _suggestedVarListSource;
        public AsyncObservableCollection<PanelInputItem> SuggestedVarListSource
        {
            get { return _suggestedVarListSource; }
            set
            {
                if (Equals(_suggestedVarListSource, value)) return;
                _suggestedVarListSource = value;
                OnPropertyChanged(nameof(SuggestedVarListSource));
            }
        }

        /// <summary>
        /// Picking a suggestion copies its label and unit only while Name starts with "genvar".
        /// Name must already be set (InitPanelData does this), or StartsWith throws.
        /// </summary>
        private PanelInputItem _suggestedVarListSelectedItem;
        public PanelInputItem SuggestedVarListSelectedItem
        {
            get { return _suggestedVarListSelectedItem; }
            set
            {
                if (_suggestedVarListSelectedItem != value)
                {
                    _suggestedVarListSelectedItem = value;
                    OnPropertyChanged(nameof(SuggestedVarListSelectedItem));
                    if (Name.StartsWith("genvar")) SetSuggestedVariable();
                }
            }
        }

        private string _initialHexValue;
        /// <summary>
        /// Spaces are stripped, and a blank result is replaced by "0" with a second change event.
        /// For example, "1A 2B" is stored as "1A2B" and "  " becomes "0". The early return compares
        /// the raw input, and a null value is accepted only when the field is already null.
        /// </summary>
        public string InitialHexValue
        {
            get { return _initialHexValue; }
            set
            {
                if (string.Equals(_initialHexValue, value, StringComparison.Ordinal)) return;

                // remove space from string
                _initialHexValue = value.Replace(" ", string.Empty);
                OnPropertyChanged(nameof(InitialHexValue));
                if (string.IsNullOrWhiteSpace(_initialHexValue))
                {
                    _initialHexValue = "0";
                    OnPropertyChanged(nameof(InitialHexValue));
                }
            }
        }

        /// <summary>
        /// Preview of the byte order as bracketed letters, built by SetGraphicsSwapString and
        /// permuted by GraphicSwapUpdate.
        /// </summary>
        private string _graphicSwap;
        public string GraphicSwap
        {
            get { return _graphicSwap; }
            set
            {
                if (string.Equals(_graphicSwap, value, StringComparison.Ordinal)) return;
                _graphicSwap = value;
                OnPropertyChanged(nameof(GraphicSwap));
            }
        }

        #endregion

        #region Fields
        /// <summary>
        /// The tree node given to InitPanelData; GetPanelData marks it changed and returns it.
        /// </summary>
        private TreeNodeViewModel _variableNodeData;
        /// <summary>
        /// The DriverVar inside the node. Property setters (VarTypeSelectedItem, SetSwapType) read
        /// it, so its null state decides whether group-dependent rules apply.
        /// </summary>
        private DriverVar driverVariableData;

        #endregion

        #region Method
        /// <summary>
        /// Fills every combo with default items and selects the first of each. The child panel view
        /// models are not created here and must be assigned before InitPanelData or GetPanelData.
        /// </summary>
        public UcPanelVariableViewModel()
        {
            #region Read Frequency Source
            ReadFrequencySource = new AsyncObservableCollection<PanelInputItem>();

            // Only the Fast and Normal priorities enter the list, in the order EnumToList returns
            // them.
            foreach (VariablePriorityLevelEnum priorityItem in Enum<VariablePriorityLevelEnum>.EnumToList())
            {
                if (priorityItem == VariablePriorityLevelEnum.Fast || priorityItem == VariablePriorityLevelEnum.Normal)
                {
                    ReadFrequencySource.Add(new PanelInputItem { Id = (int)priorityItem, Key = priorityItem.ToString(), Label = priorityItem.GetDescription(), IsChecked = false });
                }
            }
            // Selects whichever of Fast or Normal comes first; indexing [0] requires at least one
            // of them to exist.
            ReadFrequencySelectedItem = ReadFrequencySource[0];
            #endregion
            #region Swap Variable Source
            SwapVariableSource = new AsyncObservableCollection<PanelInputItem>();
            #endregion
            #region Modbus Read Function Source

            ModbusReadFunctionSource = new AsyncObservableCollection<PanelInputItem>();
            // None is excluded here; LoadModbusReadFunctionSource includes it later when a group
            // explicitly lists it.
            foreach (MODBUS_READ_FN readFn in Enum<MODBUS_READ_FN>.EnumToList().Where(readFn => readFn != MODBUS_READ_FN.None))
            {
                ModbusReadFunctionSource.Add(new PanelInputItem { Id = (int)readFn, Key = readFn.ToString(), Label = readFn.GetDescription(), IsChecked = false });
            }
            ModbusReadFunctionSelectedItem = ModbusReadFunctionSource[0];

            #endregion
            #region Modbus Write Function Source
            ModbusWriteFunctionSource = new AsyncObservableCollection<PanelInputItem>();

            foreach (MODBUS_WRITE_FN writeFn in Enum<MODBUS_WRITE_FN>.EnumToList().Where(writeFn => writeFn != MODBUS_WRITE_FN.None))
            {
                ModbusWriteFunctionSource.Add(new PanelInputItem { Id = (int)writeFn, Key = writeFn.ToString(), Label = writeFn.GetDescription(), IsChecked = false });
            }
            ModbusWriteFunctionSelectedItem = ModbusWriteFunctionSource[0];
            #endregion
            #region Var Type Operation Source
            VarOpTypeSource = new AsyncObservableCollection<PanelInputItem>();

            // All operation types at first; SetVarOpTypeSource narrows the list per family.
            foreach (VAROPTYPE p in Enum<VAROPTYPE>.EnumToList())
            {
                VarOpTypeSource.Add(new PanelInputItem { Id = (int)p, Key = p.ToString(), Label = p.ToString(), IsChecked = false });
            }
            VarOpTypeSelectedItem = VarOpTypeSource[0];
            #endregion
            #region Var Type Source
            VarTypeSource = new AsyncObservableCollection<PanelInputItem>();
            // Every var type, ASCII included; SetVarTypeSource later drops ASCII for non-ascii
            // families.
            foreach (VARTYPE vType in Enum<VARTYPE>.EnumToList())
            {
                VarTypeSource.Add(new PanelInputItem { Id = (int)vType, Key = vType.ToString(), Label = vType.ToString(), IsChecked = false });
            }
            // Runs the VarTypeSelectedItem cascade with driverVariableData still null, so only the
            // length, swap, string and preview updates happen.
            VarTypeSelectedItem = VarTypeSource[0];
            #endregion
        }

        /// <summary>
        /// Writes the panel back into the DriverVar. The node is reset with SetChangedNo, then
        /// SetChangedYes is called for each value that differs. It returns the stored node, or null
        /// if InitPanelData never accepted one.
        /// </summary>
        public TreeNodeViewModel GetPanelData()
        {
            if (_variableNodeData != null && _variableNodeData.NodeData != null)
            {
                _variableNodeData.SetChangedNo();
                // Re-reads NodeData from the node, in case it no longer matches the field set by
                // InitPanelData.
                driverVariableData = (DriverVar)_variableNodeData.NodeData;
                if (driverVariableData.VarFamily == VariableFamilyEnum.Digital)
                {
                    if (_variableNodeData.NodeType == DriverItemFamilies.Bitfield)
                    {
                        // Bitfield - Digital
                        if (driverVariableData.DigitalBitfieldLabel != BitfieldLabel ||
                            driverVariableData.AddressHexGet() != StartAddress)
                        {
                            driverVariableData.DigitalBitfieldLabel = BitfieldLabel;
                            driverVariableData.SetBitfieldAddress(StartAddress);
                            _variableNodeData.NodeName = driverVariableData.GetBitfieldTreeNodeLabel();
                            _variableNodeData.SetChangedYes();
                        }

                        #region FuncR 
                        if (driverVariableData.FuncR != GetModbusReadFunction())
                        {
                            driverVariableData.SetBitfieldModbusReadFunction(GetModbusReadFunction());
                            _variableNodeData.SetChangedYes();
                        }
                        #endregion
                        #region FuncW
                        if (driverVariableData.FuncW != GetModbusWriteFunction())
                        {
                            driverVariableData.SetBitfieldModbusWriteFunction(GetModbusWriteFunction());
                            _variableNodeData.SetChangedYes();
                        }
                        #endregion

                        // Re-applies the current read and write functions through the bitfield
                        // setters, whether or not they changed above.
                        driverVariableData.SetBitfieldModbusReadFunction(driverVariableData.FuncR);
                        driverVariableData.SetBitfieldModbusWriteFunction(driverVariableData.FuncW);

                        VARTYPE varType;
                        // An unparsable or missing var type leaves the stored type untouched.
                        if (TryParseVariableVarType(out varType))
                        {
                            if (driverVariableData.VarType != varType)
                            {
                                driverVariableData.SetBitfieldVarType(varType);
                                _variableNodeData.SetChangedYes();
                            }
                        }

                        #region SwapComb
                        // The 0–7 mask from GetSwapType is cast straight to SwapTypeBit.
                        var swapType = (SwapTypeBit)GetSwapType();
                        if (driverVariableData.SwapComb != swapType)
                        {
                            driverVariableData.SetBitifieldSwapComb(swapType);
                            _variableNodeData.SetChangedYes();
                        }
                        #endregion
                        #region Priority
                        VariablePriorityLevelEnum readFrequency = GetReadFrequency();
                        if (driverVariableData.Priority != readFrequency)
                        {
                            driverVariableData.SetBitifieldPriority(readFrequency);
                            _variableNodeData.SetChangedYes();
                        }
                        #endregion
                        #region ControlVariable
                        string controlVariableName = GetSwapVariable();
                        if (driverVariableData.ControlVariableName != controlVariableName)
                        {
                            driverVariableData.SetBitifieldControlVariableName(controlVariableName);
                            _variableNodeData.SetChangedYes();
                        }
                        #endregion

                        #region Initial Value

                        // Only output groups carry an initial value; it is stored upper-cased.
                        if ((driverVariableData.GetAncestorGroupNode()).IsOutputGroup)
                        {
                            if (driverVariableData.InitialValue != InitialHexValue)
                            {
                                driverVariableData.SetBitfieldInitialValue(InitialHexValue.ToUpper());
                                _variableNodeData.SetChangedYes();
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Digital - Single Bit
                        if (driverVariableData.DigitalPosition != BitPosition)
                        {
                            driverVariableData.DigitalPosition = BitPosition;
                            _variableNodeData.SetChangedYes();
                        }

                        driverVariableData.Label = Label;
                        _variableNodeData.NodeName = driverVariableData.GetDigitalTreeNodeLabel();
                    }
                }
                else
                {
                    // For non-digital families the label also becomes the tree node name.
                    if (driverVariableData.Label != Label)
                    {
                        driverVariableData.Label = Label;
                        _variableNodeData.NodeName = Label;
                        _variableNodeData.SetChangedYes();
                    }

                    if ((driverVariableData.GetAncestorGroupNode()).IsOutputGroup)
                    {
                        if (driverVariableData.InitialValue != InitialHexValue)
                        {
                            driverVariableData.InitialValue = InitialHexValue.ToUpper();
                            _variableNodeData.SetChangedYes();
                        }
                    }
                }
                // From here on, every family goes through the same comparisons, bitfields
                // included.
                VAROPTYPE varOpType;
                if (TryParseVariableVarOpTypeFunction(out varOpType))
                {
                    if (driverVariableData.VarOpType != varOpType)
                    {
                        driverVariableData.VarOpType = varOpType;
                        _variableNodeData.SetChangedYes();
                    }
                }

                VARTYPE varType_;
                if (TryParseVariableVarType(out varType_))
                {
                    if (driverVariableData.VarType != varType_)
                    {
                        driverVariableData.VarType = varType_;
                        _variableNodeData.SetChangedYes();
                    }
                }

                // For digital variables, the bitfield label is looked up for the new address
                // (converted from hex) before the address is stored, then replaces
                // DigitalBitfieldLabel.
                if (driverVariableData.AddressHexGet() != StartAddress)
                {
                    if (driverVariableData.VarFamily == VariableFamilyEnum.Digital)
                    {
                        string label = driverVariableData.GetBitifieldLabelByAddress(DriverVar.ConvertHexToInt(StartAddress));

                        driverVariableData.AddressHexSet(StartAddress);
                        driverVariableData.DigitalBitfieldLabel = label;

                    }
                    else
                    {
                        driverVariableData.AddressHexSet(StartAddress);
                    }
                    _variableNodeData.SetChangedYes();
                }
                #region Swap Type
                var swapType_ = (SwapTypeBit)GetSwapType();
                if (driverVariableData.SwapComb != swapType_)
                {
                    driverVariableData.SwapComb = swapType_;
                    _variableNodeData.SetChangedYes();
                }
                #endregion
                #region Eng Unit 
                // The counter1, counter2 and counter3 variables keep their unit; InitPanelData
                // skips loading it for them as well.
                if (driverVariableData.Name != "counter1" && driverVariableData.Name != "counter2" && driverVariableData.Name != "counter3")
                {
                    if (driverVariableData.Unit != EngUnit)
                    {
                        driverVariableData.Unit = EngUnit;
                        _variableNodeData.SetChangedYes();
                    }
                }
                #endregion
                #region Priority ReadFrequency 
                VariablePriorityLevelEnum readFrequency_ = GetReadFrequency();
                if (driverVariableData.Priority != readFrequency_)
                {
                    driverVariableData.Priority = readFrequency_;
                    _variableNodeData.SetChangedYes();
                }
                #endregion
                #region BindingVariable 
                VARIABLE_BIND_TYPE bVariable = GetBindingVariable();
                if (driverVariableData.BindType != bVariable)
                {
                    driverVariableData.BindType = bVariable;
                    _variableNodeData.SetChangedYes();
                }
                #endregion

                #region Length in Word
                // LengthInWord is compared with GetLengthInWord() and saved through
                // SetLengthInByte.
                if (driverVariableData.GetLengthInWord() != LengthInWord)
                {
                    driverVariableData.SetLengthInByte(LengthInWord);
                    _variableNodeData.SetChangedYes();
                }
                #endregion

                #region Control variable
                // An empty name from GetSwapVariable (the "---" entry or no selection) is stored
                // as is.
                string controlVariableName_ = GetSwapVariable();
                if (driverVariableData.ControlVariableName != controlVariableName_)
                {
                    driverVariableData.ControlVariableName = controlVariableName_;
                    _variableNodeData.SetChangedYes();
                }
                #endregion

                #region FuncR 
                MODBUS_READ_FN funcR = GetModbusReadFunction();
                if (driverVariableData.FuncR != funcR)
                {
                    driverVariableData.FuncR = funcR;
                    _variableNodeData.SetChangedYes();
                }
                #endregion

                #region FuncW 
                MODBUS_WRITE_FN funcW = GetModbusWriteFunction();
                if (driverVariableData.FuncW != funcW)
                {
                    driverVariableData.FuncW = funcW;
                    _variableNodeData.SetChangedYes();
                }
                #endregion

                // The child panels save their own parts; these three are called for every family
                // and must be non-null.
                PnlVariableLimitsViewModel.GetPanelData();
                PnlVariableScaleViewModel.GetPanelData();
                PnlVariableRulesViewModel.GetPanelData();

                if (driverVariableData.VarFamily == VariableFamilyEnum.Digital)
                {
                    PnlVariableDigitalViewModel.GetPanelData();
                }

                if (driverVariableData.VarFamily == VariableFamilyEnum.Multistate)
                {
                    PnlVariableMultiStateViewModel.GetPanelData();
                }

                // Only the ascii family saves the character count as StringLen.
                if (driverVariableData.VarFamily == VariableFamilyEnum.ascii)
                {
                    if (driverVariableData.StringLen != StringCharsNum)
                    {
                        driverVariableData.StringLen = StringCharsNum;
                        _variableNodeData.SetChangedYes();
                    }
                }
            }


            return _variableNodeData;
        }

        /// <summary>
        /// Loads one variable into the panel, in this order: flags reset, family and group
        /// overrides, combo sources, field values, the read and write lists for the group, the
        /// stored selections, the child panels, and finally the suggestion list. A null node or
        /// NodeData leaves the panel as it was.
        /// </summary>
        public void InitPanelData(TreeNodeViewModel selectedNodeItem)
        {
            if (selectedNodeItem == null || selectedNodeItem.NodeData == null) return;
            _variableNodeData = selectedNodeItem; // save refference tree node
            driverVariableData = (DriverVar)_variableNodeData.NodeData;
            // The ancestor group must exist here, because IsOutputGroup is read from it without a
            // null check.
            DriverGroup groupNode = driverVariableData.GetAncestorGroupNode();

            // Set Initial Hex Value 
            if (groupNode.IsOutputGroup)
            {
                // Only output groups load an initial value; for other groups, InitialHexValue
                // keeps whatever it held before.
                InitialHexValue = driverVariableData.InitialValue;
            }

            // ------------------------------------------------
            // Set panel view model from selected variable item
            // ------------------------------------------------

            #region Set Default Values for Control properties
            LabelIsReadOnly = true;
            // Every flag is reset to its default before the family switch, so nothing carries over
            // from the previously shown variable.
            FunctionIsEnabled = false;
            EngUnitIsReadOnly = true;
            BindingVariableIsEnabled = false;

            StartAddressIsEnabled = true;
            VarTypeIsEnabled = true;
            ReadFrequencyIsEnabled = true;
            SwapVariableIsEnabled = true;
            ModbusReadFunctionIdEnabled = true;
            ModbusWriteFunctionIdEnabled = false;

            NameVisibility = Visibility.Hidden;
            SuggestedVariablesVisibility = Visibility.Hidden;

            StringCharsVisibility = Visibility.Collapsed;
            LabelVisibility = Visibility.Visible;
            EngUnitVisibility = Visibility.Visible;
            PnlDetailVisibility = Visibility.Visible;
            PnlScaleVisibility = Visibility.Visible;
            // Collapsing the multistate panel here may move the tab from 0 to 1 through its
            // setter.
            PnlMultiStateVisibility = Visibility.Collapsed;
            // When this was Visible, the setter restores the analogue panels and moves tab 4 back
            // to tab 1.
            PnlDigitalVisibility = Visibility.Collapsed;
            BitfieldNameVisibility = Visibility.Collapsed;
            BitPositionVisibility = Visibility.Collapsed;
            InitialValueVisibility = Visibility.Collapsed;
            ModbusReadFunctionVisibility = Visibility.Visible;
            ModbusWriteFunctionVisibility = Visibility.Collapsed;
            TabControlVisibility = Visibility.Visible;

            #endregion
            #region Set Variable Group Depended Entry

            // Group variable collection family
            switch (driverVariableData.VarFamily)
            {
                // Analogue variables in a coil group are write-only: the read combo is swapped for
                // the write combo, the tabs are hidden, and the initial value is shown only in
                // UseInitialValue mode.
                case VariableFamilyEnum.AnalogueData: // Analog variable parameters
                    LabelIsReadOnly = false;
                    FunctionIsEnabled = true;
                    EngUnitIsReadOnly = false;
                    NameVisibility = Visibility.Visible;
                    SuggestedVariablesVisibility = Visibility.Visible;
                    if (groupNode.GroupType == GroupType.OutputCoil || groupNode.GroupType == GroupType.FeedbackCoil || groupNode.GroupType == GroupType.CommandCoil)
                    {
                        ModbusWriteFunctionIdEnabled = true;
                        ModbusReadFunctionIdEnabled = false;
                        ModbusWriteFunctionVisibility = Visibility.Visible;
                        ModbusReadFunctionVisibility = Visibility.Collapsed;
                        if (groupNode.WriteFrameInitMode == WriteFrameInitMode.UseInitialValue)
                        {
                            InitialValueVisibility = Visibility.Visible;
                        }
                        TabControlVisibility = Visibility.Collapsed;
                    }
                    break;
                // Only long variables can switch on the binding checkbox.
                case VariableFamilyEnum.LongData:
                    LabelIsReadOnly = false;
                    FunctionIsEnabled = true;
                    EngUnitIsReadOnly = false;
                    BindingVariableIsEnabled = true;
                    break;

                // The string length field is shown for the ascii family before any var type is
                // chosen.
                case VariableFamilyEnum.ascii:
                    LabelIsReadOnly = false;
                    FunctionIsEnabled = true;
                    EngUnitIsReadOnly = false;
                    StringCharsVisibility = Visibility.Visible;
                    break;

                case VariableFamilyEnum.Digital:
                    // Setting this to Visible collapses the analogue and multistate panels and
                    // selects tab 4.
                    PnlDigitalVisibility = Visibility.Visible;
                    if (_variableNodeData.NodeType == DriverItemFamilies.Bitfield)
                    {
                        BitfieldNameVisibility = Visibility.Visible;
                        LabelVisibility = Visibility.Collapsed;

                        // A bitfield in an output bitmap writes; any other bitfield reads.
                        if (groupNode.GroupType == GroupType.OutputBitMap)
                        {
                            ModbusReadFunctionIdEnabled = false;
                            ModbusWriteFunctionIdEnabled = true;
                            ModbusReadFunctionVisibility = Visibility.Collapsed;
                            ModbusWriteFunctionVisibility = Visibility.Visible;

                            if (groupNode.WriteFrameInitMode == WriteFrameInitMode.UseInitialValue)
                            {
                                InitialValueVisibility = Visibility.Visible;
                            }
                        }
                        else
                        {
                            ModbusReadFunctionIdEnabled = true;
                            ModbusWriteFunctionIdEnabled = false;
                            ModbusReadFunctionVisibility = Visibility.Visible;
                            ModbusWriteFunctionVisibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        // A single-bit variable inherits its address, type, swap, frequency and
                        // functions from its bitfield, so those fields are locked. Only the
                        // visibility of the read or write combo depends on the group.
                        BitPositionVisibility = Visibility.Visible;
                        VarTypeIsEnabled = false;
                        StartAddressIsEnabled = false;
                        SwapType16bitIsEnabled = false;
                        SwapType32bitIsEnabled = false;
                        SwapType64bitIsEnabled = false;
                        ReadFrequencyIsEnabled = false;
                        SwapVariableIsEnabled = false;
                        ModbusReadFunctionIdEnabled = false;
                        ModbusWriteFunctionIdEnabled = false;

                        if (groupNode.GroupType == GroupType.OutputBitMap)
                        {
                            ModbusReadFunctionVisibility = Visibility.Collapsed;
                            ModbusWriteFunctionVisibility = Visibility.Visible;
                        }
                        else
                        {
                            ModbusReadFunctionVisibility = Visibility.Visible;
                            ModbusWriteFunctionVisibility = Visibility.Collapsed;
                        }
                    }
                    LabelIsReadOnly = false;
                    FunctionIsEnabled = false;
                    EngUnitIsReadOnly = false;
                    NameVisibility = Visibility.Visible;
                    break;
                // Showing the multistate panel selects tab 0 and hides the scale panel; in an
                // output bitmap the variable is write-only.
                case VariableFamilyEnum.Multistate:
                    LabelIsReadOnly = false;
                    FunctionIsEnabled = false;
                    EngUnitIsReadOnly = false;
                    PnlMultiStateVisibility = Visibility.Visible;
                    PnlScaleVisibility = Visibility.Collapsed;
                    NameVisibility = Visibility.Visible;

                    if (groupNode.GroupType == GroupType.OutputBitMap)
                    {
                        ModbusReadFunctionIdEnabled = false;
                        ModbusWriteFunctionIdEnabled = true;
                        ModbusReadFunctionVisibility = Visibility.Collapsed;
                        ModbusWriteFunctionVisibility = Visibility.Visible;

                        if (groupNode.WriteFrameInitMode == WriteFrameInitMode.UseInitialValue)
                        {
                            InitialValueVisibility = Visibility.Visible;
                        }
                    }

                    break;
            }
            #endregion

            #region Init Source Collections

            // Combo: Var Type Operation Source (Int, Real or Digital)
            SetVarOpTypeSource(driverVariableData);
            // Combo: Var Types
            SetVarTypeSource(driverVariableData);

            #endregion

            // Text: Label                
            if (driverVariableData.VarFamily == VariableFamilyEnum.Digital)
            {
                // Digital variables take both labels from the DriverVar; the other families below
                // use the tree node name as their label.
                BitfieldLabel = driverVariableData.DigitalBitfieldLabel;
                Label = driverVariableData.Label;
                Name = driverVariableData.Name;
                BitPosition = driverVariableData.DigitalPosition;
            }
            else
            {
                Label = _variableNodeData.NodeName;
                Name = driverVariableData.Name;
            }

            // Combo: Var Type Operation            
            var varOpType = driverVariableData.VarOpType.ToString();

            // Combo: Var Type
            var varType = driverVariableData.VarType.ToString();

            // Text: Start Address
            StartAddress = driverVariableData.AddressHexGet();

            // ToggleButton's
            SetSwapType((int)driverVariableData.SwapComb);

            // Text: Eng Unit
            if (driverVariableData.Name != "counter1" && driverVariableData.Name != "counter2" && driverVariableData.Name != "counter3")
            {
                // Unit must be non-null, since it is trimmed before the assignment.
                EngUnit = driverVariableData.Unit.Trim();
            }

            // Combo: Read Frequency
            SetReadFrequencySelectedItem(driverVariableData.Priority);

            // Chcebox: Binding Variable 
            SetBindingVariable(driverVariableData.BindType);

            // ----------------------

            // number box: Length in bytes
            StringCharsNum = driverVariableData.LengthInByte;

            // number box: Length in words
            LengthInWord = driverVariableData.GetLengthInWord();

            // Combo variables for swapping this variable
            LoadSwapVariableSource();
            // Matches by Key. A stored empty name selects the "---" entry; a name that is not in
            // the rebuilt list leaves the previous selection.
            SetSwapVariableSelectedItem(driverVariableData.ControlVariableName);


            #region READ and WRITE Functions

            // Chooses which read and write functions the combos offer. An entry of None stands for
            // the side that the group does not use.
            switch (groupNode.GroupType)
            {
                // ModbusReadOnly
                case GroupType.InputBitMap:
                    // Digital inputs can use discrete, coil or register reads.
                    if (driverVariableData.VarFamily == VariableFamilyEnum.Digital)
                    {
                        var readFrameList =
                            new System.Collections.Generic.List<MODBUS_READ_FN>
                            {
                                    MODBUS_READ_FN.ReadInputDiscret,
                                    MODBUS_READ_FN.ReadCoil,
                                    MODBUS_READ_FN.ReadInputResiter,
                                    MODBUS_READ_FN.ReadMultipleRegister
                            };

                        // Dug digital groups add the Dug variant of the multiple-register read.
                        if (groupNode.IsDugDigital)
                        {
                            readFrameList.Add(MODBUS_READ_FN.DugReadMultipleRegisters);
                        }

                        // The loaders keep the enum order, not the order of this list, and select
                        // their first entry.
                        LoadModbusReadFunctionSource(readFrameList);

                        LoadModbusWriteFunctionSource(new System.Collections.Generic.List<MODBUS_WRITE_FN>
                        {
                            MODBUS_WRITE_FN.None
                        });
                    }
                    else
                    {
                        LoadModbusReadFunctionSource(new System.Collections.Generic.List<MODBUS_READ_FN>
                        {
                                MODBUS_READ_FN.ReadInputResiter,
                                MODBUS_READ_FN.ReadMultipleRegister
                        });

                        LoadModbusWriteFunctionSource(new System.Collections.Generic.List<MODBUS_WRITE_FN>
                        {
                            MODBUS_WRITE_FN.None
                        });
                    }
                    break;
                // Modbus
                case GroupType.OutputBitMap:
                    // Output bitmaps write only. The Dug variant replaces WriteSingleRegister with
                    // DugWriteMultipleRegisters.
                    if (driverVariableData.VarFamily == VariableFamilyEnum.Digital)
                    {
                        if (groupNode.IsDugDigital)
                        {
                            LoadModbusReadFunctionSource(new System.Collections.Generic.List<MODBUS_READ_FN>
                            {
                                MODBUS_READ_FN.None
                            });

                            LoadModbusWriteFunctionSource(new System.Collections.Generic.List<MODBUS_WRITE_FN>
                            {
                                MODBUS_WRITE_FN.WriteMultipleCoil,
                                MODBUS_WRITE_FN.WriteMultipleRegister,
                                MODBUS_WRITE_FN.DugWriteMultipleRegisters
                            });
                        }
                        else
                        {
                            LoadModbusReadFunctionSource(new System.Collections.Generic.List<MODBUS_READ_FN>
                            {
                                MODBUS_READ_FN.None
                            });

                            LoadModbusWriteFunctionSource(new System.Collections.Generic.List<MODBUS_WRITE_FN>
                            {
                                MODBUS_WRITE_FN.WriteMultipleCoil,
                                MODBUS_WRITE_FN.WriteSingleRegister,
                                MODBUS_WRITE_FN.WriteMultipleRegister
                            });
                        }
                    }
                    else
                    {
                        LoadModbusReadFunctionSource(new System.Collections.Generic.List<MODBUS_READ_FN>
                        {
                            MODBUS_READ_FN.None
                        });

                        LoadModbusWriteFunctionSource(new System.Collections.Generic.List<MODBUS_WRITE_FN>
                        {
                            MODBUS_WRITE_FN.WriteSingleRegister,
                            MODBUS_WRITE_FN.WriteMultipleRegister
                        });
                    }
                    break;
                // Module
                case GroupType.OutputCoil:
                // Coil groups share one write-only set of single and multiple register writes.
                case GroupType.FeedbackCoil:
                case GroupType.CommandCoil:

                    LoadModbusReadFunctionSource(new System.Collections.Generic.List<MODBUS_READ_FN>
                    {
                        MODBUS_READ_FN.None
                    });

                    LoadModbusWriteFunctionSource(new System.Collections.Generic.List<MODBUS_WRITE_FN>
                    {
                        MODBUS_WRITE_FN.WriteSingleRegister,
                        MODBUS_WRITE_FN.WriteMultipleRegister
                    });

                    break;
                // Any other group type reads input or holding registers and does not write.
                default:
                    LoadModbusReadFunctionSource(new System.Collections.Generic.List<MODBUS_READ_FN>
                    {
                        MODBUS_READ_FN.ReadInputResiter,
                        MODBUS_READ_FN.ReadMultipleRegister
                    });

                    LoadModbusWriteFunctionSource(new System.Collections.Generic.List<MODBUS_WRITE_FN>
                    {
                        MODBUS_WRITE_FN.None
                    });
                    break;
            }


            // Selects the stored functions when they are present in the new lists; otherwise the
            // first entry chosen by the loader stays selected.
            SetModbusReadFunction(driverVariableData.FuncR);
            SetModbusWriteFunction(driverVariableData.FuncW);
            #endregion


            // varOpType and varType hold the stored type names read before the sources were
            // rebuilt. A name that is not in the list selects null, and GetPanelData then skips
            // saving that field.
            VarOpTypeSelectedItem = VarOpTypeSource.SingleOrDefault(i => i.Key == varOpType);

            // for Digital and Multistate variables, restrict the Var Type Source
            if (driverVariableData.VarFamily == VariableFamilyEnum.Digital || driverVariableData.VarFamily == VariableFamilyEnum.Multistate)
            {
                // Digital and Multistate variables are limited to Bool, Unum16 and Unum32. The
                // list is cleared in place, and the first item is selected so that the setter
                // cascade runs for Bool.
                VarTypeSource.Clear();
                VarTypeSource.Add(new PanelInputItem { Id = (int)VARTYPE.Bool, Key = VARTYPE.Bool.ToString(), Label = VARTYPE.Bool.ToString(), IsChecked = false });
                VarTypeSource.Add(new PanelInputItem { Id = (int)VARTYPE.Unum16, Key = VARTYPE.Unum16.ToString(), Label = VARTYPE.Unum16.ToString(), IsChecked = false });
                VarTypeSource.Add(new PanelInputItem { Id = (int)VARTYPE.Unum32, Key = VARTYPE.Unum32.ToString(), Label = VARTYPE.Unum32.ToString(), IsChecked = false });
                VarTypeSelectedItem = VarTypeSource[0];
            }

            // Selects the stored type, which runs the cascade again, now against the rebuilt write
            // function list. A stored type outside the offered list gives null, which skips the
            // cascade.
            VarTypeSelectedItem = VarTypeSource.SingleOrDefault(i => i.Key == varType);


            // ---------------------------------------
            // Set initialise sub panel viewmodel data
            // ---------------------------------------
            PnlVariableLimitsViewModel.InitPanelData(selectedNodeItem);
            // The child panels load from the same node, after this panel's own fields are set.
            PnlVariableRulesViewModel.InitPanelData(selectedNodeItem);
            PnlVariableScaleViewModel.InitPanelData(selectedNodeItem);

            if (driverVariableData.VarFamily == VariableFamilyEnum.Digital)
            {
                PnlVariableDigitalViewModel.InitPanelData(selectedNodeItem);
            }

            if (driverVariableData.VarFamily == VariableFamilyEnum.Multistate)
            {
                PnlVariableMultiStateViewModel.InitPanelData(selectedNodeItem);
            }
            // combobox for quick variable
            LoadSuggestedVariablesCombo();
        }
        /// <summary>
        /// Rebuilds the suggestion list: an Id 0 placeholder followed by the three-phase system
        /// variables of the main view model, with Ids counting up from 1. _mainViewModel must be
        /// non-null.
        /// </summary>
        private void LoadSuggestedVariablesCombo()
        {
            SuggestedVarListSource = new AsyncObservableCollection<PanelInputItem>();
            int i = 0;

            SuggestedVarListSource.Add(new PanelInputItem { Id = i++, Key = "---", Label = string.Empty });

            if (_mainViewModel.SysElectricVarList != null)
            {
                foreach (SystemVariable item in _mainViewModel.SysElectricVarList.Where(v => v.ExistsInThreePhase))
                {
                    SuggestedVarListSource.Add(new PanelInputItem { Id = i++, Key = item.Name, Label = item.ThreePhaseLabel, ObjData = item });
                }
            }
        }
        /// <summary>
        /// The Id 0 placeholder and a null selection change nothing. Otherwise the label is copied,
        /// plus the unit when the item carries a SystemVariable.
        /// </summary>
        private void SetSuggestedVariable()
        {
            if (SuggestedVarListSelectedItem != null && SuggestedVarListSelectedItem.Id > 0)
            {

                Label = SuggestedVarListSelectedItem.Label;

                if (SuggestedVarListSelectedItem.ObjData != null)
                {
                    EngUnit = ((SystemVariable)SuggestedVarListSelectedItem.ObjData).Unit;
                }
            }
        }

        /// <summary>
        /// Limits the operation types to the family: long gives BindedVariable/RealTimeVariable,
        /// ascii gives String, analogue and unknown families give Int/Real, digital gives Digital
        /// and multistate gives MultiStage. The first one is preselected.
        /// </summary>
        private void SetVarOpTypeSource(DriverVar driverVariableData)
        {
            System.Collections.Generic.List<VAROPTYPE> varOList;
            if (driverVariableData.VarFamily == VariableFamilyEnum.LongData)
            {
                varOList =
                    new System.Collections.Generic.List<VAROPTYPE> { VAROPTYPE.BindedVariable, VAROPTYPE.RealTimeVariable };
            }
            else if (driverVariableData.VarFamily == VariableFamilyEnum.ascii)
            {
                varOList = new System.Collections.Generic.List<VAROPTYPE> { VAROPTYPE.String };
            }
            else if (driverVariableData.VarFamily == VariableFamilyEnum.AnalogueData)
            {
                varOList =
                    new System.Collections.Generic.List<VAROPTYPE> { VAROPTYPE.Int, VAROPTYPE.Real };
            }
            else if (driverVariableData.VarFamily == VariableFamilyEnum.Digital)
            {
                varOList = new System.Collections.Generic.List<VAROPTYPE> { VAROPTYPE.Digital };
            }
            else if (driverVariableData.VarFamily == VariableFamilyEnum.Multistate)
            {
                varOList = new System.Collections.Generic.List<VAROPTYPE> { VAROPTYPE.MultiStage };
            }
            else
            {
                varOList =
                    new System.Collections.Generic.List<VAROPTYPE> { VAROPTYPE.Int, VAROPTYPE.Real };
            }

            VarOpTypeSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (VAROPTYPE item in varOList)
            {
                VarOpTypeSource.Add(new PanelInputItem { Id = (int)item, Key = item.ToString(), Label = item.ToString(), IsChecked = false });
            }
            VarOpTypeSelectedItem = VarOpTypeSource[0];
        }

        /// <summary>
        /// ASCII is offered only to the ascii family. Selecting the first item runs the
        /// VarTypeSelectedItem cascade with driverVariableData already set.
        /// </summary>
        private void SetVarTypeSource(DriverVar driverVariableData)
        {
            System.Collections.Generic.IEnumerable<VARTYPE> varList;
            if (driverVariableData.VarFamily == VariableFamilyEnum.ascii)
            {
                varList = Enum<VARTYPE>.EnumToList();
            }
            else
            {
                varList =
                    Enum<VARTYPE>.EnumToList().Where(vType => vType != VARTYPE.ASCII);
            }

            VarTypeSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (VARTYPE vType in varList)
            {
                VarTypeSource.Add(new PanelInputItem { Id = (int)vType, Key = vType.ToString(), Label = vType.ToString(), IsChecked = false });
            }
            VarTypeSelectedItem = VarTypeSource[0];
        }

        /// <summary>
        /// Keeps the enum order and includes only the listed functions. At least one listed value
        /// must exist in the enum, because the first item is selected by index.
        /// </summary>
        private void LoadModbusReadFunctionSource(System.Collections.Generic.List<MODBUS_READ_FN> includeLst)
        {
            ModbusReadFunctionSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (MODBUS_READ_FN readFn in Enum<MODBUS_READ_FN>.EnumToList())
            {
                if (includeLst.Contains(readFn))
                {
                    ModbusReadFunctionSource.Add(new PanelInputItem { Id = (int)readFn, Key = readFn.ToString(), Label = readFn.GetDescription(), IsChecked = false });
                }
            }
            ModbusReadFunctionSelectedItem = ModbusReadFunctionSource[0];
        }

        /// <summary>
        /// Same filtering as the read list. The new collection also drops any WriteSingleRegister
        /// added earlier by the var type cascade.
        /// </summary>
        private void LoadModbusWriteFunctionSource(System.Collections.Generic.List<MODBUS_WRITE_FN> includeLst)
        {
            ModbusWriteFunctionSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (MODBUS_WRITE_FN writeFn in Enum<MODBUS_WRITE_FN>.EnumToList())
            {
                if (includeLst.Contains(writeFn))
                {
                    ModbusWriteFunctionSource.Add(new PanelInputItem { Id = (int)writeFn, Key = writeFn.ToString(), Label = writeFn.GetDescription(), IsChecked = false });
                }
            }
            ModbusWriteFunctionSelectedItem = ModbusWriteFunctionSource[0];
        }

        /// <summary>
        /// A linear search by Id; when no entry matches, the current selection stays.
        /// </summary>
        private void SetModbusReadFunction(MODBUS_READ_FN funcR)
        {
            if (ModbusReadFunctionSource != null)
            {
                for (int i = 0; i < ModbusReadFunctionSource.Count(); i++)
                {
                    if (ModbusReadFunctionSource.ElementAt(i).Id == (int)funcR)
                    {
                        ModbusReadFunctionSelectedItem = ModbusReadFunctionSource.ElementAt(i);
                        break;
                    }
                }
            }
        }

        private void SetModbusWriteFunction(MODBUS_WRITE_FN funcW)
        {
            if (ModbusWriteFunctionSource != null)
            {
                for (int i = 0; i < ModbusWriteFunctionSource.Count(); i++)
                {
                    if (ModbusWriteFunctionSource.ElementAt(i).Id == (int)funcW)
                    {
                        ModbusWriteFunctionSelectedItem = ModbusWriteFunctionSource.ElementAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The Key is parsed without regard to case. With no selection, or when parsing fails, the
        /// out value is Int32.MaxValue cast to the enum and false is returned, so the callers skip
        /// the write.
        /// </summary>
        private bool TryParseVariableVarOpTypeFunction(out VAROPTYPE varOpType)
        {
            if (VarOpTypeSelectedItem != null)
            if (Enum.TryParse(VarOpTypeSelectedItem.Key, true, out varOpType))
            {
                return true;
            }
            varOpType = (VAROPTYPE)Int32.MaxValue;
            return false;
        }

        /// <summary>
        /// Same contract as TryParseVariableVarOpTypeFunction, applied to VarTypeSelectedItem.
        /// </summary>
        private bool TryParseVariableVarType(out VARTYPE varType)
        {
            if (VarTypeSelectedItem != null)
            if (Enum.TryParse(VarTypeSelectedItem.Key, true, out varType))
            {
                return true;
            }
            varType = (VARTYPE)Int32.MaxValue;
            return false;
        }

        /// <summary>
        /// Clears the existing collection in place, so it must already exist (the constructor
        /// creates it). The candidates are other BindedVariable variables of the same group that
        /// were not cloned and have PhaseId 0 or 1.
        /// </summary>
        private void LoadSwapVariableSource()
        {
            SwapVariableSource.Clear();
            SwapVariableSource.Add(new PanelInputItem { Label = "---", Id = 0, Key = string.Empty });
            DriverTreeNode groupNode = driverVariableData.GetAncestorGroupNode();
            if (groupNode != null)
            {
                int i = 1;
                foreach (
                    DriverVar veriableVar in
                        ((DriverGroup)groupNode).VarList.Where(v => v.VarOpType == VAROPTYPE.BindedVariable && v.Name != driverVariableData.Name))
                {
                    if (String.IsNullOrEmpty(veriableVar.ClonedFromName) && (veriableVar.PhaseId == 0 || veriableVar.PhaseId == 1))
                        SwapVariableSource.Add(new PanelInputItem { Label = veriableVar.Label, Id = i++, Key = veriableVar.Name });
                }
            }
        }

        private void SetSwapVariableSelectedItem(string controlVariableName)
        {
            if (SwapVariableSource != null)
            {
                for (int i = 0; i < SwapVariableSource.Count(); i++)
                {
                    if (SwapVariableSource.ElementAt(i).Key == controlVariableName)
                    {
                        SwapVariableSelectedItem = SwapVariableSource.ElementAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the selected Key, or an empty string when nothing is selected.
        /// </summary>
        private string GetSwapVariable()
        {
            string controlVariableName = string.Empty;
            if (SwapVariableSelectedItem != null)
            {
                return SwapVariableSelectedItem.Key;
            }
            return controlVariableName;
        }

        /// <summary>
        /// Returns the assigned value, which is true only for BindingVariable.
        /// </summary>
        private bool SetBindingVariable(VARIABLE_BIND_TYPE bindType)
        {
            return BindingVariable = bindType == VARIABLE_BIND_TYPE.BindingVariable;
        }

        /// <summary>
        /// Any unchecked state maps to ValueOnly.
        /// </summary>
        private VARIABLE_BIND_TYPE GetBindingVariable()
        {
            if (BindingVariable)
                return VARIABLE_BIND_TYPE.BindingVariable;
            return VARIABLE_BIND_TYPE.ValueOnly;
        }

        /// <summary>
        /// Falls back to ReadInputResiter when nothing is selected.
        /// </summary>
        private MODBUS_READ_FN GetModbusReadFunction()
        {
            if (ModbusReadFunctionSelectedItem != null)
            {
                return (MODBUS_READ_FN)ModbusReadFunctionSelectedItem.Id;
            }
            return MODBUS_READ_FN.ReadInputResiter;
        }

        /// <summary>
        /// Falls back to WriteMultipleRegister when nothing is selected.
        /// </summary>
        private MODBUS_WRITE_FN GetModbusWriteFunction()
        {
            if (ModbusWriteFunctionSelectedItem != null)
            {
                return (MODBUS_WRITE_FN)ModbusWriteFunctionSelectedItem.Id;
            }
            return MODBUS_WRITE_FN.WriteMultipleRegister;
        }

        /// <summary>
        /// A stored priority other than Fast or Normal matches no entry and keeps the current
        /// selection.
        /// </summary>
        private void SetReadFrequencySelectedItem(VariablePriorityLevelEnum priority)
        {
            for (int i = 0; i < ReadFrequencySource.Count(); i++)
            {
                if (ReadFrequencySource.ElementAt(i).Id == (int)priority)
                {
                    ReadFrequencySelectedItem = ReadFrequencySource.ElementAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Falls back to Normal when nothing is selected.
        /// </summary>
        private VariablePriorityLevelEnum GetReadFrequency()
        {
            if (ReadFrequencySelectedItem != null)
            {
                return (VariablePriorityLevelEnum)ReadFrequencySelectedItem.Id;
            }
            return VariablePriorityLevelEnum.Normal;
        }
        #endregion
        #region Swap Type
        /// <summary>
        /// Decodes the stored mask: bit 0 is 16-bit, bit 1 is 32-bit and bit 2 is 64-bit. For
        /// example, 5 checks the 16-bit and 64-bit toggles. Zero or a negative value leaves all
        /// three cleared, and each toggle change rebuilds the preview.
        /// </summary>
        private void SetSwapType(int swapType)
        {
            SwapType16bit = false;
            SwapType32bit = false;
            SwapType64bit = false;

            if (swapType > 0)
            {
                if ((swapType & 0x0001) != 0) SwapType16bit = true; else SwapType16bit = false;
                if ((swapType & 0x0002) != 0) SwapType32bit = true; else SwapType32bit = false;
                if ((swapType & 0x0004) != 0) SwapType64bit = true; else SwapType64bit = false;
            }
        }

        /// <summary>
        /// Adds up the bits of the toggles that are both checked and enabled. For example, for
        /// Unum16 (LengthInWord 2) with the 16-bit and 64-bit toggles checked, the result is 1,
        /// because the 64-bit toggle is disabled.
        /// </summary>
        private int GetSwapType()
        {
            int swapType = 0;

            if (SwapType16bit && SwapType16bitIsEnabled)
            {
                swapType += 0x0001;
            }

            if (SwapType32bit && SwapType32bitIsEnabled)
            {
                swapType += 0x0002;
            }

            if (SwapType64bit && SwapType64bitIsEnabled)
            {
                swapType += 0x0004;
            }

            return swapType;
        }
        #endregion
        #region Digital spec

        /// <summary>
        /// Reads the backing field _varTypeSelectedItem; its only caller passes that same item.
        /// </summary>
        private void SetDigitalVariableMaxBitPosition(PanelInputItem varTypeSelectedItem)
        {
            VARTYPE varType = (VARTYPE)_varTypeSelectedItem.Id;

            SetBitfieldSize(varType);
        }
        #endregion
        #region Var Type - Length in Word - Swap

        /// <summary>
        /// Maps a var type to LengthInWord: 1 for single-unit types, 2 for 16-bit types and char8,
        /// 4 for 32-bit types, realFloat and Unum64. ASCII uses the character count, and any other
        /// type gives 1.
        /// </summary>
        private void SetVariableLengthAndSwap(PanelInputItem varTypeSelectedItem)
        {
            switch ((VARTYPE)varTypeSelectedItem.Id)
            {
                case VARTYPE.Bool:
                case VARTYPE.Unum8:
                    LengthInWord = 1;
                    break;
                case VARTYPE.Unum16:
                case VARTYPE.Num16:
                    LengthInWord = 2;
                    break;
                case VARTYPE.Unum32:
                case VARTYPE.Num32:
                    LengthInWord = 4;
                    break;
                case VARTYPE.char8:
                    LengthInWord = 2;
                    break;
                case VARTYPE.ASCII:
                    SetStringCharsWordsLength();
                    break;
                case VARTYPE.realFloat:
                    LengthInWord = 4;
                    break;
                case VARTYPE.StateM:
                case VARTYPE.Eval:
                case VARTYPE.EvalM:
                case VARTYPE.Bm:
                    LengthInWord = 1;
                    break;
                case VARTYPE.Unum64:
                    LengthInWord = 4;
                    break;
                default:
                    LengthInWord = 1;
                    break;
            }
        }

        /// <summary>
        /// Starts with all toggles disabled. A digital single-bit variable stops there. Otherwise
        /// each toggle is enabled by length: 1 gives the 16-bit toggle, 2 adds the 32-bit toggle
        /// and 3 or more adds the 64-bit toggle (so Unum32, with 4, enables all three).
        /// </summary>
        private void SetSwapType()
        {
            SwapType16bitIsEnabled = false;
            SwapType32bitIsEnabled = false;
            SwapType64bitIsEnabled = false;

            if (driverVariableData != null && _variableNodeData != null)
            {
                if (driverVariableData.VarFamily == VariableFamilyEnum.Digital && _variableNodeData.NodeType != DriverItemFamilies.Bitfield)
                {
                    return;
                }
            }

            if (LengthInWord >= 1)
            {
                SwapType16bitIsEnabled = true;
            }
            if (LengthInWord >= 2)
            {
                SwapType32bitIsEnabled = true;
            }
            if (LengthInWord >= 3)
            {
                SwapType64bitIsEnabled = true;
            }
        }

        /// <summary>
        /// Characters are paired per unit and rounded up: 7 gives 4 and 0 gives 0. It reads the
        /// backing field, so the value set just before is used.
        /// </summary>
        private void SetStringCharsWordsLength()
        {
            LengthInWord = Convert.ToInt32(Math.Ceiling((double)_stringCharsNum / 2));
        }

        /// <summary>
        /// Only the ASCII var type shows the character count field.
        /// </summary>
        private void SetStringCharsVisibility(PanelInputItem varTypeSelectedItem)
        {
            if (varTypeSelectedItem.Id == (int)VARTYPE.ASCII)
            {
                StringCharsVisibility = Visibility.Visible;
            }
            else
            {
                StringCharsVisibility = Visibility.Collapsed;
            }
        }
        #endregion
        #region Variable Type - Bit length
        /// <summary>
        /// Bool gives 16 bits, Unum16 gives 32, and Unum32 or any other type gives 64. The spin
        /// editor limit is one less than that: 15, 31 or 63.
        /// </summary>
        private void SetBitfieldSize(VARTYPE varType)
        {
            int size = 16;

            switch (varType)
            {
                case VARTYPE.Bool:
                    size = 16;
                    break;
                case VARTYPE.Unum16:
                    size = 32;
                    break;
                case VARTYPE.Unum32:
                default:
                    size = 64;
                    break;
            }

            MaxBitSpinEditValue = size - 1;
        }
        #endregion
        #region Init initial value
        /// <summary>
        /// Uppercase hex without leading zeros; for example, 255 gives "FF".
        /// </summary>
        private static string Uint64ToHex(ulong intValue)
        {
            try
            {
                string inputHex = intValue.ToString("X");
                return inputHex;
            }
            catch (FormatException)
            {
                return "0";
            }
        }

        /// <summary>
        /// Parses plain hex digits with the invariant culture. For example, "1A" gives 26, while
        /// text that does not parse (such as "0x1A") gives 0.
        /// </summary>
        private static ulong HexToUint64(string hexValue)
        {
            ulong i;
            if (ulong.TryParse(hexValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out i))
            {
                return i;
            }
            return 0;
        }

        #endregion

        #region Graphics Swap String

        /// <summary>
        /// Picks a template of 2, 4 or 8 letters by type, each three characters long, then applies
        /// the enabled swaps in turn: span 3 swaps single letters, 6 swaps pairs and 12 swaps
        /// quads. For example, Unum32 with the 16-bit and 32-bit swaps gives
        /// [B][A][D][C][F][E][H][G], then [D][C][B][A][H][G][F][E]. VarTypeSelectedItem must be
        /// non-null.
        /// </summary>
        private void SetGraphicsSwapString()
        {
            switch ((VARTYPE)VarTypeSelectedItem.Id)
            {
                case VARTYPE.Bool:
                case VARTYPE.Unum8:
                case VARTYPE.StateM:
                case VARTYPE.Eval:
                case VARTYPE.EvalM:
                case VARTYPE.Bm:
                    GraphicSwap = "[A][B]";
                    break;
                case VARTYPE.Unum16:
                case VARTYPE.char8:
                case VARTYPE.Num16:
                    GraphicSwap = "[A][B][C][D]";
                    break;
                case VARTYPE.Unum32:
                case VARTYPE.Num32:
                case VARTYPE.Unum64:
                case VARTYPE.realFloat:
                    GraphicSwap = "[A][B][C][D][E][F][G][H]";
                    break;
                default:
                    GraphicSwap = "[A][B][C][D][E][F][G][H]";
                    break;
            }

            if (SwapType16bitIsEnabled && SwapType16bit)
            {
                GraphicSwapUpdate(3);
            }

            if (SwapType32bitIsEnabled && SwapType32bit)
            {
                GraphicSwapUpdate(6);
            }

            if (SwapType64bitIsEnabled && SwapType64bit)
            {
                GraphicSwapUpdate(12);
            }
        }

        /// <summary>
        /// Cuts GraphicSwap into chunks of the span length and swaps each even chunk with the next
        /// one. The length must be a multiple of the span, and the chunk count 1 or even, which the
        /// templates above satisfy. A span longer than the text (12 on "[A][B]") leaves it
        /// unchanged.
        /// </summary>
        private void GraphicSwapUpdate(int span)
        {
            if (GraphicSwap == null) return;

            if (span <= 0) return;

            if (span > GraphicSwap.Length) return;

            System.Collections.Generic.List<string> chunkStrings = new System.Collections.Generic.List<string>();

            for (int i = 0; i < GraphicSwap.Length; i += span)
            {
                chunkStrings.Add(GraphicSwap.Substring(i, span));
            }

            var strings = chunkStrings.ToArray();
            var swappedStrings = new string[strings.Length];

            for (int i = 0; i < strings.Length; i++)
            {
                // A single chunk has no neighbour: "[A][B][C][D]" with span 12 stays as it is.
                if (strings.Length == 1)
                {
                    swappedStrings[i] = strings[i];
                    break;
                }

                if (i % 2 == 0)
                    swappedStrings[i] = strings[i + 1];
                else
                    swappedStrings[i] = strings[i - 1];
            }

            GraphicSwap = string.Join(string.Empty, swappedStrings).ToUpper();
        }
        #endregion
    }
}
