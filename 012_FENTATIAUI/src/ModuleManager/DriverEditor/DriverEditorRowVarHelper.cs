/*
 * Copies a DriverVar model onto a DriverEditorRowVar editor row, refreshes that row from its panel
 * view model, and works out a row's size and tree icon. InitRowVar fills the row from the model.
 * It builds new ObservableCollections for rules, states and bits, which are filled with row
 * objects made from the model's entries. UpdateRowVar later copies only the name, register, twin
 * and default name tag fields from the panel. GetWordLenght reads the row's string length for
 * string types, so that value must have been set first.
 */
using System.Collections.ObjectModel;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.BitEditor;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.RuleEditor;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.StateEditor;

namespace FENTATIA.UI.ModuleManager.DriverEditor;

public static class DriverEditorRowVarHelper
{
    #region Methode

    /// <summary>
    /// A null var or null row leaves the row untouched. Enum members such as VarFamily,
    /// FuncRForView, VarType and SwapComb are stored on the row as their integer values.
    /// </summary>
    public static void InitRowVar(DriverVar var, DriverEditorRowVar row)
    {
        if (var == null || row == null)
            return;

        // Namen
        row.VarName = var.Name;
        // The model's Label goes to row.Name and its Name to row.VarName; UpdateRowVar keeps the
        // same crossing from the panel's Label and Name.
        row.Name = var.Label;

        // Struktur
        row.VarFamily = (int)var.VarFamily;
        row.PhaseId = var.PhaseId;

        // Zwillinge (Twin)
        row.TwinMode = var.TwinMode;
        row.TwinGroup = var.TwinGroup;
        row.TwinVar = var.TwinVar;

        // Register Par.
        row.RegFunction = (int)var.FuncRForView;
        row.RegDataFormat = (int)var.VarType;
        row.VariableOperationType = var.VarOpType;
        row.RegAdd = var.Address;
        row.Swap = (int)var.SwapComb;

        // Formel 1
        row.Offset1 = var.Formula.Offset;
        row.Offset2 = var.Formula.Offset2;
        row.Multiplier1 = var.Formula.Multiplier1;
        row.Multiplier2 = var.Formula.Multiplier2;
        row.Divisor1 = var.Formula.Divisor1;
        row.Divisor2 = var.Formula.Divisor2;
        row.Exponent = var.Formula.Exponent;

        // Formel Variable
        row.VarOffset1 = var.FormulaVar.Offset;
        row.VarOffset2 = var.FormulaVar.Offset2;
        row.VarMultiplier1 = var.FormulaVar.Multiplier1;
        row.VarMultiplier2 = var.FormulaVar.Multiplier2;
        row.VarDivisor1 = var.FormulaVar.Divisor1;
        row.VarDivisor2 = var.FormulaVar.Divisor2;
        row.VarExponent = var.FormulaVar.Exponent;

        // Grenzenwerte 2
        row.Overflow = var.Limits.Overflow;
        row.Underflow = var.Limits.Underflow;
        row.MaxValue = var.Limits.MaxValue;
        row.MinValue = var.Limits.MinValue;
        row.ErrValue = var.Limits.ErrValue;
        row.Rollover = var.Limits.Rollover;

        // Regeln --------------------------------------------
        row.RuleList = new ObservableCollection<RuleRow>();
        if (var.Rules != null && var.Rules.Any())
        {
            foreach (var rule in var.Rules)
            {
                var newRule = new RuleRow()
                {
                    Operator1 = rule.CfgType,
                    Operator2 = rule.CfgType2,
                    Value1 = rule.Value,
                    Value2 = rule.Value2,
                    Result = rule.VmucValue,
                    ApplyAfterScaling = rule.PostFormula == 1,
                };

                row.RuleList.Add(newRule);
            }
        }

        // StandartNamen Tags
        row.DefaultNameTagVarName = var.DefaultNameTags.VarName;
        row.DefaultNameTagVarType = var.DefaultNameTags.VarType;
        row.DefaultNameTagVarIndex = var.DefaultNameTags.VarIndex;

        // Status
        row.IsStateMode = var.IsStateMode;
        row.StateLabelList = new ObservableCollection<StateRow>();
        if (var.DigitalWarnings != null && var.DigitalWarnings.Any())
        {
            foreach (var labelValue in var.DigitalWarnings)
            {
                // Each StateRow receives a reference to the very collection it is being added to.
                row.StateLabelList.Add(new StateRow(labelValue.Value, labelValue.Desc, labelValue.IsDefault, row.StateLabelList));

            }
        }

        // Bits 
        row.IsBitMode = var.IsBitMode;
        row.BitList = new ObservableCollection<BitRow>();
        if (var.BitModeList != null && var.BitModeList.Any())
        {
            foreach (var bit in var.BitModeList)
            {
                row.BitList.Add(new BitRow(bit.Bit, bit.Name, bit.LabelOff, bit.LabelOn, bit.MakeSignal));
            }
        }

        // Strings
        row.stringLenght = var.StringLen;
    }

