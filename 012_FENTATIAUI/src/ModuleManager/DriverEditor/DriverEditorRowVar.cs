/*
 * Represents one Modbus driver variable as an editable row of the driver editor tree, holding a
 * working copy of the variable's settings as change-notifying properties. The constructor links
 * the row to its parent row, stores the source DriverVar and lets
 * DriverEditorRowVarHelper.InitRowVar fill the properties. It then listens on the bit, state and
 * rule lists so that edits inside them are reported as changes of the list property. Setters raise
 * a change only when the value differs, and CheckForDriverChanges decides which of those property
 * names count as an edit of the driver. SaveRow writes the working copy back into the stored
 * DriverVar, GetNewUpdateVariable writes it into a shallow copy and returns that, and
 * OnGetPanelRow supplies the reused panel that shows the row.
 */
using System.Collections.Specialized;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using DevExpress.Xpf.LayoutControl;
using FENTATIA.Model;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.BitEditor;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.RuleEditor;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.StateEditor;

namespace FENTATIA.UI.ModuleManager.DriverEditor;

/// <summary>
/// Name, VarName, RegFunction, RegDataFormat, RegAdd, NodeId, ParentId, NodeType and PanelRow are
/// not declared here and come from DriverEditorRowBase or its ancestors.
/// </summary>
public class DriverEditorRowVar : DriverEditorRowBase
{
    #region Fields

    private DriverInfo? _DriverInfo;
    private DriverVar _VarItemOriginal;
    /// <summary>
    /// Parent row given to the constructor; ParentDriverGroup reads it and only resolves a group
    /// when it is a group row or a group-control row.
    /// </summary>
    private readonly DriverEditorRowBase _RowPar;
    private bool _Control;
    private bool _TwinMode;
    private int _TwinGroup;
    private string _TwinVar;
    private string _DefaultNameTagVarName;
    private string _DefaultNameTagVarType;
    private string _DefaultNameTagVarIndex;
    private bool _WriteEnable;
    private bool _IsStateMode;
    private ObservableCollection<StateRow> _StateLabelList;
    private bool _IsBitMode;
    private ObservableCollection<BitRow> _BitList;
    /// <summary>
    /// Held as an int and cast to SwapTypeBit when written to the variable.
    /// </summary>
    private int _Swap;
    /// <summary>
    /// Constant scaling terms; SaveRow and GetNewUpdateVariable write them to Formula, while the
    /// string fields below with the same suffixes go to FormulaVar.
    /// </summary>
    private decimal _Offset1;
    private decimal _Offset2;
    private decimal _Multiplier1;
    private decimal _Multiplier2;
    private decimal _Divisor1;
    private decimal _Divisor2;
    private decimal _Exponent;
    private string _VarOffset1;
    private string _VarOffset2;
    private string _VarMultiplier1;
    private string _VarMultiplier2;
    private string _VarDivisor1;
    private string _VarDivisor2;
    private string _VarExponent;
    /// <summary>
    /// Nullable limits; a null here is written as null into the variable's Limits rather than
    /// replaced by a number.
    /// </summary>
    private decimal? _Overflow;
    private decimal? _Underflow;
    private decimal? _MaxValue;
    private decimal? _MinValue;
    private decimal? _ErrValue;
    private decimal? _Rollover;
    private int _stringLenght;
    private ObservableCollection<RuleRow>? _RuleList;

    #endregion

    #region Constructor

    public DriverEditorRowVar(DriverInfo drvInfo, DriverVar var, DriverEditorRowBase rowBasePar, int index, DriverEditorViewModel vm)
        : base(vm)
    {
        _RowPar = rowBasePar;
        NodeType = RowEnum.Variable;
        // ParentId comes from the parent's NodeId and NodeId from the given index, which places
        // this row under its parent in the tree.
        ParentId = rowBasePar.NodeId;
        NodeId = index;
        VarItemOriginal = var;
        VarVisibility = Visibility.Visible;
        // Control is derived from the source variable's family at construction; later edits to the
        // property do not change VarFamily.
        Control = var.VarFamily == VariableFamilyEnum.Control;
        DriverInfo = drvInfo;
        // Fills the working properties, including the three lists, from the source variable; it
        // must run before the subscriptions below because they attach to whichever list instances
        // exist after it.
        DriverEditorRowVarHelper.InitRowVar(var, this);
        // Removing the handler before adding it keeps one subscription per list, so one list
        // change raises one notification. Replacing a list later through its setter does not move
        // the handler to the new collection.
        BitList.CollectionChanged -= BitList_CollectionChanged;
        BitList.CollectionChanged += BitList_CollectionChanged;
        StateLabelList.CollectionChanged -= StateLabelList_CollectionChanged;
        StateLabelList.CollectionChanged += StateLabelList_CollectionChanged;
        RuleList.CollectionChanged -= RulelList_CollectionChanged;
        RuleList.CollectionChanged += RulelList_CollectionChanged;
    }

