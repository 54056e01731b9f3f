/*
 * Presents one temperature-zone function in a detail panel, pairing a fixed caption string with a
 * live value string for room readings, heating and cooling control, fan-coil, auxiliary stage and
 * setpoints, each section with its own Visibility. OnBind fetches the model, fills the captions
 * once and sets first visibilities from the configuration flag word. OnUpdateLive rewrites the
 * live strings and visibilities from current values. OnCmdExexute opens modal editors on the same
 * model, or copies the action panel's command into it and sends it to the controller. Only OnBind
 * assigns FxModel, which the others dereference, so it must run before them.
 */
#nullable enable
#region USING

using System.Windows;
using System;
using DevExpress.Mvvm;
using FENTATIA;
using FENTATIA.DataAccess;
using FENTATIA.Helpers;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveAuxiliary;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveBasic;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveControlMode;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveFanCoil;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveSetPoints;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.Windows.RtcLocalEditor;
using static FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum;

#endregion

namespace FENTATIA.UI.MainPanel.DetailFunction.TemperatureZone;

/// <summary>
/// Every bindable property in this class follows one pattern: a backing field, a getter, and a
/// setter that returns early when the value is unchanged and otherwise stores it and raises
/// OnPropertyChanged with the property's own name, so bindings refresh only on real changes.
/// Strings ending in Txt hold captions and are written only in OnBind. Their plain-named twins hold
/// live values and are written only in OnUpdateLive.
/// </summary>
public class TemperatureZoneViewModel : DetailFunctionBase
{
    /// <summary>
    /// Holds the bound function typed as FnTemperatureZone. It is null before OnBind and after
    /// OnUnbind, and also when the function resolved in OnBind is not a temperature zone, because
    /// that cast uses as. It is the single object that the editors, the action panel and the live
    /// update all read from.
    /// </summary>
    public FnTemperatureZone? FxModel;

    /// <summary>
    /// Runs the one-time setup for a newly bound function. It resolves the typed model, copies a
    /// caption from each status parameter, localizes the captions of enumerated state parameters,
    /// sets the first section visibilities and builds the action panel. Live readings are not
    /// copied here; they arrive through OnUpdateLive.
    /// </summary>
    protected override void OnBind(IFunction iFun)
    {
        // GetAsPredefinedFunction turns the generic IFunction into its typed form, and the as cast
        // yields null instead of throwing when that form is not a temperature zone. The lines
        // below therefore assume iFun is a temperature-zone function.
        FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnTemperatureZone;
        // GetLabelWithUnit supplies the caption string for each numeric parameter. These Txt
        // strings stay constant for the whole binding, while the readings go into the plain-named
        // properties on each live update.
        TroomTxt = FxModel.Status.Troom.GetLabelWithUnit();
        ToutdoorTxt = FxModel.Status.Toutdoor.GetLabelWithUnit();
        HumidityTxt = FxModel.Status.Humidity.GetLabelWithUnit();
        Co2Txt = FxModel.Status.Co2.GetLabelWithUnit();
        TimerDisableTxt = FxModel.Status.TimerDisableLive.GetLabelWithUnit();
        
        // Enumerated state parameters take their caption by localizing the parameter's
        // LocalizationKey rather than from GetLabelWithUnit. The same pattern repeats for fan
        // mode, fan state and auxiliary state in both the heating and cooling groups.
        HeatStateTxt = FxModel.HeatControlStatus.State.LocalizationKey.Localize();
        HeatSpStateTxt = FxModel.HeatControlStatus.StateSp.LocalizationKey.Localize();
        HeatCtrlTTxt = FxModel.HeatControlStatus.Temperature.GetLabelWithUnit();
        HeatCtrlSpTxt = FxModel.HeatControlStatus.Sp.GetLabelWithUnit();
        HeatCtrlPidTxt = FxModel.HeatControlStatus.Pid.GetLabelWithUnit();
        HeatCtrlSafeOnTxt = FxModel.HeatControlStatus.SafeTimerOnLive.GetLabelWithUnit();
        HeatCtrlSafeOffTxt = FxModel.HeatControlStatus.SafeTimerOffLive.GetLabelWithUnit();
        
        HeatFanModeTxt = FxModel.HeatFanCoilStatus.FanCoilMode.LocalizationKey.Localize();
        HeatFanStateTxt = FxModel.HeatFanCoilStatus.FanCoilState.LocalizationKey.Localize();
        HeatFanAnalogTxt = FxModel.HeatFanCoilStatus.FanCoilAnalog.GetLabelWithUnit();
        HeatFanDelayTxt = FxModel.HeatFanCoilStatus.FanCoilDelayLive.GetLabelWithUnit();
        
        HeatAuxStateTxt = FxModel.HeatAuxStatus.AuxState.LocalizationKey.Localize();
        HeatAuxDelayTxt = FxModel.HeatAuxStatus.AuxDelayLive.GetLabelWithUnit();
        HeatAuxTempTxt = FxModel.HeatAuxStatus.AuxTemp.GetLabelWithUnit();
        
        // Setpoint captions are taken from SpCur of each set (S1, S2, S3, SM). GetSpString later
        // shows SpCur's value, plus SpDead's value when the zone is shared.
        HeatSp1Txt = FxModel.SpHeatingS1.SpCur.GetLabelWithUnit();
        HeatSp2Txt = FxModel.SpHeatingS2.SpCur.GetLabelWithUnit();
        HeatSp3Txt = FxModel.SpHeatingS3.SpCur.GetLabelWithUnit();
        HeatSpMTxt = FxModel.SpHeatingSM.SpCur.GetLabelWithUnit();
        
        // The cooling block mirrors the heating block line for line, reading CoolControlStatus,
        // CoolFanCoilStatus, CoolAuxStatus and the SpCooling sets instead.
        CoolStateTxt = FxModel.CoolControlStatus.State.LocalizationKey.Localize();
        CoolSpStateTxt = FxModel.CoolControlStatus.StateSp.LocalizationKey.Localize();
        CooCtrlTTxt = FxModel.CoolControlStatus.Temperature.GetLabelWithUnit();
        CoolCtrlSpTxt = FxModel.CoolControlStatus.Sp.GetLabelWithUnit();
        CoolCtrlPidTxt = FxModel.CoolControlStatus.Pid.GetLabelWithUnit();
        CoolCtrlSafeOnTxt = FxModel.CoolControlStatus.SafeTimerOnLive.GetLabelWithUnit();
        CoolCtrlSafeOffTxt = FxModel.CoolControlStatus.SafeTimerOffLive.GetLabelWithUnit();
        
        CoolFanModeTxt = FxModel.CoolFanCoilStatus.FanCoilMode.LocalizationKey.Localize();
        CoolFanStateTxt = FxModel.CoolFanCoilStatus.FanCoilState.LocalizationKey.Localize();
        CoolFanAnalogTxt = FxModel.CoolFanCoilStatus.FanCoilAnalog.GetLabelWithUnit();
        CoolFanDelayTxt = FxModel.CoolFanCoilStatus.FanCoilDelayLive.GetLabelWithUnit();
        
        CoolAuxStateTxt = FxModel.CoolAuxStatus.AuxState.LocalizationKey.Localize();
        CoolAuxDelayTxt = FxModel.CoolAuxStatus.AuxDelayLive.GetLabelWithUnit();
        CoolAuxTempTxt = FxModel.CoolAuxStatus.AuxTemp.GetLabelWithUnit();
        
        CoolSp1Txt = FxModel.SpCoolingS1.SpCur.GetLabelWithUnit();
        CoolSp2Txt = FxModel.SpCoolingS2.SpCur.GetLabelWithUnit();
        CoolSp3Txt = FxModel.SpCoolingS3.SpCur.GetLabelWithUnit();
        CoolSpMTxt = FxModel.SpCoolingSM.SpCur.GetLabelWithUnit();

        // The PID row for each mode is shown only when that mode's ControlMode parameter holds 2,
        // and any other value hides it. These two visibilities are computed nowhere else in this
        // class, so a later ControlMode change shows up only after the next OnBind, not in
        // OnUpdateLive.
        PidHeatVisibility = FxModel.HeatControlParameters.ControlMode.Value == 2 ? Visibility.Visible : Visibility.Hidden;
        PidCoolVisibility = FxModel.CoolControlParameters.ControlMode.Value == 2 ? Visibility.Visible : Visibility.Hidden;
        
        // ConfigFlags.Content.Value is a bit set of enabled features, and casting it to the
        // ConfigFlagsBit flags enum lets HasFlag test each bit. HasFlag is true only when every
        // bit of its argument is set. For example, a word with SeHeat and SeHSet1 set shows
        // HeatVisibility and HeatS1Visibility and hides HeatS2, HeatS3 and HeatSM.
        var flags = (ConfigFlagsBit)FxModel.ConfigFlags.Content.Value;
        
        // Disabled sections use Hidden rather than Collapsed, so WPF keeps their layout space and
        // the panel does not shift when a section toggles.
        TemperatureOutdoorVisibility = flags.HasFlag(ConfigFlagsBit.SeTOut) ? Visibility.Visible : Visibility.Hidden;
        HumidityVisibility = flags.HasFlag(ConfigFlagsBit.SeHumidity) ? Visibility.Visible : Visibility.Hidden;
        Co2Visibility = flags.HasFlag(ConfigFlagsBit.SeCo2) ? Visibility.Visible : Visibility.Hidden;
        HeatVisibility = flags.HasFlag(ConfigFlagsBit.SeHeat) ? Visibility.Visible : Visibility.Hidden;
        // The two editor buttons follow the heating auxiliary and heating fan-coil bits. These are
        // the only assignments of EditorAuxiliaryVisibility and EditorFanCoilVisibility, so the
        // buttons do not track flag changes that OnUpdateLive later sees.
        EditorAuxiliaryVisibility = flags.HasFlag(ConfigFlagsBit.SeAuxH) ? Visibility.Visible : Visibility.Hidden;
        EditorFanCoilVisibility = flags.HasFlag(ConfigFlagsBit.SeFanCoilH) ? Visibility.Visible : Visibility.Hidden;
        HeatS1Visibility = flags.HasFlag(ConfigFlagsBit.SeHSet1) ? Visibility.Visible : Visibility.Hidden;
        HeatS2Visibility = flags.HasFlag(ConfigFlagsBit.SeHSet2) ? Visibility.Visible : Visibility.Hidden;
        HeatS3Visibility = flags.HasFlag(ConfigFlagsBit.SeHSet3) ? Visibility.Visible : Visibility.Hidden;
        HeatSMVisibility = flags.HasFlag(ConfigFlagsBit.SeHSetM) ? Visibility.Visible : Visibility.Hidden;
        CoolVisibility = flags.HasFlag(ConfigFlagsBit.SeCool) ? Visibility.Visible : Visibility.Hidden;
        CoolS1Visibility = flags.HasFlag(ConfigFlagsBit.SeCSet1) ? Visibility.Visible : Visibility.Hidden;
        CoolS2Visibility = flags.HasFlag(ConfigFlagsBit.SeCSet2) ? Visibility.Visible : Visibility.Hidden;
        CoolS3Visibility = flags.HasFlag(ConfigFlagsBit.SeCSet3) ? Visibility.Visible : Visibility.Hidden;
        CoolSMVisibility = flags.HasFlag(ConfigFlagsBit.SeCSetM) ? Visibility.Visible : Visibility.Hidden;
        
        // A fresh ActionTemperatureZone is the command template the panel edits. The panel is
        // rebuilt on every bind with the function's part number and the model.
        var action = new ActionTemperatureZone();
        Action = new ActionPanelViewModel(action, FxModel.RawFunction.GetPartNumber(), FxModel, false);
        // Refresh runs once straight after construction. This happens before any command can reach
        // the Custom branch of OnCmdExexute, which reads the panel back through SaveAndGetCommand.
        Action.Refresh();
    }

