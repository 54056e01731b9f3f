/*
 * Edits one smart-light sequence as a table of delay-and-action rows, plus an enable flag and a
 * target value. The sequence is SequenceA or SequenceB of an FnSmartLight, chosen by the
 * constructor's type. OnLoad picks that sequence, reads its labels and limits, and creates the row
 * list. OnReload, OnDefault, OnCheckData and OnSave then work through that sequence and return
 * early when none was found. Each row wraps its action in an ActionPanelViewModel, which the
 * change check and the save query. Panel commands add, delete, duplicate, copy and paste rows, and
 * the selected and copied rows decide which buttons are visible.
 */
using System;
using System.Windows;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Sequence;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorSequence;

public class EditorSequenceViewModel : EditorVm
{
    public EditorSequenceViewModel(Model.Core.Functions.FnBase fun, FunctionManagerBaseViewModel? fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode)
    {
        // Type selects the sequence in OnLoad: 0 means SequenceA, and any other value means
        // SequenceB.
        Type = type;
    }

    #region Properties

    public Model.Core.Functions.v2.FnSmartLight? FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value))
                return;

            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    public SmartLightViewModel? FunctionSmartLightViewModel
    {
        get => _functionSmartLightViewModel;
        set
        {
            if (Equals(_functionSmartLightViewModel, value))
                return;

            _functionSmartLightViewModel = value;
            OnPropertyChanged(nameof(FunctionSmartLightViewModel));
        }
    }

    #endregion

    protected override void OnLoad()
    {
        // TableList is created only here, so OnReload, OnDefault, OnRefresh, OnSave and the panel
        // commands depend on OnLoad having run first.
        TableList = [];

        // Either cast gives null when the function is not a smart light. A null FxModel leaves
        // _opt null, which makes OnReload, OnDefault, OnCheckData and OnSave return early.
        FunctionSmartLightViewModel = FunctionViewModel as SmartLightViewModel;

        FxModel = FxBase as Model.Core.Functions.v2.FnSmartLight;

        if (FxModel is null)
            return;

        if (Type == 0)
            _opt = FxModel.SequenceA;
        else
            _opt = FxModel.SequenceB;

        // The labels and the Target range are read only here; OnReload refreshes the values but
        // not these texts or limits.
        Title = _opt.LocalizationKey.Localize();

        EnableTargetTxt = _opt.EnableTarget.LocalizationKey.Localize();
        TargetTxt = _opt.Target.GetLabelWithUnit();
        // TargetMin and TargetMax take the Target parameter's limits; this class does not clamp
        // Target to them.
        TargetMin = _opt.Target.Min;
        TargetMax = _opt.Target.Max;
    }

    protected override void OnReload()
    {
        if (_opt is null)
            return;

        // The rows are rebuilt from the saved records, so unsaved row edits are dropped. Each row
        // gets a new ActionPanelViewModel over the record's action.
        TableList.Clear();

        foreach (SequenceRecord sr in _opt.Sequence.SequenceList)
        {
            var tr = new RowSequence(sr.Delay, sr.Action, FxModel!);
            TableList.Add(tr);
        }

        EnableTarget = _opt.EnableTarget.CurrentValue;
        Target = _opt.Target.CurrentValue;
    }

    protected override void OnRefresh()
    {
        foreach (RowSequence row in TableList)
        {
            // Only the action panels are refreshed; the rows, delays and target values keep their
            // edits.
            row.ActionPanel?.Refresh();
        }
    }

    protected override void OnDefault()
    {
        if (_opt is null)
            return;

        // Defaults are shown as an empty sequence plus the default flag and target. Nothing
        // reaches the model until OnSave.
        TableList.Clear();

        EnableTarget = _opt.EnableTarget.Default;
        Target = _opt.Target.Default;
    }

    protected override bool OnCheckData()
    {
        if (_opt is null)
            return false;

        bool modified = false;

        // A different row count already means modified. It also guards the loop below, which reads
        // TableList[i] for each saved record and so needs equal counts. Example: 3 saved records
        // and 4 rows give true without comparing any row.
        modified |= _opt.Sequence.SequenceList.Count != TableList.Count;

        if (!modified)
        {
            //controlla uguaglianza tra sequenza corrente e salvata
            int i = 0;

            foreach (SequenceRecord sr in _opt.Sequence.SequenceList)
            {
                // Rows are compared by position, so the same records in a new order count as a
                // change.
                modified |= sr.Delay != TableList[i].Delay;
                modified |= TableList[i].ActionPanel!.GetModified();
                i++;
            }
        }

        // The enable flag and the target are compared in every case, whatever the rows gave.
        modified |= EnableTarget != _opt.EnableTarget.CurrentValue;
        modified |= Target != _opt.Target.CurrentValue;

        return modified;
    }

    protected override void OnSave()
    {
        if (_opt is null)
            return;

        // Nothing is written unless OnCheckData finds a change.
        if (OnCheckData())
        {
            {
                // The saved list is replaced whole, in table order. Each action comes from
                // SaveAndGetCommand on the row's panel, cast to ActionSmartLight.
                _opt.Sequence.SequenceList.Clear();

                foreach (RowSequence row in TableList)
                    _opt.Sequence.SequenceList.Add(new SequenceRecord(row.Delay, (row.ActionPanel!.SaveAndGetCommand() as ActionSmartLight)!));

                _opt.EnableTarget.Value = EnableTarget;

                _opt.Target.Value = Target;

                // In live mode the sequence's parameter is then sent to the controller by its
                // ParameterId.
                if(IsLive)
                    OptManager.SendParameterDataToController(_opt.ParameterId.Value);
            }
        }
    }

    protected override void OnPanelCmdExecute(string cmd)
    {
        switch (cmd)
        {
            case "Add":
                // A new row starts with delay 0 and a new ActionSmartLight.
                var newRow = new RowSequence(0, new ActionSmartLight(), FxModel!);
                TableList.Add(newRow);

                break;

            case "Delete":
                if (RowSelected is not null)
                    TableList.Remove(RowSelected);

                break;

            case "AddCopy":
                if (RowSelected is not null)
                {
                    // The copy is inserted just after the selection, and only then are its panel
                    // and delay copied in. With the selection at index 2, the copy lands at index
                    // 3.
                    var newRowCopy = new RowSequence(0, new ActionSmartLight(), FxModel!);
                    TableList.Insert(TableList.IndexOf(RowSelected) + 1, newRowCopy);
                    newRowCopy.ActionPanel!.CopyFrom(RowSelected.ActionPanel!);
                    newRowCopy.Delay = RowSelected.Delay;
                }

                break;

            case "Copy":
                // Copy keeps a reference to the row, not a snapshot, so Paste uses whatever that
                // row holds at the moment of pasting.
                if (RowSelected is not null)
                    RowCopied = RowSelected;

                break;

            case "Paste":
                if (RowSelected is not null && RowCopied is not null)
                {
                    // Paste overwrites the selected row's action and delay with the copied row's
                    // values; both row objects stay in place.
                    RowSelected.ActionPanel!.CopyFrom(RowCopied.ActionPanel!);
                    RowSelected.Delay = RowCopied.Delay;
                }

                break;
        }
    }

    #region Slave Properties

    public AsyncObservableCollection<RowSequence>? TableList
    {
        get => tableList;

        set
        {
            if (Equals(tableList, value))
                return;

            tableList = value;
            OnPropertyChanged(nameof(TableList));
        }
    }

    public RowSequence? RowSelected
    {
        get => _rowSelected;
        set
        {
            if (_rowSelected != value)
            {
                _rowSelected = value;
                OnPropertyChanged(nameof(RowSelected));

                UpdateVisibility();
            }
        }
    }

    public RowSequence? RowCopied
    {
        get => _rowCopied;
        set
        {
            if (_rowCopied != value)
            {
                _rowCopied = value;
                OnPropertyChanged(nameof(RowCopied));

                UpdateVisibility();
            }
        }
    }

    private void UpdateVisibility()
    {
        SelectedIsVisible = RowSelected is not null;
        SelectedVisibility = SelectedIsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Paste is offered only when a row is selected and it sits at a different index from the
        // copied row, so a row is not offered for pasting onto itself. These flags are recomputed
        // only when RowSelected or RowCopied changes.
        PasteIsVisible = RowSelected is not null && TableList!.IndexOf(RowSelected) != TableList.IndexOf(RowCopied!);
        PasteVisibility = PasteIsVisible ? Visibility.Visible : Visibility.Collapsed;
    }

    public string Title
    {
        get => _title;
        set
        {
            if (string.Equals(_title, value, StringComparison.Ordinal))
                return;

            _title = value;
            OnPropertyChanged(nameof(Title));
        }
    }

    public bool EnableTarget
    {
        get => _enableTarget;
        set
        {
            if (_enableTarget == value)
                return;

            _enableTarget = value;
            OnPropertyChanged(nameof(EnableTarget));
        }
    }

    public int Target
    {
        get => _target;

        set
        {
            if (_target == value)
                return;

            _target = value;
            OnPropertyChanged(nameof(Target));
        }
    }

    public int TargetMin
    {
        get => _targetMin;

        set
        {
            if (_targetMin == value)
                return;

            _targetMin = value;
            OnPropertyChanged(nameof(TargetMin));
        }
    }

    public int TargetMax
    {
        get => _targetMax;

        set
        {
            if (_targetMax == value)
                return;

            _targetMax = value;
            OnPropertyChanged(nameof(TargetMax));
        }
    }

    public string EnableTargetTxt
    {
        get => _enableTargetTxt;

        set
        {
            if (string.Equals(_enableTargetTxt, value, StringComparison.Ordinal))
                return;

            _enableTargetTxt = value;
            OnPropertyChanged(nameof(EnableTargetTxt));
        }
    }

    public string TargetTxt
    {
        get => _targetTxt;

        set
        {
            if (string.Equals(_targetTxt, value, StringComparison.Ordinal))
                return;

            _targetTxt = value;
            OnPropertyChanged(nameof(TargetTxt));
        }
    }

    public bool PasteIsVisible
    {
        get => _pasteIsVisible;

        set
        {
            if (_pasteIsVisible == value)
                return;

            _pasteIsVisible = value;
            OnPropertyChanged(nameof(PasteIsVisible));
        }
    }

    public bool SelectedIsVisible
    {
        get => _selectedIsVisible;

        set
        {
            if (_selectedIsVisible == value)
                return;

            _selectedIsVisible = value;
            OnPropertyChanged(nameof(SelectedIsVisible));
        }
    }

    public Visibility PasteVisibility
    {
        get => _pasteVisibility;

        set
        {
            if (_pasteVisibility == value)
                return;

            _pasteVisibility = value;
            OnPropertyChanged(nameof(PasteVisibility));
        }
    }

    public Visibility SelectedVisibility
    {
        get => _selectedVisibility;

        set
        {
            if (_selectedVisibility == value)
                return;

            _selectedVisibility = value;
            OnPropertyChanged(nameof(SelectedVisibility));
        }
    }

    private Model.Core.Functions.v2.FnSmartLight? _fxModel;
    private SmartLightViewModel? _functionSmartLightViewModel;
    /// <summary>
    /// The sequence picked in OnLoad from Type. It stays null until then, or when the function is
    /// not an FnSmartLight.
    /// </summary>
    private SmartLightSequence? _opt;
    private AsyncObservableCollection<RowSequence>? tableList;
    private RowSequence? _rowSelected;
    private RowSequence? _rowCopied;
    /// <summary>
    /// Set in OnLoad, like the other two label texts below.
    /// </summary>
    private string _title = null!;
    private bool _enableTarget;
    private int _target;
    private int _targetMin;
    private int _targetMax;
    private string _enableTargetTxt = null!;
    private string _targetTxt = null!;
    private bool _pasteIsVisible;
    private bool _selectedIsVisible;
    /// <summary>
    /// Both visibilities start collapsed, matching no selection and nothing copied.
    /// </summary>
    private Visibility _pasteVisibility = Visibility.Collapsed;
    private Visibility _selectedVisibility = Visibility.Collapsed;

    #endregion
}