    /// <summary>
    /// Runs only when the row is collected; the null checks cover lists that were never set.
    /// </summary>
    ~DriverEditorRowVar()
    {
        if (BitList != null)
        {
            BitList.CollectionChanged -= BitList_CollectionChanged;
        }

        if (StateLabelList != null)
        {
            StateLabelList.CollectionChanged -= StateLabelList_CollectionChanged;
        }

        if (RuleList != null)
        {
            RuleList.CollectionChanged -= RulelList_CollectionChanged;
        }
    }

    #endregion

    #region Methods
    internal bool IsDefaultName(string name)
    {
        // String == compares ordinally, so "Temp" and "temp" are different names.
        return Name == name;
    }

    internal string GetDefaultNameByModbusFunction(MODBUS_READ_FN regFunction)
    {
        // Reads VarName but changes no state, so a caller can ask what the default name would be
        // under another Modbus function before switching to it.
        return ObjectTypeManager.Instance.GetDefaultVarName(VarName, regFunction);
    }

    internal void SetDefaultName()
    {
        // RegFunction is stored as an int and cast to MODBUS_READ_FN; the Name setter raises the
        // change notification.
        Name = ObjectTypeManager.Instance.GetDefaultVarName(VarName, (MODBUS_READ_FN)RegFunction);
    }

    internal void SetDefaultTags()
    {
        // The tuple's items map in order to the tag's name, type and index; each property setter
        // notifies, and CheckForDriverChanges counts all three as driver edits.
        var defaultTags = ObjectTypeManager.Instance.GetDefaultVarTags(VarName, (MODBUS_READ_FN)RegFunction);
        DefaultNameTagVarName = defaultTags.Item1;
        DefaultNameTagVarType = defaultTags.Item2;
        DefaultNameTagVarIndex = defaultTags.Item3;
    }
    #endregion

    #region Properties

    public DriverInfo? DriverInfo
    {
        get => _DriverInfo;
        set
        {
            // Setters return early on an equal value, so assigning the current value raises no
            // notification.
            if (Equals(_DriverInfo, value))
                return;
            _DriverInfo = value;




            OnPropertyChanged(nameof(DriverInfo));
        }
    }

    public DriverVar VarItemOriginal
    {
        get => _VarItemOriginal;
        set
        {
            if (Equals(_VarItemOriginal, value))
                return;
            _VarItemOriginal = value;




            OnPropertyChanged(nameof(VarItemOriginal));
        }
    }

    /// <summary>
    /// Computed on each read and never notified, so bindings do not see it change if the parent's
    /// group changes.
    /// </summary>
    public DriverGroup? ParentDriverGroup
    {
        get
        {
            // A plain group row owns the group directly.
            if (_RowPar is DriverEditorRowGroup rowGroup)
                return rowGroup.GroupItem;
            // A group-control row is itself nested under a group row, so the group is taken from
            // that row's parent; any other parent yields null.
            return _RowPar is DriverEditorRowGroupControl rowGroupControl ? rowGroupControl.RowBasePar.GroupItem : null;
        }
    }

    public bool Control
    {
        get => _Control;
        set
        {
            if (_Control == value)
                return;
            _Control = value;




            OnPropertyChanged(nameof(Control));
        }
    }

    public bool TwinMode
    {
        get => _TwinMode;
        set
        {
            if (_TwinMode == value)
                return;
            _TwinMode = value;




            OnPropertyChanged(nameof(TwinMode));
        }
    }

    public int TwinGroup
    {
        get => _TwinGroup;
        set
        {
            if (_TwinGroup == value)
                return;
            _TwinGroup = value;




            OnPropertyChanged(nameof(TwinGroup));
        }
    }

    public string TwinVar
    {
        get => _TwinVar;
        set
        {
            // Ordinal comparison: "A1" and "a1" differ, and null and "" also differ and trigger a
            // notification.
            if (string.Equals(_TwinVar, value, StringComparison.Ordinal))
                return;
            _TwinVar = value;




            OnPropertyChanged(nameof(TwinVar));
        }
    }