    /// <summary>
    /// Drops the model reference only. All strings and visibilities keep their last values until
    /// the next OnBind overwrites them, and Action is not cleared here.
    /// </summary>
    protected override void OnUnbind()
    {
        FxModel = null;
    }

    #region Editors

    /// <summary>
    /// Unlike the other visibilities, these two backing fields have no initializer. They therefore
    /// start at Visibility.Visible, the enum's default value, until OnBind assigns them.
    /// </summary>
    private Visibility _editorAuxiliaryVisibility;
    public Visibility EditorAuxiliaryVisibility
    {
        get => _editorAuxiliaryVisibility;
        set
        {
            // Skipping equal values avoids redundant change notifications, because OnBind and
            // OnUpdateLive assign visibilities on every call even when nothing changed.
            if (_editorAuxiliaryVisibility == value) return;
            _editorAuxiliaryVisibility = value;
            OnPropertyChanged(nameof(EditorAuxiliaryVisibility));
        }
    }

    private Visibility _editorFanCoilVisibility;
    public Visibility EditorFanCoilVisibility
    {
        get => _editorFanCoilVisibility;
        set
        {
            if (_editorFanCoilVisibility == value) return;
            _editorFanCoilVisibility = value;
            OnPropertyChanged(nameof(EditorFanCoilVisibility));
        }
    }

    #endregion
    
    #region Presentation

    #region Visibility

    /// <summary>
    /// Starts Hidden, so the heating PID row stays invisible until OnBind finds the heating
    /// ControlMode equal to 2.
    /// </summary>
    private Visibility _pidHeatVisibility = Visibility.Hidden;
    public Visibility PidHeatVisibility
    {
        get => _pidHeatVisibility;
        set
        {
            if(_pidHeatVisibility == value) return;
            _pidHeatVisibility = value;
            OnPropertyChanged(nameof(PidHeatVisibility));
        }
    }
    
    /// <summary>
    /// Cooling counterpart of PidHeatVisibility, driven by CoolControlParameters.ControlMode in
    /// OnBind.
    /// </summary>
    private Visibility _pidCoolVisibility = Visibility.Hidden;
    public Visibility PidCoolVisibility
    {
        get => _pidCoolVisibility;
        set
        {
            if(_pidCoolVisibility == value) return;
            _pidCoolVisibility = value;
            OnPropertyChanged(nameof(PidCoolVisibility));
        }
    }

    /// <summary>
    /// The rows for outdoor temperature, humidity and CO2 are toggled only in OnBind, from the
    /// SeTOut, SeHumidity and SeCo2 bits. Their values still refresh in OnUpdateLive whatever these
    /// visibilities are.
    /// </summary>
    private Visibility _temperatureOutdoorVisibility = Visibility.Hidden;
    public Visibility TemperatureOutdoorVisibility
    {
        get => _temperatureOutdoorVisibility;
        set
        {
            if(_temperatureOutdoorVisibility == value) return;
            _temperatureOutdoorVisibility = value;
            OnPropertyChanged(nameof(TemperatureOutdoorVisibility));
        }
    }
    
    private Visibility _humidityVisibility = Visibility.Hidden;
    public Visibility HumidityVisibility
    {
        get => _humidityVisibility;
        set
        {
            if(_humidityVisibility == value) return;
            _humidityVisibility = value;
            OnPropertyChanged(nameof(HumidityVisibility));
        }
    }

    private Visibility _co2Visibility = Visibility.Hidden;
    public Visibility Co2Visibility
    {
        get => _co2Visibility;
        set
        {
            if(_co2Visibility == value) return;
            _co2Visibility = value;
            OnPropertyChanged(nameof(Co2Visibility));
        }
    }

    /// <summary>
    /// Set first in OnBind from the SeHeat bit, then on each OnUpdateLive from
    /// TemperatureZoneEnum.GetIsHeating over the same flag word. After the first live update, that
    /// helper decides it.
    /// </summary>
    private Visibility _heatVisibility = Visibility.Hidden;
    public Visibility HeatVisibility
    {
        get => _heatVisibility;
        set
        {
            if(_heatVisibility == value) return;
            _heatVisibility = value;
            OnPropertyChanged(nameof(HeatVisibility));
        }
    }

    /// <summary>
    /// Neither this nor HeaFanCoilVisibility is assigned in OnBind. Both stay Hidden until the
    /// first OnUpdateLive, which also hides them whenever heating is off.
    /// </summary>
    private Visibility _heatAuxVisibility = Visibility.Hidden;
    public Visibility HeatAuxVisibility
    {
        get => _heatAuxVisibility;
        set
        {
            if(_heatAuxVisibility == value) return;
            _heatAuxVisibility = value;
            OnPropertyChanged(nameof(HeatAuxVisibility));
        }
    }

    /// <summary>
    /// The property is spelled HeaFanCoilVisibility, and bindings must use that exact name because
    /// nameof ties the notification to it.
    /// </summary>
    private Visibility _heaFanCoilVisibility = Visibility.Hidden;
    public Visibility HeaFanCoilVisibility
    {
        get => _heaFanCoilVisibility;
        set
        {
            if(_heaFanCoilVisibility == value) return;
            _heaFanCoilVisibility = value;
            OnPropertyChanged(nameof(HeaFanCoilVisibility));
        }
    }

    /// <summary>
    /// The four heating setpoint rows each follow one bit. OnBind uses only its SeHSet bit, while
    /// OnUpdateLive also hides the row whenever heating is off.
    /// </summary>
    private Visibility _heatS1Visibility = Visibility.Hidden;
    public Visibility HeatS1Visibility
    {
        get => _heatS1Visibility;
        set
        {
            if(_heatS1Visibility == value) return;
            _heatS1Visibility = value;
            OnPropertyChanged(nameof(HeatS1Visibility));
        }
    }