    /// <summary>
    /// Both arguments are used without a null check. Formula, limits, rules, states, bits and
    /// string length on the row are left as they are.
    /// </summary>
    public static void UpdateRowVar(PanelRowVarViewModel panelRow, DriverEditorRowVar row)
    {
        row.Name = panelRow.Label;
        row.VarName = panelRow.Name;

        row.RegFunction = panelRow.ModbusFunRead;
        row.RegDataFormat = panelRow.RegDataType;
        row.VariableOperationType = panelRow.VariableOperationType;
        row.RegAdd = panelRow.RegAdd;
        row.TwinMode = panelRow.MapTwinMode;
        row.TwinGroup = panelRow.TwinGroup;
        row.TwinVar = panelRow.TwinVar;

        row.DefaultNameTagVarName = panelRow.DefaultNameTagVarName;
        row.DefaultNameTagVarType = panelRow.DefaultNameTagVarType;
        row.DefaultNameTagVarIndex = panelRow.DefaultNameTagVarIndex;
    }

    /// <summary>
    /// Nothing happens if the row or its PanelRow is null.
    /// </summary>
    public static void UpdateDetails(DriverEditorRowBase row)
    {
        if (row != null && row.PanelRow != null)
        {
            row.PanelRow.GetViewModel().UpdateDetails();
        }
    }

    public static bool IsChanged(DriverVar var, DriverEditorRowVar row)
    {
        return false;
    }

    public static void SaveRow(DriverVar var, DriverEditorRowVar row)
    {
    }

    /// <summary>
    /// The type comes from the caller, not from row.RegDataFormat. An integer that is not defined
    /// in VARTYPE gives 0, and so does a defined type with no case below. The row is read only for
    /// STRING and must then be non-null.
    /// </summary>
    public static int GetWordLenght(int type, DriverEditorRowVar row)
    {
        int result = 0;

        if (System.Enum.IsDefined(typeof(VARTYPE), type))
        {
            switch ((VARTYPE)type)
            {
                case VARTYPE.BOOL:
                case VARTYPE.BIT:
                case VARTYPE.INT8:
                case VARTYPE.UINT8:
                case VARTYPE.BCD8:
                    result = 1;
                    break;

                case VARTYPE.INTEL2:
                case VARTYPE.INT16:
                case VARTYPE.UINT16:
                case VARTYPE.BCD16:
                    result = 2;
                    break;

                case VARTYPE.INTEL4:
                case VARTYPE.INT32:
                case VARTYPE.UINT32:
                case VARTYPE.REAL:
                    result = 4;
                    break;

                case VARTYPE.STRING:
                    // Decimal division keeps the half before rounding up: stringLenght 5 gives 2.5
                    // and then 3, 4 gives 2, and 0 gives 0. Integer division would give 2 for 5.
                    result = (int)System.Math.Ceiling(row.stringLenght / 2m);
                    break;

                default:
                    result = 0;
                    break;
            }
        }

        return result;
    }

    /// <summary>
    /// A control row always gets the control icon, and the counter check is skipped for it. Other
    /// rows get the counter icon when DctVarHelper.IsCounter accepts their VarName, else the plain
    /// one.
    /// </summary>
    public static void UpdateImage(DriverEditorRowVar row)
    {
        if (row == null)
            return;

        if (row.Control == true)
        {
            row.ImageItem = ObjectTypeManager.Instance.LoadImage("ModuleManager/Driver/ItemVarCntrl.svg");
        }
        else
        {
            string imageFile = "ModuleManager/Driver/ItemVar.svg";
            if (FENTATIA.Model.ToolBehaviour.Tags.DctVarHelper.IsCounter(row.VarName) == true)
            {
                imageFile = "ModuleManager/Driver/ItemVarCounter.svg";
            }

            row.ImageItem = ObjectTypeManager.Instance.LoadImage(imageFile);
        }
    }

    #endregion
}
