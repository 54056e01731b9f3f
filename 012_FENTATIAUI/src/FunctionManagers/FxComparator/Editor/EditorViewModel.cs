/*
 * Exposes a comparator function's settings as bindable properties for an editor. There are three
 * signal modes, a low and a high output value with their bounds, and a log flag. OnLoad casts the
 * base function to FnComparator. OnReload copies the current values and OnDefault copies the
 * defaults. OnCheckData reports whether any edited value differs from the stored one, and OnSave
 * writes the values back through SaveInt. While reloading or defaulting, _disableUpdate stops the
 * output-value setters from refreshing the function view model on each assignment. The refresh
 * then happens once at the end.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnComparator;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxComparator.Editor;

public class EditorViewModel : EditorVm
{
    /// <summary>
    /// The base receives false as its last argument. The input mode choices come once from
    /// ComparatorEnum's map.
    /// </summary>
    public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
        : base(fun, fvm, type, functionManagerMode, false)
    {
        InputModeList = ComparatorEnum.GetMapInputMode();
    }

    private FnComparator _fxModel;
    public FnComparator FxModel
    {
        get { return _fxModel; }
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    protected override void OnLoad()
    {
        // With `as`, a function that is not an FnComparator leaves FxModel null. Every later hook
        // then returns early, and OnCheckData reports no change.
        FxModel = FxBase as FnComparator;
    }

    protected override void OnReload()
    {
        if (FxModel == null) return;
        // Raising the flag first makes the OutputValueLow and OutputValueHigh setters skip
        // UpdateOptions. The single call after the flag drops refreshes once for the whole batch.
        _disableUpdate = true;

        InputSignalMode = FxModel.SignalModeInput.Content.CurrentValue;
        RefHighSignalMode = FxModel.SignalModeReferenceHigh.Content.CurrentValue;
        RefLowSignalMode = FxModel.SignalModeReferenceLow.Content.CurrentValue;
        OutputValueLow = FxModel.OutputValueLow.Content.CurrentValue;
        // Each output value's Min and Max are copied along with it. They are never compared or
        // saved.
        OutputValueLowMin = FxModel.OutputValueLow.Content.Min;
        OutputValueLowMax = FxModel.OutputValueLow.Content.Max;
        OutputValueHigh = FxModel.OutputValueHigh.Content.CurrentValue;
        OutputValueHighMin = FxModel.OutputValueHigh.Content.Min;
        OutputValueHighMax = FxModel.OutputValueHigh.Content.Max;

        // The log flag comes from Printf and is set on the shared Log object rather than a
        // property of this class.
        Log.SetEnable(FxModel.Printf.Content.CurrentValue);

        _disableUpdate = false;
        FunctionViewModel?.UpdateOptions();
    }

    /// <summary>
    /// Matches OnReload except that values come from Default. The bounds are still the model's Min
    /// and Max.
    /// </summary>
    protected override void OnDefault()
    {
        if (FxModel == null) return;
        _disableUpdate = true;

        InputSignalMode = FxModel.SignalModeInput.Content.Default;
        RefHighSignalMode = FxModel.SignalModeReferenceHigh.Content.Default;
        RefLowSignalMode = FxModel.SignalModeReferenceLow.Content.Default;
        OutputValueLow = FxModel.OutputValueLow.Content.Default;
        OutputValueLowMin = FxModel.OutputValueLow.Content.Min;
        OutputValueLowMax = FxModel.OutputValueLow.Content.Max;
        OutputValueHigh = FxModel.OutputValueHigh.Content.Default;
        OutputValueHighMin = FxModel.OutputValueHigh.Content.Min;
        OutputValueHighMax = FxModel.OutputValueHigh.Content.Max;

        Log.SetEnable(FxModel.Printf.Content.Default);

        _disableUpdate = false;
        FunctionViewModel?.UpdateOptions();
    }

    /// <summary>
    /// One differing field is enough. For example, if OnDefault set OutputValueLow to a default
    /// unlike the stored Value, this returns true even when nothing else changed.
    /// </summary>
    protected override bool OnCheckData()
    {
        if (FxModel == null) return false;

        return false
               || InputSignalMode != FxModel.SignalModeInput.Content.Value
               || RefHighSignalMode != FxModel.SignalModeReferenceHigh.Content.Value
               || RefLowSignalMode != FxModel.SignalModeReferenceLow.Content.Value
               || OutputValueLow != FxModel.OutputValueLow.Content.Value
               || OutputValueHigh != FxModel.OutputValueHigh.Content.Value
               || Log.LogEnable != FxModel.Printf.Content.Value;
    }

    /// <summary>
    /// Six values are written, including the log flag from Log.LogEnable into Printf; the bounds
    /// are not saved.
    /// </summary>
    protected override void OnSave()
    {
        if (FxModel == null) return;

        SaveInt(FxModel.SignalModeInput, InputSignalMode);
        SaveInt(FxModel.SignalModeReferenceHigh, RefHighSignalMode);
        SaveInt(FxModel.SignalModeReferenceLow, RefLowSignalMode);
        SaveInt(FxModel.OutputValueLow, OutputValueLow);
        SaveInt(FxModel.OutputValueHigh, OutputValueHigh);
        SaveInt(FxModel.Printf, Log.LogEnable);
    }

    #region Binding Properties

    private int _inputSignalMode;
    /// <summary>
    /// Like the other setters, this raises PropertyChanged only on a real change, so bindings do
    /// not loop.
    /// </summary>
    public int InputSignalMode
    {
        get { return _inputSignalMode; }
        set
        {
            if (_inputSignalMode == value) return;
            _inputSignalMode = value;
            OnPropertyChanged(nameof(InputSignalMode));
        }
    }

    private int _refHighSignalMode;
    public int RefHighSignalMode
    {
        get { return _refHighSignalMode; }
        set
        {
            if (_refHighSignalMode == value) return;
            _refHighSignalMode = value;
            OnPropertyChanged(nameof(RefHighSignalMode));
        }
    }

    private int _refLowSignalMode;
    public int RefLowSignalMode
    {
        get { return _refLowSignalMode; }
        set
        {
            if (_refLowSignalMode == value) return;
            _refLowSignalMode = value;
            OnPropertyChanged(nameof(RefLowSignalMode));
        }
    }

    /// <summary>
    /// Only the two output-value setters check this flag. The signal-mode setters never call
    /// UpdateOptions at all.
    /// </summary>
    private bool _disableUpdate;

    private int _outputValueLow;
    public int OutputValueLow
    {
        get { return _outputValueLow; }
        set
        {
            if (_outputValueLow == value) return;
            _outputValueLow = value;
            OnPropertyChanged(nameof(OutputValueLow));
            // A user edit refreshes the owning function view model's options at once, unless a
            // reload or default is in progress.
            if (!_disableUpdate) FunctionViewModel?.UpdateOptions();
        }
    }

    private int _outputValueLowMin;
    public int OutputValueLowMin
    {
        get { return _outputValueLowMin; }
        set
        {
            if (_outputValueLowMin == value) return;
            _outputValueLowMin = value;
            OnPropertyChanged(nameof(OutputValueLowMin));
        }
    }

    private int _outputValueLowMax;
    public int OutputValueLowMax
    {
        get { return _outputValueLowMax; }
        set
        {
            if (_outputValueLowMax == value) return;
            _outputValueLowMax = value;
            OnPropertyChanged(nameof(OutputValueLowMax));
        }
    }

    private int _outputValueHigh;
    public int OutputValueHigh
    {
        get { return _outputValueHigh; }
        set
        {
            if (_outputValueHigh == value) return;
            _outputValueHigh = value;
            OnPropertyChanged(nameof(OutputValueHigh));
            if (!_disableUpdate) FunctionViewModel?.UpdateOptions();
        }
    }

    private int _outputValueHighMax;
    public int OutputValueHighMax
    {
        get { return _outputValueHighMax; }
        set
        {
            if (_outputValueHighMax == value) return;
            _outputValueHighMax = value;
            OnPropertyChanged(nameof(OutputValueHighMax));
        }
    }

    private int _outputValueHighMin;
    public int OutputValueHighMin
    {
        get { return _outputValueHighMin; }
        set
        {
            if (_outputValueHighMin == value) return;
            _outputValueHighMin = value;
            OnPropertyChanged(nameof(OutputValueHighMin));
        }
    }

    private IDictionary<int, string> _inputModeList;
    /// <summary>
    /// Maps input mode numbers to their display text. It is filled in the constructor and not
    /// changed by this class afterward.
    /// </summary>
    public IDictionary<int, string> InputModeList
    {
        get { return _inputModeList; }
        set
        {
            if (Equals(_inputModeList, value)) return;
            _inputModeList = value;
            OnPropertyChanged(nameof(InputModeList));
        }
    }
    #endregion
}