    private Visibility _heatS2Visibility = Visibility.Hidden;
    public Visibility HeatS2Visibility
    {
        get => _heatS2Visibility;
        set
        {
            if(_heatS2Visibility == value) return;
            _heatS2Visibility = value;
            OnPropertyChanged(nameof(HeatS2Visibility));
        }
    }

    private Visibility _heatS3Visibility = Visibility.Hidden;
    public Visibility HeatS3Visibility
    {
        get => _heatS3Visibility;
        set
        {
            if(_heatS3Visibility == value) return;
            _heatS3Visibility = value;
            OnPropertyChanged(nameof(HeatS3Visibility));
        }
    }

    private Visibility _heatSMVisibility = Visibility.Hidden;
    public Visibility HeatSMVisibility
    {
        get => _heatSMVisibility;
        set
        {
            if(_heatSMVisibility == value) return;
            _heatSMVisibility = value;
            OnPropertyChanged(nameof(HeatSMVisibility));
        }
    }
    
    /// <summary>
    /// Cooling counterpart of HeatVisibility: OnBind reads the SeCool bit, and OnUpdateLive uses
    /// TemperatureZoneEnum.GetIsCooling.
    /// </summary>
    private Visibility _coolVisibility = Visibility.Hidden;
    public Visibility CoolVisibility
    {
        get => _coolVisibility;
        set
        {
            if(_coolVisibility == value) return;
            _coolVisibility = value;
            OnPropertyChanged(nameof(CoolVisibility));
        }
    }

    /// <summary>
    /// As with heating, CoolAuxVisibility and CoolFanCoilVisibility are written only by
    /// OnUpdateLive and stay Hidden before it runs.
    /// </summary>
    private Visibility _coolAuxVisibility = Visibility.Hidden;
    public Visibility CoolAuxVisibility
    {
        get => _coolAuxVisibility;
        set
        {
            if(_coolAuxVisibility == value) return;
            _coolAuxVisibility = value;
            OnPropertyChanged(nameof(CoolAuxVisibility));
        }
    }

    private Visibility _coolFanCoilVisibility = Visibility.Hidden;
    public Visibility CoolFanCoilVisibility
    {
        get => _coolFanCoilVisibility;
        set
        {
            if(_coolFanCoilVisibility == value) return;
            _coolFanCoilVisibility = value;
            OnPropertyChanged(nameof(CoolFanCoilVisibility));
        }
    }

    /// <summary>
    /// The cooling setpoint rows follow the SeCSet bits the same way the heating rows follow the
    /// SeHSet bits, with OnUpdateLive also hiding them when cooling is off.
    /// </summary>
    private Visibility _coolS1Visibility = Visibility.Hidden;
    public Visibility CoolS1Visibility
    {
        get => _coolS1Visibility;
        set
        {
            if(_coolS1Visibility == value) return;
            _coolS1Visibility = value;
            OnPropertyChanged(nameof(CoolS1Visibility));
        }
    }

    private Visibility _coolS2Visibility = Visibility.Hidden;
    public Visibility CoolS2Visibility
    {
        get => _coolS2Visibility;
        set
        {
            if(_coolS2Visibility == value) return;
            _coolS2Visibility = value;
            OnPropertyChanged(nameof(CoolS2Visibility));
        }
    }

    private Visibility _coolS3Visibility = Visibility.Hidden;
    public Visibility CoolS3Visibility
    {
        get => _coolS3Visibility;
        set
        {
            if(_coolS3Visibility == value) return;
            _coolS3Visibility = value;
            OnPropertyChanged(nameof(CoolS3Visibility));
        }
    }

    private Visibility _coolSMVisibility = Visibility.Hidden;
    public Visibility CoolSMVisibility
    {
        get => _coolSMVisibility;
        set
        {
            if(_coolSMVisibility == value) return;
            _coolSMVisibility = value;
            OnPropertyChanged(nameof(CoolSMVisibility));
        }
    }

    #endregion

    #region String propeties

    /// <summary>
    /// Dispatches on the view's command parameter string, and unknown strings fall through the
    /// switch without effect. The five live editors and the calendar editor are modal: each is
    /// bound to FxModel, owned by the main window, and holds this method in ShowDialog until it is
    /// closed.
    /// </summary>
    protected override void OnCmdExexute(string parameter)
    {
        switch (parameter)
        {
            case "OpenBasicEditor":
            {
                // Each editor class is named LiveEditorUc in its own namespace. The using
                // directives import all five namespaces, so the short name would be ambiguous and
                // the type is written fully qualified to pick the right one.
                var liveEditor = new FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveBasic.LiveEditorUc();
                liveEditor.BindFunction(FxModel);
                // Setting Owner before ShowDialog ties the dialog to the main window. WPF then
                // keeps it above that window and closes it along with its owner.
                liveEditor.Owner = Application.Current.MainWindow;
                liveEditor.ShowDialog();
                break;
            }
            case "OpenSetPointsEditor":
            {
                var liveEditor = new FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveSetPoints.LiveEditorUc();
                liveEditor.BindFunction(FxModel);
                liveEditor.Owner = Application.Current.MainWindow;
                liveEditor.ShowDialog();
                break;
            }
            case "OpenControlModeEditor":
            {
                var liveEditor = new FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveControlMode.LiveEditorUc();
                liveEditor.BindFunction(FxModel);
                liveEditor.Owner = Application.Current.MainWindow;
                liveEditor.ShowDialog();
                break;
            }
            case "OpenAuxiliaryEditor":
            {
                var liveEditor = new FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveAuxiliary.LiveEditorUc();
                liveEditor.BindFunction(FxModel);
                liveEditor.Owner = Application.Current.MainWindow;
                liveEditor.ShowDialog();
                break;
            }
            case "OpenFanCoilEditor":
            {
                var liveEditor = new FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveFanCoil.LiveEditorUc();
                liveEditor.BindFunction(FxModel);
                liveEditor.Owner = Application.Current.MainWindow;
                liveEditor.ShowDialog();
                break;
            }
            // The calendar editor receives the model's RtcLocal part as well as the model itself,
            // unlike the live editors, which receive only the model.
            case "OpenCalendarEditor":
            {
                var rtcEditor = new RtcLocalEditor();
                rtcEditor.BindFunction(FxModel.RtcLocal, FxModel);
                rtcEditor.Owner = Application.Current.MainWindow;
                rtcEditor.ShowDialog();
            }
                break;
            // Applies the action panel's edited command. It reads the command back, drops it when
            // nothing was asked, copies each field into the model's Action parameters, and then
            // sends that parameter block to the controller by its id.
            case "Custom":
                // Action is the panel built in OnBind. Without it there is nothing to read, and
                // the case simply breaks.
                if (Action != null)
                {
                    var cmd = Action.SaveAndGetCommand();
                    // The is-not pattern returns when SaveAndGetCommand yields null or another
                    // command type, and otherwise binds cmdAction for the copy below.
                    if (cmd is not ActionTemperatureZone cmdAction) return;
                    // For example, Action 0 with Disable 1 is sent, and Action 2 with Disable 0 is
                    // sent. Action 0 with Disable 0, or with both negative, returns before the
                    // model is touched.
                    if (cmdAction.Action <= 0 && cmdAction.Disable <= 0) // Only send if you change something
                        return;
                    // Every field is written, including setpoints and selections the user may not
                    // have touched, so the controller receives the whole action block exactly as
                    // the panel holds it.
                    FxModel!.Action.Action.Value = cmdAction.Action;
                    FxModel!.Action.HeatingSpSel.Value = cmdAction.HeatingSpSel;
                    // Setpoint and offset fields travel as strings in the command and are
                    // converted with OptionHelper.DoubleFromString. Selections and fan speed modes
                    // are assigned directly.
                    FxModel!.Action.HeatingS1.Value = OptionHelper.DoubleFromString(cmdAction.HeatingS1);
                    FxModel!.Action.HeatingS2.Value = OptionHelper.DoubleFromString(cmdAction.HeatingS2);
                    FxModel!.Action.HeatingS3.Value = OptionHelper.DoubleFromString(cmdAction.HeatingS3);
                    FxModel!.Action.HeatingOffset.Value = OptionHelper.DoubleFromString(cmdAction.HeatingOffset);
                    FxModel!.Action.HeatingFanSpeedMode.Value = cmdAction.HeatingFanSpeedMode;
                    FxModel!.Action.CoolingSpSel.Value = cmdAction.CoolingSpSel;
                    FxModel!.Action.CoolingS1.Value = OptionHelper.DoubleFromString(cmdAction.CoolingS1);
                    FxModel!.Action.CoolingS2.Value = OptionHelper.DoubleFromString(cmdAction.CoolingS2);
                    FxModel!.Action.CoolingS3.Value = OptionHelper.DoubleFromString(cmdAction.CoolingS3);
                    FxModel!.Action.CoolingOffset.Value = OptionHelper.DoubleFromString(cmdAction.CoolingOffset);
                    FxModel!.Action.CoolingFanSpeedMode.Value = cmdAction.CoolingFanSpeedMode;
                    FxModel!.Action.Disable.Value = cmdAction.Disable;
                    // Only the parameter id is passed, and the send uses what the model's Action
                    // parameters now hold. That is why all the assignments above must come first.
                    OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                }
                
                break;
        }
    }
    
