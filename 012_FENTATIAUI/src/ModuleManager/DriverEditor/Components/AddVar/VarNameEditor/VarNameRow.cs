/*
 * Wraps one candidate variable name as a checkable row in the name editor list, built from a
 * DctVarItem with a label looked up from ObjectTypeManager. Checking a row reports its key to the
 * parent VarNameViewModel, which forwards it to the add-variable selection. Rows already used
 * under the current driver row are disabled and shown checked, and while used they are not
 * reported. Setting CheckedGroup cascades the check to every unused row of the same group.
 */
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.AddVar.VarNameEditor;

public class VarNameRow : BaseViewModel
{
    private VarNameViewModel _vm;

    private string _key;

    public string Key
    {
        get => _key;
        set
        {
            if (string.Equals(_key, value)) return;
            _key = value;
            OnPropertyChanged(nameof(Key));
        }
    }

    private string _Name;

    public string Name
    {
        get => _Name;
        set
        {
            if (string.Equals(_Name, value)) return;
            _Name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    private string _keyLabel;

    public string KeyLabel
    {
        get => _keyLabel;
        set
        {
            if (string.Equals(_keyLabel, value)) return;
            _keyLabel = value;
            OnPropertyChanged(nameof(KeyLabel));
        }
    }

    private DctVarEnum _group;

    public DctVarEnum Group
    {
        get => _group;
        set
        {
            if (_group == value) return;
            _group = value;
            OnPropertyChanged(nameof(Group));
        }
    }

    private string _nameGroup;

    public string NameGroup
    {
        get => _nameGroup;
        set
        {
            if (string.Equals(_nameGroup, value)) return;
            _nameGroup = value;
            OnPropertyChanged(nameof(NameGroup));
        }
    }

    private bool _CheckedGroup = false;

    /// <summary>
    /// Setting this pushes the same value into Checked on each row in VarNameList that shares this
    /// Group and is not already used, so each of those changes is reported through the Checked
    /// setter.
    /// </summary>
    public bool CheckedGroup
    {
        get => _CheckedGroup;
        set
        {
            if (_CheckedGroup == value) return;
            _CheckedGroup = value;
            OnPropertyChanged(nameof(CheckedGroup));
            foreach (var item in _vm.VarNameList)
            {
                if ((item.Group != Group) || (item.IsAlreadyUsed)) continue;
                item.Checked = _CheckedGroup;
            }
        }
    }

    private bool _disable;

    public bool Disable
    {
        get => _disable;
        set
        {
            if (_disable == value) return;
            _disable = value;
            // IsEnable is derived from Disable, so its change notification is raised here as well.
            OnPropertyChanged(nameof(IsEnable));
            OnPropertyChanged(nameof(Disable));
        }
    }

    public bool IsEnable => !Disable;

    private bool _InUse = false;

    public bool IsAlreadyUsed
    {
        get => _InUse;
        set
        {
            if (_InUse == value) return;
            _InUse = value;
            // _InUse is updated first, so marking a row used sets Checked without adding its key
            // to the selection. Clearing the flag unchecks the row and reports that removal.
            if (_InUse)
            {
                Disable = true;
                Checked = true;
            }
            else
            {
                Disable = false;
                Checked = false;
            }

            OnPropertyChanged(nameof(IsAlreadyUsed));
        }
    }

    private bool _Checked = false;

    public bool Checked
    {
        get => _Checked;
        set
        {
            if (_Checked == value) return;
            _Checked = value;
            OnPropertyChanged(nameof(Checked));

            // Used rows are shown checked but must not enter the selection dictionary.
            if (IsAlreadyUsed) return;
            _vm.UpdateCheckedVarNameList(this, _Checked);
        }
    }

    public VarNameRow(DctVarItem item, VarNameViewModel vm)
    {
        _vm = vm;
        Key = item.Key;
        Name = item.Name;
        Group = item.Group;
        NameGroup = item.NameGroup;
        // KeyLabel is the default variable name that ObjectTypeManager derives from this key and
        // its base function.
        var fn = ObjectTypeManager.Instance.GetVarNameBaseFunction(Key);
        KeyLabel = ObjectTypeManager.Instance.GetDefaultVarName(Key, fn);
    }
}
