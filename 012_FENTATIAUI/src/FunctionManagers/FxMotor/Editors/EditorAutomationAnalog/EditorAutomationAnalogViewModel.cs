/*
 * Backs the editor for a motor function's analog-input automation: a table of rows, each with a
 * level, delay, automation and action, plus a set of top-level settings. OnLoad resolves the
 * edited function as FnMotorModel, creates the collections and fetches the localized labels.
 * OnReload and OnDefault then fill the editable properties from the model's current or default
 * values. OnPanelCmdExecute adds or deletes rows, MoveRows swaps two of them, and OnCheckData
 * compares every editable value with the model. OnSave writes back only when that comparison finds
 * a difference, rebuilding the model's item list from the rows and, in live mode, pushing the
 * parameter to the controller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar;
using FENTATIA.UI.Common;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.PanelEditors.Link;
using FnMotorModel = FENTATIA.Model.Core.Functions.v2.FnMotor;
using AnalogItem = FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Analog.TableAnalog.AnalogItem;
using ActionMotor = FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionMotor;
using AnalogParameters = FENTATIA.Localization.Keys.Function.Motor.Parameters.AnalogInput;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorAutomationAnalog;

/// <summary>
/// Each row keeps a back-reference to this instance, and the order of rows in AnalogTable is the
/// order saved into the model.
/// </summary>
public class EditorAutomationAnalogViewModel : EditorVm
{
    /// <summary>
    /// Null when the edited function is not a motor function; it is set in OnLoad.
    /// </summary>
    private FnMotorModel _fxModel;
    private AsyncObservableCollection<EditorAutomationAnalogViewModelRow> _analogTable;
    /// <summary>
    /// Delete removes the rows held here; this class only reads the collection.
    /// </summary>
    private ObservableCollection<EditorAutomationAnalogViewModelRow> _selectedRows;
    /// <summary>
    /// Source row for MoveRows.
    /// </summary>
    private EditorAutomationAnalogViewModelRow _currentRow;
    /// <summary>
    /// Level action choices taken from the calendar enum in OnLoad.
    /// </summary>
    private IDictionary<int, string> _cmdList;
    private int _topDelay;
    private int _topDelayMin;
    private int _topDelayMax;
    private string _topDelayTxt;
    private ActionPanelViewModel _topAction;
    private string _topActionTxt;
    /// <summary>
    /// Stays collapsed until the table has at least one row.
    /// </summary>
    private Visibility _topVisibility = Visibility.Collapsed;
    private string _levelTxt;
    private int _topAutomation;
    private string _topAutomationTxt;
    private bool _startUp;
    private string _startUpTxt;

    /// <summary>
    /// All setup happens in OnLoad, not in the constructor.
    /// </summary>
    public EditorAutomationAnalogViewModel(Model.Core.Functions.FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
        : base(fun, fvm, type, functionManagerMode, false)
    {
    }

    public FnMotorModel FxModel
    {
        get { return _fxModel; }
        // Each setter below follows the same pattern. It returns early on an equal value so no
        // change notification is raised, using Equals for objects, == for value types and ordinal
        // comparison for strings.
        set
        {
            if (Equals(_fxModel, value))
                return;
            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    public AsyncObservableCollection<EditorAutomationAnalogViewModelRow> AnalogTable
    {
        get { return _analogTable; }
        set
        {
            if (Equals(_analogTable, value))
                return;
            _analogTable = value;
            OnPropertyChanged(nameof(AnalogTable));
        }
    }

    public ObservableCollection<EditorAutomationAnalogViewModelRow> SelectedRows
    {
        get { return _selectedRows; }
        set
        {
            if (Equals(_selectedRows, value))
                return;
            _selectedRows = value;
            OnPropertyChanged(nameof(SelectedRows));
        }
    }

    public EditorAutomationAnalogViewModelRow CurrentRow
    {
        get { return _currentRow; }
        set
        {
            if (Equals(_currentRow, value))
                return;
            _currentRow = value;
            OnPropertyChanged(nameof(CurrentRow));
        }
    }

    public IDictionary<int, string> CmdList
    {
        get { return _cmdList; }
        set
        {
            if (Equals(_cmdList, value))
                return;
            _cmdList = value;
            OnPropertyChanged(nameof(CmdList));
        }
    }

    public int TopDelay
    {
        get { return _topDelay; }
        set
        {
            if (_topDelay == value)
                return;
            _topDelay = value;
            OnPropertyChanged(nameof(TopDelay));
        }
    }

    public int TopDelayMin
    {
        get { return _topDelayMin; }
        set
        {
            if (_topDelayMin == value)
                return;
            _topDelayMin = value;
            OnPropertyChanged(nameof(TopDelayMin));
        }
    }

    public int TopDelayMax
    {
        get { return _topDelayMax; }
        set
        {
            if (_topDelayMax == value)
                return;
            _topDelayMax = value;
            OnPropertyChanged(nameof(TopDelayMax));
        }
    }

    public string TopDelayTxt
    {
        get { return _topDelayTxt; }
        set
        {
            if (string.Equals(_topDelayTxt, value, StringComparison.Ordinal))
                return;
            _topDelayTxt = value;
            OnPropertyChanged(nameof(TopDelayTxt));
        }
    }

    public ActionPanelViewModel TopAction
    {
        get { return _topAction; }
        set
        {
            if (Equals(_topAction, value))
                return;
            _topAction = value;
            OnPropertyChanged(nameof(TopAction));
        }
    }

    public string TopActionTxt
    {
        get { return _topActionTxt; }
        set
        {
            if (string.Equals(_topActionTxt, value, StringComparison.Ordinal))
                return;
            _topActionTxt = value;
            OnPropertyChanged(nameof(TopActionTxt));
        }
    }

    public Visibility TopVisibility
    {
        get { return _topVisibility; }
        set
        {
            if (_topVisibility == value)
                return;
            _topVisibility = value;
            OnPropertyChanged(nameof(TopVisibility));
        }
    }

    public string LevelTxt
    {
        get { return _levelTxt; }
        set
        {
            if (string.Equals(_levelTxt, value, StringComparison.Ordinal))
                return;
            _levelTxt = value;
            OnPropertyChanged(nameof(LevelTxt));
        }
    }

    public int TopAutomation
    {
        get { return _topAutomation; }
        set
        {
            if (_topAutomation == value)
                return;
            _topAutomation = value;
            OnPropertyChanged(nameof(TopAutomation));
        }
    }

    public string TopAutomationTxt
    {
        get { return _topAutomationTxt; }
        set
        {
            if (string.Equals(_topAutomationTxt, value, StringComparison.Ordinal))
                return;
            _topAutomationTxt = value;
            OnPropertyChanged(nameof(TopAutomationTxt));
        }
    }

    public bool StartUp
    {
        get { return _startUp; }
        set
        {
            if (_startUp == value)
                return;
            _startUp = value;
            OnPropertyChanged(nameof(StartUp));
        }
    }

    public string StartUpTxt
    {
        get { return _startUpTxt; }
        set
        {
            if (string.Equals(_startUpTxt, value, StringComparison.Ordinal))
                return;
            _startUpTxt = value;
            OnPropertyChanged(nameof(StartUpTxt));
        }
    }

    protected override void OnLoad()
    {
        // The collections are created before the type check, so the view has empty lists to bind
        // to even when the function is not a motor function.
        AnalogTable = new AsyncObservableCollection<EditorAutomationAnalogViewModelRow>();
        SelectedRows = new ObservableCollection<EditorAutomationAnalogViewModelRow>();
        CmdList = CalendarEnum.GetCalendarLevelActionList();
        FxModel = FxBase as FnMotorModel;
        // Without a motor model, the labels and the delay limits stay unset.
        if (FxModel == null) return;
        // The level label gets the unit symbol stored under the key EngPer appended to it.
        LevelTxt = AnalogParameters.Level.Localize() + EngUnit.EngUnit.Instance.GetSymbol("EngPer", true);
        // Min and Max bound the top delay input.
        TopDelayMin = FxModel.AnalogControl.TopDelay.Min;
        TopDelayMax = FxModel.AnalogControl.TopDelay.Max;
        TopDelayTxt = FxModel.AnalogControl.TopDelay.GetLabelWithUnit();
        TopActionTxt = FxModel.AnalogControl.TopAction.LocalizationKey.Localize();
        TopAutomationTxt = FxModel.AnalogControl.TopAutomation.LocalizationKey.Localize();
        StartUpTxt = FxModel.AnalogControl.StartUp.LocalizationKey.Localize();
    }
    protected override void OnReload()
    {        
        // Loads the model's current values into the editable properties and rebuilds the rows from
        // the stored table.
        TopDelay = FxModel.AnalogControl.TopDelay.CurrentValue;
        TopAutomation = FxModel.AnalogControl.TopAutomation.CurrentValue;
        // The top action panel is rebuilt from the stored command, which discards any unsaved edit
        // to it.
        TopAction = LinkEditorHelper.LoadCommand(FxModel, FxModel.AnalogControl.TopAction.Cmd);
        // Clearing first keeps rows from doubling when a reload runs more than once.
        AnalogTable.Clear();
        foreach (AnalogItem item in FxModel.AnalogControl.Table.Items)
        {
            AnalogTable.Add(new EditorAutomationAnalogViewModelRow(item, FxModel, this));
        }
        // Recomputed here because the table was just rebuilt.
        TopVisibility = AnalogTable.Any() ? Visibility.Visible : Visibility.Collapsed;
        StartUp = FxModel.AnalogControl.StartUp.CurrentValue;
    }

    protected override void OnDefault()
    {
        // Restores the defaults for the top settings. The table is left empty rather than filled
        // with default rows, and the top action is reloaded from the stored command rather than
        // reset.
        TopDelay = FxModel.AnalogControl.TopDelay.Default;
        TopAutomation = FxModel.AnalogControl.TopAutomation.Default;
        TopAction = LinkEditorHelper.LoadCommand(FxModel, FxModel.AnalogControl.TopAction.Cmd);
        AnalogTable.Clear();
        TopVisibility = AnalogTable.Any() ? Visibility.Visible : Visibility.Collapsed;
        StartUp = FxModel.AnalogControl.StartUp.Default;
    }
    
    /// <summary>
    /// Returns true at the first difference between the editor and the model. It checks top delay,
    /// top automation, start-up and the top action first, then the row count, then each row in
    /// order.
    /// </summary>
    protected override bool OnCheckData()
    {
        if (TopDelay != FxModel.AnalogControl.TopDelay.Value) return true;
        if (TopAutomation != FxModel.AnalogControl.TopAutomation.Value) return true;
        if (StartUp != FxModel.AnalogControl.StartUp.Value) return true;
        if (TopAction.GetModified()) return true;
        // When the model has no item list, the rows are not compared at all.
        if (FxModel.AnalogControl.Table.Items != null)
        {
            // A different count already means a change. After that, rows are matched by position,
            // so swapping two rows counts as a modification.
            if (FxModel.AnalogControl.Table.Items.Count != AnalogTable.Count) return true;
            for (int i = 0; i < FxModel.AnalogControl.Table.Items.Count; i++)
            {
                if (FxModel.AnalogControl.Table.Items[i].Level != AnalogTable[i].Level) return true;
                if (FxModel.AnalogControl.Table.Items[i].Delay != AnalogTable[i].Delay) return true;
                // The action panel reports its own pending edits.
                if (AnalogTable[i].ActionContent.GetModified()) return true;
                if (FxModel.AnalogControl.Table.Items[i].Automation != AnalogTable[i].Automation) return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Nothing is written unless OnCheckData finds a change.
    /// </summary>
    protected override void OnSave()
    {
        if (OnCheckData())
        {
            FxModel.AnalogControl.TopDelay.Value = TopDelay;
            FxModel.AnalogControl.TopAutomation.Value = TopAutomation;
            // A null top action leaves the stored command as it is.
            if (TopAction != null)
            {
                FxModel.AnalogControl.TopAction.SetFromCmd(TopAction.SaveAndGetCommand());
            }
            // The model list is cleared and then rebuilt from the rows in their display order.
            FxModel.AnalogControl.Table.Items.Clear();
            foreach (EditorAutomationAnalogViewModelRow row in AnalogTable)
            {
                // The saved command is cast with as, so an action that is not an ActionMotor is
                // stored as null.
                AnalogItem analogItem = new AnalogItem(row.Level, row.Delay, row.Automation, row.ActionContent.SaveAndGetCommand() as ActionMotor);
                FxModel.AnalogControl.Table.Items.Add(analogItem);
            }
            FxModel.AnalogControl.StartUp.Value = StartUp;
            // In live mode the parameter id is sent so that the controller receives the new
            // values.
            if (IsLive)
            {
                OptManager.SendParameterDataToController(FxModel.AnalogControl.ParameterId.Value);
            }
        }
    }

    /// <summary>
    /// Handles the panel's Add and Delete commands; any other command only refreshes TopVisibility.
    /// </summary>
    protected override void OnPanelCmdExecute(string cmd)
    {
        switch (cmd)
        {
            case "Add":
                // New row levels step up by ten from the highest existing level, capped at 100.
                // Levels 20 and 50 give 60, an empty table gives 10, and a highest level of 95 or
                // 100 gives 100.
                int maxLevel = 0;
                if (AnalogTable.Any())
                {
                    maxLevel = AnalogTable.Max(o => o.Level);
                }
                EditorAutomationAnalogViewModelRow row = new EditorAutomationAnalogViewModelRow(FxModel, maxLevel, this);
                AnalogTable.Add(row);
                break;
            case "Delete":
                // With no selection collection, Delete does nothing.
                if (SelectedRows == null)
                {
                    break;
                }
                // ToList iterates over a snapshot, so removing rows cannot break the loop even if
                // the selection collection changes as rows leave the table.
                foreach (EditorAutomationAnalogViewModelRow step in SelectedRows.ToList())
                {
                    AnalogTable.Remove(step);
                }
                break;
        }
        // Runs after every command, so the top settings hide once the last row is deleted.
        TopVisibility = AnalogTable.Any() ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Swaps CurrentRow with the target row, and does nothing if either of them is null.
    /// </summary>
    public void MoveRows(EditorAutomationAnalogViewModelRow dest)
    {
        SwapSteps(CurrentRow, dest);
    }

    private void SwapSteps(EditorAutomationAnalogViewModelRow src, EditorAutomationAnalogViewModelRow dst)
    {
        if (src == null || dst == null)
        {
            return;
        }
        // The two rows trade places rather than one being inserted before the other. In A, B, C,
        // moving A onto C gives C, B, A; if src and dst are the same row, the table is unchanged.
        int indexSrc = AnalogTable.IndexOf(src);
        int indexDst = AnalogTable.IndexOf(dst);
        EditorAutomationAnalogViewModelRow tmp = AnalogTable[indexDst];
        AnalogTable[indexDst] = AnalogTable[indexSrc];
        AnalogTable[indexSrc] = tmp;
    }
}