    /// <summary>
    /// State has no caption twin. OnUpdateLive fills it through GetValueStr from Status.State.
    /// </summary>
    private string? _state;
    public string? State
    {
        get => _state;
        set
        {
            // Ordinal comparison treats two nulls as equal and otherwise compares character by
            // character. Null followed by null raises no notification, but null followed by an
            // empty string does.
            if (string.Equals(_state, value, StringComparison.Ordinal)) return;
            _state = value;
            OnPropertyChanged(nameof(State));
        }
    }

    /// <summary>
    /// Live room temperature text, or the literal NULL when Status.TroomInv is set. TroomTxt holds
    /// its caption.
    /// </summary>
    private string? _troom;
    public string? Troom
    {
        get => _troom;
        set
        {
            if (string.Equals(_troom, value, StringComparison.Ordinal)) return;
            _troom = value;
            OnPropertyChanged(nameof(Troom));
        }
    }

    private string? _troomTxt;
    public string? TroomTxt
    {
        get => _troomTxt;
        set
        {
            if (string.Equals(_troomTxt, value, StringComparison.Ordinal)) return;
            _troomTxt = value;
            OnPropertyChanged(nameof(TroomTxt));
        }
    }

    /// <summary>
    /// Toutdoor, Humidity and Co2 follow the Troom scheme: NULL when their Inv flag is set,
    /// otherwise the current live value text.
    /// </summary>
    private string? _toutdoor;
    public string? Toutdoor
    {
        get => _toutdoor;
        set
        {
            if (string.Equals(_toutdoor, value, StringComparison.Ordinal)) return;
            _toutdoor = value;
            OnPropertyChanged(nameof(Toutdoor));
        }
    }

    private string? _toutdoorTxt;
    public string? ToutdoorTxt
    {
        get => _toutdoorTxt;
        set
        {
            if (string.Equals(_toutdoorTxt, value, StringComparison.Ordinal)) return;
            _toutdoorTxt = value;
            OnPropertyChanged(nameof(ToutdoorTxt));
        }
    }

    private string? _humidity;
    public string? Humidity
    {
        get => _humidity;
        set
        {
            if (string.Equals(_humidity, value, StringComparison.Ordinal)) return;
            _humidity = value;
            OnPropertyChanged(nameof(Humidity));
        }
    }

    private string? _humidityTxt;
    public string? HumidityTxt
    {
        get => _humidityTxt;
        set
        {
            if (string.Equals(_humidityTxt, value, StringComparison.Ordinal)) return;
            _humidityTxt = value;
            OnPropertyChanged(nameof(HumidityTxt));
        }
    }

    private string? _co2;
    public string? Co2
    {
        get => _co2;
        set
        {
            if (string.Equals(_co2, value, StringComparison.Ordinal)) return;
            _co2 = value;
            OnPropertyChanged(nameof(Co2));
        }
    }

    private string? _co2Txt;
    public string? Co2Txt
    {
        get => _co2Txt;
        set
        {
            if (string.Equals(_co2Txt, value, StringComparison.Ordinal)) return;
            _co2Txt = value;
            OnPropertyChanged(nameof(Co2Txt));
        }
    }

    /// <summary>
    /// TimerDisable has no invalid flag, so it always shows GetCurrentLiveValue of
    /// TimerDisableLive.
    /// </summary>
    private string? _timerDisable;
    public string? TimerDisable
    {
        get => _timerDisable;
        set
        {
            if (string.Equals(_timerDisable, value, StringComparison.Ordinal)) return;
            _timerDisable = value;
            OnPropertyChanged(nameof(TimerDisable));
        }
    }

    private string? _timerDisableTxt;
    public string? TimerDisableTxt
    {
        get => _timerDisableTxt;
        set
        {
            if (string.Equals(_timerDisableTxt, value, StringComparison.Ordinal)) return;
            _timerDisableTxt = value;
            OnPropertyChanged(nameof(TimerDisableTxt));
        }
    }

    /// <summary>
    /// HeatState and HeatSpState hold texts from the TemperatureZoneEnum string helpers for the
    /// current state codes. HeatStateTxt and HeatSpStateTxt hold the localized captions.
    /// </summary>
    private string? _heatState;
    public string? HeatState
    {
        get => _heatState;
        set
        {
            if (string.Equals(_heatState, value, StringComparison.Ordinal)) return;
            _heatState = value;
            OnPropertyChanged(nameof(HeatState));
        }
    }
    
    private string? _heatStateTxt;
    public string? HeatStateTxt
    {
        get => _heatStateTxt;
        set
        {
            if (string.Equals(_heatStateTxt, value, StringComparison.Ordinal)) return;
            _heatStateTxt = value;
            OnPropertyChanged(nameof(HeatStateTxt));
        }
    }

    private string? _heatSpState;
    public string? HeatSpState
    {
        get => _heatSpState;
        set
        {
            if (string.Equals(_heatSpState, value, StringComparison.Ordinal)) return;
            _heatSpState = value;
            OnPropertyChanged(nameof(HeatSpState));
        }
    }
    
    private string? _heatSpStateTxt;
    public string? HeatSpStateTxt
    {
        get => _heatSpStateTxt;
        set
        {
            if (string.Equals(_heatSpStateTxt, value, StringComparison.Ordinal)) return;
            _heatSpStateTxt = value;
            OnPropertyChanged(nameof(HeatSpStateTxt));
        }
    }

    private string? _heatCtrlT;
    public string? HeatCtrlT
    {
        get => _heatCtrlT;
        set
        {
            if (string.Equals(_heatCtrlT, value, StringComparison.Ordinal)) return;
            _heatCtrlT = value;
            OnPropertyChanged(nameof(HeatCtrlT));
        }
    }
    
    private string? _heatCtrlTxt;
    public string? HeatCtrlTTxt
    {
        get => _heatCtrlTxt;
        set
        {
            if (string.Equals(_heatCtrlTxt, value, StringComparison.Ordinal)) return;
            _heatCtrlTxt = value;
            OnPropertyChanged(nameof(HeatCtrlTTxt));
        }
    }

    /// <summary>
    /// HeatCtrlSp shows the text OFF instead of a reading whenever the heating state code equals 1.
    /// </summary>
    private string? _heatCtrlSp;
    public string? HeatCtrlSp
    {
        get => _heatCtrlSp;
        set
        {
            if (string.Equals(_heatCtrlSp, value, StringComparison.Ordinal)) return;
            _heatCtrlSp = value;
            OnPropertyChanged(nameof(HeatCtrlSp));
        }
    }
    
    private string? _heatCtrlSpTxt;
    public string? HeatCtrlSpTxt
    {
        get => _heatCtrlSpTxt;
        set
        {
            if (string.Equals(_heatCtrlSpTxt, value, StringComparison.Ordinal)) return;
            _heatCtrlSpTxt = value;
            OnPropertyChanged(nameof(HeatCtrlSpTxt));
        }
    }

    /// <summary>
    /// HeatCtrlPid holds the live PID reading, which is refreshed even while PidHeatVisibility
    /// keeps its row Hidden.
    /// </summary>
    private string? _heatCtrlPid;
    public string? HeatCtrlPid
    {
        get => _heatCtrlPid;
        set
        {
            if (string.Equals(_heatCtrlPid, value, StringComparison.Ordinal)) return;
            _heatCtrlPid = value;
            OnPropertyChanged(nameof(HeatCtrlPid));
        }
    }
    
    private string? _heatCtrlPidTxt;
    public string? HeatCtrlPidTxt
    {
        get => _heatCtrlPidTxt;
        set
        {
            if (string.Equals(_heatCtrlPidTxt, value, StringComparison.Ordinal)) return;
            _heatCtrlPidTxt = value;
            OnPropertyChanged(nameof(HeatCtrlPidTxt));
        }
    }
    
    private string? _heatCtrlSafeOn;
    public string? HeatCtrlSafeOn
    {
        get => _heatCtrlSafeOn;
        set
        {
            if (string.Equals(_heatCtrlSafeOn, value, StringComparison.Ordinal)) return;
            _heatCtrlSafeOn = value;
            OnPropertyChanged(nameof(HeatCtrlSafeOn));
        }
    }
    
    private string? _heatCtrlSafeOnTxt;
    public string? HeatCtrlSafeOnTxt
    {
        get => _heatCtrlSafeOnTxt;
        set
        {
            if (string.Equals(_heatCtrlSafeOnTxt, value, StringComparison.Ordinal)) return;
            _heatCtrlSafeOnTxt = value;
            OnPropertyChanged(nameof(HeatCtrlSafeOnTxt));
        }
    }
    
