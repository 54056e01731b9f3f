/*
 * Builds ObjectTypeInfo records for a temperature-zone function block and for each signal it
 * exposes. Get returns the record for the block itself, with its part number and localized name
 * and description. GetSignal creates a record for one signal type and marks it as a signal owned
 * by FnTemperatureZone. A switch on the requested type then fills an ObjectSignalInfo with the
 * signal's kind, two-digit index, range, unit, resolution, modality and state labels. That signal
 * info is attached to the record, given the variable name shared by the whole zone, and the record
 * is returned.
 */
using static FENTATIA.Common.Resolution;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

/// <summary>
/// Holds no state: both methods build a new ObjectTypeInfo on every call, so repeated calls return
/// separate records.
/// </summary>
public static class ObjFnTemperatureZone
{
    /// <summary>
    /// Returns the record for the function block, built with the parameterless constructor and
    /// therefore without the type and ordinal that GetSignal passes. IsFunction marks it as the
    /// block, and PartNumber carries the block's identifier string.
    /// </summary>
    public static ObjectTypeInfo Get()
    {
        return new ObjectTypeInfo
            {
                IsFunction = true,
                PartNumber = "FxTemperatureZone",
                DefaultName = Localization.Keys.Function.TemperatureZone.DefaultNames.Name,
                Description = Localization.Keys.Function.TemperatureZone.DefaultNames.Description,
            };
    }

