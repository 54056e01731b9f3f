/*
 * Models a temperature-zone function on top of FnBase. Setup obtains the Function instance,
 * creates its properties and signals, and registers its options under the function's UId. The
 * option properties then fetch those options from OptionManager.Instance on every access. The
 * configuration flag word drives behaviour: GetConfigFlags prefers the cached dynamic settings
 * over the stored ConfigFlags option, and OnGetDynamicSettings builds that cache lazily from the
 * flags, the fan-coil speeds and the six heating and cooling set points. OnValidation throws the
 * cache away, rebuilds it and then shows or collapses each signal from the flag bits.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.Model.Core.Functions.v2;

public class FnTemperatureZone : FnBase
{
    /// <summary>
    /// Concrete function behind RawFunction. The protected setter stores values through an `as
    /// Function` cast, so any IFunction of another type leaves this field null.
    /// </summary>
    private Function _function;
    /// <summary>
    /// Cache of flag-derived and set-point values. Null means it has not been built yet or
    /// OnValidation has just reset it. GetConfigFlags reads it before the ConfigFlags option.
    /// </summary>
    private DynamicSettingsTemperatureZone _DynamicSettings;


    /// <summary>
    /// Both arguments are optional and go unchanged to FnBase.
    /// </summary>
    public FnTemperatureZone(IFunction fun = null, int? id = null) : base(fun, id)
    {
    }

    /// <summary>
    /// Exposes the field as IFunction. The helpers called in OnSetupFunction and every signal and
    /// option property below go through this getter.
    /// </summary>
    public override IFunction RawFunction
    {
        get => _function;
        protected set => _function = value as Function;
    }

    /// <summary>
    ///     Configurazione degli elementi che compongono la funzione
    /// </summary>
    protected override void OnSetupFunction(int? id)
    {
        // Obtains the function of type "FxTemperatureZone" for the given id. This must come first,
        // because every later step reads RawFunction and its UId.
        _function = Function.GetInstance("FxTemperatureZone", id);

        //Creazione delle Proprietà di Funzione
        FunHelper.CreateFunctionProperties(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZone);
        //Aggiunta dei Segnali di Comando (Output)
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneState);
        // Heating signals. The SigHeat* properties below read keys 001 to 010, listed in the same
        // sequence of kinds as these ten calls.
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneHeatState);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneHeatTemperature);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneHeatTemperatureAux);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneHeatSp);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneHeatStatus);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneHeatAnalog);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneHeatStateSp);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneHeatStateFan);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneHeatAnalogFan);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneHeatCustom);
        // Cooling signals. These mirror the heating block, and the SigCool* properties read keys
        // 011 to 020 in the same sequence.
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneCoolState);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneCoolTemperature);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneCoolTemperatureAux);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneCoolSp);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneCoolStatus);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneCoolAnalog);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneCoolStateSp);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneCoolStateFan);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneCoolAnalogFan);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneCoolCustom);
        // Common signals: two shared analog outputs, room and outdoor temperature, humidity and
        // CO2. The matching properties read keys 021 to 026.
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneSharedAnalog0);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneSharedAnalog1);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneTemperatureRoom);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneTemperatureOutdoor);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneHumidity);
        FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnTemperatureZoneCo2);


        // Registers the options under RawFunction.UId. Each option property below looks its option
        // up by this UId and a fixed name, so this step has to run before those properties are
        // read.
        TemperatureZoneOptionHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), OptionManager.Instance);
    }

    protected override string OnGetIconPath()
    {
        // The icon path is the string content of the Icon option, fetched afresh on each call.
        return Icon.Content.Value;
    }

    /// <summary>
    /// Set by callers, not by this class. Only OnGetListState reads it, and it is used
    /// independently of GetConfigFlags and the dynamic settings.
    /// </summary>
    public int BufferConfigFlag { get; set; }


    protected override IDictionary<int, string> OnGetListState()
    {
        // The list of selectable control states is built from BufferConfigFlag alone.
        return TemperatureZoneEnum.GetControlStateList(BufferConfigFlag);
    }

    protected override BaseAction OnGetAction(BaseAction act)
    {
        // Action conversion is delegated entirely to ActionHelper.
        return ActionHelper.GetActionTemperatureZone(act);
    }

    protected override string OnGetLiveStatusString()
    {
        // The live status text comes from the current value of the Status option's State.
        return TemperatureZoneEnum.GetStateString(Status.State.CurrentValue);
    }

    protected override string OnGetActionText(BaseAction act)
    {
        // Only the configuration flags vary here. The other arguments are fixed at null, false, 0
        // and 0.
        return TemperatureZoneEnum.GetActionString(act, null, false, 0, 0, GetConfigFlags());
    }

    protected override void OnUpdateLocalCalendar(string json)
    {
        // Writes the JSON calendar into the RtcLocal option, tagged with the TemperatureZone
        // command kind. RtcLocal is also exposed as the Calendar entry in OnGetOptionList.
        RtcHelper.UpdaleLocalCalendar(RtcLocal, json, RtcHelper.CmdEnum.TemperatureZone);
    }

    /// <summary>
    /// The default push, switch, temperature-value and digital-output links all come from
    /// GetConfigFlags. Once the dynamic settings are cached, they follow the cached flags rather
    /// than the stored option.
    /// </summary>
    protected override BaseLink OnGeDefaultLinkCommandPush()
    {
        return TemperatureZoneEnum.GeDefaultLinkCommandPush(GetConfigFlags());
    }

    protected override BaseLink OnGeDefaultLinkCommandSwitch()
    {
        return TemperatureZoneEnum.GeDefaultLinkCommandSwitch(GetConfigFlags());
    }

    protected override BaseLink OnGeDefaultLinkCommandValueTemperatureValue()
    {
        return TemperatureZoneEnum.GeDefaultLinkCommandValueTemperatureValue(GetConfigFlags());
    }

    protected override BaseLink OnGeDefaultLinkOutputDigital()
    {
        return TemperatureZoneEnum.GeDefaultLinkOutputDigital(GetConfigFlags());
    }

    protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
    {
        // Unlike the other defaults, the feedback list takes no configuration flags.
        return TemperatureZoneEnum.GetDefaultLinkFeedbacks();
    }

    protected override BaseAction OnGetActionFromJsonObject(JObject jo)
    {
        // A null object yields a fresh default action. Otherwise the object is serialised back to
        // text and deserialised into ActionTemperatureZone, so any Json.NET error propagates to
        // the caller.
        if (jo == null) return new ActionTemperatureZone();
        return JsonConvert.DeserializeObject<ActionTemperatureZone>(jo.ToString());
    }


    // Segnale di stato della funzione, indica se la funzione è in errore o in attenzione. ?? FlgSig == "000"
    public ISignal SigState => RawFunction.SignalList["000"];

    // Segnale di stato della funzione, quando è attiva in riscaldamento. ?? FlgSig == "001"
    public ISignal SigHeatState => RawFunction.SignalList["001"];

    // Segnale di temperatura della funzione in riscaldamento. ?? FlgSig == "002"
    public ISignal SigHeatTemperature => RawFunction.SignalList["002"];

    // Segnale di temperatura della funzione in riscaldamento, misurata dalla sonda passiva aux. ?? FlgSig == "003"
    public ISignal SigHeatTemperatureAux => RawFunction.SignalList["003"];

    // Segnale di temperatura di setpoint della funzione, quando attiva per la produzione di caldo. ?? FlgSig == "004"
    public ISignal SigHeatSp => RawFunction.SignalList["004"];

    // Segnale di stato della funzione, quando è attiva in riscaldamento. ?? FlgSig == "005"
    public ISignal SigHeatStatus => RawFunction.SignalList["005"];

    /// <summary>
    /// Key "006". OnValidation shows it only when the USR0AsProbeHEAT bit is set.
    /// </summary>
    public ISignal SigHeatAnalog => RawFunction.SignalList["006"];

    // Segnale di stato della funzione, stato del setpoint. ?? FlgSig == "007"
    public ISignal SigHeatStateSp => RawFunction.SignalList["007"];

    // Segnale di stato della funzione, quando è attiva a fan-coil in riscaldamento. ?? FlgSig == "008"
    public ISignal SigHeatStateFan => RawFunction.SignalList["008"];

    // Segnale di output analogico proporzionale per il controllo del fan-coil in riscaldamento. ?? FlgSig == "009"
    public ISignal SigHeatAnalogFan => RawFunction.SignalList["009"];

    // Segnale di stato ON/OFF del controllo personalizzato in Riscaldamento. ?? FlgSig == "010"
    public ISignal SigHeatCustom => RawFunction.SignalList["010"];

    /// <summary>
    /// Key "011", the cooling counterpart of SigHeatState. OnValidation shows it only when the
    /// USR0AsProbeCOOL bit is set.
    /// </summary>
    public ISignal SigCoolState => RawFunction.SignalList["011"];

    /// <summary>
    /// Key "012". It is visible under the same USR0AsProbeCOOL condition as SigCoolState.
    /// </summary>
    public ISignal SigCoolTemperature => RawFunction.SignalList["012"];

    /// <summary>
    /// Key "013". OnValidation shows it only when both USR0AsProbeCOOL and AUXAsProbe are set.
    /// </summary>
    public ISignal SigCoolTemperatureAux => RawFunction.SignalList["013"];

    /// <summary>
    /// Key "014". Visible whenever USR0AsProbeCOOL is set.
    /// </summary>
    public ISignal SigCoolSp => RawFunction.SignalList["014"];

    /// <summary>
    /// Key "015". Visible whenever USR0AsProbeCOOL is set.
    /// </summary>
    public ISignal SigCoolStatus => RawFunction.SignalList["015"];

    /// <summary>
    /// Key "016", the cooling counterpart of SigHeatAnalog, visible with USR0AsProbeCOOL.
    /// </summary>
    public ISignal SigCoolAnalog => RawFunction.SignalList["016"];

    /// <summary>
    /// Key "017". Visible whenever USR0AsProbeCOOL is set.
    /// </summary>
    public ISignal SigCoolStateSp => RawFunction.SignalList["017"];

    /// <summary>
    /// Key "018". It is shown together with SigCoolAnalogFan only when USR0AsProbeCOOL and FanCoil
    /// are both set.
    /// </summary>
    public ISignal SigCoolStateFan => RawFunction.SignalList["018"];

    // Segnale di output analogico proporzionale per il controllo del fan-coil in raffreddamento. ?? FlgSig == "019"
    public ISignal SigCoolAnalogFan => RawFunction.SignalList["019"];

    /// <summary>
    /// Key "020", the cooling counterpart of SigHeatCustom, visible with USR0AsProbeCOOL.
    /// </summary>
    public ISignal SigCoolCustom => RawFunction.SignalList["020"];

    // Uscita analogica 0 utilizzata da una o più funzioni contemporaneamente ?? FlgSig == "021"
    public ISignal SigSharedAnalog0 => RawFunction.SignalList["021"];

    // Uscita analogica 1 utilizzata da una o più funzioni contemporaneamente ?? FlgSig == "022"
    public ISignal SigSharedAnalog1 => RawFunction.SignalList["022"];

    // Segnale di temperatura della funzione, dalla sonda TEMP. ?? FlgSig == "023"
    public ISignal SigTemperatureRoom => RawFunction.SignalList["023"];

    /// <summary>
    /// Key "024". OnValidation shows it only when USR1AsProbe is set, the same bit that drives
    /// ProbeOutdoor in the cache.
    /// </summary>
    public ISignal SigTemperatureOutdoor => RawFunction.SignalList["024"];

    /// <summary>
    /// Key "025". Visible only when the USR1AsConsensorPercent bit is set.
    /// </summary>
    public ISignal SigHumidity => RawFunction.SignalList["025"];

    /// <summary>
    /// Key "026". Visible only when the EnableConsensorCo2 bit is set.
    /// </summary>
    public ISignal SigCo2 => RawFunction.SignalList["026"];

    /// <summary>
    /// Returns the cached flags when the dynamic settings exist, otherwise the stored ConfigFlags
    /// option. For example, after StoreDynamicSettings(5, ...) this returns 5 whatever the option
    /// holds, until OnValidation rebuilds the cache from the option.
    /// </summary>
    private int GetConfigFlags()
    {
        if (_DynamicSettings != null) return _DynamicSettings.ConfigFlags;
        return ConfigFlags.Content.Value;
    }

    /// <summary>
    /// Overwrites the cached flag word and the seven probe, fan-coil and display switches in one
    /// go. The booleans are stored as given and are not derived from configFlags, so a caller can
    /// pass values that disagree with the bits. Set-point limits, defaults and fan speeds keep
    /// whatever the cache already holds.
    /// </summary>
    public void StoreDynamicSettings(int configFlags, bool heat, bool cool, bool aux, bool room, bool outdoor,
        bool fancoli, bool isLocalDisplay)
    {
        // The return value is ignored. The call is made for its side effect of assigning
        // _DynamicSettings, which the assignments below need.
        if (_DynamicSettings == null)
            OnGetDynamicSettings();

        _DynamicSettings.ConfigFlags = configFlags;
        _DynamicSettings.ProbeHeat = heat;
        _DynamicSettings.ProbeCool = cool;
        _DynamicSettings.ProbeAux = aux;
        _DynamicSettings.ProbeRoom = room;
        _DynamicSettings.ProbeOutdoor = outdoor;
        _DynamicSettings.Fancoil = fancoli;
        _DynamicSettings.ZoneDisplay = isLocalDisplay;
    }

    /// <summary>
    /// Sets the cached minimum for whichever of the six heating or cooling set points has the same
    /// SystemName as the given parameter. If nothing matches, nothing changes, and the SM set
    /// points are never matched. The cache is not created here, so OnGetDynamicSettings or
    /// StoreDynamicSettings must have run before a matching call.
    /// </summary>
    public void SetDynamicSettingsSpMin(SetPointParameters _opt, double val)
    {
        if (_opt.Identifier.SystemName == SpHeatingS1.Identifier.SystemName)
            _DynamicSettings.HeatS1Min = val;
        if (_opt.Identifier.SystemName == SpHeatingS2.Identifier.SystemName)
            _DynamicSettings.HeatS2Min = val;
        if (_opt.Identifier.SystemName == SpHeatingS3.Identifier.SystemName)
            _DynamicSettings.HeatS3Min = val;
        if (_opt.Identifier.SystemName == SpCoolingS1.Identifier.SystemName)
            _DynamicSettings.CoolS1Min = val;
        if (_opt.Identifier.SystemName == SpCoolingS2.Identifier.SystemName)
            _DynamicSettings.CoolS2Min = val;
        if (_opt.Identifier.SystemName == SpCoolingS3.Identifier.SystemName)
            _DynamicSettings.CoolS3Min = val;
    }

    /// <summary>
    /// Same matching as SetDynamicSettingsSpMin, but for the cached maximum. Each check is
    /// independent, so every set point whose SystemName matches is updated. It has the same need
    /// for an existing cache.
    /// </summary>
    public void SetDynamicSettingsSpMax(SetPointParameters _opt, double val)
    {
        if (_opt.Identifier.SystemName == SpHeatingS1.Identifier.SystemName)
            _DynamicSettings.HeatS1Max = val;
        if (_opt.Identifier.SystemName == SpHeatingS2.Identifier.SystemName)
            _DynamicSettings.HeatS2Max = val;
        if (_opt.Identifier.SystemName == SpHeatingS3.Identifier.SystemName)
            _DynamicSettings.HeatS3Max = val;
        if (_opt.Identifier.SystemName == SpCoolingS1.Identifier.SystemName)
            _DynamicSettings.CoolS1Max = val;
        if (_opt.Identifier.SystemName == SpCoolingS2.Identifier.SystemName)
            _DynamicSettings.CoolS2Max = val;
        if (_opt.Identifier.SystemName == SpCoolingS3.Identifier.SystemName)
            _DynamicSettings.CoolS3Max = val;
    }

    /// <summary>
    /// Updates the cached heating or cooling fan-coil speed count by matching SystemName against
    /// the two fan-coil parameter options. Any other parameter is ignored, and the cache must
    /// already exist.
    /// </summary>
    public void SetDynamicSettingsSpeed(FanCoilParameters _opt, int val)
    {
        if (_opt.Identifier.SystemName == HeatFanCoilParameters.Identifier.SystemName)
            _DynamicSettings.HeatingSpeedNumber = val;
        if (_opt.Identifier.SystemName == CoolFanCoilParameters.Identifier.SystemName)
            _DynamicSettings.CoolingSpeedNumber = val;
    }

    /// <summary>
    /// Builds the cache only while the field is null and returns it unchanged afterwards. Values
    /// are read once from the options, so later option edits do not appear until OnValidation
    /// resets the field.
    /// </summary>
    protected override DynamicSettingsBase OnGetDynamicSettings()
    {
        if (_DynamicSettings == null)
        {
            _DynamicSettings = new DynamicSettingsTemperatureZone();
            // Cast to the flags enum so that the individual bits can be tested with HasFlag.
            var _configFlags = (TemperatureZoneEnum.ConfigFlagsBit)ConfigFlags.Content.Value;


            _DynamicSettings.ConfigFlags = ConfigFlags.Content.Value;
            // ProbeHeat is true when the HEAT bit is set or when neither probe bit is set, and
            // ProbeCool uses the mirrored rule. With neither bit, both are true. With only COOL,
            // ProbeHeat is false and ProbeCool is true. With both bits, both are true.
            _DynamicSettings.ProbeHeat = _configFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeHEAT) ||
                                         (!_configFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeHEAT) &&
                                          !_configFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeCOOL));
            _DynamicSettings.ProbeCool = _configFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeCOOL) ||
                                         (!_configFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeHEAT) &&
                                          !_configFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeCOOL));
            _DynamicSettings.ProbeAux = _configFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.AUXAsProbe);
            // The room probe is always enabled, matching OnValidation, which always shows
            // SigTemperatureRoom.
            _DynamicSettings.ProbeRoom = true;
            _DynamicSettings.ZoneDisplay = _configFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.AsZoneDisplayEnable);
            _DynamicSettings.ProbeOutdoor = _configFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR1AsProbe);
            _DynamicSettings.Fancoil = _configFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.FanCoil);

            // Speed counts are copied from the heating and cooling fan-coil parameter options.
            _DynamicSettings.HeatingSpeedNumber = HeatFanCoilParameters.SpeedNumber.Value;
            _DynamicSettings.CoolingSpeedNumber = CoolFanCoilParameters.SpeedNumber.Value;

            // For each of the six set points, the current value becomes the default, alongside its
            // minimum and maximum. The SM set points are not cached.
            _DynamicSettings.HeatS1Def = SpHeatingS1.SpCur.Value;
            _DynamicSettings.HeatS1Min = SpHeatingS1.SpMin.Value;
            _DynamicSettings.HeatS1Max = SpHeatingS1.SpMax.Value;
            _DynamicSettings.HeatS2Def = SpHeatingS2.SpCur.Value;
            _DynamicSettings.HeatS2Min = SpHeatingS2.SpMin.Value;
            _DynamicSettings.HeatS2Max = SpHeatingS2.SpMax.Value;
            _DynamicSettings.HeatS3Def = SpHeatingS3.SpCur.Value;
            _DynamicSettings.HeatS3Min = SpHeatingS3.SpMin.Value;
            _DynamicSettings.HeatS3Max = SpHeatingS3.SpMax.Value;

            _DynamicSettings.CoolS1Def = SpCoolingS1.SpCur.Value;
            _DynamicSettings.CoolS1Min = SpCoolingS1.SpMin.Value;
            _DynamicSettings.CoolS1Max = SpCoolingS1.SpMax.Value;
            _DynamicSettings.CoolS2Def = SpCoolingS2.SpCur.Value;
            _DynamicSettings.CoolS2Min = SpCoolingS2.SpMin.Value;
            _DynamicSettings.CoolS2Max = SpCoolingS2.SpMax.Value;
            _DynamicSettings.CoolS3Def = SpCoolingS3.SpCur.Value;
            _DynamicSettings.CoolS3Min = SpCoolingS3.SpMin.Value;
            _DynamicSettings.CoolS3Max = SpCoolingS3.SpMax.Value;
        }

        return _DynamicSettings;
    }


    /// <summary>
    /// Each option property does a fresh lookup by UId and name on every access, with no caching
    /// here. The `as` cast yields null when the stored option has a different type.
    /// </summary>
    public TemperatureZoneStatus Status => OptionManager.Instance.Get(RawFunction.UId, "Status") as TemperatureZoneStatus;
    public TemperatureZoneAction Action => OptionManager.Instance.Get(RawFunction.UId, "Action") as TemperatureZoneAction;
    public FunctionOptionInt Printf => OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt;
    public FunctionOptionString Icon => OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString;
    public FunctionOptionString UserNote => OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString;

    /// <summary>
    /// The stored flag word, used whenever the dynamic-settings cache is absent.
    /// </summary>
    public FunctionOptionInt ConfigFlags => OptionManager.Instance.Get(RawFunction.UId, "ConfigFlags") as FunctionOptionInt;

    public ControlParameters HeatControlParameters =>
        OptionManager.Instance.Get(RawFunction.UId, "HeatControlParameters") as ControlParameters;

    public ControlStatus HeatControlStatus =>
        OptionManager.Instance.Get(RawFunction.UId, "HeatControlStatus") as ControlStatus;

    public AuxiliaryParameters HeatAuxParameters =>
        OptionManager.Instance.Get(RawFunction.UId, "HeatAuxParameters") as AuxiliaryParameters;

    public AuxiliaryStatus HeatAuxStatus => OptionManager.Instance.Get(RawFunction.UId, "HeatAuxStatus") as AuxiliaryStatus;

    public FanCoilParameters HeatFanCoilParameters =>
        OptionManager.Instance.Get(RawFunction.UId, "HeatFanCoilParameters") as FanCoilParameters;

    public FanCoilStatus HeatFanCoilStatus =>
        OptionManager.Instance.Get(RawFunction.UId, "HeatFanCoilStatus") as FanCoilStatus;

    public SetPointParameters SpHeatingS1 => OptionManager.Instance.Get(RawFunction.UId, "SpHeatingS1") as SetPointParameters;
    public SetPointParameters SpHeatingS2 => OptionManager.Instance.Get(RawFunction.UId, "SpHeatingS2") as SetPointParameters;
    public SetPointParameters SpHeatingS3 => OptionManager.Instance.Get(RawFunction.UId, "SpHeatingS3") as SetPointParameters;
    /// <summary>
    /// The lookup key is "SpHeatingSm" as written. This set point is not cached in the dynamic
    /// settings and not listed in OnGetOptionList.
    /// </summary>
    public SetPointParameters SpHeatingSM => OptionManager.Instance.Get(RawFunction.UId, "SpHeatingSm") as SetPointParameters;

    public ControlParameters CoolControlParameters =>
        OptionManager.Instance.Get(RawFunction.UId, "CoolControlParameters") as ControlParameters;

    public ControlStatus CoolControlStatus =>
        OptionManager.Instance.Get(RawFunction.UId, "CoolControlStatus") as ControlStatus;

    public AuxiliaryParameters CoolAuxParameters =>
        OptionManager.Instance.Get(RawFunction.UId, "CoolAuxParameters") as AuxiliaryParameters;

    public AuxiliaryStatus CoolAuxStatus => OptionManager.Instance.Get(RawFunction.UId, "CoolAuxStatus") as AuxiliaryStatus;

    public FanCoilParameters CoolFanCoilParameters =>
        OptionManager.Instance.Get(RawFunction.UId, "CoolFanCoilParameters") as FanCoilParameters;

    public FanCoilStatus CoolFanCoilStatus =>
        OptionManager.Instance.Get(RawFunction.UId, "CoolFanCoilStatus") as FanCoilStatus;

    public SetPointParameters SpCoolingS1 => OptionManager.Instance.Get(RawFunction.UId, "SpCoolingS1") as SetPointParameters;
    public SetPointParameters SpCoolingS2 => OptionManager.Instance.Get(RawFunction.UId, "SpCoolingS2") as SetPointParameters;
    public SetPointParameters SpCoolingS3 => OptionManager.Instance.Get(RawFunction.UId, "SpCoolingS3") as SetPointParameters;
    /// <summary>
    /// The lookup key is "SpCoolingSm". Like its heating twin, it appears neither in the cache nor
    /// in the API list.
    /// </summary>
    public SetPointParameters SpCoolingSM => OptionManager.Instance.Get(RawFunction.UId, "SpCoolingSm") as SetPointParameters;
    public FunctionOptionInt TimerDisable => OptionManager.Instance.Get(RawFunction.UId, "TimerDisable") as FunctionOptionInt;

    /// <summary>
    /// The calendar option that OnUpdateLocalCalendar writes to and OnGetOptionList exposes.
    /// </summary>
    public RtcActivities RtcLocal => OptionManager.Instance.Get(RawFunction.UId, "RtcLocal") as RtcActivities;
    public FunctionOptionInt CustomHeat => OptionManager.Instance.Get(RawFunction.UId, "CustomHeat") as FunctionOptionInt;
    public FunctionOptionInt CustomCool => OptionManager.Instance.Get(RawFunction.UId, "CustomCool") as FunctionOptionInt;


    public LocalGroupOptions LocalProbes =>
        OptionManager.Instance.Get(RawFunction.UId, "LocalProbes") as LocalGroupOptions;

    public LocalGroupOptions LocalOutputs =>
        OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as LocalGroupOptions;

    public LocalGroupOptions LocalCommands =>
        OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions;

    public LocalGroupOptions LocalFeedbacks =>
        OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions;

    public LocalGroupOptions LocalDisplay =>
        OptionManager.Instance.Get(RawFunction.UId, "LocalDisplay") as LocalGroupOptions;

    public LocalGroupOptions LocalUmidity =>
        OptionManager.Instance.Get(RawFunction.UId, "LocalUmididty") as LocalGroupOptions;

    public LocalGroupOptions LocalCo2 =>
        OptionManager.Instance.Get(RawFunction.UId, "LocalCo2") as LocalGroupOptions;

    protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
    {
        // Returns the seven local groups in this fixed order, which differs from their declaration
        // order above. Entries are whatever the lookups return.
        return new List<LocalGroupOptions>
            { LocalProbes, LocalCommands, LocalOutputs, LocalFeedbacks, LocalDisplay, LocalUmidity, LocalCo2 };
    }

    /// <summary>
    /// Lists the options exposed through the API. Status is read-only, Action is an action, the
    /// heating and cooling statuses are read-only, and the heating and cooling set points and
    /// parameters are writable. TimerDisable is writable and RtcLocal is a calendar. Printf, Icon,
    /// UserNote, ConfigFlags, the SM set points, the custom options and the local groups are not
    /// listed.
    /// </summary>
    protected override IList<ApiElements> OnGetOptionList()
    {
        // These two notes are attached only to the Status entry. Every other entry passes null.
        var _notes = new List<Model.WebApi.Note.Note.NoteEnum>();
        _notes.Add(Model.WebApi.Note.Note.NoteEnum.FxTemperatureZoneState);
        _notes.Add(Model.WebApi.Note.Note.NoteEnum.FxTemperatureZoneFlag);

        var lista = new List<ApiElements>();

        // The fourth argument is a label string. It is empty for the general entries, "Heat" or
        // "Cool" for grouped ones, and numbered for each set point.
        lista.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Model.WebApi.Note.Note.NoteEnum.None, "",
            _notes));
        lista.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action,
            Model.WebApi.Note.Note.NoteEnum.FxTemperatureZoneAction, "", null));

        lista.Add(new ApiElements(HeatControlStatus, ApiElements.ApiTypeEnum.ReadOnly, Model.WebApi.Note.Note.NoteEnum.None,
            "Heat", null));
        lista.Add(new ApiElements(HeatAuxStatus, ApiElements.ApiTypeEnum.ReadOnly, Model.WebApi.Note.Note.NoteEnum.None,
            "Heat", null));
        lista.Add(new ApiElements(HeatFanCoilStatus, ApiElements.ApiTypeEnum.ReadOnly, Model.WebApi.Note.Note.NoteEnum.None,
            "Heat", null));

        lista.Add(new ApiElements(SpHeatingS1,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "HeatSetPoint1", null));
        lista.Add(new ApiElements(SpHeatingS2,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "HeatSetPoint2", null));
        lista.Add(new ApiElements(SpHeatingS3,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "HeatSetPoint3", null));

        lista.Add(new ApiElements(HeatControlParameters,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "Heat", null));
        lista.Add(new ApiElements(HeatAuxParameters,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "Heat", null));
        lista.Add(new ApiElements(HeatFanCoilParameters,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "Heat", null));


        lista.Add(new ApiElements(CoolControlStatus, ApiElements.ApiTypeEnum.ReadOnly, Model.WebApi.Note.Note.NoteEnum.None,
            "Cool", null));
        lista.Add(new ApiElements(CoolAuxStatus, ApiElements.ApiTypeEnum.ReadOnly, Model.WebApi.Note.Note.NoteEnum.None,
            "Cool", null));
        lista.Add(new ApiElements(CoolFanCoilStatus, ApiElements.ApiTypeEnum.ReadOnly, Model.WebApi.Note.Note.NoteEnum.None,
            "Cool", null));

        lista.Add(new ApiElements(SpCoolingS1,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "CoolSetPoint1", null));
        lista.Add(new ApiElements(SpCoolingS2,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "CoolSetPoint2", null));
        lista.Add(new ApiElements(SpCoolingS3,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "CoolSetPoint3", null));
        lista.Add(new ApiElements(CoolControlParameters,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "Cool", null));
        lista.Add(new ApiElements(CoolAuxParameters,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "Cool", null));
        lista.Add(new ApiElements(CoolFanCoilParameters,
            ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None,
            "Cool", null));

        // TimerDisable is writable with no label or notes.
        lista.Add(new ApiElements(TimerDisable, ApiElements.ApiTypeEnum.Write, Model.WebApi.Note.Note.NoteEnum.None, "",
            null));

        // Uses the Calendar API type, so the calendar data goes through the RtcLocal option.
        lista.Add(new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar, Model.WebApi.Note.Note.NoteEnum.None, "",
            null));

        return lista;
    }

    /// <summary>
    /// Rebuilds the cache from the stored options before anything else. Values written by
    /// StoreDynamicSettings or the SetDynamicSettings methods are therefore discarded here, and the
    /// cached flags again equal the ConfigFlags option.
    /// </summary>
    protected override void OnValidation()
    {
        _DynamicSettings = null;
        OnGetDynamicSettings();

        // These flags come from the freshly rebuilt cache, so they are exactly
        // ConfigFlags.Content.Value.
        var _confFlags = (TemperatureZoneEnum.ConfigFlagsBit) _DynamicSettings.ConfigFlags;

        #region HEAT

        // The main heating signals are visible only with the USR0AsProbeHEAT bit. Unlike
        // ProbeHeat, the case with neither probe bit collapses them: ProbeHeat is true, yet these
        // signals are hidden.
        SigHeatState.Visibility = SigHeatTemperature.Visibility =
            SigHeatSp.Visibility = SigHeatStatus.Visibility = SigHeatAnalog.Visibility = SigHeatStateSp.Visibility =
                SigHeatCustom.Visibility = _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeHEAT)
                    ?
                    Common.Visibilities.Visible
                    : Common.Visibilities.Collapsed;

        // The aux temperature needs both the heating probe bit and AUXAsProbe.
        SigHeatTemperatureAux.Visibility =
            _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeHEAT) &&
            _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.AUXAsProbe)
                ? Common.Visibilities.Visible
                : Common.Visibilities.Collapsed;

        // The fan-coil signals need both the heating probe bit and FanCoil.
        SigHeatAnalogFan.Visibility = SigHeatStateFan.Visibility =
            _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeHEAT) &&
            _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.FanCoil)
                ? Common.Visibilities.Visible
                : Common.Visibilities.Collapsed;

        #endregion

        #region COOL

        // The main cooling signals mirror the heating rule, using USR0AsProbeCOOL instead.
        SigCoolState.Visibility = SigCoolTemperature.Visibility = SigCoolSp.Visibility = SigCoolStatus.Visibility =
            SigCoolAnalog.Visibility = SigCoolStateSp.Visibility =
                SigCoolCustom.Visibility = _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeCOOL)
                    ? Common.Visibilities.Visible
                    : Common.Visibilities.Collapsed;

        // The cooling aux temperature needs USR0AsProbeCOOL and AUXAsProbe together.
        SigCoolTemperatureAux.Visibility =
            _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeCOOL) &&
            _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.AUXAsProbe)
                ? Common.Visibilities.Visible
                : Common.Visibilities.Collapsed;
        // The cooling fan-coil signals need USR0AsProbeCOOL and FanCoil together.
        SigCoolAnalogFan.Visibility = SigCoolStateFan.Visibility =
            _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeCOOL) &&
            _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.FanCoil)
                ? Common.Visibilities.Visible
                : Common.Visibilities.Collapsed;

        #endregion

        #region COMMON

        // Both shared analog outputs are shown or hidden together by the Inverted bit.
        SigSharedAnalog0.Visibility = SigSharedAnalog1.Visibility =
            _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.Inverted) ? Common.Visibilities.Visible
                : Common.Visibilities.Collapsed;

        // Always visible, whatever the flags.
        SigTemperatureRoom.Visibility = Common.Visibilities.Visible;

        // Same bit as ProbeOutdoor in the cache.
        SigTemperatureOutdoor.Visibility = _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR1AsProbe)
            ? Common.Visibilities.Visible
            : Common.Visibilities.Collapsed;

        // Humidity follows the USR1AsConsensorPercent bit only.
        SigHumidity.Visibility = _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USR1AsConsensorPercent)
            ? Common.Visibilities.Visible
            : Common.Visibilities.Collapsed;

        // CO2 follows the EnableConsensorCo2 bit only.
        SigCo2.Visibility = _confFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.EnableConsensorCo2)
            ? Common.Visibilities.Visible
            : Common.Visibilities.Collapsed;

        #endregion
    }

    /// <summary>
    /// No post-setup steps are needed for this function, so the hook is left empty.
    /// </summary>
    protected override void OnPostSetupFunction()
    {
    }
}