    private string? _heatCtrlSafeOff;
    public string? HeatCtrlSafeOff
    {
        get => _heatCtrlSafeOff;
        set
        {
            if (string.Equals(_heatCtrlSafeOff, value, StringComparison.Ordinal)) return;
            _heatCtrlSafeOff = value;
            OnPropertyChanged(nameof(HeatCtrlSafeOff));
        }
    }

    private string? _heatCtrlSafeOffTxt;
    public string? HeatCtrlSafeOffTxt
    {
        get => _heatCtrlSafeOffTxt;
        set
        {
            if (string.Equals(_heatCtrlSafeOffTxt, value, StringComparison.Ordinal)) return;
            _heatCtrlSafeOffTxt = value;
            OnPropertyChanged(nameof(HeatCtrlSafeOffTxt));
        }
    }

    /// <summary>
    /// The heating fan-coil strings are updated only while heating is on and the SeFanCoilH bit is
    /// set. Otherwise they keep their last text behind the hidden section.
    /// </summary>
    private string? _heatFanMode;
    public string? HeatFanMode
    {
        get => _heatFanMode;
        set
        {
            if (string.Equals(_heatFanMode, value, StringComparison.Ordinal)) return;
            _heatFanMode = value;
            OnPropertyChanged(nameof(HeatFanMode));
        }
    }
    
    private string? _heatFanModeTxt;
    public string? HeatFanModeTxt
    {
        get => _heatFanModeTxt;
        set
        {
            if (string.Equals(_heatFanModeTxt, value, StringComparison.Ordinal)) return;
            _heatFanModeTxt = value;
            OnPropertyChanged(nameof(HeatFanModeTxt));
        }
    }

    private string? _heatFanState;
    public string? HeatFanState
    {
        get => _heatFanState;
        set
        {
            if (string.Equals(_heatFanState, value, StringComparison.Ordinal)) return;
            _heatFanState = value;
            OnPropertyChanged(nameof(HeatFanState));
        }
    }
    
    private string? _heatFanStateTxt;
    public string? HeatFanStateTxt
    {
        get => _heatFanStateTxt;
        set
        {
            if (string.Equals(_heatFanStateTxt, value, StringComparison.Ordinal)) return;
            _heatFanStateTxt = value;
            OnPropertyChanged(nameof(HeatFanStateTxt));
        }
    }

    private string? _heatFanAnalog;
    public string? HeatFanAnalog
    {
        get => _heatFanAnalog;
        set
        {
            if (string.Equals(_heatFanAnalog, value, StringComparison.Ordinal)) return;
            _heatFanAnalog = value;
            OnPropertyChanged(nameof(HeatFanAnalog));
        }
    }
    
    private string? _heatFanAnalogTxt;
    public string? HeatFanAnalogTxt
    {
        get => _heatFanAnalogTxt;
        set
        {
            if (string.Equals(_heatFanAnalogTxt, value, StringComparison.Ordinal)) return;
            _heatFanAnalogTxt = value;
            OnPropertyChanged(nameof(HeatFanAnalogTxt));
        }
    }
    
    private string? _heatFanDelay;
    public string? HeatFanDelay
    {
        get => _heatFanDelay;
        set
        {
            if (string.Equals(_heatFanDelay, value, StringComparison.Ordinal)) return;
            _heatFanDelay = value;
            OnPropertyChanged(nameof(HeatFanDelay));
        }
    }
    
    private string? _heatFanDelayTxt;
    public string? HeatFanDelayTxt
    {
        get => _heatFanDelayTxt;
        set
        {
            if (string.Equals(_heatFanDelayTxt, value, StringComparison.Ordinal)) return;
            _heatFanDelayTxt = value;
            OnPropertyChanged(nameof(HeatFanDelayTxt));
        }
    }

    /// <summary>
    /// The heating auxiliary strings update only while heating is on and SeAuxH is set. HeatAuxTemp
    /// becomes NULL when AuxTempInv is set.
    /// </summary>
    private string? _heatAuxState;
    public string? HeatAuxState
    {
        get => _heatAuxState;
        set
        {
            if (string.Equals(_heatAuxState, value, StringComparison.Ordinal)) return;
            _heatAuxState = value;
            OnPropertyChanged(nameof(HeatAuxState));
        }
    }
    
    private string? _heatAuxStateTxt;
    public string? HeatAuxStateTxt
    {
        get => _heatAuxStateTxt;
        set
        {
            if (string.Equals(_heatAuxStateTxt, value, StringComparison.Ordinal)) return;
            _heatAuxStateTxt = value;
            OnPropertyChanged(nameof(HeatAuxStateTxt));
        }
    }

    private string? _heatAuxDelay;
    public string? HeatAuxDelay
    {
        get => _heatAuxDelay;
        set
        {
            if (string.Equals(_heatAuxDelay, value, StringComparison.Ordinal)) return;
            _heatAuxDelay = value;
            OnPropertyChanged(nameof(HeatAuxDelay));
        }
    }
    
    private string? _heatAuxDelayTxt;
    public string? HeatAuxDelayTxt
    {
        get => _heatAuxDelayTxt;
        set
        {
            if (string.Equals(_heatAuxDelayTxt, value, StringComparison.Ordinal)) return;
            _heatAuxDelayTxt = value;
            OnPropertyChanged(nameof(HeatAuxDelayTxt));
        }
    }
    
    private string? _heatAuxTemp;
    public string? HeatAuxTemp
    {
        get => _heatAuxTemp;
        set
        {
            if (string.Equals(_heatAuxTemp, value, StringComparison.Ordinal)) return;
            _heatAuxTemp = value;
            OnPropertyChanged(nameof(HeatAuxTemp));
        }
    }
    
    private string? _heatAuxTempTxt;
    public string? HeatAuxTempTxt
    {
        get => _heatAuxTempTxt;
        set
        {
            if (string.Equals(_heatAuxTempTxt, value, StringComparison.Ordinal)) return;
            _heatAuxTempTxt = value;
            OnPropertyChanged(nameof(HeatAuxTempTxt));
        }
    }
    
    /// <summary>
    /// HeatSp1 through HeatSpM come from GetSpString. They show either the current setpoint alone,
    /// or the setpoint followed by SpDead in parentheses for shared zones.
    /// </summary>
    private string? _heatSp1;
    public string? HeatSp1
    {
        get => _heatSp1;
        set
        {
            if (string.Equals(_heatSp1, value, StringComparison.Ordinal)) return;
            _heatSp1 = value;
            OnPropertyChanged(nameof(HeatSp1));
        }
    }
    
    private string? _heatSp1Txt;
    public string? HeatSp1Txt
    {
        get => _heatSp1Txt;
        set
        {
            if (string.Equals(_heatSp1Txt, value, StringComparison.Ordinal)) return;
            _heatSp1Txt = value;
            OnPropertyChanged(nameof(HeatSp1Txt));
        }
    }
    
    private string? _heatSp2;
    public string? HeatSp2
    {
        get => _heatSp2;
        set
        {
            if (string.Equals(_heatSp2, value, StringComparison.Ordinal)) return;
            _heatSp2 = value;
            OnPropertyChanged(nameof(HeatSp2));
        }
    }
    
    private string? _heatSp2Txt;
    public string? HeatSp2Txt
    {
        get => _heatSp2Txt;
        set
        {
            if (string.Equals(_heatSp2Txt, value, StringComparison.Ordinal)) return;
            _heatSp2Txt = value;
            OnPropertyChanged(nameof(HeatSp2Txt));
        }
    }
    
    private string? _heatSp3;
    public string? HeatSp3
    {
        get => _heatSp3;
        set
        {
            if (string.Equals(_heatSp3, value, StringComparison.Ordinal)) return;
            _heatSp3 = value;
            OnPropertyChanged(nameof(HeatSp3));
        }
    }
    
    private string? _heatSp3Txt;
    public string? HeatSp3Txt
    {
        get => _heatSp3Txt;
        set
        {
            if (string.Equals(_heatSp3Txt, value, StringComparison.Ordinal)) return;
            _heatSp3Txt = value;
            OnPropertyChanged(nameof(HeatSp3Txt));
        }
    }
    
    private string? _heatSpM;
    public string? HeatSpM
    {
        get => _heatSpM;
        set
        {
            if (string.Equals(_heatSpM, value, StringComparison.Ordinal)) return;
            _heatSpM = value;
            OnPropertyChanged(nameof(HeatSpM));
        }
    }
    
    private string? _heatSpMTxt;
    public string? HeatSpMTxt
    {
        get => _heatSpMTxt;
        set
        {
            if (string.Equals(_heatSpMTxt, value, StringComparison.Ordinal)) return;
            _heatSpMTxt = value;
            OnPropertyChanged(nameof(HeatSpMTxt));
        }
    }
    
