/*
 * Supplies the Modbus read function codes that a dropdown may offer for one variable, choosing
 * among three fixed code-to-description tables by the prefix of the variable name. Setting VarName
 * swaps ModbusFunReadList to the digital, analog or full table. If the selected FunctionInt is not
 * a key of the new table, the selection moves to that table's first entry. The tables are static,
 * and those same instances are handed out, so any edit made through ModbusFunReadList would show
 * in every editor.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Extensions;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.Controls;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.FunctionEditor;

/// <summary>
/// client side view model for the <see cref="FunctionEditorUc" />
/// specifically for selection of the read (and possibly write) function codes
/// based on whether analog or digital variable
/// </summary>
public class FunctionEditorViewModel : BaseViewModel
{
    /// <summary>
    /// Keys are the enum members cast to int, which is the form FunctionInt holds, and the values
    /// come from GetDescription on each member.
    /// </summary>
    private static readonly Dictionary<int, string> _DigitalModbusFunctions = new Dictionary<int, string>
    {
        { (int)MODBUS_READ_FN.READ_COILS, MODBUS_READ_FN.READ_COILS.GetDescription() },
        { (int)MODBUS_READ_FN.READ_EXCEPTION, MODBUS_READ_FN.READ_EXCEPTION.GetDescription() },
        { (int)MODBUS_READ_FN.DIAGNOSTICS, MODBUS_READ_FN.DIAGNOSTICS.GetDescription() },
        { (int)MODBUS_READ_FN.READ_DISCRETE_INPUTS, MODBUS_READ_FN.READ_DISCRETE_INPUTS.GetDescription() }
    };

    private static readonly Dictionary<int, string> _AnalogModbusFunctions = new Dictionary<int, string>
    {
        { (int)MODBUS_READ_FN.READ_HOLDING_REGISTERS, MODBUS_READ_FN.READ_HOLDING_REGISTERS.GetDescription() },
        { (int)MODBUS_READ_FN.READ_WR_HOLDING_REGISTERS, MODBUS_READ_FN.READ_WR_HOLDING_REGISTERS.GetDescription() },
        { (int)MODBUS_READ_FN.READ_FIFO_QUEUE, MODBUS_READ_FN.READ_FIFO_QUEUE.GetDescription() },
        { (int)MODBUS_READ_FN.READ_INPUT_REGISTERS, MODBUS_READ_FN.READ_INPUT_REGISTERS.GetDescription() }
    };

    /// <summary>
    /// Special dictionary that has all the read function codes, so can be rendered in the xaml
    /// but when a varname is supplied, then only the compliant read function codes are supplied.
    /// E.g. Digital variable varname is supplied, only the digital read fn's are sent to the binding element
    /// ergo resulting in the dropdown list only having digital codes, or vice versa for analog
    /// </summary>
    private static readonly Dictionary<int, string> _AllModbusFunctions = new Dictionary<int, string>
    {
        { (int)MODBUS_READ_FN.READ_COILS, MODBUS_READ_FN.READ_COILS.GetDescription() },
        { (int)MODBUS_READ_FN.READ_EXCEPTION, MODBUS_READ_FN.READ_EXCEPTION.GetDescription() },
        { (int)MODBUS_READ_FN.DIAGNOSTICS, MODBUS_READ_FN.DIAGNOSTICS.GetDescription() },
        { (int)MODBUS_READ_FN.READ_DISCRETE_INPUTS, MODBUS_READ_FN.READ_DISCRETE_INPUTS.GetDescription() },
        { (int)MODBUS_READ_FN.READ_HOLDING_REGISTERS, MODBUS_READ_FN.READ_HOLDING_REGISTERS.GetDescription() },
        { (int)MODBUS_READ_FN.READ_WR_HOLDING_REGISTERS, MODBUS_READ_FN.READ_WR_HOLDING_REGISTERS.GetDescription() },
        { (int)MODBUS_READ_FN.READ_FIFO_QUEUE, MODBUS_READ_FN.READ_FIFO_QUEUE.GetDescription() },
        { (int)MODBUS_READ_FN.READ_INPUT_REGISTERS, MODBUS_READ_FN.READ_INPUT_REGISTERS.GetDescription() }
    };

    private static WorkSpace WorkSpace => WorkSpace.Instance;

    private IDictionary<int, string> _modbusFunReadList;
    private int _FunctionInt = 3;
    private string _VarName = string.Empty;

    public FunctionEditorViewModel()
    {
        // Leaves ModbusFunReadList non-null from the start, which the FunctionInt setter and
        // LoadModbusFunctionByVarName both dereference.
        LoadAllModbusFunction();
    }

    public int FunctionInt
    {
        get => _FunctionInt;
        set
        {
            if (_FunctionInt != value)
            {
                if (!ModbusFunReadList.ContainsKey(FunctionInt))
                {
                    _FunctionInt = 3;
                    OnPropertyChanged(nameof(FunctionInt));
                }

                // The new value is stored even when it is not a key of the current table; only a
                // VarName change moves the selection onto a key of the table.
                _FunctionInt = value;
                OnPropertyChanged(nameof(FunctionInt));
            }
        }
    }

    public string VarName
    {
        get => _VarName;
        set
        {
            if (_VarName != value)
            {
                _VarName = value;
                OnPropertyChanged(nameof(VarName));
                // The reload happens after the change is raised, so bound controls see the new
                // name first, then the new list and, when needed, the new FunctionInt.
                LoadModbusFunctionByVarName(_VarName);
            }
        }
    }

    /// <summary>
    /// Null, empty and unrecognised names give the full table, "digitvar" the digital one and
    /// "multivar" the analog one. For example, "digitvar12" with a FunctionInt found only in the
    /// analog table switches to the digital table and sets FunctionInt to the first key that table
    /// enumerates.
    /// </summary>
    private void LoadModbusFunctionByVarName(string varName)
    {
        if (string.IsNullOrEmpty(varName))
        {
            LoadAllModbusFunction();
        }
        else if (varName.StartsWith("digitvar"))
        {
            LoadDigitalModbusFunction();
        }
        else if (varName.StartsWith("multivar"))
        {
            LoadAnalogModbusFunction();
        }
        else
        {
            LoadAllModbusFunction();
        }

        // This check runs for every table choice, so returning to the full table keeps any
        // selection that is already one of its codes.
        if (!ModbusFunReadList.ContainsKey(FunctionInt))
        {
            FunctionInt = ModbusFunReadList.First().Key;
        }
    }

    private void LoadDigitalModbusFunction()
    {
        ModbusFunReadList = _DigitalModbusFunctions;
    }

    private void LoadAnalogModbusFunction()
    {
        ModbusFunReadList = _AnalogModbusFunctions;
    }

    private void LoadAllModbusFunction()
    {
        ModbusFunReadList = _AllModbusFunctions;
    }

    public IDictionary<int, string> ModbusFunReadList
    {
        get => _modbusFunReadList;
        set
        {
            // Dictionary does not override Equals, so this is a reference check, and choosing the
            // table already shown raises no change.
            if (Equals(_modbusFunReadList, value))
            {
                return;
            }

            _modbusFunReadList = value;
            OnPropertyChanged(nameof(ModbusFunReadList));
        }
    }
}
