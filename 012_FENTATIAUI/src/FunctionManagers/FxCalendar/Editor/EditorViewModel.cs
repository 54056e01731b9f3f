/*
 * Edits two settings of a calendar function: an integer TimerDisable and the log enable state held
 * in Log. OnLoad casts the base function to FnCalendar. OnReload copies the model's current values
 * into the editor, and OnDefault copies the model's defaults. OnCheckData compares the edited
 * values with the current ones, and OnSave writes both back through SaveInt. Each handler after
 * OnLoad returns early, or returns false, while FxModel is null because the cast failed.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar;

namespace FENTATIA.UI.FunctionManagers.FxCalendar.Editor;

public class EditorViewModel : EditorVm
{
    /// <summary>
    /// Passes the caller's arguments to the base class, with false added as the fifth argument.
    /// </summary>
    public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
        : base(fun, fvm, type, functionManagerMode, false)
    {
    }

    #region Live Data

    private FnCalendar _fxModel;

    public FnCalendar FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    #endregion

    #region Data Handling

    protected override void OnLoad()
    {
        FxModel = FxBase as FnCalendar;
    }

    protected override void OnReload()
    {
        if (FxModel == null) return;

        TimerDisable = FxModel.TimerDisable.Content.CurrentValue;
        Log.SetEnable(FxModel.Printf.Content.CurrentValue);
    }

    protected override void OnDefault()
    {
        if (FxModel == null) return;

        TimerDisable = FxModel.TimerDisable.Content.Default;
        Log.SetEnable(FxModel.Printf.Content.Default);

    }

    protected override bool OnCheckData()
    {
        if (FxModel == null)
            return false;

        // Returns true if either value differs from the model's current value; for example,
        // TimerDisable 1 against a stored 0 gives true even when the log flag is unchanged.
        return TimerDisable != FxModel.TimerDisable.Content.CurrentValue
               || Log.LogEnable != FxModel.Printf.Content.CurrentValue;
    }

    protected override void OnSave()
    {
        if (FxModel == null) return;

        SaveInt(FxModel.TimerDisable, TimerDisable);
        SaveInt(FxModel.Printf, Log.LogEnable);
    }
    #endregion

    #region Property Section: TimerDisable

    private int _timerDisable;

    public int TimerDisable
    {
        get => _timerDisable;
        set
        {
            if (_timerDisable == value) return;
            _timerDisable = value;
            OnPropertyChanged(nameof(TimerDisable));
        }
    }

    #endregion
}