    /// <summary>
    /// The cooling strings mirror the heating ones and are written only in the cooling branch of
    /// OnUpdateLive.
    /// </summary>
    private string? _coolState;
    public string? CoolState
    {
        get => _coolState;
        set
        {
            if (string.Equals(_coolState, value, StringComparison.Ordinal)) return;
            _coolState = value;
            OnPropertyChanged(nameof(CoolState));
        }
    }
    
    private string? _coolStateTxt;
    public string? CoolStateTxt
    {
        get => _coolStateTxt;
        set
        {
            if (string.Equals(_coolStateTxt, value, StringComparison.Ordinal)) return;
            _coolStateTxt = value;
            OnPropertyChanged(nameof(CoolStateTxt));
        }
    }

    private string? _coolSpState;
    public string? CoolSpState
    {
        get => _coolSpState;
        set
        {
            if (string.Equals(_coolSpState, value, StringComparison.Ordinal)) return;
            _coolSpState = value;
            OnPropertyChanged(nameof(CoolSpState));
        }
    }
    
    private string? _coolSpStateTxt;
    public string? CoolSpStateTxt
    {
        get => _coolSpStateTxt;
        set
        {
            if (string.Equals(_coolSpStateTxt, value, StringComparison.Ordinal)) return;
            _coolSpStateTxt = value;
            OnPropertyChanged(nameof(CoolSpStateTxt));
        }
    }

    private string? _coolCtrlT;
    public string? CoolCtrlT
    {
        get => _coolCtrlT;
        set
        {
            if (string.Equals(_coolCtrlT, value, StringComparison.Ordinal)) return;
            _coolCtrlT = value;
            OnPropertyChanged(nameof(CoolCtrlT));
        }
    }
    /// <summary>
    /// _cooCtrlTxt backs CooCtrlTTxt, the cooling counterpart of HeatCtrlTTxt, and OnBind assigns
    /// it under that exact name.
    /// </summary>
    private string? _cooCtrlTxt;
    public string? CooCtrlTTxt
    {
        get => _cooCtrlTxt;
        set
        {
            if (string.Equals(_cooCtrlTxt, value, StringComparison.Ordinal)) return;
            _cooCtrlTxt = value;
            OnPropertyChanged(nameof(CooCtrlTTxt));
        }
    }

    /// <summary>
    /// CoolCtrlSp shows OFF when the cooling state code is 1, just as HeatCtrlSp does for heating.
    /// </summary>
    private string? _coolCtrlSp;
    public string? CoolCtrlSp
    {
        get => _coolCtrlSp;
        set
        {
            if (string.Equals(_coolCtrlSp, value, StringComparison.Ordinal)) return;
            _coolCtrlSp = value;
            OnPropertyChanged(nameof(CoolCtrlSp));
        }
    }
    
    private string? _coolCtrlSpTxt;
    public string? CoolCtrlSpTxt
    {
        get => _coolCtrlSpTxt;
        set
        {
            if (string.Equals(_coolCtrlSpTxt, value, StringComparison.Ordinal)) return;
            _coolCtrlSpTxt = value;
            OnPropertyChanged(nameof(CoolCtrlSpTxt));
        }
    }

    /// <summary>
    /// The cooling PID reading and the two cooling timer readings refresh on every pass while
    /// cooling is on.
    /// </summary>
    private string? _coolCtrlPid;
    public string? CoolCtrlPid
    {
        get => _coolCtrlPid;
        set
        {
            if (string.Equals(_coolCtrlPid, value, StringComparison.Ordinal)) return;
            _coolCtrlPid = value;
            OnPropertyChanged(nameof(CoolCtrlPid));
        }
    }
    
    private string? _coolCtrlPidTxt;
    public string? CoolCtrlPidTxt
    {
        get => _coolCtrlPidTxt;
        set
        {
            if (string.Equals(_coolCtrlPidTxt, value, StringComparison.Ordinal)) return;
            _coolCtrlPidTxt = value;
            OnPropertyChanged(nameof(CoolCtrlPidTxt));
        }
    }
    
    private string? _coolCtrlSafeOn;
    public string? CoolCtrlSafeOn
    {
        get => _coolCtrlSafeOn;
        set
        {
            if (string.Equals(_coolCtrlSafeOn, value, StringComparison.Ordinal)) return;
            _coolCtrlSafeOn = value;
            OnPropertyChanged(nameof(CoolCtrlSafeOn));
        }
    }
    
    private string? _coolCtrlSafeOnTxt;
    public string? CoolCtrlSafeOnTxt
    {
        get => _coolCtrlSafeOnTxt;
        set
        {
            if (string.Equals(_coolCtrlSafeOnTxt, value, StringComparison.Ordinal)) return;
            _coolCtrlSafeOnTxt = value;
            OnPropertyChanged(nameof(CoolCtrlSafeOnTxt));
        }
    }
    
    private string? _coolCtrlSafeOff;
    public string? CoolCtrlSafeOff
    {
        get => _coolCtrlSafeOff;
        set
        {
            if (string.Equals(_coolCtrlSafeOff, value, StringComparison.Ordinal)) return;
            _coolCtrlSafeOff = value;
            OnPropertyChanged(nameof(CoolCtrlSafeOff));
        }
    }
    
    private string? _coolCtrlSafeOffTxt;
    public string? CoolCtrlSafeOffTxt
    {
        get => _coolCtrlSafeOffTxt;
        set
        {
            if (string.Equals(_coolCtrlSafeOffTxt, value, StringComparison.Ordinal)) return;
            _coolCtrlSafeOffTxt = value;
            OnPropertyChanged(nameof(CoolCtrlSafeOffTxt));
        }
    }

    /// <summary>
    /// The cooling fan-coil strings change only inside the cooling branch's fan-coil block, and
    /// they keep their last text while that block is hidden.
    /// </summary>
    private string? _coolFanMode;
    public string? CoolFanMode
    {
        get => _coolFanMode;
        set
        {
            if (string.Equals(_coolFanMode, value, StringComparison.Ordinal)) return;
            _coolFanMode = value;
            OnPropertyChanged(nameof(CoolFanMode));
        }
    }
    
    private string? _coolFanModeTxt;
    public string? CoolFanModeTxt
    {
        get => _coolFanModeTxt;
        set
        {
            if (string.Equals(_coolFanModeTxt, value, StringComparison.Ordinal)) return;
            _coolFanModeTxt = value;
            OnPropertyChanged(nameof(CoolFanModeTxt));
        }
    }
    
    private string? _coolFanState;
    public string? CoolFanState
    {
        get => _coolFanState;
        set
        {
            if (string.Equals(_coolFanState, value, StringComparison.Ordinal)) return;
            _coolFanState = value;
            OnPropertyChanged(nameof(CoolFanState));
        }
    }
    
    private string? _coolFanStateTxt;
    public string? CoolFanStateTxt
    {
        get => _coolFanStateTxt;
        set
        {
            if (string.Equals(_coolFanStateTxt, value, StringComparison.Ordinal)) return;
            _coolFanStateTxt = value;
            OnPropertyChanged(nameof(CoolFanStateTxt));
        }
    }

    private string? _coolFanAnalog;
    public string? CoolFanAnalog
    {
        get => _coolFanAnalog;
        set
        {
            if (string.Equals(_coolFanAnalog, value, StringComparison.Ordinal)) return;
            _coolFanAnalog = value;
            OnPropertyChanged(nameof(CoolFanAnalog));
        }
    }
    
    private string? _coolFanAnalogTxt;
    public string? CoolFanAnalogTxt
    {
        get => _coolFanAnalogTxt;
        set
        {
            if (string.Equals(_coolFanAnalogTxt, value, StringComparison.Ordinal)) return;
            _coolFanAnalogTxt = value;
            OnPropertyChanged(nameof(CoolFanAnalogTxt));
        }
    }
    
    private string? _coolFanDelay;
    public string? CoolFanDelay
    {
        get => _coolFanDelay;
        set
        {
            if (string.Equals(_coolFanDelay, value, StringComparison.Ordinal)) return;
            _coolFanDelay = value;
            OnPropertyChanged(nameof(CoolFanDelay));
        }
    }
    
    private string? _coolFanDelayTxt;
    public string? CoolFanDelayTxt
    {
        get => _coolFanDelayTxt;
        set
        {
            if (string.Equals(_coolFanDelayTxt, value, StringComparison.Ordinal)) return;
            _coolFanDelayTxt = value;
            OnPropertyChanged(nameof(CoolFanDelayTxt));
        }
    }

    /// <summary>
    /// The cooling auxiliary strings update only while their section is visible, and CoolAuxTemp
    /// shows NULL when CoolAuxStatus.AuxTempInv is set.
    /// </summary>
    private string? _coolAuxState;
    public string? CoolAuxState
    {
        get => _coolAuxState;
        set
        {
            if (string.Equals(_coolAuxState, value, StringComparison.Ordinal)) return;
            _coolAuxState = value;
            OnPropertyChanged(nameof(CoolAuxState));
        }
    }
    
