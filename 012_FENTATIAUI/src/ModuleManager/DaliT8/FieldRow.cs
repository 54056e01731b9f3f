/*
 * Holds the editable state of one control-gear row of the DaliT8 table and keeps it in step with
 * the record it was loaded from. SetData copies a DaliT8Record into the row's properties and keeps
 * that record as the baseline. Each editable setter can then have UpdateVisibility compare the
 * current values against the baseline to show per-field and per-group change markers, and can ask
 * the parent DaliT8ViewModel to refresh its group state and, unless the parent disables it, to
 * apply the same edit to other rows. The _disableUpdate flag is raised around the bulk assignments
 * in the constructor, Reset, SetData and Undo, so those loads don't set off a marker refresh for
 * every field. Save1 writes the edited values back into a record, and Undo restores them from the
 * baseline.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model;
using FENTATIA.Model.CtrlManager.DaliT8;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.DaliT8.Components.DiagStatus;
using FENTATIA.UI.ModuleManager.DaliT8.Components.GroupCheck;
using FENTATIA.UI.ModuleManager.DaliT8.Components.SourceStatus;

namespace FENTATIA.UI.ModuleManager.DaliT8
{
    public class FieldRow : BaseViewModel
    {
        public FieldRow(int key, DaliT8Record evt, DaliT8ViewModel vm)
        {
            // The command object gets this row so that it can reach CommandExecute. Its setter
            // does not read _vm, so it can run before _vm is assigned.
            FieldCmd = new FieldCommand(this);
            // Raised before any property is assigned so that the setters below skip
            // UpdateVisibility and the parent's UpdateDaliGroupState while the row is only half
            // built.
            _disableUpdate = true;
            // This must be assigned before TcMax and the other setters run, because they read
            // _vm.DisableMultiEditing. A null vm would throw on the first such setter.
            this._vm = vm;
            Key = key;
            // These are defaults for a row whose record is null. SetData overwrites TcMax and
            // TcMin from the record, while PhyMax keeps this value. The TcMax and TcMin setters
            // already forward to the parent's multi-editing here unless the parent has
            // DisableMultiEditing set.
            TcMax = 65534;
            TcMin = 1;
            PhyMax = 254;
            DiagStatus = new DiagStatusViewModel();
            SourceStatus = new SourceStatusViewModel();
            // Each group checkbox owns one bit of the 16-bit Groups mask, from G01 at bit 0 (1) up
            // to G16 at bit 15 (32768). UpdateGroups and GetGroupChecked rely on this
            // one-bit-per-box layout.
            G01 = new GroupCheckViewModel(1, this);
            G02 = new GroupCheckViewModel(2, this);
            G03 = new GroupCheckViewModel(4, this);
            G04 = new GroupCheckViewModel(8, this);
            G05 = new GroupCheckViewModel(16, this);
            G06 = new GroupCheckViewModel(32, this);
            G07 = new GroupCheckViewModel(64, this);
            G08 = new GroupCheckViewModel(128, this);
            G09 = new GroupCheckViewModel(256, this);
            G10 = new GroupCheckViewModel(512, this);
            G11 = new GroupCheckViewModel(1024, this);
            G12 = new GroupCheckViewModel(2048, this);
            G13 = new GroupCheckViewModel(4096, this);
            G14 = new GroupCheckViewModel(8192, this);
            G15 = new GroupCheckViewModel(16384, this);
            G16 = new GroupCheckViewModel(32768, this);
            // Loads the record with Project as the source status. A null record leaves every
            // property at the defaults set above and leaves the baseline null.
            SetData(evt, ControlGearSourceEnum.Project);
            // SetData lowers the flag itself, but it returns before touching the flag when the
            // record is null, so this line is what re-enables updates in that case.
            _disableUpdate = false;
        }

        /// <summary>
        /// Clears the row's address, random-address text, error count and last command, and hides
        /// its data, while keeping the baseline record. The flag covers only the first block of
        /// assignments: the limit defaults at the end run with updates enabled, so a changed TcMax
        /// or TcMin there can refresh markers and forward to multi-editing.
        /// </summary>
        public void Reset()
        {
            _disableUpdate = true;
            // The value -1 marks the row as having no index and no short address. ValidSa treats
            // Sa = -1 as invalid.
            Tab3Index = -1;
            Sa = -1;
            OldSa = -1;
            RdnStr = "";
            Rdn = -1;
            LastCmd = LastCmdEnum.Unknown;
            CntErr = 0;
            // The DataVisibility setter also passes Collapsed on to DiagStatus and SourceStatus.
            DataVisibility = Visibility.Collapsed;
            DataTcVisibility = Visibility.Collapsed;
            _disableUpdate = false;
            // The LastCmd setter refreshes the icon only when the value changes. If LastCmd was
            // already Unknown, this explicit call is what clears the icon.
            UpdateIdentifyStatus();
            TcMax = 65534;
            TcMin = 1;
            PhyMax = 254;
        }

        FieldCommand _fieldCmd;
        public FieldCommand FieldCmd
        {
            get
            {
                return _fieldCmd;
            }

            set
            {
                if (Equals(_fieldCmd, value)) return;
                _fieldCmd = value;
                OnPropertyChanged();
            }
        }

        int _key;
        /// <summary>
        /// Passed to the parent's DeviceCommandExecute as the identifier of the row a command
        /// targets.
        /// </summary>
        public int Key//表格的Index
        {
            get
            {
                return _key;
            }

            set
            {
                if (_key == value) return;
                _key = value;
                OnPropertyChanged();
            }
        }

        int _tab3Index;
        /// <summary>
        /// Loaded from the record's Index, reset to -1, and written back to r.Index by Save1.
        /// </summary>
        public int Tab3Index//DaliTab3保存中的索引号
        {
            get
            {
                return _tab3Index;
            }

            set
            {
                if (_tab3Index == value) return;
                _tab3Index = value;
                OnPropertyChanged();
            }
        }

        bool _enableConnectedNoTask;
        public bool EnableConnectedNoTask//为True表示设备和APP通讯ok,且没有任务进行中,这时候上位机向设备发送命令.
        {
            get
            {
                return _enableConnectedNoTask;
            }

            set
            {
                if (_enableConnectedNoTask == value) return;
                _enableConnectedNoTask = value;
                OnPropertyChanged();
            }
        }

        int _sa;
        public int Sa
        {
            get
            {
                return _sa;
            }

            // Setting Sa never turns Lock on. It can only turn Lock off: with Lock true and Sa set
            // to 63 or -1, Lock becomes false, and with Sa set to 10, Lock keeps its previous
            // value.
            set
            {
                if (_sa != value)
                {
                    _sa = value;
                    OnPropertyChanged();
                    Lock = ValidSa() && Lock;
                }
            }
        }

        /// <summary>
        /// Treats -1 (unset) and 63 as invalid, and 0 to 62 as valid. The setter does not clamp, so
        /// a value above 63 also passes here, although SetData and Save1 map such values to -1. It
        /// gates DataVisibility, DataTcVisibility, IsTc and Lock.
        /// </summary>
        public bool ValidSa()
        {
            return Sa >= 0 && Sa != 63;
        }

        int _rdn;
        public int Rdn
        {
            get
            {
                return _rdn;
            }

            set
            {
                if (_rdn == value) return;
                _rdn = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Display text built by DaliT8Helper from Rdn. It is filled only by SetData, and Reset
        /// clears it.
        /// </summary>
        string _rdnStr;
        public string RdnStr
        {
            get
            {
                return _rdnStr;
            }

            set
            {
                if (string.Equals(_rdnStr, value, StringComparison.Ordinal)) return;
                _rdnStr = value;
                OnPropertyChanged();
            }
        }

        int _cntErr;
        public int CntErr
        {
            get
            {
                return _cntErr;
            }

            set
            {
                if (_cntErr == value) return;
                _cntErr = value;
                OnPropertyChanged();
            }
        }

        int _oldSa;
        public int OldSa
        {
            get
            {
                return _oldSa;
            }

            set
            {
                if (_oldSa == value) return;
                _oldSa = value;
                OnPropertyChanged();
            }
        }

        string _typeString;
        public string TypeString
        {
            get
            {
                return _typeString;
            }

            set
            {
                if (string.Equals(_typeString, value, StringComparison.Ordinal)) return;
                _typeString = value;
                OnPropertyChanged();
            }
        }

        string _typeTooltip;
        public string TypeTooltip
        {
            get
            {
                return _typeTooltip;
            }

            set
            {
                if (string.Equals(_typeTooltip, value, StringComparison.Ordinal)) return;
                _typeTooltip = value;
                OnPropertyChanged();
            }
        }

        IList<int> _types;
        /// <summary>
        /// A null or empty list is allowed; IsType8 then reports false. SetData also passes the
        /// list to the helpers that build TypeString and TypeTooltip.
        /// </summary>
        public IList<int> Types//DaliType编号列表
        {
            get
            {
                return _types;
            }

            set
            {
                if (Equals(_types, value)) return;
                _types = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only the first entry counts. Types [8, 6] gives true, while [6, 8] and an empty list
        /// give false. Together with ValidSa, this decides whether the Tc columns show.
        /// </summary>
        public bool IsType8()
        {
            if (Types == null) return false;
            if (Types.Count == 0) return false;
            return Types[0] == 8;
        }

        int _setSa;
        /// <summary>
        /// Receives the same normalized address as Sa in SetData. Nothing in this class reads it
        /// afterwards.
        /// </summary>
        public int SetSa
        {
            get
            {
                return _setSa;
            }

            set
            {
                if (_setSa == value) return;
                _setSa = value;
                OnPropertyChanged();
            }
        }

        int _groups;
        /// <summary>
        /// A bitmask of group membership, bit n for group n+1. For example, 9 means groups 1 and 4.
        /// It is kept in step with G01–G16 by SetGroups (mask to boxes) and UpdateGroups (boxes to
        /// mask).
        /// </summary>
        public int Groups
        {
            get
            {
                return _groups;
            }

            set
            {
                if (_groups == value) return;
                _groups = value;
                OnPropertyChanged();
            }
        }

        DiagStatusViewModel _diagStatus;
        public DiagStatusViewModel DiagStatus
        {
            get
            {
                return _diagStatus;
            }

            set
            {
                if (Equals(_diagStatus, value)) return;
                _diagStatus = value;
                OnPropertyChanged();
            }
        }

        SourceStatusViewModel _sourceStatus;
        public SourceStatusViewModel SourceStatus
        {
            get
            {
                return _sourceStatus;
            }

            set
            {
                if (Equals(_sourceStatus, value)) return;
                _sourceStatus = value;
                OnPropertyChanged();
            }
        }

        #region 16个分组

        GroupCheckViewModel _g01;
        public GroupCheckViewModel G01
        {
            get
            {
                return _g01;
            }

            set
            {
                if (Equals(_g01, value)) return;
                _g01 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g02;
        public GroupCheckViewModel G02
        {
            get
            {
                return _g02;
            }

            set
            {
                if (Equals(_g02, value)) return;
                _g02 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g03;
        public GroupCheckViewModel G03
        {
            get
            {
                return _g03;
            }

            set
            {
                if (Equals(_g03, value)) return;
                _g03 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g04;
        public GroupCheckViewModel G04
        {
            get
            {
                return _g04;
            }

            set
            {
                if (Equals(_g04, value)) return;
                _g04 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g05;
        public GroupCheckViewModel G05
        {
            get
            {
                return _g05;
            }

            set
            {
                if (Equals(_g05, value)) return;
                _g05 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g06;
        public GroupCheckViewModel G06
        {
            get
            {
                return _g06;
            }

            set
            {
                if (Equals(_g06, value)) return;
                _g06 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g07;
        public GroupCheckViewModel G07
        {
            get
            {
                return _g07;
            }

            set
            {
                if (Equals(_g07, value)) return;
                _g07 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g08;
        public GroupCheckViewModel G08
        {
            get
            {
                return _g08;
            }

            set
            {
                if (Equals(_g08, value)) return;
                _g08 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g09;
        public GroupCheckViewModel G09
        {
            get
            {
                return _g09;
            }

            set
            {
                if (Equals(_g09, value)) return;
                _g09 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g10;
        public GroupCheckViewModel G10
        {
            get
            {
                return _g10;
            }

            set
            {
                if (Equals(_g10, value)) return;
                _g10 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g11;
        public GroupCheckViewModel G11
        {
            get
            {
                return _g11;
            }

            set
            {
                if (Equals(_g11, value)) return;
                _g11 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g12;
        public GroupCheckViewModel G12
        {
            get
            {
                return _g12;
            }

            set
            {
                if (Equals(_g12, value)) return;
                _g12 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g13;
        public GroupCheckViewModel G13
        {
            get
            {
                return _g13;
            }

            set
            {
                if (Equals(_g13, value)) return;
                _g13 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g14;
        public GroupCheckViewModel G14
        {
            get
            {
                return _g14;
            }

            set
            {
                if (Equals(_g14, value)) return;
                _g14 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g15;
        public GroupCheckViewModel G15
        {
            get
            {
                return _g15;
            }

            set
            {
                if (Equals(_g15, value)) return;
                _g15 = value;
                OnPropertyChanged();
            }
        }

        GroupCheckViewModel _g16;
        public GroupCheckViewModel G16
        {
            get
            {
                return _g16;
            }

            set
            {
                if (Equals(_g16, value)) return;
                _g16 = value;
                OnPropertyChanged();
            }
        }

        #endregion

        int _phyMin;
        /// <summary>
        /// Unlike Min, this setter does not forward to multi-editing. It also reruns the marker
        /// refresh and the parent's group-state update even when the value is unchanged, as long as
        /// updates are enabled.
        /// </summary>
        public int PhyMin
        {
            get
            {
                return _phyMin;
            }

            set
            {
                if (_phyMin != value)
                {
                    _phyMin = value;
                    OnPropertyChanged();
                }
                if (!_disableUpdate)
                {
                    UpdateVisibility();
                    _vm.UpdateDaliGroupState();
                }
            }
        }

        int _phyMax;
        /// <summary>
        /// A plain notifying property. Its value comes from the constructor and Reset, and SetData,
        /// Save1 and Undo do not touch it.
        /// </summary>
        public int PhyMax
        {
            get
            {
                return _phyMax;
            }

            set
            {
                if (_phyMax == value) return;
                _phyMax = value;
                OnPropertyChanged();
            }
        }

        int _min;
        public int Min
        {
            get
            {
                return _min;
            }

            // An edit first notifies bindings. It then hands the property name and new value to
            // the parent so that it can copy the change to other rows, which is skipped when the
            // parent sets DisableMultiEditing. Last, it refreshes this row's change markers and
            // the parent's group state. Forwarding depends only on the parent's flag and not on
            // _disableUpdate, so bulk loads can forward too. The same pattern repeats for the
            // other editable level, fade and Tc settings below.
            set
            {
                if (_min != value)
                {
                    _min = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(Min), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        int _max;
        public int Max
        {
            get
            {
                return _max;
            }

            set
            {
                if (_max != value)
                {
                    _max = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(Max), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        int _powerOn;
        public int PowerOn
        {
            get
            {
                return _powerOn;
            }

            set
            {
                if (_powerOn != value)
                {
                    _powerOn = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(PowerOn), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        int _systemFailure;
        public int SystemFailure
        {
            get
            {
                return _systemFailure;
            }

            set
            {
                if (_systemFailure != value)
                {
                    _systemFailure = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(SystemFailure), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        int _fadeTime;
        public int FadeTime
        {
            get
            {
                return _fadeTime;
            }

            set
            {
                if (_fadeTime != value)
                {
                    _fadeTime = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(FadeTime), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        int _fadeRate;
        public int FadeRate
        {
            get
            {
                return _fadeRate;
            }

            set
            {
                if (_fadeRate != value)
                {
                    _fadeRate = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(FadeRate), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        int _tcPhyMin;
        public int TcPhyMin
        {
            get
            {
                return _tcPhyMin;
            }

            // Like PhyMin, this is not forwarded to multi-editing, and it refreshes markers on
            // every assignment while updates are enabled, even if the value is unchanged.
            set
            {
                if (_tcPhyMin != value)
                {
                    _tcPhyMin = value;
                    OnPropertyChanged();
                }
                if (!_disableUpdate)
                {
                    UpdateVisibility();
                    _vm.UpdateDaliGroupState();
                }
            }
        }

        int _tcPhyMax;
        public int TcPhyMax
        {
            get
            {
                return _tcPhyMax;
            }

            // Follows the same pattern as TcPhyMin: no multi-editing forward, and a refresh on
            // every assignment outside bulk loads.
            set
            {
                if (_tcPhyMax != value)
                {
                    _tcPhyMax = value;
                    OnPropertyChanged();
                }
                if (!_disableUpdate)
                {
                    UpdateVisibility();
                    _vm.UpdateDaliGroupState();
                }
            }
        }

        int _tcMin;
        public int TcMin
        {
            get
            {
                return _tcMin;
            }

            set
            {
                if (_tcMin != value)
                {
                    _tcMin = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(TcMin), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        int _tcMax;
        public int TcMax
        {
            get
            {
                return _tcMax;
            }

            set
            {
                if (_tcMax != value)
                {
                    _tcMax = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(TcMax), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        int _tcPowerOn;
        public int TcPowerOn
        {
            get
            {
                return _tcPowerOn;
            }

            set
            {
                if (_tcPowerOn != value)
                {
                    _tcPowerOn = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(TcPowerOn), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        int _tcSystemFailure;
        public int TcSystemFailure
        {
            get
            {
                return _tcSystemFailure;
            }

            set
            {
                if (_tcSystemFailure != value)
                {
                    _tcSystemFailure = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(TcSystemFailure), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        LastCmdEnum _lastCmd;
        public LastCmdEnum LastCmd
        {
            get
            {
                return _lastCmd;
            }

            // Each change of the last command swaps the row's status icon through
            // UpdateIdentifyStatus. This happens even while _disableUpdate is raised, because the
            // flag is not checked here.
            set
            {
                if (_lastCmd != value)
                {
                    _lastCmd = value;
                    OnPropertyChanged();
                    UpdateIdentifyStatus();
                }
            }
        }

        ImageSource _lastCmdIcon;
        public ImageSource LastCmdIcon
        {
            get
            {
                return _lastCmdIcon;
            }

            set
            {
                if (Equals(_lastCmdIcon, value)) return;
                _lastCmdIcon = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Maps the last command to an SVG loaded through the object-type manager. Unknown clears
        /// the icon. A value not listed in the switch leaves the current icon in place.
        /// </summary>
        void UpdateIdentifyStatus()
        {
            switch (LastCmd)
            {
                case LastCmdEnum.Unknown:
                    LastCmdIcon = null;
                    break;
                case LastCmdEnum.Pending:
                    LastCmdIcon = ObjManager.LoadImage("ModuleManager/Dali/GroupOn.svg");
                    break;
                case LastCmdEnum.Off:
                    LastCmdIcon = ObjManager.LoadImage("ModuleManager/Dali/CmdSetOff.svg");
                    break;
                case LastCmdEnum.Max:
                    LastCmdIcon = ObjManager.LoadImage("ModuleManager/Dali/CmdSetMaxLevel.svg");
                    break;
                case LastCmdEnum.Min:
                    LastCmdIcon = ObjManager.LoadImage("ModuleManager/Dali/CmdSetMinLevel.svg");
                    break;
                case LastCmdEnum.Blinking:
                    LastCmdIcon = ObjManager.LoadImage("ModuleManager/Dali/CmdFlash.svg");
                    break;
                case LastCmdEnum.Level:
                    LastCmdIcon = ObjManager.LoadImage("ModuleManager/Dali/CmdSetCustomLevel.svg");
                    break;
            }
        }

        bool _lock;
        /// <summary>
        /// Only the Sa setter changes this within the class, and only to clear it when the address
        /// becomes invalid.
        /// </summary>
        public bool Lock//是否锁定地址生效,VA4相关指令以锁定状态执行
        {
            get
            {
                return _lock;
            }

            set
            {
                if (_lock == value) return;
                _lock = value;
                OnPropertyChanged();
            }
        }

        int _level;
        public int Level
        {
            get
            {
                return _level;
            }

            // SetData sets this to 100 on every load. Because the setter forwards through the
            // parent's MultiEditingControlGearInt, a load can also pass Level to other rows unless
            // DisableMultiEditing is set.
            set
            {
                if (_level != value)
                {
                    _level = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(Level), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        int _tc;
        public int Tc
        {
            get
            {
                return _tc;
            }

            // SetData resets this to 200 on every load, with the same forwarding behaviour as
            // Level.
            set
            {
                if (_tc != value)
                {
                    _tc = value;
                    OnPropertyChanged();
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingControlGearInt(nameof(Tc), value);
                    if (!_disableUpdate)
                    {
                        UpdateVisibility();
                        _vm.UpdateDaliGroupState();
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 instead of Tc when the Tc column is hidden. For example, a row with Sa 5
        /// whose Types start with 6 gives -1 even though Tc holds 200.
        /// </summary>
        public int GetTc()
        {
            if (DataTcVisibility != Visibility.Visible)
                return -1;
            return Tc;
        }

        /// <summary>
        /// True only when the Tc column is visible and the address is valid. DataTcVisibility is
        /// recalculated only by UpdateVisibility and Reset, so this reflects the last refresh and
        /// not the live Sa or Types.
        /// </summary>
        public bool IsTc()
        {
            return DataTcVisibility == Visibility.Visible && ValidSa();
        }

        /// <summary>
        /// The record from the last SetData call. It is the baseline that UpdateVisibility compares
        /// against and that Undo restores from. While it is null, UpdateVisibility hides all data
        /// and markers.
        /// </summary>
        DaliT8Record _original;
        /// <summary>
        /// While true, setters and UpdateVisibility skip marker and group-state refreshes. Callers
        /// that raise it for a bulk load have to lower it afterwards, or the row stops reacting to
        /// edits.
        /// </summary>
        bool _disableUpdate;
        public void SetData(DaliT8Record tab3Record, ControlGearSourceEnum t)
        {
            // Returning here keeps the previous values and baseline unchanged, and it happens
            // before the flag is raised.
            if (tab3Record == null) return;//有多个通道，当前通道可能没有配置DaliT8地址列表
            _disableUpdate = true;
            _original = tab3Record;
            Tab3Index = tab3Record.Index;
            OldSa = tab3Record.OldSa;//和tab15里的索引是一致的
            // Addresses outside 0–63 become -1 and are stored in both Sa and SetSa. For example,
            // 70 gives -1, while 63 is kept here but is still rejected by ValidSa.
            SetSa = Sa = tab3Record.Sa >= 0 && tab3Record.Sa <= 63 ? tab3Record.Sa : -1;
            Rdn = tab3Record.Rdn;
            RdnStr = DaliT8Helper.GetRdnStr(tab3Record.Rdn);
            CntErr = tab3Record.Cnterr;
            // Reload runs only when SourceStatus is not null.
            SourceStatus?.Reload(t);
            Types = tab3Record.Types;//通道地址表中已经检查过长度
            TypeString = DaliT8Helper.GetTab3TypeString(Types);
            TypeTooltip = DaliT8Helper.GetTab3TypeTooltipString(Types, 0);
            // These setters run with updates suppressed, so no markers are refreshed, but the
            // forwarding ones still reach the parent's multi-editing unless DisableMultiEditing is
            // set.
            PhyMin = tab3Record.PhyMin;
            Min = tab3Record.Min;
            Max = tab3Record.Max;
            PowerOn = tab3Record.PowerOn;
            SystemFailure = tab3Record.System;
            FadeTime = tab3Record.FadeTime;
            FadeRate = tab3Record.FadeRate;
            TcPhyMin = tab3Record.TcPhyMin;
            TcPhyMax = tab3Record.TcPhyMax;
            TcMin = tab3Record.TcMin;
            TcMax = tab3Record.TcMax;
            TcPowerOn = tab3Record.TcPowerOn;
            TcSystemFailure = tab3Record.TcSystem;
            // The mask is stored first, then pushed into the sixteen checkboxes. The order matters
            // because SetGroups reads Groups.
            Groups = tab3Record.Groups;
            SetGroups();
            Level = 100;
            Tc = 200;
            // SetData does not call UpdateVisibility, so the change markers and data visibility
            // keep their earlier state until something else calls it.
            _disableUpdate = false;
        }

        /// <summary>
        /// The raw diagnostic value is handed to DiagStatus unchanged, and nothing happens when
        /// DiagStatus is null.
        /// </summary>
        public void UpdateDiagnostic(int val)
        {
            DiagStatus?.Reload(val);
        }

        /// <summary>
        /// Writes the current edit state into the given record. Sa is normalized first the same way
        /// as in SetData, so an address such as 70 is saved as -1, and the Sa setter may clear Lock
        /// on the way. OldSa, the error count, Level and Tc are not written.
        /// </summary>
        public void Save1(DaliT8Record r)
        {
            if (r == null) return;
            Sa = Sa >= 0 && Sa <= 63 ? Sa : -1;
            r.Index = Tab3Index;
            r.Rdn = Rdn;
            r.Sa = Sa;
            r.Groups = Groups;
            // Stores the same list reference that the row holds.
            r.Types = Types;
            r.PhyMin = PhyMin;
            r.Min = Min;
            r.Max = Max;
            r.PowerOn = PowerOn;
            r.System = SystemFailure;
            r.FadeTime = FadeTime;
            r.FadeRate = FadeRate;
            r.TcPhyMin = TcPhyMin;
            r.TcPhyMax = TcPhyMax;
            r.TcMin = TcMin;
            r.TcMax = TcMax;
            r.TcPowerOn = TcPowerOn;
            r.TcSystem = TcSystemFailure;
        }

        /// <summary>
        /// Restores the limits, fades, Tc settings and groups from the baseline record. Sa, Rdn,
        /// Types, Level and Tc are left untouched. With no baseline it does nothing.
        /// </summary>
        public void Undo()
        {
            if (_original == null) return;
            _disableUpdate = true;
            PhyMin = _original.PhyMin;
            Min = _original.Min;
            Max = _original.Max;
            PowerOn = _original.PowerOn;
            SystemFailure = _original.System;
            FadeTime = _original.FadeTime;
            FadeRate = _original.FadeRate;
            TcPhyMin = _original.TcPhyMin;
            TcPhyMax = _original.TcPhyMax;
            TcMin = _original.TcMin;
            TcMax = _original.TcMax;
            TcPowerOn = _original.TcPowerOn;
            TcSystemFailure = _original.TcSystem;
            Groups = _original.Groups;
            // Groups has to be restored before the boxes are synced. Otherwise UpdateVisibility
            // would run UpdateGroups on stale checkboxes and overwrite the restored mask.
            SetGroups();
            _disableUpdate = false;
            // Runs after the flag is lowered. Every field now equals the baseline, so all
            // per-field markers collapse.
            UpdateVisibility();
        }

        /// <summary>
        /// Pushes the Groups mask into each checkbox. Each box is built with its own bit, so it can
        /// pick its state out of the shared mask.
        /// </summary>
        public void SetGroups()
        {
            G01.SetGroups(Groups);
            G02.SetGroups(Groups);
            G03.SetGroups(Groups);
            G04.SetGroups(Groups);
            G05.SetGroups(Groups);
            G06.SetGroups(Groups);
            G07.SetGroups(Groups);
            G08.SetGroups(Groups);
            G09.SetGroups(Groups);
            G10.SetGroups(Groups);
            G11.SetGroups(Groups);
            G12.SetGroups(Groups);
            G13.SetGroups(Groups);
            G14.SetGroups(Groups);
            G15.SetGroups(Groups);
            G16.SetGroups(Groups);
        }

        /// <summary>
        /// Rebuilds Groups by OR-ing the masks of the checked boxes. For example, with G01 and G04
        /// checked, g = 1 | 8 = 9. With none checked, Groups becomes 0.
        /// </summary>
        public void UpdateGroups()
        {
            int g = 0;
            if (G01.Checked)
                g |= G01.Mask;
            if (G02.Checked)
                g |= G02.Mask;
            if (G03.Checked)
                g |= G03.Mask;
            if (G04.Checked)
                g |= G04.Mask;
            if (G05.Checked)
                g |= G05.Mask;
            if (G06.Checked)
                g |= G06.Mask;
            if (G07.Checked)
                g |= G07.Mask;
            if (G08.Checked)
                g |= G08.Mask;
            if (G09.Checked)
                g |= G09.Mask;
            if (G10.Checked)
                g |= G10.Mask;
            if (G11.Checked)
                g |= G11.Mask;
            if (G12.Checked)
                g |= G12.Mask;
            if (G13.Checked)
                g |= G13.Mask;
            if (G14.Checked)
                g |= G14.Mask;
            if (G15.Checked)
                g |= G15.Mask;
            if (G16.Checked)
                g |= G16.Mask;
            Groups = g;
        }

        /// <summary>
        /// Expects exactly one group bit, from 1 up to 32768. Any other value, such as 3 or 0,
        /// returns false.
        /// </summary>
        public bool GetGroupChecked(int mask)
        {
            switch (mask)
            {
                case 1:
                    return G01.Checked;
                case 2:
                    return G02.Checked;
                case 4:
                    return G03.Checked;
                case 8:
                    return G04.Checked;
                case 16:
                    return G05.Checked;
                case 32:
                    return G06.Checked;
                case 64:
                    return G07.Checked;
                case 128:
                    return G08.Checked;
                case 256:
                    return G09.Checked;
                case 512:
                    return G10.Checked;
                case 1024:
                    return G11.Checked;
                case 2048:
                    return G12.Checked;
                case 4096:
                    return G13.Checked;
                case 8192:
                    return G14.Checked;
                case 16384:
                    return G15.Checked;
                case 32768:
                    return G16.Checked;
            }
            return false;
        }

        Visibility _dataVisibility;
        public Visibility DataVisibility
        {
            get
            {
                return _dataVisibility;
            }

            // Setting this also passes the new value to DiagStatus and SourceStatus, so both have
            // to exist before the first change. The constructor creates them before anything can
            // set this.
            set
            {
                if (_dataVisibility != value)
                {
                    _dataVisibility = value;
                    OnPropertyChanged();
                    DiagStatus.DataVisibility = DataVisibility;
                    SourceStatus.DataVisibility = DataVisibility;
                }
            }
        }

        Visibility _dataTcVisibility;
        /// <summary>
        /// Visible only when ValidSa holds and the first type is 8. Reset and a null baseline
        /// collapse it.
        /// </summary>
        public Visibility DataTcVisibility//是否显示Tc的可见性
        {
            get
            {
                return _dataTcVisibility;
            }

            set
            {
                if (_dataTcVisibility == value) return;
                _dataTcVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _phyMinVisibility;
        /// <summary>
        /// This and the following Visibility properties are per-field change markers.
        /// UpdateVisibility sets each one to Visible when the field differs from the baseline
        /// record and to Collapsed otherwise.
        /// </summary>
        public Visibility PhyMinVisibility
        {
            get
            {
                return _phyMinVisibility;
            }

            set
            {
                if (_phyMinVisibility == value) return;
                _phyMinVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _minVisibility;
        public Visibility MinVisibility
        {
            get
            {
                return _minVisibility;
            }

            set
            {
                if (_minVisibility == value) return;
                _minVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _maxVisibility;
        public Visibility MaxVisibility
        {
            get
            {
                return _maxVisibility;
            }

            set
            {
                if (_maxVisibility == value) return;
                _maxVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _powerOnVisibility;
        public Visibility PowerOnVisibility
        {
            get
            {
                return _powerOnVisibility;
            }

            set
            {
                if (_powerOnVisibility == value) return;
                _powerOnVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _systemVisibility;
        public Visibility SystemVisibility
        {
            get
            {
                return _systemVisibility;
            }

            set
            {
                if (_systemVisibility == value) return;
                _systemVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _fadeTimeVisibility;
        public Visibility FadeTimeVisibility
        {
            get
            {
                return _fadeTimeVisibility;
            }

            set
            {
                if (_fadeTimeVisibility == value) return;
                _fadeTimeVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _fadeRateVisibility;
        public Visibility FadeRateVisibility
        {
            get
            {
                return _fadeRateVisibility;
            }

            set
            {
                if (_fadeRateVisibility == value) return;
                _fadeRateVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _tcPhyMinVisibility;
        public Visibility TcPhyMinVisibility
        {
            get
            {
                return _tcPhyMinVisibility;
            }

            set
            {
                if (_tcPhyMinVisibility == value) return;
                _tcPhyMinVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _tcPhyMaxVisibility;
        public Visibility TcPhyMaxVisibility
        {
            get
            {
                return _tcPhyMaxVisibility;
            }

            set
            {
                if (_tcPhyMaxVisibility == value) return;
                _tcPhyMaxVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _tcMinVisibility;
        public Visibility TcMinVisibility
        {
            get
            {
                return _tcMinVisibility;
            }

            set
            {
                if (_tcMinVisibility == value) return;
                _tcMinVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _tcMaxVisibility;
        public Visibility TcMaxVisibility
        {
            get
            {
                return _tcMaxVisibility;
            }

            set
            {
                if (_tcMaxVisibility == value) return;
                _tcMaxVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _tcPowerOnVisibility;
        public Visibility TcPowerOnVisibility
        {
            get
            {
                return _tcPowerOnVisibility;
            }

            set
            {
                if (_tcPowerOnVisibility == value) return;
                _tcPowerOnVisibility = value;
                OnPropertyChanged();
            }
        }

        Visibility _tcSystemVisibility;
        public Visibility TcSystemVisibility
        {
            get
            {
                return _tcSystemVisibility;
            }

            set
            {
                if (_tcSystemVisibility == value) return;
                _tcSystemVisibility = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Handles a toggled group checkbox. It passes that box's bit and its new state to the
        /// parent's multi-editing, then refreshes markers outside bulk loads. The refresh calls
        /// UpdateGroups, which folds the new check state into Groups.
        /// </summary>
        public void GroupChenged(GroupCheckViewModel c)
        {
            if (!_vm.DisableMultiEditing)
                _vm.MultiEditingControlGearBool(c.Mask, c.Checked);
            if (!_disableUpdate)
            {
                UpdateVisibility();
                _vm.UpdateDaliGroupState();
            }
        }

        /// <summary>
        /// Recalculates all change markers against the baseline. When there is no baseline, it
        /// collapses everything, tells each group box to hide its marker, and returns.
        /// </summary>
        public void UpdateVisibility()
        {
            if (_disableUpdate) return;
            if (_original == null)
            {
                DataVisibility = Visibility.Collapsed;
                DataTcVisibility = Visibility.Collapsed;
                G01.HideChanged();
                G02.HideChanged();
                G03.HideChanged();
                G04.HideChanged();
                G05.HideChanged();
                G06.HideChanged();
                G07.HideChanged();
                G08.HideChanged();
                G09.HideChanged();
                G10.HideChanged();
                G11.HideChanged();
                G12.HideChanged();
                G13.HideChanged();
                G14.HideChanged();
                G15.HideChanged();
                G16.HideChanged();

                PhyMinVisibility = Visibility.Collapsed;
                MinVisibility = Visibility.Collapsed;
                MaxVisibility = Visibility.Collapsed;
                PowerOnVisibility = Visibility.Collapsed;
                SystemVisibility = Visibility.Collapsed;
                FadeTimeVisibility = Visibility.Collapsed;
                FadeRateVisibility = Visibility.Collapsed;
                TcPhyMinVisibility = Visibility.Collapsed;
                TcPhyMaxVisibility = Visibility.Collapsed;
                TcMinVisibility = Visibility.Collapsed;
                TcMaxVisibility = Visibility.Collapsed;
                TcPowerOnVisibility = Visibility.Collapsed;
                TcSystemVisibility = Visibility.Collapsed;
                return;
            }
            // Groups is rebuilt from the checkboxes first, so the group comparison below sees the
            // user's latest clicks and not the mask that was loaded.
            UpdateGroups();
            // For example, with a baseline Min of 10 and a current Min of 12, MinVisibility
            // becomes Visible. Setting Min back to 10 collapses it again.
            PhyMinVisibility = PhyMin != _original.PhyMin ? Visibility.Visible : Visibility.Collapsed;
            MinVisibility = Min != _original.Min ? Visibility.Visible : Visibility.Collapsed;
            MaxVisibility = Max != _original.Max ? Visibility.Visible : Visibility.Collapsed;
            PowerOnVisibility = PowerOn != _original.PowerOn ? Visibility.Visible : Visibility.Collapsed;
            SystemVisibility = SystemFailure != _original.System ? Visibility.Visible : Visibility.Collapsed;
            FadeTimeVisibility = FadeTime != _original.FadeTime ? Visibility.Visible : Visibility.Collapsed;
            FadeRateVisibility = FadeRate != _original.FadeRate ? Visibility.Visible : Visibility.Collapsed;
            TcPhyMinVisibility = TcPhyMin != _original.TcPhyMin ? Visibility.Visible : Visibility.Collapsed;
            TcPhyMaxVisibility = TcPhyMax != _original.TcPhyMax ? Visibility.Visible : Visibility.Collapsed;
            TcMinVisibility = TcMin != _original.TcMin ? Visibility.Visible : Visibility.Collapsed;
            TcMaxVisibility = TcMax != _original.TcMax ? Visibility.Visible : Visibility.Collapsed;
            TcPowerOnVisibility = TcPowerOn != _original.TcPowerOn ? Visibility.Visible : Visibility.Collapsed;
            TcSystemVisibility = TcSystemFailure != _original.TcSystem ? Visibility.Visible : Visibility.Collapsed;
            // A row with an invalid address hides its data columns, so Sa -1 or 63 collapses both
            // DataVisibility and DataTcVisibility no matter what Types holds.
            DataVisibility = ValidSa() ? Visibility.Visible : Visibility.Collapsed;
            DataTcVisibility = ValidSa() && IsType8() ? Visibility.Visible : Visibility.Collapsed;//TC页面可以为DataVisibility,但真有TC时只DataTcVisibility
            // Each box compares its own bit in the current and baseline masks, and also receives
            // the row's data visibility.
            G01.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G02.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G03.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G04.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G05.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G06.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G07.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G08.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G09.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G10.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G11.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G12.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G13.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G14.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G15.UpdateChanged(Groups, _original.Groups, DataVisibility);
            G16.UpdateChanged(Groups, _original.Groups, DataVisibility);
        }

        /// <summary>
        /// Resolved from the shared ObjectTypeManager instance on each access, and used here only
        /// to load the command icons.
        /// </summary>
        IObjectTypeManager ObjManager
        {
            get
            {
                return ObjectTypeManager.Instance;
            }
        }

        readonly DaliT8ViewModel _vm;

        /// <summary>
        /// An empty or null command is ignored. Otherwise the parent runs it on the device for the
        /// row identified by Key.
        /// </summary>
        public void CommandExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) return;
            _vm.DeviceCommandExecute(cmd, Key);
        }

        /// <summary>
        /// This and the following image properties pass the parent's shared images through to this
        /// row. No change notification is raised here when the parent's images change.
        /// </summary>
        public ImageSource SendImage
        {
            get
            {
                return _vm.SendImage;
            }
        }

        public ImageSource SetCustomImage
        {
            get
            {
                return _vm.SetCustomImage;
            }
        }

        public ImageSource SetFlashImage
        {
            get
            {
                return _vm.SetFlashImage;
            }
        }

        public ImageSource SetMaxImage
        {
            get
            {
                return _vm.SetMaxImage;
            }
        }

        public ImageSource SetMinImage
        {
            get
            {
                return _vm.SetMinImage;
            }
        }

        public ImageSource SetOffImage
        {
            get
            {
                return _vm.SetOffImage;
            }
        }

        public ImageSource ChangedIcon
        {
            get
            {
                return _vm.ChangedIcon;
            }
        }
    }
}