    public string DefaultNameTagVarName
    {
        get => _DefaultNameTagVarName;
        set
        {
            // String == is ordinal, matching the TwinVar setter.
            if (_DefaultNameTagVarName == value)
                return;
            _DefaultNameTagVarName = value;
            OnPropertyChanged(nameof(DefaultNameTagVarName));
        }
    }

    public string DefaultNameTagVarType
    {
        get => _DefaultNameTagVarType;
        set
        {
            if (_DefaultNameTagVarType == value)
                return;
            _DefaultNameTagVarType = value;
            OnPropertyChanged(nameof(DefaultNameTagVarType));
        }
    }

    public string DefaultNameTagVarIndex
    {
        get => _DefaultNameTagVarIndex;
        set
        {
            if (_DefaultNameTagVarIndex == value)
                return;
            _DefaultNameTagVarIndex = value;
            OnPropertyChanged(nameof(DefaultNameTagVarIndex));
        }
    }

    public bool WriteEnable
    {
        get => _WriteEnable;
        set
        {
            if (_WriteEnable == value)
                return;
            _WriteEnable = value;




            OnPropertyChanged(nameof(WriteEnable));
        }
    }

    public bool IsStateMode
    {
        get => _IsStateMode;
        set
        {
            if (_IsStateMode == value)
                return;
            _IsStateMode = value;





            OnPropertyChanged(nameof(IsStateMode));
        }
    }

    public ObservableCollection<StateRow> StateLabelList
    {
        get => _StateLabelList;
        set
        {
            // ObservableCollection compares by reference, so a new collection with the same items
            // still counts as a change and notifies.
            if (Equals(_StateLabelList, value))
                return;
            _StateLabelList = value;




            OnPropertyChanged(nameof(StateLabelList));
        }
    }

    public bool IsBitMode
    {
        get => _IsBitMode;
        set
        {
            if (_IsBitMode == value)
                return;
            _IsBitMode = value;





            OnPropertyChanged(nameof(IsBitMode));
        }
    }

    public ObservableCollection<BitRow> BitList
    {
        get => _BitList;
        set
        {
            if (Equals(_BitList, value))
                return;
            _BitList = value;




            OnPropertyChanged(nameof(BitList));
        }
    }

    public int Swap
    {
        get => _Swap;
        set
        {
            if (_Swap == value)
                return;
            _Swap = value;





            OnPropertyChanged(nameof(Swap));
        }
    }

    public decimal Offset1
    {
        get => _Offset1;
        set
        {
            // decimal.Equals compares by value, so changing 1.0m to 1.00m raises nothing even
            // though the scale differs.
            if (decimal.Equals(_Offset1, value))
                return;
            _Offset1 = value;




            OnPropertyChanged(nameof(Offset1));
        }
    }

    public decimal Offset2
    {
        get => _Offset2;
        set
        {
            if (decimal.Equals(_Offset2, value))
                return;
            _Offset2 = value;




            OnPropertyChanged(nameof(Offset2));
        }
    }

    public decimal Multiplier1
    {
        get => _Multiplier1;
        set
        {
            if (decimal.Equals(_Multiplier1, value))
                return;
            _Multiplier1 = value;




            OnPropertyChanged(nameof(Multiplier1));
        }
    }

    public decimal Multiplier2
    {
        get => _Multiplier2;
        set
        {
            if (decimal.Equals(_Multiplier2, value))
                return;
            _Multiplier2 = value;




            OnPropertyChanged(nameof(Multiplier2));
        }
    }

    public decimal Divisor1
    {
        get => _Divisor1;
        set
        {
            if (decimal.Equals(_Divisor1, value))
                return;
            _Divisor1 = value;




            OnPropertyChanged(nameof(Divisor1));
        }
    }

    public decimal Divisor2
    {
        get => _Divisor2;
        set
        {
            if (decimal.Equals(_Divisor2, value))
                return;
            _Divisor2 = value;




            OnPropertyChanged(nameof(Divisor2));
        }
    }

    public decimal Exponent
    {
        get => _Exponent;
        set
        {
            if (decimal.Equals(_Exponent, value))
                return;
            _Exponent = value;




            OnPropertyChanged(nameof(Exponent));
        }
    }

