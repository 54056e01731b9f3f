/*
 * Edits a temperature zone's heating and cooling auxiliary parameters through the base editor's
 * load, reload, default, refresh, check, save and panel-command hooks. OnLoad casts the function
 * to FnTemperatureZone and builds one AuxiliaryParametersViewModel for each side. The reload,
 * default, check, save and panel-command hooks skip any side whose view model is still null.
 * OnRefresh shows or hides each side from the zone's dynamic settings. OnSave writes each side
 * back to the model and, when live, sends that side's parameter to the controller.
 */
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorAuxiliary.AuxiliaryParameters;
using static FENTATIA.Localization.Keys.Function.TemperatureZone;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorAuxiliary;

public class EditorAuxiliaryViewModel : EditorVm
{
    /// <summary>
    /// Set by OnLoad; it stays null when the function passed in is not an FnTemperatureZone.
    /// </summary>
    private FnTemperatureZone                            fxModel;
    private AuxiliaryParametersViewModel auxiliaryParametersHeating;
    private AuxiliaryParametersViewModel auxiliaryParametersCooling;
    private Visibility                                   visibilityControlHeating;
    private Visibility                                   visibilityControlCooling;

    /// <summary>
    /// All arguments go straight to the base editor, with false as its fifth argument; nothing is
    /// loaded here.
    /// </summary>
    public EditorAuxiliaryViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0,
        bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
    {
    }

    public FnTemperatureZone FxModel
    {
        get => this.fxModel;
        set
        {
            if (Equals(this.fxModel, value))
            {
                return;
            }

            this.fxModel = value;
            this.OnPropertyChanged();
        }
    }
    // 加载参数
    protected override void OnLoad()
    {
        // as yields null for any other function type, and in that case no parameter view models
        // are created.
        this.FxModel = this.FxBase as FnTemperatureZone;
        if (FxModel == null)
            return;

        // Each side wraps its own parameter set from the zone and is titled with a localized
        // heating or cooling key.
        this.AuxiliaryParametersHeating = new AuxiliaryParametersViewModel(FxModel.HeatAuxParameters, Parameters.Aux.Heating.Localize());
        this.AuxiliaryParametersCooling = new AuxiliaryParametersViewModel(FxModel.CoolAuxParameters, Parameters.Aux.Cooling.Localize());
    }

    // 加载数据
    protected override void OnReload()
    {
        // The ?. operator makes these calls do nothing before OnLoad, or when the function is not
        // a temperature zone.
        this.AuxiliaryParametersHeating?.Reload();
        this.AuxiliaryParametersCooling?.Reload();
    }

    // 加载默认数据
    protected override void OnDefault()
    {
        this.AuxiliaryParametersHeating?.Default();
        this.AuxiliaryParametersCooling?.Default();
    }

    // 加载刷新
    protected override void OnRefresh()
    {
        // If the dynamic settings are not a DynamicSettingsTemperatureZone (null included), both
        // visibilities keep their last values. They start as Visible, because that is the default
        // Visibility value.
        if (this.FxModel.GetDynamicSettings() is not DynamicSettingsTemperatureZone settings)
            return;

        // A side whose probe flag is false is collapsed, which removes it from the layout rather
        // than only hiding it.
        this.VisibilityControlHeating = settings.ProbeHeat ? Visibility.Visible : Visibility.Collapsed;
        this.VisibilityControlCooling = settings.ProbeCool ? Visibility.Visible : Visibility.Collapsed;
    }

    // 检查修改
    protected override bool OnCheckData()
    {
        if (this.FxModel == null)
            return false;

        // Both sides are checked; the result is true if either side has an edit.
        bool isChanged = false;

        if (this.AuxiliaryParametersHeating != null)
        {
            isChanged |= this.AuxiliaryParametersHeating.IsChanged();
        }
        if (this.AuxiliaryParametersCooling != null)
        {
            isChanged |= this.AuxiliaryParametersCooling.IsChanged();
        }
        return isChanged;
    }

    // 保存数据
    protected override void OnSave()
    {
        if (this.FxModel == null)
            return;

        if (this.AuxiliaryParametersHeating != null)
        {
            // The change check runs before Save, so it compares the edits with the model as it
            // stood before this write.
            bool changed = this.AuxiliaryParametersHeating.IsChanged();
            this.AuxiliaryParametersHeating.Save();

            // The parameter is sent only for a side that actually changed, and only while IsLive
            // is set. Otherwise the edits are kept in the model only.
            if (changed && this.IsLive)
                OptManager.SendParameterDataToController(this.FxModel.HeatAuxParameters.ParameterId.Value);
        }

        if (this.AuxiliaryParametersCooling != null)
        {
            bool changed = this.AuxiliaryParametersCooling.IsChanged();
            this.AuxiliaryParametersCooling.Save();

            if (changed && this.IsLive)
                OptManager.SendParameterDataToController(this.FxModel.CoolAuxParameters.ParameterId.Value);
        }
    }

    // 面板命令
    protected override void OnPanelCmdExecute(string cmd)
    {
        // Undo reloads one side from the model's current values, and Default loads that side's
        // defaults. Neither command writes to the model, and unrecognised command strings are
        // ignored.
        switch (cmd)
        {
            case "UndoHeat":
                this.AuxiliaryParametersHeating?.Reload();
                break;
            case "DefaultHeat":
                this.AuxiliaryParametersHeating?.Default();
                break;
            case "UndoCool":
                this.AuxiliaryParametersCooling?.Reload();
                break;
            case "DefaultCool":
                this.AuxiliaryParametersCooling?.Default();
                break;
        }
    }

    #region Property

    public AuxiliaryParametersViewModel AuxiliaryParametersHeating
    {
        get => this.auxiliaryParametersHeating;
        set
        {
            if (Equals(this.auxiliaryParametersHeating, value))
            {
                return;
            }

            this.auxiliaryParametersHeating = value;
            this.OnPropertyChanged();
        }
    }

    public AuxiliaryParametersViewModel AuxiliaryParametersCooling
    {
        get => this.auxiliaryParametersCooling;
        set
        {
            if (Equals(this.auxiliaryParametersCooling, value))
            {
                return;
            }

            this.auxiliaryParametersCooling = value;
            this.OnPropertyChanged();
        }
    }
    /// <summary>
    /// Bound to the heating panel and changed only by OnRefresh.
    /// </summary>
    public Visibility VisibilityControlHeating
    {
        get => this.visibilityControlHeating;
        set
        {
            if (this.visibilityControlHeating == value)
            {
                return;
            }

            this.visibilityControlHeating = value;
            this.OnPropertyChanged();
        }
    }
    public Visibility VisibilityControlCooling
    {
        get => this.visibilityControlCooling;
        set
        {
            if (this.visibilityControlCooling == value)
            {
                return;
            }

            this.visibilityControlCooling = value;
            this.OnPropertyChanged();
        }
    }
    #endregion
}
