/*
 * Drives the flyout that adds variables under the driver tree row currently selected in
 * DriverEditorViewModel. Opening the panel reloads it for that row. The reload resets the
 * selection and asks the VarNameContent bridge to rebuild the candidate name list in the nested
 * VarNameViewModel. Row check changes come back through SetVarNameList and fill SelectedVarName
 * with key-to-phase pairs. The Add command then hands this object and the captured row to
 * AddNewVar and flags the data as unsaved.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using FENTATIA.UI.ModuleManager.DriverEditor.Components.AddVar.VarNameEditor;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.AddVar;

public class AddVarViewModel : FlyOutBaseViewModel
{
    private readonly DriverEditorViewModel _vm;

    /// <summary>
    /// Row captured by the last Reload. The Add command passes this row on, so it stays the row the
    /// panel was opened for even if the editor's current row changes meanwhile.
    /// </summary>
    protected DriverEditorRowBase ViewModelRow;

    #region Properties

    private string _varLabel = string.Empty;

    public string VarLabel
    {
        get => _varLabel;
        set
        {
            if (string.Equals(_varLabel, value)) return;
            _varLabel = value;
            OnPropertyChanged(nameof(VarLabel));
        }
    }

    private string _varName = string.Empty;

    public string VarName
    {
        get => _varName;
        set
        {
            if (string.Equals(_varName, value)) return;
            _varName = value;
            OnPropertyChanged(nameof(VarName));
        }
    }

    /// <summary>
    /// Maps each checked variable key to its phase id. SetVarNameList changes it in place without
    /// raising a notification for this property, so ThereAreSelectedVars is the flag that reports
    /// changes.
    /// </summary>
    private Dictionary<string, int> _selectedVarName = [];

    public Dictionary<string, int> SelectedVarName
    {
        get => _selectedVarName;
        set
        {
            if (Equals(_selectedVarName, value)) return;
            _selectedVarName = value;
            OnPropertyChanged(nameof(SelectedVarName));
        }
    }

    private bool _thereAreSelectedVars;

    public bool ThereAreSelectedVars
    {
        get => _thereAreSelectedVars;
        set
        {
            if (_thereAreSelectedVars == value) return;
            _thereAreSelectedVars = value;
            OnPropertyChanged(nameof(ThereAreSelectedVars));
        }
    }

    private int _phaseId;

    public int PhaseId
    {
        get => _phaseId;
        set
        {
            if (_phaseId == value) return;
            _phaseId = value;
            OnPropertyChanged(nameof(PhaseId));
        }
    }

    #endregion

    #region Public

    public FENTATIA.Model.ModbusDrivers.ModbusDrivers Drivers => FENTATIA.Model.ModbusDrivers.ModbusDrivers.Instance;

    private VarNameContent _varNameContent;

    public VarNameContent VarNameContent
    {
        get => _varNameContent;
        set
        {
            if (Equals(_varNameContent, value)) return;
            _varNameContent = value;
            OnPropertyChanged(nameof(VarNameContent));
        }
    }

    #endregion

    public AddVarViewModel(DriverEditorViewModel vm)
    {
        _vm = vm;
        Type = "DriverEditorNewVar";
        Name = Keys.DriverEditor.FlyOutAddVariableHeader;
        PanelCmdText = "Add";
        PanelCmdParameter = "NewVar";
    }

    protected override void OnOpenPanel()
    {
        PanelCmdVisibility = Visibility.Visible;
        Reload(_vm.RowBaseCurrent);
    }

    /// <summary>
    /// The cmd argument is not read; each execution adds the selected variables and then marks the
    /// editor data as unsaved.
    /// </summary>
    protected override void OnPanelCmdParameterExecuted(string cmd)
    {
        _vm.AddNewVar(this, ViewModelRow);
        _vm.SetDataNotSaved();
    }

    #region Methods

    public void Reload(DriverEditorRowBase RowBaseCurrent)
    {
        ViewModelRow = RowBaseCurrent;

        // The content object is created once and reused, so the VarNameViewModel that registered
        // with it keeps receiving later reloads.
        if (VarNameContent == null)
        {
            VarNameContent = new VarNameContent(this);
        }

        SelectedVarName.Clear();
        ThereAreSelectedVars = false;

        // A DriverEditorRowGroupControl row gets the generated control variable list; any other
        // row type gets the system variable list.
        var isControlPanel = false;
        if (RowBaseCurrent is DriverEditorRowGroupControl)
        {
            isControlPanel = true;
        }

        VarNameContent.Reload(isControlPanel);
    }

    #endregion

    #region Internal

    /// <summary>
    /// Collects the VarName of each DriverEditorRowVar whose ParentId equals the current row's
    /// NodeId, and returns an empty list when DriverTree is null. VarNameViewModel uses the result
    /// to mark rows as already used.
    /// </summary>
    internal List<string> GetUsedVarname()
    {
        var varNameList = new List<string>();
        if (_vm is { DriverTree: not null })
        {
            foreach (var variable in _vm.DriverTree)
            {
                if (!(variable is DriverEditorRowVar dev)) continue;

                if (dev.ParentId == _vm.RowBaseCurrent.NodeId)
                {
                    varNameList.Add(dev.VarName);
                }
            }
        }

        return varNameList;
    }

    public void SetVarName(string varName, int phaseId)
    {
        VarName = varName;
        PhaseId = phaseId;
    }

    public void SetVarNameList(string varName, int phaseId, bool isChecked)
    {
        // Adding a key that is already present, or removing one that is absent, is ignored, so
        // repeated check events leave at most one entry per key.
        if (isChecked)
        {
            if (!SelectedVarName.ContainsKey(varName))
            {
                SelectedVarName.Add(varName, phaseId);
            }
        }
        else
        {
            if (SelectedVarName.ContainsKey(varName))
            {
                SelectedVarName.Remove(varName);
            }
        }

        ThereAreSelectedVars = SelectedVarName.Count() > 0;
    }

    #endregion
}
