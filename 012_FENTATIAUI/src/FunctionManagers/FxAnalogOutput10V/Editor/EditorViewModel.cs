/*
 * Keeps editable copies of three timer settings and a log-enable value taken from an
 * FnAnalogOutput10V model, along with localized label text for each timer. OnLoad takes the model
 * from FxBase and fills the labels. OnReload copies the model's current values into the editable
 * properties, and OnDefault copies its defaults instead. OnCheckData compares the edits with the
 * current values, and OnSave writes each edit back. Every hook after OnLoad relies on the FxModel
 * that OnLoad sets.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxAnalogOutput10V.Editor;

public class EditorViewModel : EditorVm
{
    /// <summary>
    /// OnLoad sets this from FxBase; it is null when FxBase is not an FnAnalogOutput10V.
    /// </summary>
    private  FnAnalogOutput10V _fxModel;
    
    public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
    {
    }
    
    public FnAnalogOutput10V FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    protected override void OnLoad()
    {
        // The as cast yields null for any other function type, and that turns every later hook
        // into a no-op.
        FxModel = FxBase as FnAnalogOutput10V;
        if (FxModel == null)
            return;
        // Each label comes from the parameter's own localization key, not from a fixed string.
        TimerDisableTxt = FxModel.TimerDisable.LocalizationKey.Localize();
        TimerRefreshTxt = FxModel.TimerRefresh.LocalizationKey.Localize();
        TimerWaitForWriteTxt = FxModel.TimerWaitForWrite.LocalizationKey.Localize();
    }

    protected override void OnReload()
    {
        if (FxModel == null)
            return;
        // Overwrites the editable fields with the model's current values, which discards unsaved
        // edits.
        TimerDisable = FxModel.TimerDisable.Content.CurrentValue;
        TimerRefresh = FxModel.TimerRefresh.Content.CurrentValue;
        TimerWaitForWrite = FxModel.TimerWaitForWrite.Content.CurrentValue;
        // The log flag lives in the shared Log object, not in a field of this class.
        Log.SetEnable(FxModel.Printf.Content.CurrentValue);
    }

    protected override void OnDefault()
    {
        if (FxModel == null)
            return;
        // Same fields as OnReload, but from each parameter's default; the model itself is
        // untouched until OnSave.
        TimerDisable = FxModel.TimerDisable.Content.Default;
        TimerRefresh = FxModel.TimerRefresh.Content.Default;
        TimerWaitForWrite = FxModel.TimerWaitForWrite.Content.Default;
        Log.SetEnable(FxModel.Printf.Content.Default);
    }

    protected override bool OnCheckData()
    {
        // Without a model there is nothing to compare, so the editor never reports changes.
        if (FxModel == null)
            return false;
        
        // True as soon as any one of the four values differs; for example, TimerRefresh 500
        // against a current 1000 gives true even if the rest match.
        return TimerDisable != FxModel.TimerDisable.Content.CurrentValue ||
               TimerRefresh != FxModel.TimerRefresh.Content.CurrentValue ||
               TimerWaitForWrite != FxModel.TimerWaitForWrite.Content.CurrentValue ||
               Log.LogEnable != FxModel.Printf.Content.CurrentValue;
    }

    protected override void OnSave()
    {
        if (FxModel == null)
            return;
        // Each value goes to SaveInt with the model parameter it belongs to; the log flag is taken
        // from Log.LogEnable.
        SaveInt(FxModel.TimerDisable, TimerDisable);
        SaveInt(FxModel.TimerRefresh, TimerRefresh);
        SaveInt(FxModel.TimerWaitForWrite, TimerWaitForWrite);
        SaveInt(FxModel.Printf, Log.LogEnable);
    }

    private int _timerDisable;

    public int TimerDisable
    {
        get => _timerDisable;
        set
        {
            // Equal values return early, so PropertyChanged fires only on a real change; the other
            // setters follow the same pattern.
            if (_timerDisable == value) return;
            _timerDisable = value;
            OnPropertyChanged(nameof(TimerDisable));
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
            OnPropertyChanged(nameof(TimerRefresh));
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
            OnPropertyChanged(nameof(TimerWaitForWrite));
        }
    }
    
    private string _timerDisableTxt;

    public string TimerDisableTxt
    {
        get => _timerDisableTxt;
        set
        {
            // The ordinal comparison treats texts that differ only in case as different, so such a
            // change still notifies.
            if (string.Equals(_timerDisableTxt, value, StringComparison.Ordinal))
                return;
            _timerDisableTxt = value;
            OnPropertyChanged(nameof(TimerDisableTxt));
        }
    }

    private string _timerRefreshTxt;

    public string TimerRefreshTxt
    {
        get => _timerRefreshTxt;
        set
        {
            if (string.Equals(_timerRefreshTxt, value, StringComparison.Ordinal))
                return;
            _timerRefreshTxt = value;
            OnPropertyChanged(nameof(TimerRefreshTxt));
        }
    }
    
    private string _timerWaitForWriteTxt;

    public string TimerWaitForWriteTxt
    {
        get => _timerWaitForWriteTxt;
        set
        {
            if (string.Equals(_timerWaitForWriteTxt, value, StringComparison.Ordinal))
                return;
            _timerWaitForWriteTxt = value;
            OnPropertyChanged(nameof(TimerWaitForWriteTxt));
        }
    }
}
