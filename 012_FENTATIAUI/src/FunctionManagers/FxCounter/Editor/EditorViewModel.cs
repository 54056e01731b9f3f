/*
 * Holds the editable settings of a counter function, its roll-over flag and the log-enable state,
 * between the stored model and the editor view. OnLoad takes the model from FxBase. OnReload and
 * OnDefault fill the fields from the model's current or default values, OnCheckData compares them
 * with the stored values, and OnSave writes them back. Each of these returns early while FxModel
 * is null, and OnCheckData then reports no change. A change of RollOver makes the parent counter
 * view model rebuild its signal list.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxCounter.Editor;

/// <summary>
/// View model for the function editor.
/// </summary>
public class EditorViewModel : EditorVm
{
    private FnCounter _model;
    private CounterViewModel _fxViewModel;
    private bool _rollover;

    /// <summary>
    /// Function model.
    /// </summary>
    public FnCounter FxModel
    {
        get => _model;
        set
        {
            if (Equals(_model, value))
                return;

            _model = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    /// <summary>
    /// Parent function view model.
    /// </summary>
    public CounterViewModel FxViewModel
    {
        get => _fxViewModel;
        set
        {
            if (Equals(_fxViewModel, value))
                return;

            _fxViewModel = value;
            OnPropertyChanged(nameof(FxViewModel));
        }
    }

    /// <summary>
    /// Counter roll over.
    /// </summary>
    public bool RollOver
    {
        get => _rollover;
        set
        {
            if (_rollover != value)
            {
                _rollover = value;
                OnPropertyChanged(nameof(RollOver));

                // The live editor builds this view model from the model alone, so it has no parent
                // and the signal list update is skipped.
                if (FxViewModel != null)
                {
                    FxViewModel.UpdateSignalList();
                }
            }
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EditorViewModel"/> class.
    /// </summary>
    /// <param name="fun">Function model.</param>
    /// <param name="fvm">Function view model.</param>
    /// <param name="type">View type.</param>
    /// <param name="functionManagerMode">Function manager mode.</param>
    public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
        : base(fun, fvm, type, functionManagerMode, false)
    {
        // This is a direct cast, so a null fvm stays null, but a manager view model of another
        // type throws InvalidCastException.
        FxViewModel = (CounterViewModel)fvm;
    }

    /// <inheritdoc />
    protected override void OnLoad()
    {
        // The as cast leaves FxModel null when FxBase is not a counter function.
        FxModel = FxBase as FnCounter;
    }

    /// <inheritdoc />
    protected override void OnReload()
    {
        if (FxModel == null)
            return;

        // Assigning through the setter means a changed value also refreshes the parent's signal
        // list.
        RollOver = FxModel.RollOver.Content.CurrentValue;
        Log.SetEnable(FxModel.Printf.Content.CurrentValue);
    }

    /// <inheritdoc />
    protected override void OnDefault()
    {
        if (FxModel == null)
            return;

        RollOver = FxModel.RollOver.Content.Default;
        Log.SetEnable(FxModel.Printf.Content.Default);
    }

    /// <inheritdoc />
    protected override bool OnCheckData()
    {
        if (FxModel == null)
            return false;

        int diffs = 0;

        // Each differing field sets bit 1, so any single difference makes the method return true.
        diffs |= (RollOver != FxModel.RollOver.Content.Value) ? 1 : 0;
        diffs |= (Log.LogEnable != FxModel.Printf.Content.Value) ? 1 : 0;

        return diffs != 0;
    }

    /// <inheritdoc />
    protected override void OnSave()
    {
        if (FxModel == null)
            return;

        SaveBool(FxModel.RollOver, RollOver);
        SaveInt(FxModel.Printf, Log.LogEnable);
    }
}
