/*
 * Edits an alarm function's settings: reset timer, siren timer, auto reset, auto siren and the log
 * switch stored in Printf. The base editor drives it through overridden hooks: OnLoad picks up the
 * alarm model, OnReload copies current values into the properties, OnDefault copies defaults,
 * OnCheckData compares properties with current values, and OnSave writes them back. OnLoad must
 * run before the others, since every other hook returns early, or reports no change, while FxModel
 * is null. OnRefresh only decides whether the auto options are shown.
 */
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxAlarm.Editor;

/// <summary>
/// Alarm编辑器用的ViewModel
/// </summary>
/// <inheritdoc />
public class EditorViewModel : EditorVm

{
    #region Constructed Methods

    /// <summary>
    /// 构造方法
    /// </summary>
    /// <inheritdoc />
    /// <param name="fun">基础功能</param>
    /// <param name="fvm">功能管理器</param>
    public EditorViewModel(FnBase? fun, FunctionManagerBaseViewModel? fvm = null
        , int type = 0, bool functionManagerMode = true)
        : base(fun, fvm, type, functionManagerMode)
    {
    }

    #endregion Constructed Methods

    #region Fx Model

    /// <summary>
    /// Fx模型基准
    /// </summary>
    public FnAlarm? FxModel
    {
        get => _fxModel;
        set
        {
            // Skips the change notification when the same model is assigned again.
            if (Equals(_fxModel, value))
                return;
            _fxModel = value;
            OnPropertyChanged();
        }
    }
    private FnAlarm? _fxModel;

    #endregion Fx Model

    #region GridView Property

    /// <summary>
    /// 是否自动复位
    /// </summary>
    public bool AutoReset
    {
        get => _autoReset;
        set
        {
            if (_autoReset == value) return;
            _autoReset = value;
            OnPropertyChanged();
        }
    }

    private bool _autoReset;

    /// <summary>
    /// 是否自动警笛
    /// </summary>
    public bool AutoSiren
    {
        get => _autoSiren;
        set
        {
            if (_autoSiren == value) return;
            _autoSiren = value;
            OnPropertyChanged();
        }
    }

    private bool _autoSiren;

    /// <summary>
    /// 火警警笛时间
    /// </summary>
    public int SirenTimer
    {
        get => _sirenTimer;
        set
        {
            if (_sirenTimer == value) return;
            _sirenTimer = value;
            OnPropertyChanged();
        }
    }

    private int _sirenTimer;

    /// <summary>
    /// 火警恢复时间
    /// </summary>
    public int ResetTimer
    {
        get => _resetTimer;
        set
        {
            if (_resetTimer == value) return;
            _resetTimer = value;
            OnPropertyChanged();
        }
    }

    private int _resetTimer;

    /// <summary>
    /// 是否在T-BUS上
    /// </summary>
    public Visibility AutoVisibility
    {
        get => _autoVisibility;
        set
        {
            if (_autoVisibility == value) return;
            _autoVisibility = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Starts as Visible, the enum's zero value, until OnRefresh sets it.
    /// </summary>
    private Visibility _autoVisibility;

    #endregion GridView Property

    /// <inheritdoc />
    protected override void OnLoad()
    {
        // The cast gives null when FxBase is not an FnAlarm, which leaves every other hook inert.
        FxModel = this.FxBase as FnAlarm;
    }

    /// <inheritdoc />
    protected override void OnReload()
    {
        if (FxModel == null) return;
        ResetTimer = FxModel.ResetTimer.Content.CurrentValue;
        SirenTimer = FxModel.SirenTimer.Content.CurrentValue;
        AutoReset = FxModel.AutoReset.Content.CurrentValue;
        AutoSiren = FxModel.AutoSiren.Content.CurrentValue;
        // Logging state is taken from the Printf setting rather than from a property of this
        // class.
        Log.SetEnable(FxModel.Printf.Content.CurrentValue);
    }

    /// <inheritdoc />
    protected override void OnDefault()
    {
        if (FxModel == null) return;
        // Same order as OnReload, but from each setting's Default instead of CurrentValue.
        ResetTimer = FxModel.ResetTimer.Content.Default;
        SirenTimer = FxModel.SirenTimer.Content.Default;
        AutoReset = FxModel.AutoReset.Content.Default;
        AutoSiren = FxModel.AutoSiren.Content.Default;
        Log.SetEnable(FxModel.Printf.Content.Default);
    }

    /// <inheritdoc />
    protected override void OnRefresh()
    {
        // Leaves AutoVisibility unchanged when there is no model or its dynamic settings are not
        // DynamicSettingsAlarm.
        if (FxModel?.GetDynamicSettings() is not DynamicSettingsAlarm model) return;
        // Isa equal to 0 shows the auto options; any other value collapses them.
        AutoVisibility = model.Isa == 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <inheritdoc />
    protected override bool OnCheckData()
    {
        if (FxModel == null) return false;
        // True as soon as any property, or the log switch, differs from the stored current value;
        // a missing model reports no change.
        return false
               || ResetTimer != FxModel.ResetTimer.Content.CurrentValue
               || SirenTimer != FxModel.SirenTimer.Content.CurrentValue
               || AutoReset != FxModel.AutoReset.Content.CurrentValue
               || AutoSiren != FxModel.AutoSiren.Content.CurrentValue
               || Log.LogEnable != FxModel.Printf.Content.CurrentValue;
    }

    /// <inheritdoc />
    protected override void OnSave()
    {
        if (FxModel == null) return;
        // Values are written back through the base helpers, with the integer helper also used for
        // the log switch.
        SaveInt(FxModel.ResetTimer, ResetTimer);
        SaveInt(FxModel.SirenTimer, SirenTimer);
        SaveBool(FxModel.AutoReset, AutoReset);
        SaveBool(FxModel.AutoSiren, AutoSiren);
        SaveInt(FxModel.Printf, Log.LogEnable);
    }
}
