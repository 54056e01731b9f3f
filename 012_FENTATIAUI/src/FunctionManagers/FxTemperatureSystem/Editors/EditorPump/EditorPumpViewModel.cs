/*
 * Edits the heating and cooling delay settings of a temperature-system function, with a pump delay
 * and a valve delay for each circuit. OnLoad casts the base function to FnTemperatureSystem and
 * fills the label texts. OnReload copies the stored current values into four bindable integers,
 * and OnDefault copies the defaults into them. OnRefresh shows or collapses each circuit's fields
 * from the controller config flags. OnCheckData reports whether any bound integer differs from its
 * stored value, and OnSave writes back only the circuit that changed, pushing it to the controller
 * when the editor is live.
 */
using System;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorPump;

public class EditorPumpViewModel : EditorVm
{
    /// <summary>
    /// Set in OnLoad and left null when the edited function is not a temperature system, in which
    /// case OnReload, OnDefault and OnRefresh return without doing anything.
    /// </summary>
    private FnTemperatureSystem _fxModel;
    private int _delayHeatingPump;
    private int _delayHeatingZone;
    private int _delayCoolingPump;
    private int _delayCoolingZone;
    private string _delayHeatingPumpTxt;
    private string _delayHeatingZoneTxt;
    private string _delayCoolingPumpTxt;
    private string _delayCoolingZoneTxt;
    /// <summary>
    /// Both visibility fields start as Visible, the zero value of the Visibility enum, until
    /// OnRefresh finds dynamic settings to decide from.
    /// </summary>
    private Visibility _delayHeatingVisibility;
    private Visibility _delayCoolingVisibility;

