using FENTATIA.Model.PredefinedFunctions;
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    //0x0D = 13
    //Detailed infos on signal status
    /// <summary>
    /// I17 - Stato blocco diagnostica
    /// I18 - Soglia riscaldamento attiva
    /// I19 - Soglia raffrescamento attiva
    /// I20 - Modalità di lavoro: 1|2|3
    /// I21-22 - Temp ambiente
    /// I23-24 - Temp plcoSystem
    /// I25-26 - Temp esterna
    /// I27-28 - Tempo attivazione automatismo
    /// I29-30 - Valore replica uscita riscaldmento
    /// I31-32 - Valore replica uscita raffreddamento
    /// ------------------------------------
    /// H17 - Stato zona
    /// H18-19 - Soglia riscaldamento 1°livello
    /// H20-21 - Soglia riscaldamento 2°livello
    /// H22-23 - Soglia riscaldamento 3°livello
    /// H24-25 - Soglia raffrescamento 1°livello
    /// H26-27 - Soglia raffrescamento 2°livello
    /// H28-29 - Soglia raffrescamento 3°livello
    /// H31-32 - Tempo di disabilitazione automazione
    /// H33-34 - Offset richiesta riscaldamento 1°livello
    /// H35-36 - Offset richiesta riscaldamento 2°livello
    /// H37-38 - Offset richiesta riscaldamento 3°livello
    /// H39-40 - Offset richiesta raffrescamento 1°livello
    /// H41-42 - Offset richiesta raffrescamento 2°livello
    /// H43-44 - Offset richiesta raffrescamento 3°livello
    /// H45-46 - Soglia riscaldamento manuale
    /// H47-48 - Soglia raffrescamento manuale
    /// H49-50 - Offset riscaldamento manuale
    /// H51-52 - Offset raffrescamento manuale
    /// </summary>

    internal class MapFnTempZone : GenericsFunctionMap<FnTemperatureZone001>
    {
        /// <summary>
        /// Maps one temperature-zone function. Most values are two words wide, so offsets advance
        /// in steps of two.
        /// </summary>
        public MapFnTempZone(FnTemperatureZone001 function) : base(function)
        {
            // The map template reserves 64 words, the largest block among these functions.
            MapTemplateWordLenght = 64;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            // Offset 0 is the diagnostic flag word; the text gives meanings per bit number,
            // starting at bit 9.
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, default, default, default, "9 = NOT USED; 10 = NOT USED; 11 = NOT USED; 12 = OVERRIDE HEATING OFF; 13 = OVERRIDE COOLING OFF; 14 = OVERRIDE HEATING ON; 15 = OVERRIDE COOLING ON"));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateHeatThresholdActive, 1, default, default, default, "0 = OFF; 1 = T1; 2 = T2; 3 = T3"));
            AddInputRegisterItem(GetItemIR(2, PredefinedFunction.AddStateCoolThresholdActive, 1, default, default, default, "0 = OFF; 1 = T1; 2 = T2; 3 = T3"));
            AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateWorkingMode, 1, default, default, default, "1 = HEATING; 2 = COOLING; 3 = HEATING AND COOLING"));
            // A default of int.MaxValue lies far outside the -50 to 150 range, so a reader can
            // tell "no reading yet" apart from a real temperature.
            AddInputRegisterItem(GetItemIR(4, PredefinedFunction.AddStateRoomTemperature, 2, -50, 150, defaultValue: int.MaxValue));
            AddInputRegisterItem(GetItemIR(6, PredefinedFunction.AddStateSystemTemperature, 2, -50, 150, defaultValue: int.MaxValue));
            AddInputRegisterItem(GetItemIR(8, PredefinedFunction.AddStateExternalTemperature, 2, -50, 150, defaultValue: int.MaxValue));
            // Each two-word item takes a pair of offsets: room temperature uses 4 and 5, system 6
            // and 7, external 8 and 9, and the timer starts at 10.
            AddInputRegisterItem(GetItemIR(10, PredefinedFunction.AddStateGroupAutogalroTianableTimer, 2, 0, 3540));
            // No minimum or maximum is given for the output replica values, unlike the
            // temperatures above.
            AddInputRegisterItem(GetItemIR(12, PredefinedFunction.AddStateHeatOutValue, 2));
            AddInputRegisterItem(GetItemIR(14, PredefinedFunction.AddStateCoolOutValue, 2));

            // Offset 0 carries both status and commands. Commands 0 to 3 select a heating
            // threshold and 4 to 7 a cooling threshold.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, default, default, default, "STATUS:0 = OFF; 1 = HEAT ON; 2 = COOL ON; 3 = HEAT AND COOL ONCOMMANDS:0 = HeatTOff; 1 = HeatT1; 2 = HeatT2; 3 = HeatT3; 4 = CoolTOff; 5 = CoolT1; 6 = CoolT2; 7 = CoolT3; "));
            // The six thresholds fill offsets 2 to 13 in pairs, in order heat T1 to T3, then cool
            // T1 to T3.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.SharedPreSetThresholds.HeatT1, 2));
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.SharedPreSetThresholds.HeatT2, 2));
            AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.SharedPreSetThresholds.HeatT3, 2));
            AddHoldingRegisterItem(GetItemHR(8, PredefinedFunction.SharedPreSetThresholds.CoolT1, 2));
            AddHoldingRegisterItem(GetItemHR(10, PredefinedFunction.SharedPreSetThresholds.CoolT2, 2));
            AddHoldingRegisterItem(GetItemHR(12, PredefinedFunction.SharedPreSetThresholds.CoolT3, 2));
            // Offsets 14 to 17 are skipped, so the disable time sits at 18 and 19; the offsets
            // that follow assume this gap.
            AddHoldingRegisterItem(GetItemHR(18, PredefinedFunction.StopAutomation.RangeOne, 2));
            AddHoldingRegisterItem(GetItemHR(20, PredefinedFunction.SharedPreSetThresholds.HeatT1Offset, 2));
            AddHoldingRegisterItem(GetItemHR(22, PredefinedFunction.SharedPreSetThresholds.HeatT2Offset, 2));
            AddHoldingRegisterItem(GetItemHR(24, PredefinedFunction.SharedPreSetThresholds.HeatT3Offset, 2));
            AddHoldingRegisterItem(GetItemHR(26, PredefinedFunction.SharedPreSetThresholds.CoolT1Offset, 2));
            AddHoldingRegisterItem(GetItemHR(28, PredefinedFunction.SharedPreSetThresholds.CoolT2Offset, 2));
            AddHoldingRegisterItem(GetItemHR(30, PredefinedFunction.SharedPreSetThresholds.CoolT3Offset, 2));
            // Manual thresholds and their offsets fill 32 to 39, so the holding block ends at word
            // 39.
            AddHoldingRegisterItem(GetItemHR(32, PredefinedFunction.SharedPreSetThresholds.HeatManual, 2));
            AddHoldingRegisterItem(GetItemHR(34, PredefinedFunction.SharedPreSetThresholds.CoolManual, 2));
            AddHoldingRegisterItem(GetItemHR(36, PredefinedFunction.SharedPreSetThresholds.HeatManualOffset, 2));
            AddHoldingRegisterItem(GetItemHR(38, PredefinedFunction.SharedPreSetThresholds.CoolManualOffset, 2));
        }
    }
}
