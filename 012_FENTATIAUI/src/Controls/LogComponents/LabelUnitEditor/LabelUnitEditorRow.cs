/*
 * Presents one engineering unit from the EngUnit catalogue as a checkable row in the label-unit
 * editor. Index, Symbol and Group are copied from the item at construction, with Group stored as
 * text. Changing Checked calls back into the owning editor, which keeps at most one row checked
 * and tracks the current label.
 */
using FENTATIA.EngUnit;

namespace FENTATIA.UI.Controls.LogComponents.LabelUnitEditor;

public class LabelUnitEditorRow : BaseViewModel
{
    private readonly LabelUnitEditorViewModel _vm;

    public LabelUnitEditorRow(EngUnitItem item, LabelUnitEditorViewModel vm)
    {
        _vm = vm;
        Index = item.Index;
        Symbol = item.Symbol;
        // Group is stored as its ToString() text, so later changes to the item are not reflected.
        Group = item.Group.ToString();
    }

    #region Symbol Property

    private string symbol;

    public string Symbol
    {
        get
        {
            return this.symbol;
        }
        set
        {
            if (this.symbol == value)
            {
                return;
            }

            this.symbol = value;
            OnPropertyChanged("Symbol");
        }
    }

    #endregion Symbol Property

    #region Index Property

    private int index;

    public int Index
    {
        get
        {
            return this.index;
        }
        set
        {
            if (this.index == value)
            {
                return;
            }

            this.index = value;
            OnPropertyChanged("Index");
        }
    }

    #endregion Index Property

    #region Group Property

    private string group;

    public string Group
    {
        get
        {
            return this.group;
        }
        set
        {
            if (this.group == value)
            {
                return;
            }

            this.group = value;
            OnPropertyChanged("Group");
        }
    }

    #endregion Group Property

    #region Checked Property

    private bool _Checked;

    public bool Checked
    {
        get
        {
            return this._Checked;
        }
        set
        {
            if (this._Checked != value)
            {
                this._Checked = value;
                OnPropertyChanged("Checked");
                // Runs after the change notification; when the row becomes checked, the editor
                // unchecks the others, and those unchecks return here while the editor's
                // _disableUpdate guard is set.
                _vm.UpdateCheckedVarName(this);
            }
        }
    }

    #endregion Checked Property
}