    public string VarOffset1
    {
        get => _VarOffset1;
        set
        {
            if (string.Equals(_VarOffset1, value, StringComparison.Ordinal))
                return;
            _VarOffset1 = value;




            OnPropertyChanged(nameof(VarOffset1));
        }
    }

    public string VarOffset2
    {
        get => _VarOffset2;
        set
        {
            if (string.Equals(_VarOffset2, value, StringComparison.Ordinal))
                return;
            _VarOffset2 = value;




            OnPropertyChanged(nameof(VarOffset2));
        }
    }

    public string VarMultiplier1
    {
        get => _VarMultiplier1;
        set
        {
            if (string.Equals(_VarMultiplier1, value, StringComparison.Ordinal))
                return;
            _VarMultiplier1 = value;




            OnPropertyChanged(nameof(VarMultiplier1));
        }
    }

    public string VarMultiplier2
    {
        get => _VarMultiplier2;
        set
        {
            if (string.Equals(_VarMultiplier2, value, StringComparison.Ordinal))
                return;
            _VarMultiplier2 = value;




            OnPropertyChanged(nameof(VarMultiplier2));
        }
    }

    public string VarDivisor1
    {
        get => _VarDivisor1;
        set
        {
            if (string.Equals(_VarDivisor1, value, StringComparison.Ordinal))
                return;
            _VarDivisor1 = value;




            OnPropertyChanged(nameof(VarDivisor1));
        }
    }

    public string VarDivisor2
    {
        get => _VarDivisor2;
        set
        {
            if (string.Equals(_VarDivisor2, value, StringComparison.Ordinal))
                return;
            _VarDivisor2 = value;




            OnPropertyChanged(nameof(VarDivisor2));
        }
    }

    public string VarExponent
    {
        get => _VarExponent;
        set
        {
            if (string.Equals(_VarExponent, value, StringComparison.Ordinal))
                return;
            _VarExponent = value;




            OnPropertyChanged(nameof(VarExponent));
        }
    }

    public decimal? Overflow
    {
        get => _Overflow;
        set
        {
            // Nullable.Equals treats two nulls as equal, so null to null is silent, while null to
            // 0 is a change and notifies.
            if (Nullable.Equals(_Overflow, value))
                return;
            _Overflow = value;




            OnPropertyChanged(nameof(Overflow));
        }
    }

    public decimal? Underflow
    {
        get => _Underflow;
        set
        {
            if (Nullable.Equals(_Underflow, value))
                return;
            _Underflow = value;




            OnPropertyChanged(nameof(Underflow));
        }
    }

    public decimal? MaxValue
    {
        get => _MaxValue;
        set
        {
            if (Nullable.Equals(_MaxValue, value))
                return;
            _MaxValue = value;




            OnPropertyChanged(nameof(MaxValue));
        }
    }

    public decimal? MinValue
    {
        get => _MinValue;
        set
        {
            if (Nullable.Equals(_MinValue, value))
                return;
            _MinValue = value;




            OnPropertyChanged(nameof(MinValue));
        }
    }

    public decimal? ErrValue
    {
        get => _ErrValue;
        set
        {
            if (Nullable.Equals(_ErrValue, value))
                return;
            _ErrValue = value;




            OnPropertyChanged(nameof(ErrValue));
        }
    }

    public decimal? Rollover
    {
        get => _Rollover;
        set
        {
            if (Nullable.Equals(_Rollover, value))
                return;
            _Rollover = value;




            OnPropertyChanged(nameof(Rollover));
        }
    }

    public int stringLenght
    {
        get => _stringLenght;
        set
        {
            if (_stringLenght == value)
                return;
            _stringLenght = value;




            OnPropertyChanged(nameof(stringLenght));
        }
    }

    /// <summary>
    /// Nullable; SaveRow and GetNewUpdateVariable treat a null list as no rules and leave the
    /// variable's Rules empty.
    /// </summary>
    public ObservableCollection<RuleRow>? RuleList
    {
        get => _RuleList;
        set
        {
            if (Equals(_RuleList, value))
                return;
            _RuleList = value;




            OnPropertyChanged(nameof(RuleList));
        }
    }


    public VAROPTYPE VariableOperationType
    {
        get => _VariableOperationType;
        set
        {
            if (_VariableOperationType == value)
                return;
            _VariableOperationType = value;




            OnPropertyChanged(nameof(VariableOperationType));
            // The row image is refreshed only after a real change, since equal values return early
            // above.
            DriverEditorRowVarHelper.UpdateImage(this);
        }
    }