    public EditorPumpViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0,
        bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode)
    {
    }

    public FnTemperatureSystem FxModel
    {
        get => _fxModel;
        set
        {
            // The static object.Equals check means assigning the same model again raises no change
            // notification.
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged();
        }
    }

    protected override void OnLoad()
    {
        FxModel = FxBase as FnTemperatureSystem;
        if (FxModel == null)
            return;

        // Labels are set only here, once per load, while the numeric values are filled separately
        // by OnReload and OnDefault.
        DelayHeatingPumpTxt = FxModel.PumpHeating.DelayPump.GetLabelWithUnit();
        DelayHeatingZoneTxt = FxModel.PumpHeating.DelayValve.GetLabelWithUnit();
        DelayCoolingPumpTxt = FxModel.PumpCooling.DelayPump.GetLabelWithUnit();
        DelayCoolingZoneTxt = FxModel.PumpCooling.DelayValve.GetLabelWithUnit();
    }

    protected override void OnReload()
    {
        if (FxModel == null)
            return;

        // Replaces the bound fields with the stored current values, so any unsaved edits in the
        // view are discarded.
        DelayHeatingPump = FxModel.PumpHeating.DelayPump.CurrentValue;
        DelayHeatingZone = FxModel.PumpHeating.DelayValve.CurrentValue;
        DelayCoolingPump = FxModel.PumpCooling.DelayPump.CurrentValue;
        DelayCoolingZone = FxModel.PumpCooling.DelayValve.CurrentValue;
    }

    protected override void OnDefault()
    {
        if (FxModel == null)
            return;

        // Only the bound fields change here; the defaults reach the model only if OnSave runs
        // afterwards.
        DelayHeatingPump = FxModel.PumpHeating.DelayPump.Default;
        DelayHeatingZone = FxModel.PumpHeating.DelayValve.Default;
        DelayCoolingPump = FxModel.PumpCooling.DelayPump.Default;
        DelayCoolingZone = FxModel.PumpCooling.DelayValve.Default;
    }

    protected override void OnRefresh()
    {
        // The null-conditional call and the as-cast both give null when there is no model or the
        // settings are of another type, and then both visibilities keep their previous values.
        DynamicSettingsTemperatureSystem dynamicSettings = FxModel?.GetDynamicSettings() as DynamicSettingsTemperatureSystem;
        if (dynamicSettings == null)
            return;

        // ConfigFlags is reinterpreted as the flag enum, so each HasFlag tests one bit. With only
        // CEnableHeatPump set, the heating fields show and the cooling fields collapse.
        var configFlag = (TemperatureSystemEnum.ConfigFlag)dynamicSettings.ConfigFlags;
        DelayHeatingVisibility = configFlag.HasFlag(TemperatureSystemEnum.ConfigFlag.CEnableHeatPump)
            ? Visibility.Visible
            : Visibility.Collapsed;

        DelayCoolingVisibility = configFlag.HasFlag(TemperatureSystemEnum.ConfigFlag.CEnableCoolPump)
            ? Visibility.Visible
            : Visibility.Collapsed;
    }

    protected override bool OnCheckData()
    {
        // True as soon as any one of the four bound delays differs from the stored current value.
        return DelayHeatingPump != FxModel.PumpHeating.DelayPump.CurrentValue ||
               DelayHeatingZone != FxModel.PumpHeating.DelayValve.CurrentValue ||
               DelayCoolingPump != FxModel.PumpCooling.DelayPump.CurrentValue ||
               DelayCoolingZone != FxModel.PumpCooling.DelayValve.CurrentValue;
    }

    protected override void OnSave()
    {
        // Heating and cooling are saved independently, so a change to one circuit does not resend
        // the other. Each circuit's two delays are written together and sent under that circuit's
        // single ParameterId.
        if (FxModel.PumpHeating.DelayPump.CurrentValue != DelayHeatingPump ||
            FxModel.PumpHeating.DelayValve.CurrentValue != DelayHeatingZone)
        {
            FxModel.PumpHeating.DelayPump.Value = DelayHeatingPump;
            FxModel.PumpHeating.DelayValve.Value = DelayHeatingZone;
            // Model values are updated even when the editor is not live; only a live editor also
            // sends the parameter to the controller.
            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.PumpHeating.ParameterId.Value);
        }

        if (FxModel.PumpCooling.DelayPump.CurrentValue != DelayCoolingPump ||
            FxModel.PumpCooling.DelayValve.CurrentValue != DelayCoolingZone)
        {
            FxModel.PumpCooling.DelayPump.Value = DelayCoolingPump;
            FxModel.PumpCooling.DelayValve.Value = DelayCoolingZone;
            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.PumpCooling.ParameterId.Value);
        }
    }

    /// <summary>
    /// Like every setter in this class, it returns early on an equal value, so bindings are not
    /// notified of a change that did not happen.
    /// </summary>
    public int DelayHeatingPump
    {
        get => _delayHeatingPump;
        set
        {
            if (_delayHeatingPump == value) return;
            _delayHeatingPump = value;
            OnPropertyChanged();
        }
    }

    public int DelayHeatingZone
    {
        get => _delayHeatingZone;
        set
        {
            if (_delayHeatingZone == value) return;
            _delayHeatingZone = value;
            OnPropertyChanged();
        }
    }

    public int DelayCoolingPump
    {
        get => _delayCoolingPump;
        set
        {
            if (_delayCoolingPump == value) return;
            _delayCoolingPump = value;
            OnPropertyChanged();
        }
    }

    public int DelayCoolingZone
    {
        get => _delayCoolingZone;
        set
        {
            if (_delayCoolingZone == value) return;
            _delayCoolingZone = value;
            OnPropertyChanged();
        }
    }

    public string DelayHeatingPumpTxt
    {
        get => _delayHeatingPumpTxt;
        set
        {
            if (string.Equals(_delayHeatingPumpTxt, value, StringComparison.Ordinal)) return;
            _delayHeatingPumpTxt = value;
            OnPropertyChanged();
        }
    }

    public string DelayHeatingZoneTxt
    {
        get => _delayHeatingZoneTxt;
        set
        {
            if (string.Equals(_delayHeatingZoneTxt, value, StringComparison.Ordinal)) return;
            _delayHeatingZoneTxt = value;
            OnPropertyChanged();
        }
    }

    public string DelayCoolingPumpTxt
    {
        get => _delayCoolingPumpTxt;
        set
        {
            if (string.Equals(_delayCoolingPumpTxt, value, StringComparison.Ordinal)) return;
            _delayCoolingPumpTxt = value;
            OnPropertyChanged();
        }
    }

    public string DelayCoolingZoneTxt
    {
        get => _delayCoolingZoneTxt;
        set
        {
            if (string.Equals(_delayCoolingZoneTxt, value, StringComparison.Ordinal)) return;
            _delayCoolingZoneTxt = value;
            OnPropertyChanged();
        }
    }

    public Visibility DelayHeatingVisibility
    {
        get => _delayHeatingVisibility;
        set
        {
            if (_delayHeatingVisibility == value) return;
            _delayHeatingVisibility = value;
            OnPropertyChanged();
        }
    }

    public Visibility DelayCoolingVisibility
    {
        get => _delayCoolingVisibility;
        set
        {
            if (_delayCoolingVisibility == value) return;
            _delayCoolingVisibility = value;
            OnPropertyChanged();
        }
    }
}
