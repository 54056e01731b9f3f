/*
 * Holds the editable state of a car-heating function for an editor view and moves it between the
 * bound properties and the function's parameters. OnLoad casts the base function to FnCarHeating
 * and caches the labels with units. OnReload fills the properties from each parameter's current
 * value, OnDefault fills them from its default, and OnSave writes them back through SaveDouble and
 * SaveInt. OnCheckData compares the properties with the model to tell whether edits are pending.
 * The log enable flag is kept in Log rather than in a property here, but takes the same reload,
 * default, check and save path.
 */
using System;
using System.CodeDom;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxCarHeating.Editor;

public class EditorViewModel : EditorVm
{
    /// <summary>
    /// All arguments go unchanged to EditorVm; the live editor builds this class with only the
    /// function, so the manager view model is null, type is 0 and manager mode is on.
    /// </summary>
    public EditorViewModel(FENTATIA.Model.Core.Functions.FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode)
    {
    }

    /// <summary>
    /// Typed view of the base function. It stays null when the function is not a car-heating one,
    /// and then reload, default and check return early.
    /// </summary>
    private FnCarHeating _fxModel;

    public FnCarHeating FxModel
    {
        get => _fxModel;
        set
        {
            // Skipping an equal value avoids a redundant change notification to bound views.
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    protected override void OnLoad()
    {
        // The as cast gives null for any other function kind instead of throwing, and the check
        // below then stops before the label lookups.
        FxModel = FxBase as FnCarHeating;
        if (FxModel == null) return;
        // Only the three temperature parameters get labels with a unit; the times and the log flag
        // get none here.
        TemperatureLabel1 = FxModel.Temperature1.Content.GetLabelWithUnit();
        TemperatureLabel2 = FxModel.Temperature2.Content.GetLabelWithUnit();
        TemperatureFailStateLabel = FxModel.TemperatureFailState.Content.GetLabelWithUnit();
    }

    /// <summary>
    /// Copies each parameter's current value into its property. Min and Max are copied for display
    /// only and are neither compared nor saved.
    /// </summary>
    protected override void OnReload()
    {
        if (FxModel == null) return;
        Temperature1 = FxModel.Temperature1.Content.CurrentValue;
        TemperatureMax1 = FxModel.Temperature1.Content.Max;
        TemperatureMin1 = FxModel.Temperature1.Content.Min;
        Temperature2 = FxModel.Temperature2.Content.CurrentValue;
        TemperatureMax2 = FxModel.Temperature2.Content.Max;
        TemperatureMin2 = FxModel.Temperature2.Content.Min;
        AdvanceTime1 = FxModel.AdvanceTime1.Content.CurrentValue;
        AdvanceTime2 = FxModel.AdvanceTime2.Content.CurrentValue;
        TemperatureFailState = FxModel.TemperatureFailState.Content.CurrentValue;
        TemperatureFailStateMax = FxModel.TemperatureFailState.Content.Max;
        TemperatureFailStateMin = FxModel.TemperatureFailState.Content.Min;
        TimerComparator = FxModel.TimerComparator.Content.CurrentValue;
        TimerManual = FxModel.TimerManual.Content.CurrentValue;
        TimerDisable = FxModel.TimerDisable.Content.CurrentValue;
        // Log enablement goes into the Log object instead of a property of this class, and
        // OnCheckData and OnSave read it back from Log.LogEnable.
        Log.SetEnable(FxModel.Printf.Content.CurrentValue);
    }

    /// <summary>
    /// Mirrors OnReload but takes each Default, so the view shows defaults without touching the
    /// model until OnSave runs; Min and Max are the same in both paths.
    /// </summary>
    protected override void OnDefault()
    {
        if (FxModel == null) return;
        Temperature1 = FxModel.Temperature1.Content.Default;
        TemperatureMax1 = FxModel.Temperature1.Content.Max;
        TemperatureMin1 = FxModel.Temperature1.Content.Min;
        Temperature2 = FxModel.Temperature2.Content.Default;
        TemperatureMax2 = FxModel.Temperature2.Content.Max;
        TemperatureMin2 = FxModel.Temperature2.Content.Min;
        AdvanceTime1 = FxModel.AdvanceTime1.Content.Default;
        AdvanceTime2 = FxModel.AdvanceTime2.Content.Default;
        TemperatureFailState = FxModel.TemperatureFailState.Content.Default;
        TemperatureFailStateMax = FxModel.TemperatureFailState.Content.Max;
        TemperatureFailStateMin = FxModel.TemperatureFailState.Content.Min;
        TimerComparator = FxModel.TimerComparator.Content.Default;
        TimerManual = FxModel.TimerManual.Content.Default;
        TimerDisable = FxModel.TimerDisable.Content.Default;
        Log.SetEnable(FxModel.Printf.Content.Default);
    }

    /// <summary>
    /// Returns true when any edited value differs from the model's current value, and false when
    /// there is no car-heating model.
    /// </summary>
    protected override bool OnCheckData()
    {
        if (FxModel == null) return false;
        // Starting from false and joining with the non-short-circuit | evaluates every comparison
        // and is true if any one is true. Doubles count as changed only when they differ by more
        // than 0.00001, so 45.000001 against 45 (difference 0.000001) is no change, while 45.1
        // against 45 is. Integers and the log flag must match exactly.
        return false
               | Math.Abs(Temperature1 - FxModel.Temperature1.Content.CurrentValue) > 0.00001
               | Math.Abs(Temperature2 - FxModel.Temperature2.Content.CurrentValue) > 0.00001
               | AdvanceTime1 != FxModel.AdvanceTime1.Content.CurrentValue
               | AdvanceTime2 != FxModel.AdvanceTime2.Content.CurrentValue
               | Math.Abs(TemperatureFailState - FxModel.TemperatureFailState.Content.CurrentValue) > 0.00001
               | TimerComparator != FxModel.TimerComparator.Content.CurrentValue
               | TimerManual != FxModel.TimerManual.Content.CurrentValue
               | TimerDisable != FxModel.TimerDisable.Content.CurrentValue
               | Log.LogEnable != FxModel.Printf.Content.CurrentValue;
    }

    /// <summary>
    /// Writes back exactly the values OnCheckData compares; the Min, Max and label properties are
    /// not saved.
    /// </summary>
    protected override void OnSave()
    {
        SaveDouble(FxModel.Temperature1, Temperature1);
        SaveDouble(FxModel.Temperature2, Temperature2);
        SaveInt(FxModel.AdvanceTime1, AdvanceTime1);
        SaveInt(FxModel.AdvanceTime2, AdvanceTime2);
        SaveDouble(FxModel.TemperatureFailState, TemperatureFailState);
        SaveInt(FxModel.TimerComparator, TimerComparator);
        SaveInt(FxModel.TimerManual, TimerManual);
        SaveInt(FxModel.TimerDisable, TimerDisable);
        // The log flag is saved as an int parameter, taken from Log.LogEnable.
        SaveInt(FxModel.Printf, Log.LogEnable);
    }

    #region property

    /// <summary>
    /// 加热1温度
    /// </summary>
    private double _temperature1;

    /// <summary>
    /// 加热1温度
    /// </summary>
    public double Temperature1
    {
        get => _temperature1;
        // This setter and the others in the region compare with the stored value and return early,
        // so PropertyChanged fires only on a real change. For doubles this is exact equality,
        // unlike the tolerance used in OnCheckData.
        set
        {
            if (_temperature1 == value) return;
            _temperature1 = value;
            OnPropertyChanged(nameof(Temperature1));
        }
    }

    /// <summary>
    /// 加热1温度
    /// </summary>
    private double _temperatureMax1;

    /// <summary>
    /// 加热1温度
    /// </summary>
    public double TemperatureMax1
    {
        get => _temperatureMax1;
        set
        {
            if (_temperatureMax1 == value) return;
            _temperatureMax1 = value;
            OnPropertyChanged(nameof(TemperatureMax1));
        }
    }

    /// <summary>
    /// 加热1温度
    /// </summary>
    private double _temperatureMin1;

    /// <summary>
    /// 加热1温度
    /// </summary>
    public double TemperatureMin1
    {
        get => _temperatureMin1;
        set
        {
            if (_temperatureMin1 == value) return;
            _temperatureMin1 = value;
            OnPropertyChanged(nameof(TemperatureMin1));
        }
    }

    /// <summary>
    /// 加热1温度 : 标签 
    /// </summary>
    private string _TemperatureLabel1;

    /// <summary>
    /// 加热1温度 : 标签 
    /// </summary>
    public string TemperatureLabel1
    {
        get => _TemperatureLabel1;
        set
        {
            // Labels compare ordinally, so a label that differs only in case still counts as a
            // change and notifies.
            if (string.Equals(_TemperatureLabel1, value, StringComparison.Ordinal)) return;
            _TemperatureLabel1 = value;
            OnPropertyChanged(nameof(TemperatureLabel1));
        }
    }


    /// <summary>
    /// 加热2温度
    /// </summary>
    private double _temperature2;

    /// <summary>
    /// 加热2温度
    /// </summary>
    public double Temperature2
    {
        get => _temperature2;
        set
        {
            if (_temperature2 == value) return;
            _temperature2 = value;
            OnPropertyChanged(nameof(Temperature2));
        }
    }

    /// <summary>
    /// 加热2温度
    /// </summary>
    private double _temperatureMax2;

    /// <summary>
    /// 加热2温度
    /// </summary>
    public double TemperatureMax2
    {
        get => _temperatureMax2;
        set
        {
            if (_temperatureMax2 == value) return;
            _temperatureMax2 = value;
            OnPropertyChanged(nameof(TemperatureMax2));
        }
    }

    /// <summary>
    /// 加热2温度
    /// </summary>
    private double _temperatureMin2;

    /// <summary>
    /// 加热2温度
    /// </summary>
    public double TemperatureMin2
    {
        get => _temperatureMin2;
        set
        {
            if (_temperatureMin2 == value) return;
            _temperatureMin2 = value;
            OnPropertyChanged(nameof(TemperatureMin2));
        }
    }

    /// <summary>
    /// 加热2温度 : 标签 
    /// </summary>
    private string _TemperatureLabel2;

    /// <summary>
    /// 加热2温度 : 标签 
    /// </summary>
    public string TemperatureLabel2
    {
        get => _TemperatureLabel2;
        set
        {
            if (string.Equals(_TemperatureLabel2, value, StringComparison.Ordinal)) return;
            _TemperatureLabel2 = value;
            OnPropertyChanged(nameof(TemperatureLabel2));
        }
    }

    /// <summary>
    /// 提前时间1
    /// </summary>
    private int _advanceTime1;

    /// <summary>
    /// 提前时间1
    /// </summary>
    public int AdvanceTime1
    {
        get => _advanceTime1;
        set
        {
            if (_advanceTime1 == value) return;
            _advanceTime1 = value;
            OnPropertyChanged(nameof(AdvanceTime1));
        }
    }

    /// <summary>
    /// 提前时间2
    /// </summary>
    private int _advanceTime2;

    /// <summary>
    /// 提前时间2
    /// </summary>
    public int AdvanceTime2
    {
        get => _advanceTime2;
        set
        {
            if (_advanceTime2 == value) return;
            _advanceTime2 = value;
            OnPropertyChanged(nameof(AdvanceTime2));
        }
    }

    /// <summary>
    /// 故障温度
    /// </summary>
    private double _temperatureFailState;

    /// <summary>
    /// 故障温度
    /// </summary>
    public double TemperatureFailState
    {
        get => _temperatureFailState;
        set
        {
            // The fail-state temperature has its own Min and Max pair, filled by both OnReload and
            // OnDefault.
            if (_temperatureFailState == value) return;
            _temperatureFailState = value;
            OnPropertyChanged(nameof(TemperatureFailState));
        }
    }


    /// <summary>
    /// 故障温度最小值
    /// </summary>
    private double _temperatureFailStateMin;

    /// <summary>
    /// 故障温度最小值
    /// </summary>
    public double TemperatureFailStateMin
    {
        get => _temperatureFailStateMin;
        set
        {
            if (_temperatureFailStateMin == value) return;
            _temperatureFailStateMin = value;
            OnPropertyChanged(nameof(TemperatureFailStateMin));
        }
    }

    /// <summary>
    /// 故障温度最大值
    /// </summary>
    private double _temperatureFailStateMax;

    /// <summary>
    /// 故障温度最大值
    /// </summary>
    public double TemperatureFailStateMax
    {
        get => _temperatureFailStateMax;
        set
        {
            if (_temperatureFailStateMax == value) return;
            _temperatureFailStateMax = value;
            OnPropertyChanged(nameof(TemperatureFailStateMax));
        }
    }

    

    /// <summary>
    /// 故障温度 : 标签 
    /// </summary>
    private string _TemperatureFailStateLabel;

    /// <summary>
    /// 故障温度 : 标签 
    /// </summary>
    public string TemperatureFailStateLabel
    {
        get => _TemperatureFailStateLabel;
        set
        {
            if (string.Equals(_TemperatureFailStateLabel, value, StringComparison.Ordinal)) return;
            _TemperatureFailStateLabel = value;
            OnPropertyChanged(nameof(TemperatureFailStateLabel));
        }
    }
    /// <summary>
    /// 故障锁定判断时间
    /// </summary>
    private int _timerComparator;

    /// <summary>
    /// 故障锁定判断时间
    /// </summary>
    public int TimerComparator
    {
        get => _timerComparator;
        set
        {
            // The three timer values are plain ints with no bounds kept here, unlike the
            // temperatures, which carry Min and Max properties.
            if (_timerComparator == value) return;
            _timerComparator = value;
            OnPropertyChanged(nameof(TimerComparator));
        }
    }

    /// <summary>
    /// 手动探测恢复时间
    /// </summary>
    private int _timerManual;

    /// <summary>
    /// 手动探测恢复时间
    /// </summary>
    public int TimerManual
    {
        get => _timerManual;
        set
        {
            if (_timerManual == value) return;
            _timerManual = value;
            OnPropertyChanged(nameof(TimerManual));
        }
    }

    /// <summary>
    /// 温监失效判断时间
    /// </summary>
    private int _timerDisable;

    /// <summary>
    /// 温监失效判断时间
    /// </summary>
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