    private string? _coolAuxStateTxt;
    public string? CoolAuxStateTxt
    {
        get => _coolAuxStateTxt;
        set
        {
            if (string.Equals(_coolAuxStateTxt, value, StringComparison.Ordinal)) return;
            _coolAuxStateTxt = value;
            OnPropertyChanged(nameof(CoolAuxStateTxt));
        }
    }

    private string? _coolAuxDelay;
    public string? CoolAuxDelay
    {
        get => _coolAuxDelay;
        set
        {
            if (string.Equals(_coolAuxDelay, value, StringComparison.Ordinal)) return;
            _coolAuxDelay = value;
            OnPropertyChanged(nameof(CoolAuxDelay));
        }
    }
    
    private string? _coolAuxDelayTxt;
    public string? CoolAuxDelayTxt
    {
        get => _coolAuxDelayTxt;
        set
        {
            if (string.Equals(_coolAuxDelayTxt, value, StringComparison.Ordinal)) return;
            _coolAuxDelayTxt = value;
            OnPropertyChanged(nameof(CoolAuxDelayTxt));
        }
    }
    
    private string? _coolAuxTemp;
    public string? CoolAuxTemp
    {
        get => _coolAuxTemp;
        set
        {
            if (string.Equals(_coolAuxTemp, value, StringComparison.Ordinal)) return;
            _coolAuxTemp = value;
            OnPropertyChanged(nameof(CoolAuxTemp));
        }
    }
    
    private string? _coolAuxTempTxt;
    public string? CoolAuxTempTxt
    {
        get => _coolAuxTempTxt;
        set
        {
            if (string.Equals(_coolAuxTempTxt, value, StringComparison.Ordinal)) return;
            _coolAuxTempTxt = value;
            OnPropertyChanged(nameof(CoolAuxTempTxt));
        }
    }
    
    /// <summary>
    /// CoolSp1 through CoolSpM are formatted by GetSpString with the same shared rule as the
    /// heating setpoints.
    /// </summary>
    private string? _coolSp1;
    public string? CoolSp1
    {
        get => _coolSp1;
        set
        {
            if (string.Equals(_coolSp1, value, StringComparison.Ordinal)) return;
            _coolSp1 = value;
            OnPropertyChanged(nameof(CoolSp1));
        }
    }
    
    private string? _coolSp1Txt;
    public string? CoolSp1Txt
    {
        get => _coolSp1Txt;
        set
        {
            if (string.Equals(_coolSp1Txt, value, StringComparison.Ordinal)) return;
            _coolSp1Txt = value;
            OnPropertyChanged(nameof(CoolSp1Txt));
        }
    }
    
    private string? _coolSp2;
    public string? CoolSp2
    {
        get => _coolSp2;
        set
        {
            if (string.Equals(_coolSp2, value, StringComparison.Ordinal)) return;
            _coolSp2 = value;
            OnPropertyChanged(nameof(CoolSp2));
        }
    }
    
    private string? _coolSp2Txt;
    public string? CoolSp2Txt
    {
        get => _coolSp2Txt;
        set
        {
            if (string.Equals(_coolSp2Txt, value, StringComparison.Ordinal)) return;
            _coolSp2Txt = value;
            OnPropertyChanged(nameof(CoolSp2Txt));
        }
    }
    
    private string? _coolSp3;
    public string? CoolSp3
    {
        get => _coolSp3;
        set
        {
            if (string.Equals(_coolSp3, value, StringComparison.Ordinal)) return;
            _coolSp3 = value;
            OnPropertyChanged(nameof(CoolSp3));
        }
    }
    
    private string? _coolSp3Txt;
    public string? CoolSp3Txt
    {
        get => _coolSp3Txt;
        set
        {
            if (string.Equals(_coolSp3Txt, value, StringComparison.Ordinal)) return;
            _coolSp3Txt = value;
            OnPropertyChanged(nameof(CoolSp3Txt));
        }
    }
    
    private string? _coolSpM;
    public string? CoolSpM
    {
        get => _coolSpM;
        set
        {
            if (string.Equals(_coolSpM, value, StringComparison.Ordinal)) return;
            _coolSpM = value;
            OnPropertyChanged(nameof(CoolSpM));
        }
    }
    
    private string? _coolSpMTxt;
    public string? CoolSpMTxt
    {
        get => _coolSpMTxt;
        set
        {
            if (string.Equals(_coolSpMTxt, value, StringComparison.Ordinal)) return;
            _coolSpMTxt = value;
            OnPropertyChanged(nameof(CoolSpMTxt));
        }
    }
    
    #endregion

    /// <summary>
    /// Refreshes every live string and the section visibilities from the model's current values.
    /// Heating and cooling are handled by two parallel branches. Each branch either fills its
    /// section and decides each sub-row from one flag bit, or hides the section and all its rows at
    /// once. Strings that belong to hidden rows are left untouched rather than cleared.
    /// </summary>
    protected override void OnUpdateLive()
    {
        // isShared comes from the same flag word and affects only how GetSpString formats the
        // setpoints.
        var isShared = TemperatureZoneEnum.GetIsShared(FxModel.ConfigFlags.Content.Value);
        State = GetValueStr(FxModel.Status.State);
        // Each reading's Inv flag is checked first. When it is true, the literal text NULL
        // replaces the reading and GetCurrentLiveValue is not called for it.
        if (FxModel.Status.TroomInv.CurrentValue)
        {
            Troom = "NULL";
        }
        else
        {
            Troom = DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.Troom);
        }
        
