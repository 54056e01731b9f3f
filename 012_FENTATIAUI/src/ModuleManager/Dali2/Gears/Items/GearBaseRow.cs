/*
 * View model for one gear row: it copies a RecordGearBase into bindable properties and child field
 * view models, tracks edits, and writes them back into the same record on Save. The child fields
 * report edits through GroupChanged and the FieldCombo*Changed handlers, which pass each edit to
 * the owning GearViewModel for multi-editing and then refresh visibility and the group mask
 * through UpdateVisibility. Construction, SetData, Undo and Reset raise DisableUpdate so those
 * handlers skip UpdateVisibility until the batch ends. CommandExecute turns a panel command string
 * into a single CmdsTaskItem and hands it to the view model's task runner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Localization;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Model.CtrlManager.DaliT8;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Components.DiagStatus;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Components.SourceStatus;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;
using Dbg = System.Diagnostics.Debug;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items;
public class GearBaseRow : BaseViewModel
{
    
    private bool _isTc;
    /// <summary>
    /// Set during batch updates so the change handlers and UpdateChanged skip UpdateVisibility; it
    /// does not block the multi-editing forward to Vm, which is governed by Vm.DisableMultiEditing.
    /// </summary>
    protected bool DisableUpdate;
    /// <summary>
    /// Owning view model; the change handlers, CommandExecute and the forwarding helpers at the end
    /// all dereference it.
    /// </summary>
    protected readonly GearViewModel Vm;
    /// <summary>
    /// Vm is assigned before any field view model is built because the change handlers dereference
    /// Vm, and DisableUpdate stays true until every field exists, since UpdateVisibility reads all
    /// sixteen group fields and both status view models.
    /// </summary>
    public GearBaseRow( SourceEnum senum, GearEnum.GearRowType typ, RecordGearBase rec, GearViewModel vm)
    {
        Typ = typ;
        DisableUpdate = true;
        PanelCmd = new GearBaseCommand(this);
        Rec = rec;
        Vm = vm;
        DiagStatus = new DiagStatusViewModel();
        SourceStatus = new SourceStatusViewModel();
        G01 = new FieldCheckGroupVm(FieldType.FieldEnum.G01, this);
        G02 = new FieldCheckGroupVm(FieldType.FieldEnum.G02, this);
        G03 = new FieldCheckGroupVm(FieldType.FieldEnum.G03, this);
        G04 = new FieldCheckGroupVm(FieldType.FieldEnum.G04, this);
        G05 = new FieldCheckGroupVm(FieldType.FieldEnum.G05, this);
        G06 = new FieldCheckGroupVm(FieldType.FieldEnum.G06, this);
        G07 = new FieldCheckGroupVm(FieldType.FieldEnum.G07, this);
        G08 = new FieldCheckGroupVm(FieldType.FieldEnum.G08, this);
        G09 = new FieldCheckGroupVm(FieldType.FieldEnum.G09, this);
        G10 = new FieldCheckGroupVm(FieldType.FieldEnum.G10, this);
        G11 = new FieldCheckGroupVm(FieldType.FieldEnum.G11, this);
        G12 = new FieldCheckGroupVm(FieldType.FieldEnum.G12, this);
        G13 = new FieldCheckGroupVm(FieldType.FieldEnum.G13, this);
        G14 = new FieldCheckGroupVm(FieldType.FieldEnum.G14, this);
        G15 = new FieldCheckGroupVm(FieldType.FieldEnum.G15, this);
        G16 = new FieldCheckGroupVm(FieldType.FieldEnum.G16, this);
        S01 = new FieldComboVm(FieldType.FieldEnum.S01, this);
        S02 = new FieldComboVm(FieldType.FieldEnum.S02, this);
        S03 = new FieldComboVm(FieldType.FieldEnum.S03, this);
        S04 = new FieldComboVm(FieldType.FieldEnum.S04, this);
        S05 = new FieldComboVm(FieldType.FieldEnum.S05, this);
        S06 = new FieldComboVm(FieldType.FieldEnum.S06, this);
        S07 = new FieldComboVm(FieldType.FieldEnum.S07, this);
        S08 = new FieldComboVm(FieldType.FieldEnum.S08, this);
        S09 = new FieldComboVm(FieldType.FieldEnum.S09, this);
        S10 = new FieldComboVm(FieldType.FieldEnum.S10, this);
        S11 = new FieldComboVm(FieldType.FieldEnum.S11, this);
        S12 = new FieldComboVm(FieldType.FieldEnum.S12, this);
        S13 = new FieldComboVm(FieldType.FieldEnum.S13, this);
        S14 = new FieldComboVm(FieldType.FieldEnum.S14, this);
        S15 = new FieldComboVm(FieldType.FieldEnum.S15, this);
        S16 = new FieldComboVm(FieldType.FieldEnum.S16, this);
        LevelMin = new FieldComboVm(FieldType.FieldEnum.Min, this);
        LevelMax = new FieldComboVm(FieldType.FieldEnum.Max, this);
        PowerOn = new FieldComboVm(FieldType.FieldEnum.PowerOn, this);
        SystemFailure = new FieldComboVm(FieldType.FieldEnum.Failure, this);
        FadeRate = new FieldComboFadeVm(FieldType.FieldEnum.Rate, this);
        FadeTime = new FieldComboFadeVm(FieldType.FieldEnum.Time, this);
        TcMin = new FieldComboTcVm(FieldType.FieldEnum.TcMin, this);
        TcMax = new FieldComboTcVm(FieldType.FieldEnum.TcMax, this);
        TcPowerOn = new FieldComboTcVm(FieldType.FieldEnum.TcPowerOn, this);
        TcSystemFailure = new FieldComboTcVm(FieldType.FieldEnum.TcFailure, this);
        // SetData also sets and clears DisableUpdate itself; the line after it keeps the flag
        // false when rec is null and SetData returned early.
        SetData(rec, senum);
        DisableUpdate = false;
    }
    public GearEnum.GearRowType Typ { get; }
    /// <summary>
    /// Changing IsTc only notifies; DataTcVisibility and the status visibilities follow it only on
    /// the next UpdateVisibility call.
    /// </summary>
    public bool IsTc
    {
        get => _isTc; 
        set
        {
            if (_isTc == value)
                return;
            _isTc = value;
            OnPropertyChanged(nameof(IsTc));
        }
    }
    private RecordGearBase _rec;
    public RecordGearBase Rec
    {
        get => _rec;
        // Only settable inside the assembly; equality is checked with Equals, so assigning the
        // same instance raises no notification.
        internal set
        {
            if (Equals(_rec, value))
                return;
            _rec = value;
            OnPropertyChanged(nameof(Rec));
        }
    }
    /// <summary>
    /// Clears the address fields to their "no address" values and hides both data areas directly
    /// instead of going through UpdateVisibility; CommandExecute calls it after capturing the old
    /// Sa into the task item.
    /// </summary>
    public void Reset()
    {
        DisableUpdate = true;
        Sa = -1;
        RdnStr = "";
        Rdn = -1;
        DataVisibility = Visibility.Collapsed;
        DataTcVisibility = Visibility.Collapsed;
        DisableUpdate = false;
    }
    /// <summary>
    /// Reads four counters from Rec.Cnts and returns 0 for none, 1 for error, 2 for warning. Error
    /// wins over warning: Cnts [5,2,1,0] gives 1, [5,1,0,0] gives 2, and [5,0,0,3] falls through to
    /// 0. Fewer than four counters or a zero first counter also gives 0.
    /// </summary>
    public int GetBusStatus()
    {
        if (Rec == null)
            return 0;
        if (Rec.Cnts == null)
            return 0;
        if (Rec.Cnts.Count < 4)
            return 0;
        if (Rec.Cnts[0] == 0)
            return 0;
        if (Rec.Cnts[1] == 0 && Rec.Cnts[2] == 0 && Rec.Cnts[3] == 0)
            return 0;
        if (Rec.Cnts[2] > 0)
            return 1; // Error
        if (Rec.Cnts[1] > 0)
            return 2; // Warning
        return 0;
    }
    private bool _enableConnectedNoTask;
    public bool EnableConnectedNoTask
    {
        get => _enableConnectedNoTask;
        set
        {
            if (_enableConnectedNoTask == value)
                return;
            _enableConnectedNoTask = value;
            OnPropertyChanged(nameof(EnableConnectedNoTask));
        }
    }
    private int _gwSin;
    public int GwSin
    {
        get => _gwSin;
        set
        {
            if (_gwSin == value)
                return;
            _gwSin = value;
            OnPropertyChanged(nameof(GwSin));
        }
    }
    private int _gwSa;
    public int GwSa
    {
        get => _gwSa;
        set
        {
            if (_gwSa == value)
                return;
            _gwSa = value;
            OnPropertyChanged(nameof(GwSa));
        }
    }
    private int _sa;
    public int Sa
    {
        get => _sa;
        set
        {
            if (_sa == value)
                return;
            _sa = value;
            OnPropertyChanged(nameof(Sa));
        }
    }
    /// <summary>
    /// Checks only a negative Sa and 0x3F; the 0..63 range itself is enforced where SetData and
    /// Save normalise Sa, so 63 loads as an address but still hides the data areas.
    /// </summary>
    public bool ValidSa()
    {
        if (Sa < 0)
            return false;
        if (Sa == 0x3F)
            return false; // RESERVED
        return true;
    }
    private int _rdn;
    public int Rdn
    {
        get => _rdn;
        set
        {
            if (_rdn == value)
                return;
            _rdn = value;
            OnPropertyChanged(nameof(Rdn));
        }
    }
    /// <summary>
    /// Display text built from Rdn by DaliT8Helper.GetRdnStr in SetData; Reset sets it to empty
    /// while Rdn becomes -1.
    /// </summary>
    private string _rdnStr;
    public string RdnStr
    {
        get => _rdnStr;
        set
        {
            if (string.Equals(_rdnStr, value, StringComparison.Ordinal))
                return;
            _rdnStr = value;
            OnPropertyChanged(nameof(RdnStr));
        }
    }
    private string _typeString;
    public string TypeString
    {
        get => _typeString;
        set
        {
            if (string.Equals(_typeString, value, StringComparison.Ordinal))
                return;
            _typeString = value;
            OnPropertyChanged(nameof(TypeString));
        }
    }
    private string _typeTooltip;
    public string TypeTooltip
    {
        get => _typeTooltip;
        set
        {
            if (string.Equals(_typeTooltip, value, StringComparison.Ordinal))
                return;
            _typeTooltip = value;
            OnPropertyChanged(nameof(TypeTooltip));
        }
    }
    private IList<int> _types;
    /// <summary>
    /// Compared by reference, so handing in a new list with equal contents still notifies, while
    /// mutating the current list in place does not.
    /// </summary>
    public IList<int> Types
    {
        get => _types;
        set
        {
            if (Equals(_types, value))
                return;
            _types = value;
            OnPropertyChanged(nameof(Types));
        }
    }
    private int _setSa;
    /// <summary>
    /// Target address for the "ChangeSa" command. SetData loads it with the same value as Sa, so
    /// ChangeSa sends nothing until the user picks a different address.
    /// </summary>
    public int SetSa
    {
        get => _setSa;
        set
        {
            if (_setSa == value)
                return;
            _setSa = value;
            OnPropertyChanged(nameof(SetSa));
        }
    }
    private int _groups;
    /// <summary>
    /// Bit mask of the checked groups. SetData loads it from the record, UpdateVisibility rebuilds
    /// it from the G01..G16 checks, and Save writes it back.
    /// </summary>
    public int Groups
    {
        get => _groups;
        set
        {
            if (_groups == value)
                return;
            _groups = value;
            OnPropertyChanged(nameof(Groups));
        }
    }
    public DiagStatusViewModel DiagStatus { get; }
    public SourceStatusViewModel SourceStatus { get; }
    public FieldCheckGroupVm G01 { get; }
    public FieldCheckGroupVm G02 { get; }
    public FieldCheckGroupVm G03 { get; }
    public FieldCheckGroupVm G04 { get; }
    public FieldCheckGroupVm G05 { get; }
    public FieldCheckGroupVm G06 { get; }
    public FieldCheckGroupVm G07 { get; }
    public FieldCheckGroupVm G08 { get; }
    public FieldCheckGroupVm G09 { get; }
    public FieldCheckGroupVm G10 { get; }
    public FieldCheckGroupVm G11 { get; }
    public FieldCheckGroupVm G12 { get; }
    public FieldCheckGroupVm G13 { get; }
    public FieldCheckGroupVm G14 { get; }
    public FieldCheckGroupVm G15 { get; }
    public FieldCheckGroupVm G16 { get; }
    public FieldComboVm S01 { get; }
    public FieldComboVm S02 { get; }
    public FieldComboVm S03 { get; }
    public FieldComboVm S04 { get; }
    public FieldComboVm S05 { get; }
    public FieldComboVm S06 { get; }
    public FieldComboVm S07 { get; }
    public FieldComboVm S08 { get; }
    public FieldComboVm S09 { get; }
    public FieldComboVm S10 { get; }
    public FieldComboVm S11 { get; }
    public FieldComboVm S12 { get; }
    public FieldComboVm S13 { get; }
    public FieldComboVm S14 { get; }
    public FieldComboVm S15 { get; }
    public FieldComboVm S16 { get; }
    private int _phyMin;
    public int PhyMin
    {
        get => _phyMin;
        set
        {
            if (_phyMin == value)
                return;
            _phyMin = value;
            OnPropertyChanged(nameof(PhyMin));
        }
    }
    public FieldComboVm LevelMin { get; }
    public FieldComboVm LevelMax { get; }
    public FieldComboVm PowerOn { get; }
    public FieldComboVm SystemFailure { get; }
    public FieldComboFadeVm FadeRate { get; }
    public FieldComboFadeVm FadeTime { get; }
    /// <summary>
    /// The Tc physical limits and their tooltips are not read or written by this class's SetData,
    /// Save or Undo.
    /// </summary>
    private int _tcPhyMin;
    public int TcPhyMin
    {
        get => _tcPhyMin; 
        set
        {
            if (_tcPhyMin == value)
                return;
            _tcPhyMin = value;
            OnPropertyChanged(nameof(TcPhyMin));
        }
    }
    private int _tcPhyMax;
    public int TcPhyMax
    {
        get => _tcPhyMax; 
        set
        {
            if (_tcPhyMax == value)
                return;
            _tcPhyMax = value;
            OnPropertyChanged(nameof(TcPhyMax));
        }
    }
    private string _tcPhyMinTooltip;
    public string TcPhyMinTooltip
    {
        get => _tcPhyMinTooltip; 
        set
        {
            if (string.Equals(_tcPhyMinTooltip, value, StringComparison.Ordinal))
                return;
            _tcPhyMinTooltip = value;
            OnPropertyChanged(nameof(TcPhyMinTooltip));
        }
    }
    private string _tcPhyMaxTooltip;
    public string TcPhyMaxTooltip
    {
        get => _tcPhyMaxTooltip; 
        set
        {
            if (string.Equals(_tcPhyMaxTooltip, value, StringComparison.Ordinal))
                return;
            _tcPhyMaxTooltip = value;
            OnPropertyChanged(nameof(TcPhyMaxTooltip));
        }
    }
    public FieldComboTcVm TcMin { get; }
    public FieldComboTcVm TcMax { get; }
    public FieldComboTcVm TcPowerOn { get; }
    public FieldComboTcVm TcSystemFailure { get; }
    /// <summary>
    /// Public refresh hook that honours DisableUpdate; UpdateVisibility checks the flag too, so
    /// both paths are suppressed during a batch.
    /// </summary>
    public void UpdateChanged()
    {
        if (!DisableUpdate)
            UpdateVisibility();
    }
    private string _lastCmdTxt;
    public string LastCmdTxt
    {
        get => _lastCmdTxt;
        set
        {
            if (string.Equals(_lastCmdTxt, value, StringComparison.Ordinal))
                return;
            _lastCmdTxt = value;
            OnPropertyChanged(nameof(LastCmdTxt));
        }
    }
    /// <summary>
    /// Actions with no mapped text are ignored, so LastCmdTxt keeps the previous command's text
    /// instead of going blank.
    /// </summary>
    public void UpdateLastCommand(int action)
    {
        var n = FactoryDaliCmd.GetMapActionTxt(action);
        if (string.IsNullOrEmpty(n))
            return;
        LastCmdTxt = n;
    }
    /// <summary>
    /// Loads every bindable value from rec with DisableUpdate raised, so field callbacks during the
    /// load skip UpdateVisibility. It returns early on a null rec without touching the flag, and
    /// otherwise leaves DisableUpdate false even if it was true on entry. It does not call
    /// UpdateVisibility itself.
    /// </summary>
    public void SetData(RecordGearBase rec, SourceEnum t)
    {
        if (rec == null)
            return;
        DisableUpdate = true;
        // Rec
        Rec = rec;
        // General
        GwSa = rec.GwSa;
        GwSin = rec.GwSin;
        // CheckBox
        SetSa = Sa = rec.DaliSa >= 0 && rec.DaliSa <= 0x3F ? rec.DaliSa : -1;
        Rdn = rec.DaliRdn;
        RdnStr = DaliT8Helper.GetRdnStr(rec.DaliRdn);
        // Source Connected No Status
        SourceStatus?.Reload(t);
        // Type
        Types = rec.Types;
        TypeString = DaliT8Helper.GetTab3TypeString(Types);
        // The colour type passed to the tooltip helper is 0 unless the record is a RecordGearTc,
        // whose ColorType is used instead.
        var rt = 0;
        if (rec is RecordGearTc tc)
            rt = tc.ColorType;
        TypeTooltip = DaliT8Helper.GetTab3TypeTooltipString(Types, rt);
        // Groups
        Groups = rec.Groups;
        G01.SetData(rec.Groups);
        G02.SetData(rec.Groups);
        G03.SetData(rec.Groups);
        G04.SetData(rec.Groups);
        G05.SetData(rec.Groups);
        G06.SetData(rec.Groups);
        G07.SetData(rec.Groups);
        G08.SetData(rec.Groups);
        G09.SetData(rec.Groups);
        G10.SetData(rec.Groups);
        G11.SetData(rec.Groups);
        G12.SetData(rec.Groups);
        G13.SetData(rec.Groups);
        G14.SetData(rec.Groups);
        G15.SetData(rec.Groups);
        G16.SetData(rec.Groups);
        // Scenes
        if (rec.Scenes.Count > 15)
        {
            S01.SetData(rec.Scenes[0], 0, 255);
            S02.SetData(rec.Scenes[1], 0, 255);
            S03.SetData(rec.Scenes[2], 0, 255);
            S04.SetData(rec.Scenes[3], 0, 255);
            S05.SetData(rec.Scenes[4], 0, 255);
            S06.SetData(rec.Scenes[5], 0, 255);
            S07.SetData(rec.Scenes[6], 0, 255);
            S08.SetData(rec.Scenes[7], 0, 255);
            S09.SetData(rec.Scenes[8], 0, 255);
            S10.SetData(rec.Scenes[9], 0, 255);
            S11.SetData(rec.Scenes[10], 0, 255);
            S12.SetData(rec.Scenes[11], 0, 255);
            S13.SetData(rec.Scenes[12], 0, 255);
            S14.SetData(rec.Scenes[13], 0, 255);
            S15.SetData(rec.Scenes[14], 0, 255);
            S16.SetData(rec.Scenes[15], 0, 255);
        }
        // Levels
        PhyMin = rec.PhyMin;
        // The second and third arguments are the range passed to each field: levels 0..254,
        // power-on and failure 0..255, and fade 0..15.
        LevelMin.SetData(rec.Min, 0, 254);
        LevelMax.SetData(rec.Max, 0, 254);
        PowerOn.SetData(rec.PowerOn, 0, 255);
        SystemFailure.SetData(rec.System, 0, 255);
        // Fade
        FadeTime.SetData(rec.FadeTime, 0, 15);
        FadeRate.SetData(rec.FadeRate, 0, 15);

        // Subclass hook, run while DisableUpdate is still true so its own field changes are
        // batched with the rest.
        OnSetData();
        DisableUpdate = false;
    }
    protected virtual void OnSetData() { }
    /// <summary>
    /// Passes the plain DataVisibility, not the Tc one, into the diagnostic reload.
    /// </summary>
    public void UpdateDiagnostic(int val) 
    {
        DiagStatus?.Reload(val, DataVisibility);
    }
    /// <summary>
    /// Assigns this row's Rec to the asset and then writes the edited values into that same record
    /// object, so the asset and GetOrigianl both see the changes. Groups is saved from the Groups
    /// property, which is the mask from the last UpdateVisibility or the value SetData loaded, not
    /// a fresh read of the checks.
    /// </summary>
    public void Save(AssetDali2Record<RecordGearBase> asset)
    {
        if (asset == null)
            return;
        // Record
        asset.Record = Rec;
        // Normalises Sa the same way SetData does, so a value outside 0..63 is stored as -1.
        Sa = Sa >= 0 && Sa <= 0x3F ? Sa : -1;

        // General
        Rec.GwSin = GwSin;
        Rec.GwSa = GwSa;
        // CheckBox
        Rec.DaliSa = Sa;
        Rec.DaliRdn = Rdn;
        // Scenes are rebuilt from the sixteen combo fields in order, so index 0 is S01 and index
        // 15 is S16, whatever the record held before.
        Rec.Scenes.Clear();
        // Scenes
        Rec.Scenes.Add(S01.User);
        Rec.Scenes.Add(S02.User);
        Rec.Scenes.Add(S03.User);
        Rec.Scenes.Add(S04.User);
        Rec.Scenes.Add(S05.User);
        Rec.Scenes.Add(S06.User);
        Rec.Scenes.Add(S07.User);
        Rec.Scenes.Add(S08.User);
        Rec.Scenes.Add(S09.User);
        Rec.Scenes.Add(S10.User);
        Rec.Scenes.Add(S11.User);
        Rec.Scenes.Add(S12.User);
        Rec.Scenes.Add(S13.User);
        Rec.Scenes.Add(S14.User);
        Rec.Scenes.Add(S15.User);
        Rec.Scenes.Add(S16.User);
        // Type
        Rec.Groups = Groups;
        Rec.Types = Types;
        // Levels
        Rec.PhyMin = PhyMin;
        Rec.Min = LevelMin.User;
        Rec.Max = LevelMax.User;
        Rec.PowerOn = PowerOn.User;
        Rec.System = SystemFailure.User;
        // Fade
        Rec.FadeTime = FadeTime.User;
        Rec.FadeRate = FadeRate.User;

        OnSave();
    }
    protected virtual void OnSave() { }
    /// <summary>
    /// Reverts every field with DisableUpdate raised so the per-field callbacks do not each rerun
    /// UpdateVisibility, then refreshes visibility and the group mask once after clearing the flag.
    /// Multi-editing forwards from those callbacks are not suppressed.
    /// </summary>
    public void Undo()
    {
        DisableUpdate = true;
        // Bool G
        G01.Undo();
        G02.Undo();
        G03.Undo();
        G04.Undo();
        G05.Undo();
        G06.Undo();
        G07.Undo();
        G08.Undo();
        G09.Undo();
        G10.Undo();
        G11.Undo();
        G12.Undo();
        G13.Undo();
        G14.Undo();
        G15.Undo();
        G16.Undo();
        // Scenes
        S01.Undo();
        S02.Undo();
        S03.Undo();
        S04.Undo();
        S05.Undo();
        S06.Undo();
        S07.Undo();
        S08.Undo();
        S09.Undo();
        S10.Undo();
        S11.Undo();
        S12.Undo();
        S13.Undo();
        S14.Undo();
        S15.Undo();
        S16.Undo();
        // Levels and fade
        LevelMin.Undo();
        LevelMax.Undo();
        PowerOn.Undo();
        SystemFailure.Undo();
        FadeTime.Undo();
        FadeRate.Undo();

        OnUndo();
        DisableUpdate = false;
        UpdateVisibility();

    }
    protected virtual void OnUndo() { }
    private Visibility _dataTcVisibility = Visibility.Collapsed;
    public Visibility DataTcVisibility
    {
        get => _dataTcVisibility; 
        set
        {
            if (_dataTcVisibility == value)
                return;
            _dataTcVisibility = value;
            OnPropertyChanged(nameof(DataTcVisibility));
        }
    }
    private Visibility _dataVisibility = Visibility.Collapsed;
    public Visibility DataVisibility
    {
        get => _dataVisibility; 
        set
        {
            if (_dataVisibility == value)
                return;
            _dataVisibility = value;
            OnPropertyChanged(nameof(DataVisibility));
        }
    }
    /// <summary>
    /// Every child field edit goes through one of these handlers: first it is mirrored to other
    /// rows through Vm when multi-editing is on, then this row refreshes unless a batch is running;
    /// group edits also ask Vm to recompute group state.
    /// </summary>
    public void GroupChanged(FieldCheckGroupVm c)
    {
        if (!Vm.DisableMultiEditing)
            Vm.MultiEditingControlGearBool(c);
        if (!DisableUpdate)
        {
            UpdateVisibility();
            Vm.UpdateGroupState();
        }
    }
    public void FieldComboChanged(FieldComboVm c)
    {
        if (!Vm.DisableMultiEditing)
            Vm.MultiEditingFieldCombo(c);
        if (!DisableUpdate)
            UpdateVisibility();
    }
    public void FieldComboFadeChanged(FieldComboFadeVm c)
    {
        if (!Vm.DisableMultiEditing)
            Vm.MultiEditingFieldComboFade(c);
        if (!DisableUpdate)
            UpdateVisibility();
    }
    public void FieldComboTcChanged(FieldComboTcVm c)
    {
        if (!Vm.DisableMultiEditing)
            Vm.MultiEditingFieldTcCombo(c);
        if (!DisableUpdate)
            UpdateVisibility();
    }
    /// <summary>
    /// Hides both data areas when there is no record or the address fails ValidSa; the Tc area also
    /// needs IsTc. With a record, it rebuilds Groups from the checked fields' Mask values: if G01's
    /// mask were 0x1 and G03's 0x4 and only those were checked, Groups would be 5. With no record,
    /// Groups keeps its last value.
    /// </summary>
    public void UpdateVisibility()
    {
        if (DisableUpdate)
            return;
        if (Rec == null)
        {
            DataVisibility = Visibility.Collapsed;
            DataTcVisibility = Visibility.Collapsed;
        }
        else
        {
            DataVisibility = ValidSa() ? Visibility.Visible : Visibility.Collapsed;
            DataTcVisibility = ValidSa() && IsTc ? Visibility.Visible : Visibility.Collapsed;
            var groups = 0;
            if (G01.Checked) groups |= G01.Mask;
            if (G02.Checked) groups |= G02.Mask;
            if (G03.Checked) groups |= G03.Mask;
            if (G04.Checked) groups |= G04.Mask;
            if (G05.Checked) groups |= G05.Mask;
            if (G06.Checked) groups |= G06.Mask;
            if (G07.Checked) groups |= G07.Mask;
            if (G08.Checked) groups |= G08.Mask;
            if (G09.Checked) groups |= G09.Mask;
            if (G10.Checked) groups |= G10.Mask;
            if (G11.Checked) groups |= G11.Mask;
            if (G12.Checked) groups |= G12.Mask;
            if (G13.Checked) groups |= G13.Mask;
            if (G14.Checked) groups |= G14.Mask;
            if (G15.Checked) groups |= G15.Mask;
            if (G16.Checked) groups |= G16.Mask;

            Groups = groups;
        }

        // Status view models follow the Tc area for Tc rows and the plain data area otherwise, so
        // both stay hidden whenever the address is invalid.
        DiagStatus.DataVisibility = IsTc ? DataTcVisibility : DataVisibility;
        SourceStatus.DataVisibility = DiagStatus.DataVisibility;
    }
    private GearBaseCommand _panelCmd;
    public GearBaseCommand PanelCmd
    {
        get => _panelCmd;
        set 
        {
            if (Equals(_panelCmd, value))
                return;
            _panelCmd = value;
            OnPropertyChanged(nameof(PanelCmd));
        }
    }
    /// <summary>
    /// Builds one task item addressed to the gateway's SIN and runs it through the row's Vm. The
    /// gateway is resolved before the switch, even for "Undo", and unknown or empty command strings
    /// send nothing.
    /// </summary>
    public static void CommandExecute(string cmd, GearBaseRow row)
    {
        if (string.IsNullOrEmpty(cmd))
            return;
        IList<CmdsTaskItem> ts = new List<CmdsTaskItem>();
        var ti = new CmdsTaskItem(row.GetGw().GetSinInt(), "");
        ts.Add(ti);
        switch (cmd)
        {
            // Update
            case "Read":
                ti.Typ = "ReadGear";
                // Read only needs the target address; the helper methods in the other cases add
                // the actual command list.
                ti.GearSa = row.Sa;
                row.ActivateTaskCmds(ts);
                break;
            // Write
            case "Write":
                ti.Typ = "WriteAndReadGear";
                RowHelper.AddWriteCmds(ti, row);
                // Both the plain and the Tc write helpers are applied to the same task item, so a
                // single task carries all the write commands.
                RowHelper.AddWriteCmdsTc(ti, row);
                ti.GearSa = row.Sa;
                row.ActivateTaskCmds(ts);
                break;
            // Reset Gear
            case "Reset":
                ti.Typ = "ResetAndReadGear";
                FactoryDaliCmd.AddCmdsResetGear(row.Sa, ti);
                ti.GearSa = row.Sa;
                row.ActivateTaskCmds(ts);
                break;
            // Change Address
            case "ChangeSa":
                // Both the current and the new address must lie in 0..63 and differ, which also
                // covers SetSa still equal to Sa right after SetData.
                if (row.Sa < 0 || row.Sa > 63 || row.SetSa < 0 || row.SetSa > 63 || row.Sa == row.SetSa)
                    break;
                // Looks up the first project row that shares this row's current address; without
                // one nothing is sent, and after the reset its link status is refreshed.
                var death = row.Vm.ProjectRows.FirstOrDefault(o => o.Sa == row.Sa);
                if (death == null)
                    break;
                FactoryDaliCmd.AddCmdsGearChangeSa(row.Sa, row.SetSa, ti);
                // GearSa captures the old address before Reset sets Sa to -1, so the task still
                // targets the gear at its previous address.
                ti.GearSa = row.Sa;
                ti.GearSaNew = row.SetSa;
                ti.Typ = "ChangeGearSa";
                row.Reset();
                death.UpdateLinkStatus();
                row.ActivateTaskCmds(ts);
                break;
            // Delete Gear
            case "DeleteSa":
                if (row.Sa < 0 || row.Sa > 63)
                    break;
                var delete = row.Vm.ProjectRows.FirstOrDefault(o => o.Sa == row.Sa);
                if (delete == null)
                    break;
                // Reuses the change-address command with 255 as the new address, a value outside
                // the 0..63 range that ChangeSa accepts.
                FactoryDaliCmd.AddCmdsGearChangeSa(row.Sa, 255, ti);
                ti.GearSa = row.Sa;
                ti.GearSaNew = 255;
                ti.Typ = "DeleteGear";
                row.Reset();
                delete.UpdateLinkStatus();
                row.ActivateTaskCmds(ts);
                break;
            // Undo
            case "Undo":
                // Undo already ends with UpdateVisibility; the extra calls refresh visibility
                // again and then the owning view model's group state.
                row.Undo();
                row.UpdateVisibility();
                row.UpdateGroupState();
                break;
        }
    }
    /// <summary>
    /// Returns the live record, not a copy, so it reflects whatever Save last wrote into it.
    /// </summary>
    public RecordGearBase GetOrigianl() => Rec;
    public void UpdateGroupState() => Vm.UpdateGroupState();
    public FENTATIA.Model.Core.Modules.IModule GetGw() => Vm.GetGw();
    public void ActivateTaskCmds(IList<CmdsTaskItem> taskToDo) => Vm.ActivateTaskCmds(taskToDo);
    public string ChangedTxt => Keys.Dali2.Msg.ChangedGear;
    /// <summary>
    /// LoadImage is called again on every read of these two image properties.
    /// </summary>
    public ImageSource ChangedImage => ObjManager.LoadImage("ModuleManager/Dali/Modified.svg");
    public ImageSource SendImage => ObjManager.LoadImage("Command/SendToController.svg");

    /// <summary>
    /// Resolves the singleton on each access instead of caching it in a field.
    /// </summary>
    private IObjectTypeManager ObjManager => ObjectTypeManager.Instance;
}
