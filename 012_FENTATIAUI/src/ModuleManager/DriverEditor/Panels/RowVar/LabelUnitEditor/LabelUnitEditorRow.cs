/*
 * One selectable engineering unit in the label editor list, copied from an EngUnitItem with its
 * Group kept as text. Every change of Checked is reported to the owning view model, which unchecks
 * the other rows when this one becomes checked.
 */
using System;
using FENTATIA.EngUnit;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.LabelUnitEditor;

public class LabelUnitEditorRow : BaseViewModel
{
    /// <summary>
    /// Must not be null, since each change of Checked calls into it.
    /// </summary>
    private readonly LabelUnitEditorViewModel _vm;

    private string _symbol;
    private int _index;
    private string _group;
    private bool _Checked;

    public LabelUnitEditorRow(EngUnitItem item, LabelUnitEditorViewModel vm)
    {
        _vm = vm;
        Index = item.Index;
        Symbol = item.Symbol;
        Group = item.Group.ToString();
    }

    public string Symbol
    {
        get => _symbol;
        set
        {
            if (string.Equals(_symbol, value, StringComparison.Ordinal))
            {
                return;
            }

            _symbol = value;
            OnPropertyChanged(nameof(Symbol));
        }
    }

    /// <summary>
    /// When unchecking the others, the view model tells rows apart by Index, not by reference.
    /// </summary>
    public int Index
    {
        get => _index;
        set
        {
            if (_index == value)
            {
                return;
            }

            _index = value;
            OnPropertyChanged(nameof(Index));
        }
    }

    public string Group
    {
        get => _group;
        set
        {
            if (string.Equals(_group, value, StringComparison.Ordinal))
            {
                return;
            }

            _group = value;
            OnPropertyChanged(nameof(Group));
        }
    }

    public bool Checked
    {
        get => _Checked;
        set
        {
            if (_Checked != value)
            {
                _Checked = value;
                OnPropertyChanged(nameof(Checked));
                // Called after PropertyChanged, so this row already shows as checked when the
                // other rows are cleared.
                _vm.UpdateCheckedVarName(this);
            }
        }
    }
}