    /// <summary>
    /// Assigning this public field directly bypasses the setter, so no notification is raised and
    /// the image is not updated.
    /// </summary>
    public VAROPTYPE _VariableOperationType;

    #endregion Properties

    #region Methods

    protected override IPanelRowUc OnGetPanelRow()
    {
        // The panel is created once per row and reused on later requests.
        if (PanelRow == null)
        {
            PanelRow = new PanelRowVarUc(this);
        }
        // Reloads the panel's view model on every request so it shows the row's current values;
        // the null-forgiving operator relies on GetViewModel returning a model.
        PanelRow.GetViewModel()!.Reload();
        return PanelRow;
    }

    public override void SaveRow()
    {
        // Writes into the stored variable in place. Name is set first because the rules rebuilt
        // below copy VarItemOriginal.Name.
        VarItemOriginal.Name = VarName;
        VarItemOriginal.Label = Name;
        VarItemOriginal.PhaseId = PhaseId;
        // The int-backed row fields are cast to the model's enum types here.
        VarItemOriginal.FuncRForView = (MODBUS_READ_FN)RegFunction;
        VarItemOriginal.VarType = (VARTYPE)RegDataFormat;
        VarItemOriginal.Address = RegAdd;
        VarItemOriginal.SwapComb = (SwapTypeBit)Swap;
        VarItemOriginal.TwinMode = TwinMode;
        VarItemOriginal.TwinGroup = TwinGroup;
        VarItemOriginal.TwinVar = TwinVar;
        VarItemOriginal.Formula.Offset = Offset1;
        VarItemOriginal.Formula.Offset2 = Offset2;
        VarItemOriginal.Formula.Multiplier1 = Multiplier1;
        VarItemOriginal.Formula.Multiplier2 = Multiplier2;
        VarItemOriginal.Formula.Divisor1 = Divisor1;
        VarItemOriginal.Formula.Divisor2 = Divisor2;
        VarItemOriginal.Formula.Exponent = Exponent;
        VarItemOriginal.FormulaVar.Offset = VarOffset1;
        VarItemOriginal.FormulaVar.Offset2 = VarOffset2;
        VarItemOriginal.FormulaVar.Multiplier1 = VarMultiplier1;
        VarItemOriginal.FormulaVar.Multiplier2 = VarMultiplier2;
        VarItemOriginal.FormulaVar.Divisor1 = VarDivisor1;
        VarItemOriginal.FormulaVar.Divisor2 = VarDivisor2;
        VarItemOriginal.FormulaVar.Exponent = VarExponent;
        VarItemOriginal.Limits.Overflow = Overflow;
        VarItemOriginal.Limits.Underflow = Underflow;
        VarItemOriginal.Limits.MaxValue = MaxValue;
        VarItemOriginal.Limits.MinValue = MinValue;
        VarItemOriginal.Limits.ErrValue = ErrValue;
        VarItemOriginal.Limits.Rollover = Rollover;
        // Rules are rebuilt from scratch, one per RuleRow in list order, so rows removed in the
        // editor disappear from the variable.
        VarItemOriginal.Rules.Clear();
        if (RuleList != null)
        {
            foreach (var ruleRow in RuleList)
            {
                // Value2 null becomes 0. PostFormula is 1 when ApplyAfterScaling is true or null
                // and 0 only when it is false.
                var driverVarRules = new DriverVarRules
                {
                    IdDriver = VarItemOriginal.IdDriver,
                    IdDrvGroup = VarItemOriginal.IdDriverGroup,
                    VarName = VarItemOriginal.Name,
                    CfgType = ruleRow.Operator1,
                    CfgType2 = ruleRow.Operator2,
                    Value = ruleRow.Value1,
                    Value2 = ruleRow.Value2 ?? 0,
                    VmucValue = ruleRow.Result,
                    PostFormula = ruleRow.ApplyAfterScaling != false ? 1 : 0
                };
                VarItemOriginal.Rules.Add(driverVarRules);
            }
        }

        VarItemOriginal.DefaultNameTags.VarName = DefaultNameTagVarName;
        VarItemOriginal.DefaultNameTags.VarType = DefaultNameTagVarType;
        VarItemOriginal.DefaultNameTags.VarIndex = DefaultNameTagVarIndex;

        // The operation type is written only for the Input, Control and None families; a variable
        // of any other family keeps the VarOpType it already had.
        if (VarItemOriginal.VarFamily == VariableFamilyEnum.Input ||
            VarItemOriginal.VarFamily == VariableFamilyEnum.Control ||
            VarItemOriginal.VarFamily == VariableFamilyEnum.None)
        {
            VarItemOriginal.VarOpType = VariableOperationType;
        }

        VarItemOriginal.IsStateMode = IsStateMode;
        // Digital warnings are cleared and rebuilt from the state rows, each keeping its key,
        // label and IsDefault flag.
        VarItemOriginal.DigitalWarnings.Clear();
        if (StateLabelList != null)
        {
            foreach (var ruleRow in StateLabelList)
            {
                var driverLabel = new DriverLabel(ruleRow.Key, ruleRow.Label) { IsDefault = ruleRow.IsDefault };
                VarItemOriginal.DigitalWarnings.Add(driverLabel);
            }
        }

        VarItemOriginal.IsBitMode = IsBitMode;
        // The bit list is rebuilt the same way, one DriverBitMode per BitRow in list order.
        VarItemOriginal.BitModeList.Clear();
        if (BitList != null)
        {
            foreach (var bitRow in BitList)
            {
                VarItemOriginal.BitModeList.Add(new DriverBitMode(bitRow.BitPos, bitRow.Name, bitRow.LabelOff, bitRow.LabelOn, bitRow.MakeSignal));
            }
        }
    }