    /// <summary>
    /// Builds the record for one signal of a temperature zone. objType selects the signal, and
    /// ordinal goes unchanged into the ObjectTypeInfo constructor together with an empty string. A
    /// type the switch does not list still yields a record, but its signal info holds only SigClass
    /// 4 and the shared variable name, with no index, kind, name or description.
    /// </summary>
    public static ObjectTypeInfo GetSignal(
        ObjectTypes.ObjEnum objType,
        int ordinal)
    {
        // IsSignalFunction and ProviderObj link every signal record back to the FnTemperatureZone
        // block that Get describes, whatever objType was passed in.
        var objTypeInfo = new ObjectTypeInfo(
                objType,
                ordinal,
                string.Empty)
            {
                IsSignalFunction = true,
                ProviderObj = ObjectTypes.ObjEnum.FnTemperatureZone,
            };

        var objectSignalInfo = new ObjectSignalInfo();

        // Class 4 is set before the switch so that it applies to every signal, including a type
        // that matches no case.
        objectSignalInfo.sigProp.SigClass = 4;

        // Signal indices follow a fixed layout. 01 is the overall zone state, 02 to 11 form the
        // heating group, and 12 to 21 form the cooling group in the same order. 22 and 23 are
        // shared percentage outputs, 24 and 25 are room and outdoor temperatures, 26 is humidity
        // and 27 is CO2. Each cooling index equals its heating counterpart plus 10, so HeatSp is
        // 05 and CoolSp is 15.
        switch (objType)
        {
            case ObjectTypes.ObjEnum.FnTemperatureZoneState:
                // Indices are two-character, zero-padded strings, so 1 to 9 are written 01 to 09
                // and compare as text in the same order as 10 to 27.
                objectSignalInfo.sigProp.SignalVarIndex = "01";
                objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                // State signals use the DefaultFxState kind, an integer range from ValueMin to
                // ValueMax, and labels from a TemperatureZoneEnum map. The overall zone state
                // spans 1 to 4 and is labelled by GetMapState.
                objectSignalInfo.sigProp.ValueMin = 1;
                objectSignalInfo.sigProp.ValueMax = 4;
                // Each state signal has its own modality string, such as FxStateTemperatureZone.
                // Analog signals share FxAnalog and digital signals share FxDigital.
                objectSignalInfo.sigProp.Modality = "FxStateTemperatureZone";
                objectSignalInfo.sigProp.StateLabels
                    = TemperatureZoneEnum.GetMapState();
                // Name and description come from the Localization.Keys entry under TemperatureZone
                // DefaultNames that matches the signal type, one pair per case.
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneState.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneState.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneHeatState:
                objectSignalInfo.sigProp.SignalVarIndex = "02";
                objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                objectSignalInfo.sigProp.ValueMin = 1;
                // Heat state and cool state (index 12) both span 1 to 17 and both take labels from
                // GetMapStateCntrl. A change to that map affects both signals, and a change to the
                // range has to be made in both cases.
                objectSignalInfo.sigProp.ValueMax = 17;
                objectSignalInfo.sigProp.Modality = "FxStateTemperatureZoneHeat";
                objectSignalInfo.sigProp.StateLabels
                    = TemperatureZoneEnum.GetMapStateCntrl();
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatState.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatState.Description;
                break;

            // Temperatures measured here are in degrees Celsius at Dp2 resolution, bounded to -50
            // to 100. The auxiliary, room and outdoor temperatures use the same settings.
            case ObjectTypes.ObjEnum.FnTemperatureZoneHeatTemperature:
                objectSignalInfo.sigProp.SignalVarIndex = "03";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                // The unit symbol is looked up by its key, EngTempC, through the EngUnit.Instance
                // singleton on each call. Every lookup in this file passes false as the second
                // argument.
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngTempC", false);
                objectSignalInfo.sigProp.Resolution = ResolutionEnum.Dp2;
                objectSignalInfo.sigProp.ValueMin = -50;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatTemperature.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatTemperature.Description;
                break;

            // The auxiliary heating temperature repeats the heating temperature settings exactly
            // and differs only in its index, 04, and its name keys.
            case ObjectTypes.ObjEnum.FnTemperatureZoneHeatTemperatureAux:
                objectSignalInfo.sigProp.SignalVarIndex = "04";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit =
                    EngUnit.EngUnit.Instance
                        .GetSymbol("EngTempC", false);
                objectSignalInfo.sigProp.Resolution = ResolutionEnum.Dp2;
                objectSignalInfo.sigProp.ValueMin = -50;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName =
                    Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatTemperatureAux.Name;
                objectSignalInfo.Description = 
                    Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatTemperatureAux.Description;

                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneHeatSp:
                objectSignalInfo.sigProp.SignalVarIndex = "05";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngTempC", false);
                objectSignalInfo.sigProp.Resolution = ResolutionEnum.Dp2;
                // Setpoints allow -20 to 250, which is narrower below and wider above than the -50
                // to 100 range for measured temperatures. A setpoint of 120 is inside its range,
                // while a measured 120 would be outside the measured range.
                objectSignalInfo.sigProp.ValueMin = -20;
                objectSignalInfo.sigProp.ValueMax = 250;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatSp.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatSp.Description;
                break;

            // Digital signals set only the index, kind, modality and names. ValueMin, ValueMax,
            // unit, resolution and state labels keep whatever ObjectSignalInfo holds when it is
            // created.
            case ObjectTypes.ObjEnum.FnTemperatureZoneHeatStatus:
                objectSignalInfo.sigProp.SignalVarIndex = "06";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxDigital;
                objectSignalInfo.sigProp.Modality = "FxDigital";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatStatus.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatStatus.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneHeatAnalog:
                objectSignalInfo.sigProp.SignalVarIndex = "07";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                // Percentage outputs use the EngPer unit at Dp0 resolution over 0 to 100. The fan
                // outputs (10 and 20), the cooling output (17) and the shared outputs (22 and 23)
                // use the same settings.
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngPer", false);
                objectSignalInfo.sigProp.Resolution
                    = ResolutionEnum.Dp0;
                objectSignalInfo.sigProp.ValueMin = 0;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatAnalog.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatAnalog.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneHeatStateSp:
                objectSignalInfo.sigProp.SignalVarIndex = "08";
                objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                objectSignalInfo.sigProp.ValueMin = 1;
                // The heating and cooling setpoint state signals (08 and 18) both span 1 to 5 and
                // take labels from GetMapSpState.
                objectSignalInfo.sigProp.ValueMax = 5;
                objectSignalInfo.sigProp.Modality = "FxStateTemperatureZoneHeatSp";
                objectSignalInfo.sigProp.StateLabels
                    = TemperatureZoneEnum.GetMapSpState();
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatStateSp.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatStateSp.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneHeatStateFan:
                objectSignalInfo.sigProp.SignalVarIndex = "09";
                objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                objectSignalInfo.sigProp.ValueMin = 1;
                // The heating and cooling fan state signals (09 and 19) both span 1 to 7 and take
                // labels from GetMapFanState. Only their modality strings and name keys differ.
                objectSignalInfo.sigProp.ValueMax = 7;
                objectSignalInfo.sigProp.Modality = "FxStateTemperatureZoneHeatFan";
                objectSignalInfo.sigProp.StateLabels
                    = TemperatureZoneEnum.GetMapFanState();
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatStateFan.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatStateFan.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneHeatAnalogFan:
                objectSignalInfo.sigProp.SignalVarIndex = "10";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngPer", false);
                objectSignalInfo.sigProp.Resolution
                    = ResolutionEnum.Dp0;
                objectSignalInfo.sigProp.ValueMin = 0;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatAnalogFan.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatAnalogFan.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneHeatCustom:
                // The custom digital signal closes each group: 11 for heating and 21 for cooling.
                objectSignalInfo.sigProp.SignalVarIndex = "11";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxDigital;
                objectSignalInfo.sigProp.Modality = "FxDigital";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatCustom.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHeatCustom.Description;
                break;

            // The cooling group starts here. Each of its cases copies a heating case, with the
            // index raised by 10 and its own modality string and name keys; for example, CoolState
            // is 12 and HeatState is 02.
            case ObjectTypes.ObjEnum.FnTemperatureZoneCoolState:
                objectSignalInfo.sigProp.SignalVarIndex = "12";
                objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                objectSignalInfo.sigProp.ValueMin = 1;
                objectSignalInfo.sigProp.ValueMax = 17;
                objectSignalInfo.sigProp.Modality = "FxStateTemperatureZoneCool";
                objectSignalInfo.sigProp.StateLabels
                    = TemperatureZoneEnum.GetMapStateCntrl();
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolState.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolState.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneCoolTemperature:
                // The cooling temperature (13) and the auxiliary cooling temperature (14) use the
                // same measured-temperature settings as their heating counterparts, 03 and 04.
                objectSignalInfo.sigProp.SignalVarIndex = "13";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngTempC", false);
                objectSignalInfo.sigProp.Resolution = ResolutionEnum.Dp2;
                objectSignalInfo.sigProp.ValueMin = -50;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolTemperature.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolTemperature.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneCoolTemperatureAux:
                objectSignalInfo.sigProp.SignalVarIndex = "14";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit =
                    EngUnit.EngUnit.Instance
                        .GetSymbol("EngTempC", false);
                objectSignalInfo.sigProp.Resolution = ResolutionEnum.Dp2;
                objectSignalInfo.sigProp.ValueMin = -50;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName =
                    Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolTemperatureAux.Name;
                objectSignalInfo.Description = 
                    Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolTemperatureAux.Description;

                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneCoolSp:
                objectSignalInfo.sigProp.SignalVarIndex = "15";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngTempC", false);
                objectSignalInfo.sigProp.Resolution = ResolutionEnum.Dp2;
                // The cooling setpoint keeps the same -20 to 250 range as the heating setpoint at
                // 05.
                objectSignalInfo.sigProp.ValueMin = -20;
                objectSignalInfo.sigProp.ValueMax = 250;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolSp.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolSp.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneCoolStatus:
                // The cooling status is a digital signal, matching the heating status at 06.
                objectSignalInfo.sigProp.SignalVarIndex = "16";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxDigital;
                objectSignalInfo.sigProp.Modality = "FxDigital";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolStatus.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolStatus.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneCoolAnalog:
                objectSignalInfo.sigProp.SignalVarIndex = "17";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngPer", false);
                objectSignalInfo.sigProp.Resolution
                    = ResolutionEnum.Dp0;
                objectSignalInfo.sigProp.ValueMin = 0;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolAnalog.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolAnalog.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneCoolStateSp:
                objectSignalInfo.sigProp.SignalVarIndex = "18";
                objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                objectSignalInfo.sigProp.ValueMin = 1;
                objectSignalInfo.sigProp.ValueMax = 5;
                objectSignalInfo.sigProp.Modality = "FxStateTemperatureZoneCoolSp";
                objectSignalInfo.sigProp.StateLabels
                    = TemperatureZoneEnum.GetMapSpState();
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolStateSp.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolStateSp.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneCoolStateFan:
                objectSignalInfo.sigProp.SignalVarIndex = "19";
                objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                objectSignalInfo.sigProp.ValueMin = 1;
                objectSignalInfo.sigProp.ValueMax = 7;
                objectSignalInfo.sigProp.Modality = "FxStateTemperatureZoneCoolFan";
                objectSignalInfo.sigProp.StateLabels
                    = TemperatureZoneEnum.GetMapFanState();
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolStateFan.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolStateFan.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneCoolAnalogFan:
                objectSignalInfo.sigProp.SignalVarIndex = "20";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngPer", false);
                objectSignalInfo.sigProp.Resolution
                    = ResolutionEnum.Dp0;
                objectSignalInfo.sigProp.ValueMin = 0;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolAnalogFan.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolAnalogFan.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneCoolCustom:
                objectSignalInfo.sigProp.SignalVarIndex = "21";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxDigital;
                objectSignalInfo.sigProp.Modality = "FxDigital";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolCustom.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCoolCustom.Description;
                break;

            // The two shared percentage outputs, 22 and 23, sit after both the heating and cooling
            // groups and use the same 0 to 100 Dp0 settings as the other percentage outputs.
            case ObjectTypes.ObjEnum.FnTemperatureZoneSharedAnalog0:
                objectSignalInfo.sigProp.SignalVarIndex = "22";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngPer", false);
                objectSignalInfo.sigProp.Resolution
                    = ResolutionEnum.Dp0;
                objectSignalInfo.sigProp.ValueMin = 0;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneSharedAnalog0.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneSharedAnalog0.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneSharedAnalog1:
                objectSignalInfo.sigProp.SignalVarIndex = "23";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngPer", false);
                objectSignalInfo.sigProp.Resolution
                    = ResolutionEnum.Dp0;
                objectSignalInfo.sigProp.ValueMin = 0;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneSharedAnalog1.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneSharedAnalog1.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneTemperatureRoom:
                // Room and outdoor temperatures (24 and 25) are zone-level readings and use the
                // measured-temperature settings: EngTempC, Dp2, -50 to 100.
                objectSignalInfo.sigProp.SignalVarIndex = "24";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngTempC", false);
                objectSignalInfo.sigProp.Resolution = ResolutionEnum.Dp2;
                objectSignalInfo.sigProp.ValueMin = -50;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneTemperatureRoom.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneTemperatureRoom.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneTemperatureOutdoor:
                objectSignalInfo.sigProp.SignalVarIndex = "25";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngTempC", false);
                objectSignalInfo.sigProp.Resolution = ResolutionEnum.Dp2;
                objectSignalInfo.sigProp.ValueMin = -50;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneTemperatureOutdoor.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneTemperatureOutdoor.Description;
                break;

            // Humidity also uses the percent unit, but at Dp2 resolution, unlike the whole-unit
            // percentage outputs.
            case ObjectTypes.ObjEnum.FnTemperatureZoneHumidity:
                objectSignalInfo.sigProp.SignalVarIndex = "26";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngPer", false);
                objectSignalInfo.sigProp.Resolution = ResolutionEnum.Dp2;
                objectSignalInfo.sigProp.ValueMin = 0;
                objectSignalInfo.sigProp.ValueMax = 100;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHumidity.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneHumidity.Description;
                break;

            case ObjectTypes.ObjEnum.FnTemperatureZoneCo2:
                objectSignalInfo.sigProp.SignalVarIndex = "27";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxAnalog;
                objectSignalInfo.sigProp.LabelUnit
                    = EngUnit.EngUnit.Instance
                        .GetSymbol("EngPpm", false);
                objectSignalInfo.sigProp.Resolution
                    = ResolutionEnum.Dp0;
                objectSignalInfo.sigProp.ValueMin = 0;
                objectSignalInfo.sigProp.ValueMax = 2000;
                objectSignalInfo.sigProp.Modality = "FxAnalog";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCo2.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.TemperatureZone.DefaultNames
                        .FnTemperatureZoneCo2.Description;
                break;
        }

        // Attaches the filled signal info to the record as its function signal. Every GetSignal in
        // this document makes the same call.
        objTypeInfo.AddToFunctionSignalObject(objectSignalInfo);

        // Every temperature-zone signal gets the variable name FxTempZone, so SignalVarIndex is
        // what tells the signals apart.
        objectSignalInfo.sigProp.SignalVarName = "FxTempZone";

        // The returned record carries the requested objType and ordinal, along with the attached
        // signal info.
        return objTypeInfo;
    }
}
