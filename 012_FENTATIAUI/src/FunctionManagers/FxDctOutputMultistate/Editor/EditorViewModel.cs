/*
 * Holds the editable settings of a multistate DCT output function for a WPF editor view: three
 * integer timers plus the logging flag kept in the base class's Log. OnLoad captures the typed
 * function model and localized timer captions. OnReload and OnDefault copy the model's current or
 * default values into the bindable properties. OnCheckData compares those properties against the
 * current values, and OnSave writes them back with SaveInt. Every step after OnLoad returns early
 * when the function is not an FnDctOutputMultistate.
 */
using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.Editor;

public class EditorViewModel : EditorVm
{
    public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0,
        bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
    {
    }

    private FnDctOutputMultistate _fxModel;
    public FnDctOutputMultistate FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged();
        }
    }

    protected override void OnLoad()
    {
        // The cast leaves FxModel null for any other function type, and the hooks below then
        // become no-ops.
        FxModel = FxBase as FnDctOutputMultistate;
        if (FxModel == null) return;
        // Only the caption strings are set here; the timer values themselves are filled by
        // OnReload or OnDefault.
        TimerDisableTxt = FxModel.TimerDisable.LocalizationKey.Localize();
        TimerRefreshTxt = FxModel.TimerRefresh.LocalizationKey.Localize();
        TimerWaitForWriteTxt = FxModel.TimerWaitForWrite.LocalizationKey.Localize();
    }

    protected override void OnReload()
    {
        if (FxModel == null) return;
        TimerDisable = FxModel.TimerDisable.Content.CurrentValue;
        TimerRefresh = FxModel.TimerRefresh.Content.CurrentValue;
        TimerWaitForWrite = FxModel.TimerWaitForWrite.Content.CurrentValue;
        // The Printf setting is not kept in a field of this class; it lives in the base Log
        // object, which is why the checks and saves below read Log.LogEnable.
        Log.SetEnable(FxModel.Printf.Content.CurrentValue);
    }

    protected override void OnDefault()
    {
        // Resets the editor's fields to the model defaults without saving them; the model changes
        // only when OnSave runs.
        if (FxModel == null) return;
        TimerDisable = FxModel.TimerDisable.Content.Default;
        TimerRefresh = FxModel.TimerRefresh.Content.Default;
        TimerWaitForWrite = FxModel.TimerWaitForWrite.Content.Default;
        Log.SetEnable(FxModel.Printf.Content.Default);
    }

    /// <summary>
    /// Returns true when any edited value differs from the model's current value, and false when
    /// there is no typed model. For example, if TimerRefresh is edited to 500 while its current
    /// value is 1000, the second comparison sets isChanged.
    /// </summary>
    protected override bool OnCheckData()
    {
        if (FxModel == null) return false;

        // The |= accumulation evaluates all four comparisons and does not stop at the first
        // difference.
        var isChanged = false;
        isChanged |= (TimerDisable != FxModel.TimerDisable.Content.CurrentValue);
        isChanged |= (TimerRefresh != FxModel.TimerRefresh.Content.CurrentValue);
        isChanged |= (TimerWaitForWrite != FxModel.TimerWaitForWrite.Content.CurrentValue);
        isChanged |= (Log.LogEnable != FxModel.Printf.Content.CurrentValue);
        return isChanged;
    }

    protected override void OnSave()
    {
        if (FxModel == null) return;
        SaveInt(FxModel.TimerDisable, TimerDisable);
        SaveInt(FxModel.TimerRefresh, TimerRefresh);
        SaveInt(FxModel.TimerWaitForWrite, TimerWaitForWrite);
        // The logging flag is written with the same SaveInt helper that the timers use.
        SaveInt(FxModel.Printf, Log.LogEnable);
    }

    /// <summary>
    /// Backing fields for the bindable values; each setter raises PropertyChanged only when the
    /// value actually changes.
    /// </summary>
    private int _timerDisable;

    public int TimerDisable
    {
        get => _timerDisable;
        set
        {
            if (_timerDisable == value) return;
            _timerDisable = value;
            OnPropertyChanged();
        }
    }

    private int _timerRefresh;

    public int TimerRefresh
    {
        get => _timerRefresh;
        set
        {
            if (_timerRefresh == value) return;
            _timerRefresh = value;
            OnPropertyChanged();
        }
    }

    private int _timerWaitForWrite;

    public int TimerWaitForWrite
    {
        get => _timerWaitForWrite;
        set
        {
            if (_timerWaitForWrite == value) return;
            _timerWaitForWrite = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Localized captions for the three timers, set once in OnLoad and compared ordinally.
    /// </summary>
    private string _timerDisableTxt;
    public string TimerDisableTxt
    {
        get => _timerDisableTxt;
        set
        {
            if (string.Equals(_timerDisableTxt, value, StringComparison.Ordinal)) return;
            _timerDisableTxt = value;
            OnPropertyChanged();
        }
    }

    private string _timerRefreshTxt;
    public string TimerRefreshTxt
    {
        get => _timerRefreshTxt;
        set
        {
            if (string.Equals(_timerRefreshTxt, value, StringComparison.Ordinal)) return;
            _timerRefreshTxt = value;
            OnPropertyChanged();
        }
    }

    private string _timerWaitForWriteTxt;
    public string TimerWaitForWriteTxt
    {
        get => _timerWaitForWriteTxt;
        set
        {
            if (string.Equals(_timerWaitForWriteTxt, value, StringComparison.Ordinal)) return;
            _timerWaitForWriteTxt = value;
            OnPropertyChanged();
        }
    }
}