    public override bool IsNewRow()
    {
        // An IdDriver of 0 marks a variable that has no owning driver id yet, which is how the row
        // is treated as new.
        return VarItemOriginal.IdDriver == 0;
    }

    public DriverVar GetNewUpdateVariable()
    {
        // Builds the updated variable on a shallow copy and returns it, while SaveRow writes into
        // VarItemOriginal.
        var item = VarItemOriginal.MakeShallowCopy();
        item.TwinMode = TwinMode;
        item.TwinGroup = TwinGroup;
        item.TwinVar = TwinVar;
        item.Name = VarName;
        item.Label = Name;
        item.PhaseId = PhaseId;
        item.FuncRForView = (MODBUS_READ_FN)RegFunction;
        item.VarType = (VARTYPE)RegDataFormat;
        // Unlike SaveRow, the operation type is written here for every variable family.
        item.VarOpType = VariableOperationType;
        item.Address = RegAdd;
        item.SwapComb = (SwapTypeBit)Swap;
        item.Formula.Offset = Offset1;
        item.Formula.Offset2 = Offset2;
        item.Formula.Multiplier1 = Multiplier1;
        item.Formula.Multiplier2 = Multiplier2;
        item.Formula.Divisor1 = Divisor1;
        item.Formula.Divisor2 = Divisor2;
        item.Formula.Exponent = Exponent;
        item.FormulaVar.Offset = VarOffset1;
        item.FormulaVar.Offset2 = VarOffset2;
        item.FormulaVar.Multiplier1 = VarMultiplier1;
        item.FormulaVar.Multiplier2 = VarMultiplier2;
        item.FormulaVar.Divisor1 = VarDivisor1;
        item.FormulaVar.Divisor2 = VarDivisor2;
        item.FormulaVar.Exponent = VarExponent;
        item.Limits.Overflow = Overflow;
        item.Limits.Underflow = Underflow;
        item.Limits.MaxValue = MaxValue;
        item.Limits.MinValue = MinValue;
        item.Limits.ErrValue = ErrValue;
        item.Limits.Rollover = Rollover;
        // Rules are rebuilt from RuleList; each rule takes item.Name, which was set from VarName
        // above.
        item.Rules.Clear();

        if (RuleList != null)
        {
            foreach (var ruleRow in RuleList)
            {
                var driverVarRules = new DriverVarRules { IdDriver = item.IdDriver, IdDrvGroup = item.IdDriverGroup, VarName = item.Name, CfgType = ruleRow.Operator1, CfgType2 = ruleRow.Operator2, Value = ruleRow.Value1, Value2 = ruleRow.Value2 ?? 0, VmucValue = ruleRow.Result, PostFormula = ruleRow.ApplyAfterScaling != false ? 1 : 0 };
                item.Rules.Add(driverVarRules);
            }
        }
        item.DefaultNameTags.VarName = DefaultNameTagVarName;
        item.DefaultNameTags.VarType = DefaultNameTagVarType;
        item.DefaultNameTags.VarIndex = DefaultNameTagVarIndex;

        item.IsStateMode = IsStateMode;
        item.DigitalWarnings.Clear();
        if (StateLabelList != null)
        {
            foreach (var ruleRow in StateLabelList)
            {
                var key = ruleRow.Key;
                var label = ruleRow.Label;
                _ = ruleRow.IsDefault;
                var driverLabel = new DriverLabel(key, label) { IsDefault = ruleRow.IsDefault };
                item.DigitalWarnings.Add(driverLabel);
            }
        }

        item.IsBitMode = IsBitMode;
        item.BitModeList.Clear();
        if (BitList != null)
        {
            foreach (var bitRow in BitList)
            {
                item.BitModeList.Add(new DriverBitMode(bitRow.BitPos, bitRow.Name, bitRow.LabelOff, bitRow.LabelOn, bitRow.MakeSignal));
            }
        }

        return item;
    }

