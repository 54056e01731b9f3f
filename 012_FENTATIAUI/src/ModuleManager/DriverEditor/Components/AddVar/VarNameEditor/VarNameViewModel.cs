/*
 * Holds the candidate variable names shown in the add-variable flyout and links them to
 * AddVarViewModel. Once a VarNameContent is assigned to StateContent, this view model registers
 * with it, so AddVarViewModel reloads reach LoadVarNameList. That method rebuilds the rows for a
 * control or a system panel and marks names already used under the current driver row. Row check
 * changes arrive in UpdateCheckedVarNameList and are passed on to the parent together with a phase
 * id.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.AddVar.VarNameEditor;

public class VarNameViewModel : BaseViewModel
{
    #region Properties

    private AsyncObservableCollection<VarNameRow> _varNameList;

    public AsyncObservableCollection<VarNameRow> VarNameList
    {
        get => _varNameList;
        set
        {
            if (Equals(_varNameList, value)) return;
            _varNameList = value;
            OnPropertyChanged(nameof(VarNameList));
        }
    }

    private VarNameRow _currentVarName;

    public VarNameRow CurrentVarName
    {
        get => _currentVarName;
        set
        {
            if (Equals(_currentVarName, value)) return;
            _currentVarName = value;
            OnPropertyChanged(nameof(CurrentVarName));
        }
    }

    private string _varName;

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

    private AsyncObservableCollection<VarNameRow> _selectedVarName;

    public AsyncObservableCollection<VarNameRow> SelectedVarNames
    {
        get => _selectedVarName;
        set
        {
            if (Equals(_selectedVarName, value)) return;
            _selectedVarName = value;
            OnPropertyChanged(nameof(SelectedVarNames));
        }
    }

    private AddVarViewModel _Vm;

    private VarNameContent _StateContent;

    public VarNameContent StateContent
    {
        get => _StateContent;
        set
        {
            // Null and repeated assignments are ignored, so the view binding and this setter
            // cannot echo each other endlessly. A new content gets this view model registered with
            // it and supplies the parent AddVarViewModel. Its VarLabel is then copied into VarName
            // and the button is shown.
            if (_StateContent != value && value != null)
            {
                _StateContent = value;
                OnPropertyChanged(nameof(StateContent));
                _StateContent.SetViewModel(this);
                _Vm = StateContent.Vm;

                if (_Vm != null)
                {
                    VarName = _Vm.VarLabel;
                    ButtonVisibility = Visibility.Visible;
                }
            }
        }
    }

    /// <summary>
    /// Converts the row's group to a phase id with DctVarHelper, then adds or removes the key in
    /// the parent's SelectedVarName. Rows already used are skipped.
    /// </summary>
    internal void UpdateCheckedVarNameList(VarNameRow row, bool isChecked)
    {
        if (!row.IsAlreadyUsed)
        {
            var phaseId = DctVarHelper.GetDctVarPhaseId(row.Group);
            _Vm.SetVarNameList(row.Key, phaseId, isChecked);
            return;
        }
    }

    private Visibility _buttonVisibility;

    public Visibility ButtonVisibility
    {
        get => _buttonVisibility;
        set
        {
            if (_buttonVisibility == value) return;
            _buttonVisibility = value;
            OnPropertyChanged(nameof(ButtonVisibility));
        }
    }

    private PanelCommand _addVarButtonCommand;

    public PanelCommand PanelCmd
    {
        get => _addVarButtonCommand;
        set
        {
            if (Equals(_addVarButtonCommand, value)) return;
            _addVarButtonCommand = value;
            OnPropertyChanged(nameof(PanelCmd));
        }
    }

    private bool _showPanel;

    public bool ShowPanel
    {
        get => _showPanel;
        set
        {
            if (_showPanel == value) return;
            _showPanel = value;
            OnPropertyChanged(nameof(ShowPanel));
        }
    }

    #endregion

    public VarNameViewModel()
    {
        PanelCmd = new PanelCommand(this);
        VarNameList = new AsyncObservableCollection<VarNameRow>();
        VarName = string.Empty;

        // The button stays hidden until a StateContent carrying an AddVarViewModel is assigned.
        ButtonVisibility = Visibility.Hidden;
        DesignerProperties.GetIsInDesignMode(new DependencyObject());
    }

    #region Methods

    public void LoadVarNameList(bool isControlPanel)
    {
        // Notifications are switched off while the list is cleared and refilled, then switched
        // back on, and the bound data is refreshed once.
        VarNameList.IsNotificationEnabled = false;
        if (isControlPanel)
        {
            LoadDctControlVarNames();
        }
        else
        {
            LoadDctSystemVarNames();
        }

        // Runs after loading because it searches the freshly built rows by Key.
        CheckForAreadyUsedVars();
        VarNameList.IsNotificationEnabled = true;
        VarNameList.RefreshBoundData();
        ShowPanel = true;
    }

    private void LoadDctSystemVarNames()
    {
        VarNameList.Clear();
        var list = ObjectTypeManager.Instance.GetDctVarList();

        foreach (var item in list)
        {
            VarNameList.Add(new VarNameRow(item, this));
        }
    }

    private void LoadDctControlVarNames()
    {
        VarNameList.Clear();
        // Generates 99 rows, from key ctrlvar1 labelled Control 1 up to ctrlvar99 labelled Control
        // 99, all in the Control group.
        for (int i = 1; i < 100; i++)
        {
            var item = new DctVarItem($"ctrlvar{i}", DctVarEnum.Control, $"Control {i}");

            VarNameList.Add(new VarNameRow(item, this));
        }
    }

    private void CheckForAreadyUsedVars()
    {
        var varList = _Vm.GetUsedVarname();
        foreach (var varName in varList)
        {
            // Used names with no matching Key in the loaded list are skipped.
            var vnr = VarNameList.FirstOrDefault(o => o.Key == varName);
            if (vnr != null)
            {
                vnr.IsAlreadyUsed = true;
            }
        }
    }

    #endregion
}
