/*
 * Defines the Modbus slave layout of an FnWindowControl001 function in a 30-word template.
 * SetupMap first runs the base setup, then adds ten input items spanning offsets 0 to 11, where
 * only the temperature and timer items take two words. It also adds thirteen holding items
 * spanning 0 to 14, carrying wind and temperature thresholds, their delays and actions, and a
 * two-word timer last.
 */
using FENTATIA.Model.PredefinedFunctions;
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    //###############################################################################
    //FNCN = 0x0C
    //Detailed infos on signal status
    /// <summary>
    /// I17 - Stato blocco diagnostica
    /// I18 - Velocità vento scala anemometro
    /// I19 - Intervallo vento da sistema
    /// I20-21 - Temperatura rilevata
    /// I22 - Intervallo temperatura da sistema
    /// I23 - Stato movimento
    /// I24-25 - Tempo attivazione automatismi
    /// I26 - % movimento tenda
    /// I27 - Stato salita
    /// I28 - Stato discesa
    /// ------------------------------------
    /// H17 - Stato tenda
    /// Configurazione vento
    /// Configurazione temperatura
    /// Tempo di disabilitazione automatismo
    /// </summary>
    internal class MapFnWindowControl : GenericsFunctionMap<FnWindowControl001>
    {
        public MapFnWindowControl(FnWindowControl001 function) : base(function)
        {
            MapTemplateWordLenght = 30;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, default, default, default, "8 = DISABLE; bit  9 = OVERRIDE 100%; bit 10 = OVERRIDE OVERRIDE 0%"));
            // One-word wind value with range 0 to 10; the low-speed on and off holding items at
            // offsets 2 and 3 use the same range.
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateWindmeter, 1, 0, 10));
            AddInputRegisterItem(GetItemIR(2, PredefinedFunction.AddStateWindIntervalSystemName, 1, default, default, default, "0 = DEFAULT; 1000 = WEAK WIND; 1010 = STRONG WIND"));
            // Two words wide, so the next input item starts at offset 5.
            AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateTemperature, 2, -50, 150));
            AddInputRegisterItem(GetItemIR(5, PredefinedFunction.AddStateTemperatureIntervalSystemName, 1, default, default, default, "0 = DEFAULT; 2000 = LOW TEMPERATURE; 2010 = HIGH THRESHOLD"));
            AddInputRegisterItem(GetItemIR(6, PredefinedFunction.AddStateMovement, 1, 0, 100));
            AddInputRegisterItem(GetItemIR(7, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540));
            AddInputRegisterItem(GetItemIR(9, PredefinedFunction.AddStateMovementValue, 1, 0, 100));
            // Passes only offset and name, so every other argument comes from GetItemIR's optional
            // defaults; the down item at 11 does the same.
            AddInputRegisterItem(GetItemIR(10, PredefinedFunction.AddOnUp));
            AddInputRegisterItem(GetItemIR(11, PredefinedFunction.AddOnDown));

            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, default, default, default, "STATUS:0 = STOP; 1 = MOVING; 2 = MOVING UP; 3 = MOVING DOWN; 6 = RESETTING UP, 7 = RESETTING DOWNCOMMANDS: xxyy = 16 bit tilt (xx) and movement (yy); 30000 = Activate automatism disable (with timeout); 30001 = Deactivate automatism disable; 30002 = Full Up; 30003 = Full Down; 30004 = Stop; 30005 = Reset Up; 30006 = Reset Down"));
            // Holding offset 1 is left unused after the one-word status; the one-word wind
            // settings run from 2 to 7.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.WindSpeed.EventLowSpeedOn, 1, 0, 10));
            AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.WindSpeed.EventLowSpeedOff, 1, 0, 10));
            // Threshold and action items allow -1 to 100, one below the 0 to 100 used by the
            // movement items on the input side.
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.WindSpeed.HighSpeedLevelThreshold, 1, -1, 100));
            AddHoldingRegisterItem(GetItemHR(5, PredefinedFunction.WindSpeed.LowSpeedLevelThreshold, 1, -1, 100));
            AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.WindSpeed.HighSpeedDelay, 1, 0, 600));
            AddHoldingRegisterItem(GetItemHR(7, PredefinedFunction.WindSpeed.LowSpeedDelay, 1, 0, 600));
            // Temperature thresholds reuse the -50 to 150 range of the input temperature at offset
            // 3.
            AddHoldingRegisterItem(GetItemHR(8, PredefinedFunction.Temperature.HighTemperatureThreshold, 1, -50, 150));
            AddHoldingRegisterItem(GetItemHR(9, PredefinedFunction.Temperature.HighTemperatureAction, 1, -1, 100));
            AddHoldingRegisterItem(GetItemHR(10, PredefinedFunction.Temperature.LowTemperatureThreshold, 1, -50, 150));
            AddHoldingRegisterItem(GetItemHR(11, PredefinedFunction.Temperature.LowTemperatureAction, 1, -1, 100));
            AddHoldingRegisterItem(GetItemHR(12, PredefinedFunction.Temperature.Delay, 1, 0, 600));
            // The only two-word holding item, placed last at offsets 13 to 14, so the holding side
            // ends at word 14 of the 30-word template.
            AddHoldingRegisterItem(GetItemHR(13, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540));
            return;
        }
    }
}