    protected override bool CheckForDriverChanges(string propertyName)
    {
        // Names listed here count as driver edits; any other name is left to the base class.
        switch (propertyName)
        {
            case nameof(Control):
            case nameof(Offset1):
            case nameof(Offset2):
            case nameof(WriteEnable):
            case nameof(Multiplier1):
            case nameof(Multiplier2):
            case nameof(VarDivisor1):
            case nameof(VarDivisor2):
            case nameof(VarExponent):
            case nameof(Swap):
            case nameof(Divisor1):
            case nameof(Divisor2):
            case nameof(MinValue):
            case nameof(Exponent):
            case nameof(Overflow):
            case nameof(MaxValue):
            case nameof(ErrValue):
            case nameof(Rollover):
            case nameof(RuleList):
            case nameof(TwinMode):
            case nameof(VarOffset1):
            case nameof(VarOffset2):
            case nameof(VarMultiplier1):
            case nameof(VarMultiplier2):
            case nameof(Underflow):
            case nameof(VariableOperationType):
            case nameof(DefaultNameTagVarName):
            case nameof(DefaultNameTagVarType):
            case nameof(DefaultNameTagVarIndex):
                return true;
            // Twin target and group only count while TwinMode is on: with TwinMode false, editing
            // TwinGroup from 1 to 2 returns false.
            case nameof(TwinVar):
            case nameof(TwinGroup):
                return TwinMode;
            case nameof(IsStateMode):
            case nameof(IsBitMode):
                return true;
        }

        // Names not listed, such as BitList, StateLabelList, Name or PhaseId, are classified by
        // the base class.
        return base.CheckForDriverChanges(propertyName);
    }

    /// <summary>
    /// The control container of the variable's group; every variable row gets it.
    /// </summary>
    public void SetRowGroupControl(DriverEditorRowGroupControl rowGroupControl)
    {
        // Only stores the container.
        _RowGroupControl = rowGroupControl;
    }

    // An added, removed or replaced row of a list is an edit of that list.
    private void BitList_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(BitList));
    }

    private void StateLabelList_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(StateLabelList));
    }

    /// <summary>
    /// RuleList is listed in CheckForDriverChanges, so adding or removing a rule row counts as a
    /// driver edit here, while the bit and state list notifications are left to the base class.
    /// </summary>
    private void RulelList_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(RuleList));
    }

    #endregion Methods

    #region Properties (variable tree)

    private DriverEditorRowGroupControl? _RowGroupControl;
    private Visibility _VarVisibility;
    private int _VarFamily;
    private int _PhaseId;

    /// <summary>
    /// The constructor sets it to Visible.
    /// </summary>
    public Visibility VarVisibility
    {
        get => _VarVisibility;
        set
        {
            if (_VarVisibility == value)
                return;
            _VarVisibility = value;
            OnPropertyChanged(nameof(VarVisibility));
        }
    }

    /// <summary>
    /// The variable's VariableFamilyEnum value.
    /// </summary>
    public int VarFamily
    {
        get => _VarFamily;
        set
        {
            if (_VarFamily == value)
                return;
            _VarFamily = value;
            OnPropertyChanged(nameof(VarFamily));
        }
    }

    /// <summary>
    /// SaveRow and GetNewUpdateVariable both write this value to the variable's PhaseId.
    /// </summary>
    public int PhaseId
    {
        get => _PhaseId;
        set
        {
            if (_PhaseId == value)
                return;
            _PhaseId = value;
            OnPropertyChanged(nameof(PhaseId));
        }
    }

    #endregion
}
