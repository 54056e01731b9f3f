/*
 * Builds the BACnet object list for a FnTemperatureZone001 function. After the generic base setup,
 * it registers 24 objects. Each is made by GetObject from a sequential index, a PredefinedFunction
 * source, a PartialObjectName and a BACnet object type, then handed to AddObject. Status and
 * temperature readings become inputs, the command becomes one multi-state output, and the heating
 * and cooling thresholds, offsets and manual setpoints become analog values.
 */
namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    using FENTATIA.Model.Management.Bacnet.MemoryMaps;
    using FENTATIA.Model.Management.Common.Bacnet;
    using FENTATIA.Model.PredefinedFunctions;

    internal class MapFnTempZone : GenericsFunctionMap<FnTemperatureZone001>
    {
        /// <summary>
        /// The function given here is passed straight to the generic base; this class only adds the
        /// object list.
        /// </summary>
        public MapFnTempZone(FnTemperatureZone001 function) :
            base(function)
        {
        }

        /// <summary>
        /// The base setup runs first, so these zone-specific objects are appended after whatever
        /// the base call adds; SetupMapRev is only reached through this override.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();

            this.SetupMapRev();
        }

        /// <summary>
        /// Indices run without gaps from 0 to 23: readings (0–6), command (7), thresholds (8–13),
        /// their offsets (14–19), and manual setpoints with their offsets (20–23).
        /// </summary>
        private void SetupMapRev()
        {
            // Multi-state descriptions number their values from 1, as BACnet multi-state objects
            // do, so a present value of 4 reads as heating and cooling both on.
            this.AddObject(this.GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1: OFF; 2: HeatOn, 3:CoolOn, 4:Heat&CoolOn"));
            this.AddObject(this.GetObject(1, PredefinedFunction.AddStateHeatThresholdActive, PartialObjectName.Heat_selection, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 1, null, "1 = OFF; 2 = T1; 3 = T2; 4 = T3"));
            this.AddObject(this.GetObject(2, PredefinedFunction.AddStateCoolThresholdActive, PartialObjectName.Cool_selection, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 1, null, "1 = OFF; 2 = T1; 3 = T2; 4 = T3"));
            // Unlike its neighbours, this object passes null rather than 0 or 1 as the fifth
            // argument.
            this.AddObject(this.GetObject(3, PredefinedFunction.AddStateWorkingMode, PartialObjectName.T_Mode, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, null, null, "1 = OFF; 2 = T1; 3 = T2; 4 = T3"));
            // Temperatures are analog inputs with an empty description, since no value list
            // applies to them.
            this.AddObject(this.GetObject(4, PredefinedFunction.AddStateRoomTemperature, PartialObjectName.Temperature_room, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, ""));
            this.AddObject(this.GetObject(5, PredefinedFunction.AddStateSystemTemperature, PartialObjectName.Temperature_system, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, ""));
            this.AddObject(this.GetObject(6, PredefinedFunction.AddStateExternalTemperature, PartialObjectName.Temperature_external, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, ""));

            // The only output object uses the shorter GetObject overload. Its eight values split
            // into four heating choices (1–4) and four cooling choices (5–8), so writing 6 selects
            // CoolT1.
            this.AddObject(this.GetObject(7, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 1, "1 = HeatTOff; 2 = HeatT1; 3 = HeatT2; 4 = HeatT3; 5 = CoolTOff; 6 = CoolT1; 7 = CoolT2; 8 = CoolT3;"));

            // Threshold setpoints are analog values taken from
            // PredefinedFunction.SharedPreSetThresholds, ordered heating T1–T3 then cooling T1–T3.
            this.AddObject(this.GetObject(8, PredefinedFunction.SharedPreSetThresholds.HeatT1, PartialObjectName.T1_Heating, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(9, PredefinedFunction.SharedPreSetThresholds.HeatT2, PartialObjectName.T2_Heating, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(10, PredefinedFunction.SharedPreSetThresholds.HeatT3, PartialObjectName.T3_Heating, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(11, PredefinedFunction.SharedPreSetThresholds.CoolT1, PartialObjectName.T1_Cooling, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(12, PredefinedFunction.SharedPreSetThresholds.CoolT2, PartialObjectName.T2_Cooling, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(13, PredefinedFunction.SharedPreSetThresholds.CoolT3, PartialObjectName.T3_Cooling, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));

            // Offsets keep the same heat-then-cool, T1-to-T3 order as the thresholds, so each
            // offset index is its threshold index plus 6; for example, CoolT2 is at 12 and
            // CoolT2Offset is at 18.
            this.AddObject(this.GetObject(14, PredefinedFunction.SharedPreSetThresholds.HeatT1Offset, PartialObjectName.T1_Heating_Offset, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(15, PredefinedFunction.SharedPreSetThresholds.HeatT2Offset, PartialObjectName.T2_Heating_Offset, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(16, PredefinedFunction.SharedPreSetThresholds.HeatT3Offset, PartialObjectName.T3_Heating_Offset, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(17, PredefinedFunction.SharedPreSetThresholds.CoolT1Offset, PartialObjectName.T1_Cooling_Offset, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(18, PredefinedFunction.SharedPreSetThresholds.CoolT2Offset, PartialObjectName.T2_Cooling_Offset, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(19, PredefinedFunction.SharedPreSetThresholds.CoolT3Offset, PartialObjectName.T3_Cooling_Offset, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));

            // Manual heating and cooling setpoints sit at 20 and 21, with their offsets at 22 and
            // 23.
            this.AddObject(this.GetObject(20, PredefinedFunction.SharedPreSetThresholds.HeatManual, PartialObjectName.Manual_Heating, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(21, PredefinedFunction.SharedPreSetThresholds.CoolManual, PartialObjectName.Manual_Cooling, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(22, PredefinedFunction.SharedPreSetThresholds.HeatManualOffset, PartialObjectName.Manual_Heating_Offset, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(23, PredefinedFunction.SharedPreSetThresholds.CoolManualOffset, PartialObjectName.Manual_Cooling_Offset, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
        }
    }
}
