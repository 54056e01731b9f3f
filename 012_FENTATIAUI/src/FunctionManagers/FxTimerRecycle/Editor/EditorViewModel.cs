/*
 * Editor for an FnTimerRecycle function: an on duration, an off duration, a StartFromOff flag and
 * a log-enable setting. OnReload copies the function's current values and OnDefault copies its
 * defaults. Both raise any duration below 1 to 1. OnCheckData compares the edited fields with the
 * current values to report changes. OnSave clamps the durations again, then writes every field
 * through SaveInt or SaveBool.
 */
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Assets;
using FENTATIA.UI.FunctionManagers.BaseEditor;


namespace FENTATIA.UI.FunctionManagers.FxTimerRecycle.Editor;

public class EditorViewModel : EditorVm
{
    private FnTimerRecycle _fxModel;

    public FnTimerRecycle FxModel
    {
        get => _fxModel;
        set
        {
            if(Equals(_fxModel, value)){ return; }
            _fxModel = value;
            OnPropertyChanged("FxModel");
        }
    }

    public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
    {
    }

    protected override void OnLoad()
    {
        // FxModel is null when FxBase is not an FnTimerRecycle; OnCheckData and OnSave check for
        // that case.
        FxModel = FxBase as FnTimerRecycle;
    }

    protected override void OnReload()
    {
        TimerRecycleOn = FxModel.TimerRecycleOn.Content.CurrentValue;
        // Example: a stored on value of 0 is shown as 1. OnCheckData then sees 1 against 0 and
        // reports a change before the user has edited anything.
        if (TimerRecycleOn < 1) TimerRecycleOn = 1;

        TimerRecycleOff = FxModel.TimerRecycleOff.Content.CurrentValue;
        if (TimerRecycleOff < 1) TimerRecycleOff = 1;

        StartFromOff = FxModel.StartFromOff.Content.CurrentValue;
        Log.SetEnable(FxModel.Printf.Content.CurrentValue);
    }

    protected override void OnDefault()
    {
        TimerRecycleOn = FxModel.TimerRecycleOn.Content.Default;
        if (TimerRecycleOn < 1) TimerRecycleOn = 1;
        TimerRecycleOff = FxModel.TimerRecycleOff.Content.Default;
        if (TimerRecycleOff < 1) TimerRecycleOff = 1;
        StartFromOff = FxModel.StartFromOff.Content.Default;
        Log.SetEnable(FxModel.Printf.Content.Default);
    }

    protected override bool OnCheckData()
    {
        // With no model there is nothing to compare, so the editor reports no modification.
        if (FxModel == null)
        {
            return false;
        }

        bool isModified = false;

        // The OR-accumulation leaves isModified true if any of the four fields differs.
        isModified |= TimerRecycleOn != FxModel.TimerRecycleOn.Content.CurrentValue;
        isModified |= TimerRecycleOff != FxModel.TimerRecycleOff.Content.CurrentValue;
        isModified |= StartFromOff != FxModel.StartFromOff.Content.CurrentValue;
        isModified |= Log.LogEnable != FxModel.Printf.Content.CurrentValue;

        return isModified;
    }

    protected override void OnSave()
    {
        if (FxModel == null) return;

        // Clamps again because the bound property can hold a value below 1 that the user typed.
        if (TimerRecycleOn < 1) TimerRecycleOn = 1;
        if (TimerRecycleOff < 1) TimerRecycleOff = 1;

        SaveInt(FxModel.TimerRecycleOn, TimerRecycleOn);
        SaveInt(FxModel.TimerRecycleOff, TimerRecycleOff);
        SaveBool(FxModel.StartFromOff, StartFromOff);
        SaveInt(FxModel.Printf, Log.LogEnable);
    }

    private int _timerOn;
    public int TimerRecycleOn
    {
        get => _timerOn;
        set
        {
            if (_timerOn != value)
            {
                _timerOn = value;
                OnPropertyChanged("TimerRecycleOn");
                // Hidden still reserves layout space, so the error marker appearing does not shift
                // the controls. The marker updates only when the value actually changes.
                TimerOnErrVisibility = TimerRecycleOn < 1 ? Visibility.Visible : Visibility.Hidden;
            }
        }
    }

    private int _timerOff;
    public int TimerRecycleOff
    {
        get => _timerOff;
        set
        {
            if (_timerOff != value)
            {
                _timerOff = value;
                OnPropertyChanged("TimerRecycleOff");
                TimerOffErrVisibility = TimerRecycleOff < 1 ? Visibility.Visible : Visibility.Hidden;
            }
        }
    }

    /// <summary>
    /// The field starts as Visibility.Visible, the enum's zero value. The first reload moves
    /// TimerRecycleOn from 0 to at least 1, which runs the setter and hides the marker.
    /// </summary>
    private Visibility _tickerOnErrVisibility;
    public Visibility TimerOnErrVisibility
    {
        get => _tickerOnErrVisibility;
        set
        {
            if (_tickerOnErrVisibility == value)
            {
                return;
            }
            _tickerOnErrVisibility = value;
            OnPropertyChanged("TimerOnErrVisibility");
        }
    }

    private Visibility _tickerOffErrVisibility;
    public Visibility TimerOffErrVisibility
    {
        get => _tickerOffErrVisibility;
        set
        {
            if (_tickerOffErrVisibility == value)
            {
                return;
            }
            _tickerOffErrVisibility = value;
            OnPropertyChanged("TimerOffErrVisibility");
        }
    }

    private bool _startFrom;
    public bool StartFromOff
    {
        get => _startFrom;
        set
        {
            if (_startFrom == value)
            {
                return;
            }
            _startFrom = value;
            OnPropertyChanged("StartFromOff");
        }
    }
}
