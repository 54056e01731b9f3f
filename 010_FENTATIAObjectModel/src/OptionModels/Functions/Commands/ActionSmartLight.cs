using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.Localization;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
// ----------------------------------------
// uuid:0xE000
// ----------------------------------------
public class ActionSmartLight : BaseAction
{
    /// <summary>
    /// Calls Reset so a new instance starts from the same defaults as a reset one, including
    /// ActionScene = 1 and Tc values = -1.
    /// </summary>
    public ActionSmartLight()
    {
        this.Reset();
    }

    /// <summary>
    /// JSON names are kept very short to keep the payload compact. Renaming any of them breaks
    /// compatibility with JSON already stored or sent under the old name.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("ab")]
    public int ActionBasic { get; set; }                // SLCMD_ACTION_BASIC
    public bool ShouldSerializeActionBasic()
    { // Newtonsoft.Json Conditional Property Serialization
        // Each ShouldSerialize method is picked up by Newtonsoft.Json by naming convention. The
        // method name must match the property name exactly, or the property is always written.
        return (this.ActionBasic > 0);
    }

    [Newtonsoft.Json.JsonProperty("asc")]
    public int ActionScene { get; set; }               // SLCMD_ACTION_SCENE
    public bool ShouldSerializeActionScene()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.ActionScene > 0);
    }

    [Newtonsoft.Json.JsonProperty("adl")]
    public int ActionDeltaLevel { get; set; }          // SLCMD_ACTION_LEVEL_DELARR_VALUE
    public bool ShouldSerializeActionDeltaLevel()
    { // Newtonsoft.Json Conditional Property Serialization
        // The three delta values are written only when ActionBasic is 4, and the value of the
        // delta itself plays no part. A delta of 0 is still written when ActionBasic is 4, and a
        // nonzero delta is dropped otherwise.
        return (this.ActionBasic == 4);
    }

    [Newtonsoft.Json.JsonProperty("adx")]
    public int ActionDeltaLux { get; set; }            // SLCMD_ACTION_LUX_DELARR_VALUE
    public bool ShouldSerializeActionDeltaLux()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.ActionBasic == 4);
    }

    [Newtonsoft.Json.JsonProperty("adt")]
    public int ActionDeltaTc { get; set; }             // SLCMD_ACTION_TC_DELARR_VALUE
    public bool ShouldSerializeActionDeltaTc()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.ActionBasic == 4);
    }

    [Newtonsoft.Json.JsonProperty("are")]
    public bool ActionReloadEs { get; set; }           // SLCMD_ACTION_RELOAD_ES
    public bool ShouldSerializeActionReloadEs()
    { // Newtonsoft.Json Conditional Property Serialization
        // Written only when true, so false and missing read back the same way.
        return (this.ActionReloadEs);
    }

    [Newtonsoft.Json.JsonProperty("amc")]
    public int ActionModeCtrl { get; set; }            // SLCMD_ACTION_MODE_CONSTANT
    public bool ShouldSerializeActionModeCtrl()
    { // Newtonsoft.Json Conditional Property Serialization
        // Zero and negative values are treated as unset and not written. The same "> 0" rule
        // applies to ActionModeTc, ActionDigital and ActionDisable.
        return (this.ActionModeCtrl > 0);
    }

    [Newtonsoft.Json.JsonProperty("amt")]
    public int ActionModeTc { get; set; }              // SLCMD_ACTION_MODE_TC
    public bool ShouldSerializeActionModeTc()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.ActionModeTc > 0);
    }

    [Newtonsoft.Json.JsonProperty("ada")]
    public int ActionDigital { get; set; }             // SLCMD_ACTION_DIGITAL_BIT15
    public bool ShouldSerializeActionDigital()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.ActionDigital > 0);
    }

    [Newtonsoft.Json.JsonProperty("ad")]
    public int ActionDisable { get; set; }             // SLCMD_DISABLE_SMARTLIGHT
    public bool ShouldSerializeActionDisable()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.ActionDisable > 0);
    }

    [Newtonsoft.Json.JsonProperty("dfes")]
    public bool DisableFlagEs { get; set; }            // SLCMD_ADF_ENERGY_SAVING
    public bool ShouldSerializeDisableFlagEs()
    { // Newtonsoft.Json Conditional Property Serialization
        // A disable flag is written only when it is true and ActionDisable is above 0. A true flag
        // with ActionDisable at 0 is left out of the JSON.
        return (this.DisableFlagEs && (this.ActionDisable > 0));
    }

    [Newtonsoft.Json.JsonProperty("dfd")]
    public bool DisableFlagDigital { get; set; }       // SLCMD_ADF_DIGITAL
    public bool ShouldSerializeDisableFlagDigital()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.DisableFlagDigital && (this.ActionDisable > 0));
    }

    [Newtonsoft.Json.JsonProperty("dfc")]
    public bool DisableFlagCalendar { get; set; }       // SLCMD_ADF_CALENDAR
    public bool ShouldSerializeDisableFlagCalendar()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.DisableFlagCalendar && (this.ActionDisable > 0));
    }

    [Newtonsoft.Json.JsonProperty("dfo")]
    public bool DisableFlagOccupancy { get; set; }     // SLCMD_ADF_OCCUPANCY
    public bool ShouldSerializeDisableFlagOccupancy()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.DisableFlagOccupancy && (this.ActionDisable > 0));
    }

    [Newtonsoft.Json.JsonProperty("dfol")]
    public bool DisableFlagOutdoorLight { get; set; }     // SLCMD_ADF_OUTDOOR_LIGHT
    public bool ShouldSerializeDisableFlagOutdoorLight()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.DisableFlagOutdoorLight && (this.ActionDisable > 0));
    }

    [Newtonsoft.Json.JsonProperty("dfrl")]
    public bool DisableFlagRoomLight { get; set; }     // SLCMD_ADF_ROOM_LIGHT
    public bool ShouldSerializeDisableFlagRoomLight()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.DisableFlagRoomLight && (this.ActionDisable > 0));
    }

    [Newtonsoft.Json.JsonProperty("dfcl")]
    public bool DisableFlagCorridorLight { get; set; }  // SLCMD_ADF_CORRIDOR_LIGHT
    public bool ShouldSerializeDisableFlagCorridorLight()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.DisableFlagCorridorLight && (this.ActionDisable > 0));
    }

    [Newtonsoft.Json.JsonProperty("dfsa")]
    public bool DisableFlagSequenceA { get; set; }            // SLCMD_ADF_SEQUENCE_A
    public bool ShouldSerializeDisableFlagSequenceA()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.DisableFlagSequenceA && (this.ActionDisable > 0));
    }

    [Newtonsoft.Json.JsonProperty("dfsb")]
    public bool DisableFlagSequenceB { get; set; }            // SLCMD_ADF_SEQUENCE_B
    public bool ShouldSerializeDisableFlagSequenceB()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.DisableFlagSequenceB && (this.ActionDisable > 0));
    }

    /// <summary>
    /// Each enable flag is written only when true. A missing key therefore reads back as false on
    /// deserialization.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("esl1")]
    public bool EnableSetS1Level { get; set; }         // SLCMD_ENABLE_SET_S1_LEVEL
    public bool ShouldSerializeEnableSetS1Level()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS1Level);
    }

    [Newtonsoft.Json.JsonProperty("esl2")]
    public bool EnableSetS2Level { get; set; }         // SLCMD_ENABLE_SET_S2_LEVEL
    public bool ShouldSerializeEnableSetS2Level()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS2Level);
    }

    [Newtonsoft.Json.JsonProperty("esl3")]
    public bool EnableSetS3Level { get; set; }         // SLCMD_ENABLE_SET_S3_LEVEL
    public bool ShouldSerializeEnableSetS3Level()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS3Level);
    }

    [Newtonsoft.Json.JsonProperty("esl4")]
    public bool EnableSetS4Level { get; set; }         // SLCMD_ENABLE_SET_S4_LEVEL
    public bool ShouldSerializeEnableSetS4Level()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS4Level);
    }

    [Newtonsoft.Json.JsonProperty("esl5")]
    public bool EnableSetS5Level { get; set; }         // SLCMD_ENABLE_SET_S5_LEVEL
    public bool ShouldSerializeEnableSetS5Level()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS5Level);
    }

    [Newtonsoft.Json.JsonProperty("esx1")]
    public bool EnableSetS1Lux { get; set; }           // SLCMD_ENABLE_SET_S1_LUX
    public bool ShouldSerializeEnableSetS1Lux()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS1Lux);
    }

    [Newtonsoft.Json.JsonProperty("esx2")]
    public bool EnableSetS2Lux { get; set; }           // SLCMD_ENABLE_SET_S2_LUX
    public bool ShouldSerializeEnableSetS2Lux()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS2Lux);
    }

    [Newtonsoft.Json.JsonProperty("esx3")]
    public bool EnableSetS3Lux { get; set; }           // SLCMD_ENABLE_SET_S3_LUX
    public bool ShouldSerializeEnableSetS3Lux()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS3Lux);
    }

    [Newtonsoft.Json.JsonProperty("esx4")]
    public bool EnableSetS4Lux { get; set; }           // SLCMD_ENABLE_SET_S4_LUX
    public bool ShouldSerializeEnableSetS4Lux()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS4Lux);
    }

    [Newtonsoft.Json.JsonProperty("esx5")]
    public bool EnableSetS5Lux { get; set; }           // SLCMD_ENABLE_SET_S5_LUX
    public bool ShouldSerializeEnableSetS5Lux()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS5Lux);
    }

    [Newtonsoft.Json.JsonProperty("est1")]
    public bool EnableSetS1Tc { get; set; }           // SLCMD_ENABLE_SET_S1_COLOR_TEMP
    public bool ShouldSerializeEnableSetS1Tc()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS1Tc);
    }

    [Newtonsoft.Json.JsonProperty("est2")]
    public bool EnableSetS2Tc { get; set; }           // SLCMD_ENABLE_SET_S2_COLOR_TEMP
    public bool ShouldSerializeEnableSetS2Tc()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS2Tc);
    }

    [Newtonsoft.Json.JsonProperty("est3")]
    public bool EnableSetS3Tc { get; set; }           // SLCMD_ENABLE_SET_S3_COLOR_TEMP
    public bool ShouldSerializeEnableSetS3Tc()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS3Tc);
    }

    [Newtonsoft.Json.JsonProperty("est4")]
    public bool EnableSetS4Tc { get; set; }           // SLCMD_ENABLE_SET_S4_COLOR_TEMP
    public bool ShouldSerializeEnableSetS4Tc()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS4Tc);
    }

    [Newtonsoft.Json.JsonProperty("est5")]
    public bool EnableSetS5Tc { get; set; }           // SLCMD_ENABLE_SET_S5_COLOR_TEMP
    public bool ShouldSerializeEnableSetS5Tc()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS5Tc);
    }

    [Newtonsoft.Json.JsonProperty("l1")]
    public int LevelS1 { get; set; }                   // SLCMD_SET_S1_LEVEL
    /// <summary>
    /// A level value is written only when its matching enable is set, so LevelS1 = 0 with
    /// EnableSetS1Level true is still written. The same pattern holds for the lux and Tc values
    /// below.
    /// </summary>
    public bool ShouldSerializeLevelS1()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS1Level);
    }

    [Newtonsoft.Json.JsonProperty("l2")]
    public int LevelS2 { get; set; }                   // SLCMD_SET_S2_LEVEL
    public bool ShouldSerializeLevelS2()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS2Level);
    }

    [Newtonsoft.Json.JsonProperty("l3")]
    public int LevelS3 { get; set; }                   // SLCMD_SET_S3_LEVEL
    public bool ShouldSerializeLevelS3()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS3Level);
    }

    [Newtonsoft.Json.JsonProperty("l4")]
    public int LevelS4 { get; set; }                   // SLCMD_SET_S4_LEVEL
    public bool ShouldSerializeLevelS4()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS4Level);
    }

    [Newtonsoft.Json.JsonProperty("l5")]
    public int LevelS5 { get; set; }                   // SLCMD_SET_S5_LEVEL
    public bool ShouldSerializeLevelS5()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS5Level);
    }

    [Newtonsoft.Json.JsonProperty("x1")]
    public int LuxS1 { get; set; }                    // SLCMD_SET_S1_LUX
    public bool ShouldSerializeLuxS1()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS1Lux);
    }

    [Newtonsoft.Json.JsonProperty("x2")]
    public int LuxS2 { get; set; }                    // SLCMD_SET_S2_LUX
    public bool ShouldSerializeLuxS2()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS2Lux);
    }

    [Newtonsoft.Json.JsonProperty("x3")]
    public int LuxS3 { get; set; }                    // SLCMD_SET_S3_LUX
    public bool ShouldSerializeLuxS3()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS3Lux);
    }

    [Newtonsoft.Json.JsonProperty("x4")]
    public int LuxS4 { get; set; }                    // SLCMD_SET_S4_LUX
    public bool ShouldSerializeLuxS4()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS4Lux);
    }

    [Newtonsoft.Json.JsonProperty("x5")]
    public int LuxS5 { get; set; }                    // SLCMD_SET_S5_LUX
    public bool ShouldSerializeLuxS5()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS5Lux);
    }

    [Newtonsoft.Json.JsonProperty("t1")]
    public int TcS1 { get; set; }                    // SLCMD_SET_S1_COLOR_TEMP
    /// <summary>
    /// With the Tc enable on, the -1 default from Reset is written as is, unless a value has been
    /// assigned.
    /// </summary>
    public bool ShouldSerializeTcS1()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS1Tc);
    }

    [Newtonsoft.Json.JsonProperty("t2")]
    public int TcS2 { get; set; }                    // SLCMD_SET_S2_COLOR_TEMP
    public bool ShouldSerializeTcS2()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS2Tc);
    }

    [Newtonsoft.Json.JsonProperty("t3")]
    public int TcS3 { get; set; }                    // SLCMD_SET_S3_COLOR_TEMP
    public bool ShouldSerializeTcS3()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS3Tc);
    }

    [Newtonsoft.Json.JsonProperty("t4")]
    public int TcS4 { get; set; }                    // SLCMD_SET_S4_COLOR_TEMP
    public bool ShouldSerializeTcS4()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS4Tc);
    }

    [Newtonsoft.Json.JsonProperty("t5")]
    public int TcS5 { get; set; }                    // SLCMD_SET_S5_COLOR_TEMP
    public bool ShouldSerializeTcS5()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.EnableSetS5Tc);
    }

    [Newtonsoft.Json.JsonProperty("esle")]
    public bool StatusLightEnable { get; set; }        // status enable
    public bool ShouldSerializeStatusLightEnable()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusLightEnable);
    }

    [Newtonsoft.Json.JsonProperty("esde")]
    public bool StatusDigitalEnable { get; set; }        // status enable
    public bool ShouldSerializeStatusDigitalEnable()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusDigitalEnable);
    }

    [Newtonsoft.Json.JsonProperty("esoe")]
    public bool StatusOccupancyEnable { get; set; }      // status enable
    public bool ShouldSerializeStatusOccupancyEnable()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusOccupancyEnable);
    }

    [Newtonsoft.Json.JsonProperty("esole")]
    public bool StatusOutdoorLightEnable { get; set; }   // status enable
    public bool ShouldSerializeStatusOutdoorLightEnable()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusOutdoorLightEnable);
    }

    [Newtonsoft.Json.JsonProperty("esrle")]
    public bool StatusRoomLightEnable { get; set; }   // status enable
    public bool ShouldSerializeStatusRoomLightEnable()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusRoomLightEnable);
    }

    [Newtonsoft.Json.JsonProperty("estcl")]
    public bool StatusCorridorLightEnable { get; set; }  // status enable
    public bool ShouldSerializeStatusCorridorLightEnable()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusCorridorLightEnable);
    }

    [Newtonsoft.Json.JsonProperty("estmc")]
    public bool StatusModeConstantEnable { get; set; }    // status enable
    public bool ShouldSerializeStatusModeConstantEnable()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusModeConstantEnable);
    }

    [Newtonsoft.Json.JsonProperty("esl")]
    public int StatusLightSel { get; set; }      // Selection: 1 - light sensor | 2 - Digital input
    public bool ShouldSerializeStatusLightSel()
    { // Newtonsoft.Json Conditional Property Serialization
        // A selection is written only when its status enable is true and the selection is above 0.
        // Both conditions must hold.
        return (this.StatusLightEnable && (this.StatusLightSel > 0));
    }

    [Newtonsoft.Json.JsonProperty("esd")]
    public int StatusDigitalSel { get; set; }    // Selection: 1 - light sensor | 2 - Digital input
    public bool ShouldSerializeStatusDigitalSel()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusDigitalEnable && (this.StatusDigitalSel > 0));
    }

    [Newtonsoft.Json.JsonProperty("eso")]
    public int StatusOccupancySel { get; set; }    // Selection: 1 - light sensor | 2 - Digital input
    public bool ShouldSerializeStatusOccupancySel()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusOccupancyEnable && (this.StatusOccupancySel > 0));
    }

    [Newtonsoft.Json.JsonProperty("esol")]
    public int StatusOutdoorLightSel { get; set; }    // Selection: 1 - light sensor | 2 - Digital input
    public bool ShouldSerializeStatusOutdoorLightSel()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusOutdoorLightEnable && (this.StatusOutdoorLightSel > 0));
    }

    [Newtonsoft.Json.JsonProperty("esrl")]
    public int StatusRoomLightSel { get; set; }    // Selection: 1 - light sensor | 2 - Digital input
    public bool ShouldSerializeStatusRoomLightSel()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusRoomLightEnable && (this.StatusRoomLightSel > 0));
    }

    [Newtonsoft.Json.JsonProperty("escl")]
    public int StatusCorridorLightSel { get; set; }    // Selection: 1 - light sensor | 2 - Digital input
    public bool ShouldSerializeStatusCorridorLightSel()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusCorridorLightEnable && (this.StatusCorridorLightSel > 0));
    }

    [Newtonsoft.Json.JsonProperty("esmc")]
    public int StatusModeConstantSel { get; set; }    // Selection: 1 - light sensor | 2 - Digital input
    public bool ShouldSerializeStatusModeConstantSel()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.StatusModeConstantEnable && (this.StatusModeConstantSel > 0));
    }

    [Newtonsoft.Json.JsonProperty("eslo")]
    public int LogicOrAnd { get; set; }      // Logic: 1 - OR  | 2 - AND
    public bool ShouldSerializeLogicOrAnd()
    { // Newtonsoft.Json Conditional Property Serialization
        // Written only for 1 or 2. The default of 0 is omitted.
        return (this.LogicOrAnd > 0);
    }

    [Newtonsoft.Json.JsonProperty("ajt")]
    public int AdjTarget{ get; set; }      // adjustment of target
    public bool ShouldSerializeAdjTarget()
    { // Newtonsoft.Json Conditional Property Serialization
        // AdjTarget and AdjMode are written only when above 0, so their 0 default never appears in
        // the JSON.
        return (this.AdjTarget > 0);
    }

    [Newtonsoft.Json.JsonProperty("ajm")]
    public int AdjMode{ get; set; }      // adjustment of mode
    public bool ShouldSerializeAdjMode()
    { // Newtonsoft.Json Conditional Property Serialization
        return (this.AdjMode > 0);
    }
    #region _MEMBER_METHOD_
    /// <summary>
    /// Puts every field back to its default. All flags and enables become false and most numbers
    /// become 0. The exceptions are ActionScene, which becomes 1, and the Tc values, which become
    /// -1.
    /// </summary>
    public void Reset()
    {
        // smartlight_v2_v3_v34_ V2.0
        this.ActionBasic = 0;                  // SLCMD_ACTION_BASIC
        // ActionScene defaults to 1, not 0. Because its serializer condition is "> 0", a freshly
        // reset instance still writes "asc":1.
        this.ActionScene = 1;                  // SLCMD_ACTION_SCENE
        this.ActionDeltaLevel = 0;             // SLCMD_ACTION_LEVEL_DELARR_VALUE       - improve
        this.ActionDeltaLux = 0;               // SLCMD_ACTION_LUX_DELARR_VALUE         - improve
        this.ActionDeltaTc = 0;                // SLCMD_ACTION_TC_DELARR_VALUE          - improve
        this.ActionReloadEs = false;              // SLCMD_ACTION_RELOAD_ES
        this.ActionModeCtrl = 0;               // SLCMD_ACTION_MODE_CONSTANT
        this.ActionModeTc = 0;                 // SLCMD_ACTION_MODE_TC                  - improve

        this.ActionDigital = 0;                   // SLCMD_ACTION_DIGITAL_BIT15
        this.ActionDisable = 0;                   // SLCMD_DISABLE_SMARTLIGHT

        // DISABLE_FLAG
        this.DisableFlagEs = false;               // SLCMD_ADF_ENERGY_SAVING
        this.DisableFlagDigital = false;          // SLCMD_ADF_DIGITAL
        this.DisableFlagCalendar = false;         // SLCMD_ADF_CALENDAR
        this.DisableFlagOccupancy = false;        // SLCMD_ADF_OCCUPANCY
        this.DisableFlagOutdoorLight = false;     // SLCMD_ADF_OUTDOOR_LIGHT
        this.DisableFlagRoomLight = false;        // SLCMD_ADF_ROOM_LIGHT
        this.DisableFlagCorridorLight = false;    // SLCMD_ADF_CORRIDOR_LIGHT
        this.DisableFlagSequenceA = false;               // SLCMD_ADF_SEQUENCE_A
        this.DisableFlagSequenceB = false;               // SLCMD_ADF_SEQUENCE_B

        // SET_LEVEL_LUX_TC
        this.EnableSetS1Level = false;            // SLCMD_ENABLE_SET_S1_LEVEL
        this.EnableSetS2Level = false;            // SLCMD_ENABLE_SET_S2_LEVEL
        this.EnableSetS3Level = false;            // SLCMD_ENABLE_SET_S3_LEVEL
        this.EnableSetS4Level = false;            // SLCMD_ENABLE_SET_S4_LEVEL
        this.EnableSetS5Level = false;            // SLCMD_ENABLE_SET_S5_LEVEL
        this.EnableSetS1Lux = false;              // SLCMD_ENABLE_SET_S1_LUX
        this.EnableSetS2Lux = false;              // SLCMD_ENABLE_SET_S2_LUX
        this.EnableSetS3Lux = false;              // SLCMD_ENABLE_SET_S3_LUX
        this.EnableSetS4Lux = false;              // SLCMD_ENABLE_SET_S4_LUX
        this.EnableSetS5Lux = false;              // SLCMD_ENABLE_SET_S5_LUX
        this.EnableSetS1Tc = false;               // SLCMD_ENABLE_SET_S1_COLOR_TEMP       - improve
        this.EnableSetS2Tc = false;               // SLCMD_ENABLE_SET_S2_COLOR_TEMP       - improve
        this.EnableSetS3Tc = false;               // SLCMD_ENABLE_SET_S3_COLOR_TEMP       - improve
        this.EnableSetS4Tc = false;               // SLCMD_ENABLE_SET_S4_COLOR_TEMP       - improve
        this.EnableSetS5Tc = false;               // SLCMD_ENABLE_SET_S5_COLOR_TEMP       - improve
        this.LevelS1 = 0;                            // SLCMD_SET_S1_LEVEL
        this.LevelS2 = 0;                            // SLCMD_SET_S2_LEVEL
        this.LevelS3 = 0;                            // SLCMD_SET_S3_LEVEL
        this.LevelS4 = 0;                            // SLCMD_SET_S4_LEVEL
        this.LevelS5 = 0;                            // SLCMD_SET_S5_LEVEL
        this.LuxS1 = 0;                              // SLCMD_SET_S1_LUX
        this.LuxS2 = 0;                              // SLCMD_SET_S2_LUX
        this.LuxS3 = 0;                              // SLCMD_SET_S3_LUX
        this.LuxS4 = 0;                              // SLCMD_SET_S4_LUX
        this.LuxS5 = 0;                              // SLCMD_SET_S5_LUX
        // Tc values default to -1 instead of 0. This keeps them apart from a real zero setting
        // when compared in IsModified. They are only written to JSON when the matching
        // EnableSetSnTc is true.
        this.TcS1 = -1;                              // SLCMD_SET_S1_COLOR_TEMP              - improve
        this.TcS2 = -1;                              // SLCMD_SET_S2_COLOR_TEMP              - improve
        this.TcS3 = -1;                              // SLCMD_SET_S3_COLOR_TEMP              - improve
        this.TcS4 = -1;                              // SLCMD_SET_S4_COLOR_TEMP              - improve
        this.TcS5 = -1;                              // SLCMD_SET_S5_COLOR_TEMP              - improve

        // UDC_SLND2000_FUNC_08 ~ 09,  Smart light ON/OFF status,  add 3 status:  Occupancy  /  Outdoor light / Corridor light :  // v2.0 -: 20240506, add 3 status enable
        this.StatusLightEnable = false;           // Reference light change current status [1~5] to enable register
        this.StatusDigitalEnable = false;         // Reference di change current status [1~5] to enable register
        this.StatusOccupancyEnable = false;       // Reference occupancy change current status [1~5] to enable register
        this.StatusOutdoorLightEnable = false;    // Reference outdoor light change current status [1~5] to enable register
        this.StatusRoomLightEnable = false;       // Reference room light change current status [1~5] to enable register
        this.StatusCorridorLightEnable = false;   // Reference corridor light change current status [1~5] to enable register
        this.StatusModeConstantEnable = false;    // Reference mode constant change current status [1~5] to enable register
        // Every selection defaults to 0. Its serializer condition needs a value above 0, so an
        // enabled status with selection 0 is written without its selection.
        this.StatusLightSel = 0;              // Selection: 1 - light sensor | 2 - Digital input, default light sensor
        this.StatusDigitalSel = 0;            // Selection: 1 - light sensor | 2 - Digital input, default DI
        this.StatusOccupancySel = 0;          // Selection: 1 - light sensor | 2 - Digital input, default Occupancy
        this.StatusOutdoorLightSel = 0;       // Selection: 1 - light sensor | 2 - Digital input, default outdoor light
        this.StatusRoomLightSel = 0;          // Selection: 1 - light sensor | 2 - Digital input, default room light
        this.StatusCorridorLightSel = 0;      // Selection: 1 - light sensor | 2 - Digital input, default corridor light
        this.StatusModeConstantSel = 0;                 // Selection of mode constant status
        // 0 here is outside the 1 and 2 choices. It is not serialized because the condition is ">
        // 0".
        this.LogicOrAnd = 0;                           // Selection: 1 - OR  | 2 - AND, default: OR           - improve 
        this.AdjTarget = 0;                            // Selection: 1 - Level  | 2 - Lux | 3 - Tc, default: Level    - improve
        this.AdjMode = 0;                            // Selection: 1 - Normal  | 2 - Constant | 3 - Sequence, default: Normal   - improve
    }

    /// <summary>
    /// Copies every serialized field from source onto the existing dest instance, with no
    /// feature-flag filtering. The lists here, in Reset and in the properties have to stay in step,
    /// or a new field will be silently dropped on copy. If either argument is null, nothing is
    /// copied.
    /// </summary>
    public static void Copy(
         ActionSmartLight dest
        , ActionSmartLight source)
    {
        // A null argument makes this a no-op rather than throwing, so callers get no signal that
        // nothing was copied.
        if (dest == null || source == null) return;
        // smartlight_v2_v3_v34_ V2.0
        dest.ActionBasic = source.ActionBasic;                  // SLCMD_ACTION_BASIC
        dest.ActionScene = source.ActionScene;                  // SLCMD_ACTION_SCENE
        dest.ActionDeltaLevel = source.ActionDeltaLevel;             // SLCMD_ACTION_LEVEL_DELARR_VALUE       - improve
        dest.ActionDeltaLux = source.ActionDeltaLux;               // SLCMD_ACTION_LUX_DELARR_VALUE         - improve
        dest.ActionDeltaTc = source.ActionDeltaTc;                // SLCMD_ACTION_TC_DELARR_VALUE          - improve
        dest.ActionReloadEs = source.ActionReloadEs;                 // SLCMD_ACTION_RELOAD_ES
        dest.ActionModeCtrl = source.ActionModeCtrl;               // SLCMD_ACTION_MODE_CONSTANT
        dest.ActionModeTc = source.ActionModeTc;                 // SLCMD_ACTION_MODE_TC                  - improve

        dest.ActionDigital = source.ActionDigital;                   // SLCMD_ACTION_DIGITAL_BIT15
        dest.ActionDisable = source.ActionDisable;                   // SLCMD_DISABLE_SMARTLIGHT

        // DISABLE_FLAG_1
        dest.DisableFlagEs = source.DisableFlagEs;                // SLCMD_ADF_ENERGY_SAVING
        dest.DisableFlagDigital = source.DisableFlagDigital;           // SLCMD_ADF_DIGITAL
        dest.DisableFlagCalendar = source.DisableFlagCalendar;          // SLCMD_ADF_CALENDAR
        dest.DisableFlagOccupancy = source.DisableFlagOccupancy;         // SLCMD_ADF_OCCUPANCY
        dest.DisableFlagOutdoorLight = source.DisableFlagOutdoorLight;      // SLCMD_ADF_OUTDOOR_LIGHT
        dest.DisableFlagRoomLight = source.DisableFlagRoomLight;         // SLCMD_ADF_ROOM_LIGHT
        dest.DisableFlagCorridorLight = source.DisableFlagCorridorLight;      // SLCMD_ADF_CORRIDOR_LIGHT
        dest.DisableFlagSequenceA = source.DisableFlagSequenceA;        // SLCMD_ADF_SEQUENCE_A
        dest.DisableFlagSequenceB = source.DisableFlagSequenceB;             // SLCMD_ADF_SEQUENCE_B

        // SET_LEVEL_LUX_TC
        dest.EnableSetS1Level = source.EnableSetS1Level;            // SLCMD_ENABLE_SET_S1_LEVEL
        dest.EnableSetS2Level = source.EnableSetS2Level;            // SLCMD_ENABLE_SET_S2_LEVEL
        dest.EnableSetS3Level = source.EnableSetS3Level;            // SLCMD_ENABLE_SET_S3_LEVEL
        dest.EnableSetS4Level = source.EnableSetS4Level;            // SLCMD_ENABLE_SET_S4_LEVEL
        dest.EnableSetS5Level = source.EnableSetS5Level;            // SLCMD_ENABLE_SET_S5_LEVEL
        dest.EnableSetS1Lux = source.EnableSetS1Lux;              // SLCMD_ENABLE_SET_S1_LUX
        dest.EnableSetS2Lux = source.EnableSetS2Lux;              // SLCMD_ENABLE_SET_S2_LUX
        dest.EnableSetS3Lux = source.EnableSetS3Lux;              // SLCMD_ENABLE_SET_S3_LUX
        dest.EnableSetS4Lux = source.EnableSetS4Lux;              // SLCMD_ENABLE_SET_S4_LUX
        dest.EnableSetS5Lux = source.EnableSetS5Lux;              // SLCMD_ENABLE_SET_S5_LUX
        dest.EnableSetS1Tc = source.EnableSetS1Tc;               // SLCMD_ENABLE_SET_S1_COLOR_TEMP       - improve
        dest.EnableSetS2Tc = source.EnableSetS2Tc;               // SLCMD_ENABLE_SET_S2_COLOR_TEMP       - improve
        dest.EnableSetS3Tc = source.EnableSetS3Tc;               // SLCMD_ENABLE_SET_S3_COLOR_TEMP       - improve
        dest.EnableSetS4Tc = source.EnableSetS4Tc;               // SLCMD_ENABLE_SET_S4_COLOR_TEMP       - improve
        dest.EnableSetS5Tc = source.EnableSetS5Tc;               // SLCMD_ENABLE_SET_S5_COLOR_TEMP       - improve
        dest.LevelS1 = source.LevelS1;                            // SLCMD_SET_S1_LEVEL
        dest.LevelS2 = source.LevelS2;                            // SLCMD_SET_S2_LEVEL
        dest.LevelS3 = source.LevelS3;                            // SLCMD_SET_S3_LEVEL
        dest.LevelS4 = source.LevelS4;                            // SLCMD_SET_S4_LEVEL
        dest.LevelS5 = source.LevelS5;                            // SLCMD_SET_S5_LEVEL
        dest.LuxS1 = source.LuxS1;                              // SLCMD_SET_S1_LUX
        dest.LuxS2 = source.LuxS2;                              // SLCMD_SET_S2_LUX
        dest.LuxS3 = source.LuxS3;                              // SLCMD_SET_S3_LUX
        dest.LuxS4 = source.LuxS4;                              // SLCMD_SET_S4_LUX
        dest.LuxS5 = source.LuxS5;                              // SLCMD_SET_S5_LUX
        dest.TcS1 = source.TcS1;                              // SLCMD_SET_S1_COLOR_TEMP              - improve
        dest.TcS2 = source.TcS2;                              // SLCMD_SET_S2_COLOR_TEMP              - improve
        dest.TcS3 = source.TcS3;                              // SLCMD_SET_S3_COLOR_TEMP              - improve
        dest.TcS4 = source.TcS4;                              // SLCMD_SET_S4_COLOR_TEMP              - improve
        dest.TcS5 = source.TcS5;                              // SLCMD_SET_S5_COLOR_TEMP              - improve

        // UDC_SLND2000_FUNC_08 ~ 09,  Smart light ON/OFF status // v2.0 - 20240506 add 3 status enable
        dest.StatusLightEnable = source.StatusLightEnable;           // Reference light change current status [1~5] to enable register
        dest.StatusDigitalEnable = source.StatusDigitalEnable;         // Reference di change current status [1~5] to enable register
        dest.StatusOccupancyEnable = source.StatusOccupancyEnable;       // Reference occupancy change current status [1~5] to enable register
        dest.StatusOutdoorLightEnable = source.StatusOutdoorLightEnable;    // Reference outdoor light change current status [1~5] to enable register
        dest.StatusRoomLightEnable = source.StatusRoomLightEnable;       // Reference room light change current status [1~5] to enable register   - improve 
        dest.StatusCorridorLightEnable = source.StatusCorridorLightEnable;   // Reference corridor light change current status [1~5] to enable register
        dest.StatusModeConstantEnable = source.StatusModeConstantEnable;    // Reference mode constant change current status [1~5] to enable register
        dest.StatusLightSel = source.StatusLightSel;              // Selection: 1 - light sensor | 2 - Digital input, default light sensor
        dest.StatusDigitalSel = source.StatusDigitalSel;            // Selection: 1 - light sensor | 2 - Digital input, default DI
        dest.StatusOccupancySel = source.StatusOccupancySel;          // Selection: 1 - light sensor | 2 - Digital input, default Occupancy 
        dest.StatusOutdoorLightSel = source.StatusOutdoorLightSel;       // Selection: 1 - light sensor | 2 - Digital input, default outdoor light
        dest.StatusRoomLightSel = source.StatusRoomLightSel;          // Selection: 1 - light sensor | 2 - Digital input, default room light        - improve
        dest.StatusCorridorLightSel = source.StatusCorridorLightSel;      // Selection: 1 - light sensor | 2 - Digital input, default corridor light
        dest.StatusModeConstantSel = source.StatusModeConstantSel;            // Selection of mode constant status
        dest.LogicOrAnd = source.LogicOrAnd;                            // Selection: 1 - OR  | 2 - AND, default: OR           - improve
        dest.AdjTarget = source.AdjTarget;                              // Selection: 1 - Level  | 2 - Lux | 3 - Tc, default: Level  - improve
        dest.AdjMode = source.AdjMode;                              // Selection: 1 - Normal  | 2 - Constant | 3 - Sequence, default: Normal   - improve
    }

    /// <summary>
    /// Reports whether source differs from dest in any field that matters for a device with the
    /// given feature flags. Fields the flags do not cover are skipped, so two instances that differ
    /// only in those fields count as unmodified. It returns false when either argument is null, the
    /// same result as for two equal instances.
    /// </summary>
    public static bool IsModified(
        ActionSmartLight dest
        , ActionSmartLight source
        , SmartLightEnum.CfgFlagEnum flags)
    {
        if (dest == null || source == null)
            return false;

        // Each comparison ORs into retFlag rather than returning early. The method therefore
        // always walks every applicable check, and the order of the checks never changes the
        // result.
        bool retFlag = false;
        // ActionBasic is compared with no flag check, because the validity checks below take
        // dest.ActionBasic as input. A change here can change which of the later fields count at
        // all.
        retFlag |= (dest.ActionBasic != source.ActionBasic);
        // The scene, delta and reload comparisons are gated on both the flags and dest's
        // ActionBasic. A field that SmartLightEnum reports as invalid for that combination is not
        // compared, even if it differs.
        if (SmartLightEnum.GetValidActionScene(flags, dest.ActionBasic))
            retFlag |= (dest.ActionScene != source.ActionScene);
        if (SmartLightEnum.GetValidActionLevel(flags, dest.ActionBasic))
            retFlag |= (dest.ActionDeltaLevel != source.ActionDeltaLevel);    // improve
        if (SmartLightEnum.GetValidActionLux(flags, dest.ActionBasic))
            retFlag |= (dest.ActionDeltaLux != source.ActionDeltaLux);      // improve
        if (SmartLightEnum.GetValidActionTc(flags, dest.ActionBasic))
            retFlag |= (dest.ActionDeltaTc != source.ActionDeltaTc);       // improve
        if (SmartLightEnum.GetValidReloadEs(flags, dest.ActionBasic))
            retFlag |= (dest.ActionReloadEs != source.ActionReloadEs);

        // ActionModeCtrl is only compared when the device has F06Constant, and ActionModeTc only
        // when it has F03Tc.
        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F06Constant))
            retFlag |= (dest.ActionModeCtrl != source.ActionModeCtrl);
        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F03Tc))
            retFlag |= (dest.ActionModeTc != source.ActionModeTc);    // improve

        // ActionDigital, ActionDisable, DisableFlagDigital and DisableFlagCalendar are compared on
        // every device, whatever the flags hold.
        retFlag |= (dest.ActionDigital != source.ActionDigital);
        retFlag |= (dest.ActionDisable != source.ActionDisable);
        retFlag |= (dest.DisableFlagDigital != source.DisableFlagDigital);
        retFlag |= (dest.DisableFlagCalendar != source.DisableFlagCalendar);
        // The remaining disable flags are compared only when their feature flag is present.
        // The two sequence flags are kept on every device but a relay, where both stay false, so
        // they are compared on every device.
        retFlag |= (dest.DisableFlagSequenceA != source.DisableFlagSequenceA);
        retFlag |= (dest.DisableFlagSequenceB != source.DisableFlagSequenceB);
        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F09RoomLight))
            retFlag |= (dest.DisableFlagRoomLight != source.DisableFlagRoomLight);
        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F15CorridorLight))
            retFlag |= (dest.DisableFlagCorridorLight != source.DisableFlagCorridorLight);
        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F10EnergySave))
            retFlag |= (dest.DisableFlagEs != source.DisableFlagEs);
        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F11Occupancy))
            retFlag |= (dest.DisableFlagOccupancy != source.DisableFlagOccupancy);
        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F12OutdoorLight))
            retFlag |= (dest.DisableFlagOutdoorLight != source.DisableFlagOutdoorLight);   // improve

        // The whole per-step level, lux and Tc block is skipped when the device has F01OnOff. On
        // such a device, the S1–S5 enables and values never count as changes.
        if (!flags.HasFlag(SmartLightEnum.CfgFlagEnum.F01OnOff))
        {
            retFlag |= (dest.EnableSetS1Level != source.EnableSetS1Level);
            retFlag |= (dest.EnableSetS2Level != source.EnableSetS2Level);
            retFlag |= (dest.EnableSetS3Level != source.EnableSetS3Level);
            retFlag |= (dest.EnableSetS4Level != source.EnableSetS4Level);
            retFlag |= (dest.EnableSetS5Level != source.EnableSetS5Level);
            // A step value is only compared when source has its enable set. If source has the step
            // disabled, a differing LevelS1 on dest is ignored, which matches the serializer
            // leaving the value out.
            if (source.EnableSetS1Level)
                retFlag |= (dest.LevelS1 != source.LevelS1);
            if (source.EnableSetS2Level)
                retFlag |= (dest.LevelS2 != source.LevelS2);
            if (source.EnableSetS3Level)
                retFlag |= (dest.LevelS3 != source.LevelS3);
            if (source.EnableSetS4Level)
                retFlag |= (dest.LevelS4 != source.LevelS4);
            if (source.EnableSetS5Level)
                retFlag |= (dest.LevelS5 != source.LevelS5);

            // The lux steps are compared when any one of the three constant-mode flags is present,
            // not only F06Constant.
            if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F06Constant)
                || flags.HasFlag(SmartLightEnum.CfgFlagEnum.F07Constant1)
                || flags.HasFlag(SmartLightEnum.CfgFlagEnum.F08Constant2))
            {
                retFlag |= (dest.EnableSetS1Lux != source.EnableSetS1Lux);
                retFlag |= (dest.EnableSetS2Lux != source.EnableSetS2Lux);
                retFlag |= (dest.EnableSetS3Lux != source.EnableSetS3Lux);
                retFlag |= (dest.EnableSetS4Lux != source.EnableSetS4Lux);
                retFlag |= (dest.EnableSetS5Lux != source.EnableSetS5Lux);
                if (source.EnableSetS1Lux)
                    retFlag |= (dest.LuxS1 != source.LuxS1);
                if (source.EnableSetS2Lux)
                    retFlag |= (dest.LuxS2 != source.LuxS2);
                if (source.EnableSetS3Lux)
                    retFlag |= (dest.LuxS3 != source.LuxS3);
                if (source.EnableSetS4Lux)
                    retFlag |= (dest.LuxS4 != source.LuxS4);
                if (source.EnableSetS5Lux)
                    retFlag |= (dest.LuxS5 != source.LuxS5);
            }

            // Tc steps are compared only on devices with F03Tc. Inside that block, each Tc value
            // is gated on source's enable, the same as the level and lux steps.
            if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F03Tc))
            {
                retFlag |= (dest.EnableSetS1Tc != source.EnableSetS1Tc);    // improve
                retFlag |= (dest.EnableSetS2Tc != source.EnableSetS2Tc);    // improve
                retFlag |= (dest.EnableSetS3Tc != source.EnableSetS3Tc);    // improve
                retFlag |= (dest.EnableSetS4Tc != source.EnableSetS4Tc);    // improve
                retFlag |= (dest.EnableSetS5Tc != source.EnableSetS5Tc);    // improve
                if (source.EnableSetS1Tc)
                    retFlag |= (dest.TcS1 != source.TcS1);    // improve
                if (source.EnableSetS2Tc)
                    retFlag |= (dest.TcS2 != source.TcS2);    // improve
                if (source.EnableSetS3Tc)
                    retFlag |= (dest.TcS3 != source.TcS3);    // improve
                if (source.EnableSetS4Tc)
                    retFlag |= (dest.TcS4 != source.TcS4);    // improve
                if (source.EnableSetS5Tc)
                    retFlag |= (dest.TcS5 != source.TcS5);    // improve
            }
        }

        // improve
        retFlag |= (dest.StatusLightEnable != source.StatusLightEnable);
        // Unlike the step values above, each status selection is gated on dest's enable, not
        // source's. When dest has the status disabled, a different selection on source is ignored.
        if (dest.StatusLightEnable)   // improve
            retFlag |= (dest.StatusLightSel != source.StatusLightSel);

        retFlag |= (dest.StatusDigitalEnable != source.StatusDigitalEnable);
        if (dest.StatusDigitalEnable) // improve
            retFlag |= (dest.StatusDigitalSel != source.StatusDigitalSel);

        // v2.0 - new
        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F11Occupancy))
        {
            retFlag |= (dest.StatusOccupancyEnable != source.StatusOccupancyEnable);   // improve
            if (dest.StatusOccupancyEnable)
                retFlag |= (dest.StatusOccupancySel != source.StatusOccupancySel);  // improve
        }

        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F12OutdoorLight))
        {
            retFlag |= (dest.StatusOutdoorLightEnable != source.StatusOutdoorLightEnable);   // improve
            if (dest.StatusOutdoorLightEnable)
                retFlag |= (dest.StatusOutdoorLightSel != source.StatusOutdoorLightSel);    // improve
        }

        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F09RoomLight))
        {
            retFlag |= (dest.StatusRoomLightEnable != source.StatusRoomLightEnable);
            if (dest.StatusRoomLightEnable)
                retFlag |= (dest.StatusRoomLightSel != source.StatusRoomLightSel);  // improve
        }

        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F15CorridorLight))
        {
            retFlag |= (dest.StatusCorridorLightEnable != source.StatusCorridorLightEnable);
            if (dest.StatusCorridorLightEnable)
                retFlag |= (dest.StatusCorridorLightSel != source.StatusCorridorLightSel);  // improve
        }

        // v2.3
        if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.F06Constant))
        {
            retFlag |= (dest.StatusModeConstantEnable != source.StatusModeConstantEnable);
            if (dest.StatusModeConstantEnable)
                retFlag |= (dest.StatusModeConstantSel != source.StatusModeConstantSel);  // improve
        }

        // LogicOrAnd only counts as a change when more than one status enable is set on dest. For
        // example, with only StatusLightEnable and StatusDigitalEnable true, the sum is 2, so
        // LogicOrAnd is compared. With just one of them true, the sum is 1 and a differing
        // LogicOrAnd is ignored.
        if (
            (dest.StatusLightEnable ? 1 : 0) +
            (dest.StatusDigitalEnable ? 1 : 0) +
            (dest.StatusOccupancyEnable ? 1 : 0) +
            (dest.StatusOutdoorLightEnable ? 1 : 0) +
            (dest.StatusRoomLightEnable ? 1 : 0) +
            (dest.StatusCorridorLightEnable ? 1 : 0) +
            (dest.StatusModeConstantEnable ? 1 : 0)
            > 1)
            retFlag |= (dest.LogicOrAnd != source.LogicOrAnd);   // improve

        // AdjTarget and AdjMode are compared on every device with no flag gate.
        retFlag |= (dest.AdjTarget != source.AdjTarget);        // improve
        retFlag |= (dest.AdjMode != source.AdjMode);            // improve

        return retFlag;
    }
    #endregion _MEMBER_METHOD_
}

}