        if (FxModel.Status.ToutdoorInv.CurrentValue)
        {
            Toutdoor = "NULL";
        }
        else
        {
            Toutdoor = DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.Toutdoor);
        }
        if (FxModel.Status.HumidityInv.CurrentValue)
        {
            Humidity = "NULL";
        }
        else
        {
            Humidity = DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.Humidity);
        }
        if (FxModel.Status.Co2Inv.CurrentValue)
        {
            Co2 = "NULL";
        }
        else
        {
            Co2 = DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.Co2);
        }
        TimerDisable = DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.TimerDisableLive);
        
        // The flag word is cast once here for the HasFlag tests below. Whether heating and cooling
        // are on comes instead from the TemperatureZoneEnum helpers applied to the raw value.
        var flags = (ConfigFlagsBit)FxModel.ConfigFlags.Content.Value;
        // With heating on, the section is shown and every heating value is rewritten. Each
        // optional part then takes its visibility from one bit, for example SeFanCoilH for the fan
        // coil and SeHSet2 for the second setpoint.
        if (TemperatureZoneEnum.GetIsHeating(FxModel.ConfigFlags.Content.Value))
        {
            HeatVisibility = Visibility.Visible;
            HeatState = TemperatureZoneEnum.GetStateHeatString(FxModel.HeatControlStatus.State.CurrentValue);
            HeatSpState = TemperatureZoneEnum.GetSpStateString(FxModel.HeatControlStatus.StateSp.CurrentValue);
            
            if (FxModel.HeatControlStatus.TemperatureInv.CurrentValue)
            {
                HeatCtrlT = "NULL";
            }
            else
            {
                HeatCtrlT = DetailFunctionHelper.GetCurrentLiveValue(FxModel.HeatControlStatus.Temperature);
            }
            // State code 1 makes the setpoint text OFF, and any other code shows
            // GetCurrentLiveValue of Sp. For example, code 1 gives OFF and code 2 gives the live
            // setpoint.
            if (FxModel.HeatControlStatus.State.CurrentValue != 1)
            {
                HeatCtrlSp = DetailFunctionHelper.GetCurrentLiveValue(FxModel.HeatControlStatus.Sp);
            }
            else
            {
                HeatCtrlSp = "OFF";
            }
            // The PID output and SafeTimerOnLive and SafeTimerOffLive are rewritten
            // unconditionally while heating is on.
            HeatCtrlPid = DetailFunctionHelper.GetCurrentLiveValue(FxModel.HeatControlStatus.Pid);
            HeatCtrlSafeOn = DetailFunctionHelper.GetCurrentLiveValue(FxModel.HeatControlStatus.SafeTimerOnLive);
            HeatCtrlSafeOff = DetailFunctionHelper.GetCurrentLiveValue(FxModel.HeatControlStatus.SafeTimerOffLive);
            
            if (flags.HasFlag(ConfigFlagsBit.SeFanCoilH))
            {
                // Visibility and values are set together, so a newly enabled fan coil appears with
                // current strings in the same pass.
                HeaFanCoilVisibility = Visibility.Visible;
                HeatFanMode = TemperatureZoneEnum.GetFanModeString(FxModel.HeatFanCoilStatus.FanCoilMode.CurrentValue);
                HeatFanState = TemperatureZoneEnum.GetFanStateString(FxModel.HeatFanCoilStatus.FanCoilState.CurrentValue);
                HeatFanAnalog = DetailFunctionHelper.GetCurrentLiveValue(FxModel.HeatFanCoilStatus.FanCoilAnalog);
                HeatFanDelay = DetailFunctionHelper.GetCurrentLiveValue(FxModel.HeatFanCoilStatus.FanCoilDelayLive);
            }
            else
            {
                HeaFanCoilVisibility = Visibility.Hidden;
            }
            if (flags.HasFlag(ConfigFlagsBit.SeAuxH))
            {
                HeatAuxVisibility = Visibility.Visible;
                HeatAuxState = TemperatureZoneEnum.GetAuxStateString(FxModel.HeatAuxStatus.AuxState.CurrentValue);
                HeatAuxDelay = DetailFunctionHelper.GetCurrentLiveValue(FxModel.HeatAuxStatus.AuxDelayLive);
                if (FxModel.HeatAuxStatus.AuxTempInv.CurrentValue)
                {
                    HeatAuxTemp = "NULL";
                }
                else
                {
                    HeatAuxTemp = DetailFunctionHelper.GetCurrentLiveValue(FxModel.HeatAuxStatus.AuxTemp);
                }
            }
            else
            {
                HeatAuxVisibility = Visibility.Hidden;
            }
            // Each setpoint row is decided independently. Enabling only SeHSet1 and SeHSetM, for
            // example, shows rows S1 and SM and hides S2 and S3.
            if (flags.HasFlag(ConfigFlagsBit.SeHSet1))
            {
                HeatS1Visibility = Visibility.Visible;
                HeatSp1 = GetSpString(FxModel.SpHeatingS1, isShared);
            }
            else
            {
                HeatS1Visibility = Visibility.Hidden;
            }
            if (flags.HasFlag(ConfigFlagsBit.SeHSet2))
            {
                HeatS2Visibility = Visibility.Visible;
                HeatSp2 = GetSpString(FxModel.SpHeatingS2, isShared);
            }
            else
            {
                HeatS2Visibility = Visibility.Hidden;
            }
            if (flags.HasFlag(ConfigFlagsBit.SeHSet3))
            {
                HeatS3Visibility = Visibility.Visible;
                HeatSp3 = GetSpString(FxModel.SpHeatingS3, isShared);
            }
            else
            {
                HeatS3Visibility = Visibility.Hidden;
            }
            if (flags.HasFlag(ConfigFlagsBit.SeHSetM))
            {
                HeatSMVisibility = Visibility.Visible;
                HeatSpM = GetSpString(FxModel.SpHeatingSM, isShared);
            }
            else
            {
                HeatSMVisibility = Visibility.Hidden;
            }
        }
        else
        {
            // The chained assignment hides the heating section and all six sub-rows in one
            // statement, because a C# assignment expression yields the assigned value. The heating
            // strings are left as they were.
            HeatVisibility = HeatAuxVisibility = HeaFanCoilVisibility = 
                HeatS1Visibility = HeatS2Visibility = HeatS3Visibility = HeatSMVisibility = Visibility.Hidden;
        }
        // The cooling branch has the same shape as the heating one. GetIsCooling decides the
        // section, GetStateCoolString names the state code, and the SeCSet bits pick the setpoint
        // rows.
        if (TemperatureZoneEnum.GetIsCooling(FxModel.ConfigFlags.Content.Value))
        {
            CoolVisibility = Visibility.Visible;
            CoolState = TemperatureZoneEnum.GetStateCoolString(FxModel.CoolControlStatus.State.CurrentValue);
            CoolSpState = TemperatureZoneEnum.GetSpStateString(FxModel.CoolControlStatus.StateSp.CurrentValue);
            
            // An invalid cooling temperature shows NULL, just as the heating one does.
            if (FxModel.CoolControlStatus.TemperatureInv.CurrentValue)
            {
                CoolCtrlT = "NULL";
            }
            else
            {
                CoolCtrlT = DetailFunctionHelper.GetCurrentLiveValue(FxModel.CoolControlStatus.Temperature);
            }
            if (FxModel.CoolControlStatus.State.CurrentValue != 1)
            {
                CoolCtrlSp = DetailFunctionHelper.GetCurrentLiveValue(FxModel.CoolControlStatus.Sp);
            }
            else
            {
                CoolCtrlSp = "OFF";
            }
            CoolCtrlPid = DetailFunctionHelper.GetCurrentLiveValue(FxModel.CoolControlStatus.Pid);
            CoolCtrlSafeOn = DetailFunctionHelper.GetCurrentLiveValue(FxModel.CoolControlStatus.SafeTimerOnLive);
            CoolCtrlSafeOff = DetailFunctionHelper.GetCurrentLiveValue(FxModel.CoolControlStatus.SafeTimerOffLive);
            
            if (flags.HasFlag(ConfigFlagsBit.SeFanCoilH))
            {
                CoolFanCoilVisibility = Visibility.Visible;
                CoolFanMode = TemperatureZoneEnum.GetFanModeString(FxModel.CoolFanCoilStatus.FanCoilMode.CurrentValue);
                CoolFanState = TemperatureZoneEnum.GetFanStateString(FxModel.CoolFanCoilStatus.FanCoilState.CurrentValue);
                CoolFanAnalog = DetailFunctionHelper.GetCurrentLiveValue(FxModel.CoolFanCoilStatus.FanCoilAnalog);
                CoolFanDelay = DetailFunctionHelper.GetCurrentLiveValue(FxModel.CoolFanCoilStatus.FanCoilDelayLive);
            }
            else
            {
                CoolFanCoilVisibility = Visibility.Hidden;
            }
            if (flags.HasFlag(ConfigFlagsBit.SeAuxH))
            {
                CoolAuxVisibility = Visibility.Visible;
                CoolAuxState = TemperatureZoneEnum.GetAuxStateString(FxModel.CoolAuxStatus.AuxState.CurrentValue);
                CoolAuxDelay = DetailFunctionHelper.GetCurrentLiveValue(FxModel.CoolAuxStatus.AuxDelayLive);
                if (FxModel.CoolAuxStatus.AuxTempInv.CurrentValue)
                {
                    CoolAuxTemp = "NULL";
                }
                else
                {
                    CoolAuxTemp = DetailFunctionHelper.GetCurrentLiveValue(FxModel.CoolAuxStatus.AuxTemp);
                }
            }
            else
            {
                CoolAuxVisibility = Visibility.Hidden;
            }
            if (flags.HasFlag(ConfigFlagsBit.SeCSet1))
            {
                // As in heating, each cooling setpoint row is shown and formatted only when its
                // own SeCSet bit is set.
                CoolS1Visibility = Visibility.Visible;
                CoolSp1 = GetSpString(FxModel.SpCoolingS1, isShared);
            }
            else
            {
                CoolS1Visibility = Visibility.Hidden;
            }
            if (flags.HasFlag(ConfigFlagsBit.SeCSet2))
            {
                CoolS2Visibility = Visibility.Visible;
                CoolSp2 = GetSpString(FxModel.SpCoolingS2, isShared);
            }
            else
            {
                CoolS2Visibility = Visibility.Hidden;
            }
            if (flags.HasFlag(ConfigFlagsBit.SeCSet3))
            {
                CoolS3Visibility = Visibility.Visible;
                CoolSp3 = GetSpString(FxModel.SpCoolingS3, isShared);
            }
            else
            {
                CoolS3Visibility = Visibility.Hidden;
            }
            if (flags.HasFlag(ConfigFlagsBit.SeCSetM))
            {
                CoolSMVisibility = Visibility.Visible;
                CoolSpM = GetSpString(FxModel.SpCoolingSM, isShared);
            }
            else
            {
                CoolSMVisibility = Visibility.Hidden;
            }
        }
        else
        {
            // Hides the cooling section and its six sub-rows together, leaving the cooling strings
            // as last written.
            CoolVisibility = CoolAuxVisibility = CoolFanCoilVisibility = 
                CoolS1Visibility = CoolS2Visibility = CoolS3Visibility = CoolSMVisibility = Visibility.Hidden;
        }
    }

    /// <summary>
    /// Formats one setpoint set for display. It returns an empty string when sp is null, the
    /// current value alone when the zone is not shared, or the current value followed by SpDead in
    /// parentheses when it is shared.
    /// </summary>
    private string GetSpString(SetPointParameters sp, bool shared)
    {
        var result = string.Empty;
        if (sp != null)
        {
            var spCur = DetailFunctionHelper.GetCurrentLiveValue(sp.SpCur);
            // Unshared zones return here without reading SpDead.
            if (!shared)
                return spCur;
            var spDead = DetailFunctionHelper.GetCurrentLiveValue(sp.SpDead);
            // For example, if GetCurrentLiveValue returns 21.5 for SpCur and 0.5 for SpDead, a
            // shared zone shows 21.5 (0.5) and an unshared one shows 21.5.
            result = $"{spCur} ({spDead})";
        }

        return result;
    }

    #endregion
}