#region Row
/// <summary>
/// A table row: a delay plus the action it shows through an ActionPanelViewModel. The editor reads
/// the delay and asks the panel for its modified state and its saved command.
/// </summary>
public class RowSequence : BaseViewModel
{
    #region Costructors 

    public RowSequence(int delay, ActionSmartLight act, Model.Core.Functions.v2.FnSmartLight fn)
    {
        Delay = delay;

        Action = act;

        // The panel is built over this same action, with the part number from the function's
        // RawFunction.
        ActionPanel = new ActionPanelViewModel(Action, fn.RawFunction.GetPartNumber(), fn);
    }

    #endregion

    #region Properties

    public int Delay
    {
        get => _delay;
        set
        {
            if (_delay == value)
                return;

            _delay = value;
            OnPropertyChanged(nameof(Delay));
        }
    }

    public ActionSmartLight? Action
    {
        get => _action;
        set
        {
            if (Equals(_action, value))
                return;

            _action = value;
            OnPropertyChanged(nameof(Action));
        }
    }

    public ActionPanelViewModel? ActionPanel
    {
        get => _actionPanel;
        set
        {
            if (Equals(_actionPanel, value))
                return;

            _actionPanel = value;
            OnPropertyChanged(nameof(ActionPanel));
        }
    }

    #endregion

    private int _delay;
    private ActionPanelViewModel? _actionPanel;
    private ActionSmartLight? _action;
}
#endregion
