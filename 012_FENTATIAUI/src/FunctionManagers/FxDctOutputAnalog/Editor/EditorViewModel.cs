/*
 * Edit view model for a FnDctOutputAnalog function that keeps working copies of three timer values
 * and the log-enable flag apart from the model. OnLoad casts the base function to
 * FnDctOutputAnalog and fills the localized captions. OnReload copies the model's current values
 * into the working properties, and OnDefault copies its defaults. OnCheckData compares the working
 * values with the current ones, and OnSave writes them back through SaveInt. Every hook returns
 * early while FxModel is null, so nothing reloads, reports changes or saves until OnLoad has found
 * a matching model.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.Editor;

/// <summary>
/// Custom Dct Output Analog view model
/// </summary>
public class EditorViewModel : EditorVm
{
    /// <summary>
    /// Passes every argument unchanged to EditorVm; FxModel stays null until OnLoad runs.
    /// </summary>
    public EditorViewModel(Model.Core.Functions.FnBase fun, FunctionManagerBaseViewModel? fvm = null,
        int type = 0, bool functionManagerMode = true) :
        base(fun, fvm, type, functionManagerMode)
    {

    }

    #region private fields
    

    #region GC
    private FnDctOutputAnalog? fxModel;

    /// <summary>
    /// Typed view of FxBase; it raises change notification only when the reference actually
    /// changes.
    /// </summary>
    public FnDctOutputAnalog? FxModel
    {
        get { return fxModel; }
        set
        {
            if (!Equals(fxModel, value))
            {
                fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }
    }

    #endregion
    #region GP

    

    #endregion
    #endregion

    #region Properties
    protected override void OnLoad()
    {
        // The as-cast yields null for any other function type, which leaves every later hook
        // inert.
        FxModel = FxBase as FnDctOutputAnalog;

        if (FxModel == null)
            return;

        // Captions come from each parameter's localization key; the null-forgiving operator
        // assumes Localize returns a string.
        TimerDisableTxt = FxModel.TimerDisable.LocalizationKey.Localize()!;
        TimerRefreshTxt = FxModel.TimerRefresh.LocalizationKey.Localize()!;
        TimerWaitForWriteTxt = FxModel.TimerWaitForWrite.LocalizationKey.Localize()!;
    }

    protected override void OnReload()
    {
        if(FxModel == null)
            return;

        // Overwrites any unsaved edits with the values the model currently holds.
        TimerDisable = FxModel.TimerDisable.Content.CurrentValue;
        TimerRefresh = FxModel.TimerRefresh.Content.CurrentValue;
        TimerWaitForWrite = FxModel.TimerWaitForWrite.Content.CurrentValue;
        // The log switch is held by the base Log object rather than by a property here, so it is
        // reloaded through SetEnable.
        Log.SetEnable(FxModel.Printf.Content.CurrentValue);
    }

    protected override void OnDefault()
    {
        if (FxModel == null)
            return;

        // Resets the working copies to the model defaults without saving them. OnCheckData will
        // then report a change wherever a default differs from the current value.
        TimerDisable = FxModel.TimerDisable.Content.Default;
        TimerRefresh = FxModel.TimerRefresh.Content.Default;
        TimerWaitForWrite = FxModel.TimerWaitForWrite.Content.Default;
        Log.SetEnable(FxModel.Printf.Content.Default);
    }

    protected override bool OnCheckData()
    {
        if (FxModel == null)
            return false;

        // True if any one of the four working values differs from the model's current value. For
        // example, a TimerRefresh of 500 against a stored 1000 gives true even when the rest
        // match. A null model reports no change.
        return TimerDisable != FxModel.TimerDisable.Content.CurrentValue ||
               TimerRefresh != FxModel.TimerRefresh.Content.CurrentValue ||
               TimerWaitForWrite != FxModel.TimerWaitForWrite.Content.CurrentValue ||
               Log.LogEnable != FxModel.Printf.Content.CurrentValue;
    }

    protected override void OnSave()
    {
        if(FxModel == null)
            return;

        // Writes all four values back to their model parameters through the base SaveInt helper,
        // whether they changed or not.
        SaveInt(FxModel.TimerDisable, TimerDisable);
        SaveInt(FxModel.TimerRefresh, TimerRefresh);
        SaveInt(FxModel.TimerWaitForWrite, TimerWaitForWrite);
        SaveInt(FxModel.Printf, Log.LogEnable);
    }
    

    #region local

    /// <summary>
    /// Working copies edited through bindings; each setter skips equal values, so bound controls
    /// get no redundant notifications.
    /// </summary>
    private int _timerDisable;

    /// <summary>
    /// Timer Disable
    /// <inheritdoc cref="All.FN_DCT_OUTPUT_ANALOG_TIMER_DISABLE" path="/docs/members[@name='AssetsAggregatorKeys']"/>
    /// </summary>
    public int TimerDisable
    {
        get { return _timerDisable; }
        set
        {
            if (_timerDisable == value)
                return;

            _timerDisable = value;
            OnPropertyChanged(nameof(TimerDisable));
        }
    }
    private int _timerRefresh;

    /// <summary>
    /// Timer Refresh
    /// <inheritdoc cref="All.FN_DCT_OUTPUT_ANALOG_TIMER_REFRESH" path="/docs/members[@name='AssetsAggregatorKeys']"/>
    /// </summary>
    public int TimerRefresh
    {
        get { return _timerRefresh; }
        set
        {
            if (_timerRefresh == value)
                return;

            _timerRefresh = value;
            OnPropertyChanged(nameof(TimerRefresh));
        }
    }
    private int _timerWaitForWrite;

    /// <summary>
    /// Timer WaitForWrite
    /// <inheritdoc cref="All.FN_DCT_OUTPUT_ANALOG_TIMER_WAITFORWRITE" path="/docs/members[@name='AssetsAggregatorKeys']"/>
    /// </summary>
    public int TimerWaitForWrite
    {
        get { return _timerWaitForWrite; }
        set
        {
            if (_timerWaitForWrite == value)
                return;

            _timerWaitForWrite = value;
            OnPropertyChanged(nameof(TimerWaitForWrite));
        }
    }
    #endregion

    #region local GP
    /// <summary>
    /// Localized captions are set only in OnLoad; reload and default leave them untouched.
    /// </summary>
    private string? timerDisableTxt;

    public string? TimerDisableTxt
    {
        get { return timerDisableTxt; }
        set
        {
            if (!Equals(timerDisableTxt, value))
            {
                timerDisableTxt = value;
                OnPropertyChanged(nameof(TimerDisableTxt));
            }
        }
    }

    private string? timerRefreshTxt;

    public string? TimerRefreshTxt
    {
        get { return timerRefreshTxt; }
        set
        {
            if (!Equals(timerRefreshTxt, value))
            {
                timerRefreshTxt = value;
                OnPropertyChanged(nameof(TimerRefreshTxt));
            }
        }
    }

    private string? timerWaitForWriteTxt;

    public string? TimerWaitForWriteTxt
    {
        get { return timerWaitForWriteTxt; }
        set
        {
            if (!Equals(timerWaitForWriteTxt, value))
            {
                timerWaitForWriteTxt = value;
                OnPropertyChanged(nameof(TimerWaitForWriteTxt));
            }
        }
    }
    #endregion

    #endregion
}
