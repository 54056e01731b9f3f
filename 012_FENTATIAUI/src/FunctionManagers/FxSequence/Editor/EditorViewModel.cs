/*
 * Edits the settings of a sequence function, keeping working copies of a start work mode, an
 * auto-recycle flag, two timer values and a print flag. OnLoad takes the bound function as an
 * FnSequence. OnReload then copies the model's current values into the working properties, and
 * OnDefault copies the model's defaults. OnCheckData compares the working values with the stored
 * ones, and OnSave writes them back. Every hook after OnLoad does nothing, or reports no change,
 * while FxModel is null, so OnLoad has to run first. The print flag is not a property here; it
 * lives in Log's enable state.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxSequence.Editor;

public class EditorViewModel : EditorVm
{
    /// <summary>
    /// The constructor fills the start work mode options from SequenceEnum, so the list exists
    /// before any data is loaded.
    /// </summary>
    public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
    {
        ShowInfoList = SequenceEnum.GetNewStartWorkModeList();
    }

    FnSequence _fxModel;
    public FnSequence FxModel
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

    protected override void OnLoad()
    {
        // The `as` cast yields null when the bound function is not an FnSequence, which turns
        // every other hook into a no-op.
        FxModel = FxBase as FnSequence;
    }

    protected override void OnReload()
    {
        if (FxModel is null)
            return;

        // The values are copied into local properties, so edits stay out of the model until OnSave
        // runs.
        NewStartWorkMode = FxModel.NewStartWorkMode.Content.CurrentValue;
        AutoRecycle = FxModel.AutoRecycle.Content.CurrentValue;
        TimerDisable = FxModel.TimerDisable.Content.CurrentValue;
        TimerRecycle = FxModel.TimerRecycle.Content.CurrentValue;
        Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        // This line is needed even though the AutoRecycle setter updates visibility. With the
        // default Visible state and AutoRecycle staying false, that setter returns early, so only
        // this line collapses the timer field.
        VisibilityTimerRecycle = AutoRecycle ? Visibility.Visible : Visibility.Collapsed;
    }
    protected override void OnDefault()
    {
        if (FxModel is null)
            return;
        // Defaults are only shown here; the model itself changes only when OnSave is called.
        NewStartWorkMode = FxModel.NewStartWorkMode.Content.Default;
        AutoRecycle = FxModel.AutoRecycle.Content.Default;
        TimerDisable = FxModel.TimerDisable.Content.Default;
        TimerRecycle = FxModel.TimerRecycle.Content.Default;
        Log.SetEnable(FxModel.Printf.Content.Default);
        VisibilityTimerRecycle = AutoRecycle ? Visibility.Visible : Visibility.Collapsed;
    }
    protected override bool OnCheckData()
    {
        if (FxModel is null)
            return false;

        // Any single difference marks the editor as modified. For example, a TimerRecycle of 5
        // against a stored 10 returns true.
        return
            NewStartWorkMode != FxModel.NewStartWorkMode.Content.CurrentValue ||
            AutoRecycle != FxModel.AutoRecycle.Content.CurrentValue ||
            TimerDisable != FxModel.TimerDisable.Content.CurrentValue ||
            TimerRecycle != FxModel.TimerRecycle.Content.CurrentValue ||
            Log.LogEnable != FxModel.Printf.Content.CurrentValue;
    }
    protected override void OnSave()
    {
        if (FxModel is null)
            return;

        // AutoRecycle is written through SaveBool; the other four values, including Log.LogEnable,
        // go through SaveInt.
        SaveInt(FxModel.NewStartWorkMode, NewStartWorkMode);
        SaveBool(FxModel.AutoRecycle, AutoRecycle);
        SaveInt(FxModel.TimerDisable, TimerDisable);
        SaveInt(FxModel.TimerRecycle, TimerRecycle);
        SaveInt(FxModel.Printf, Log.LogEnable);
    }

    /// <summary>
    /// Maps mode keys to display texts; it is filled once in the constructor.
    /// </summary>
    IDictionary<int, string> _showinfoList;

    public IDictionary<int,string> ShowInfoList
    {
        get { return _showinfoList; }
        set 
        {
            if (Equals(_showinfoList, value))
                return;

            _showinfoList = value;
                       
            OnPropertyChanged(nameof(ShowInfoList));
        }
    }

    int _newStartWorkMode;

    public int NewStartWorkMode
    {
        get { return _newStartWorkMode; }
        set
        {
            // Each setter here raises PropertyChanged only on a real change, which avoids
            // redundant binding updates.
            if (_newStartWorkMode == value)
                return;

            _newStartWorkMode = value;

            OnPropertyChanged(nameof(NewStartWorkMode));
        }
    }   
    bool _autoCycle;

    public bool AutoRecycle
    {
        get { return _autoCycle; }
        set
        {
            if (_autoCycle != value)
            {
                _autoCycle = value;

                OnPropertyChanged(nameof(AutoRecycle));

                // Visibility follows the flag on every change: true gives Visible and false gives
                // Collapsed.
                VisibilityTimerRecycle = _autoCycle ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
    int _timerDisable;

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
    int _timerRecycle;

    public int TimerRecycle
    {
        get { return _timerRecycle; }
        set
        {
            if (_timerRecycle == value)
                return;

            _timerRecycle = value;

            OnPropertyChanged(nameof(TimerRecycle));
        }
    }

    /// <summary>
    /// Backs the visibility of the timer recycle input and is driven by AutoRecycle.
    /// </summary>
    Visibility _visibilityTimerRecycle;

    public Visibility VisibilityTimerRecycle
    {
        get { return _visibilityTimerRecycle; }
        set
        {
            if (_visibilityTimerRecycle == value)
                return;

            _visibilityTimerRecycle = value;

            OnPropertyChanged(nameof(VisibilityTimerRecycle));
        }
    }
}
