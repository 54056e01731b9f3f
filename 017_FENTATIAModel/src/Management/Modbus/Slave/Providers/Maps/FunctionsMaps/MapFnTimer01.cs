/*
 * Maps an FnTimer001 function onto a 12-word Modbus slave template: the input side reports the
 * timer type and two two-word delays at offsets 0, 1 and 3, and the holding side has the status at
 * 0 and two timeouts at 2 and 4.
 */
using FENTATIA.Model.PredefinedFunctions;
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    //###############################################################################
    //FNCN = 0x11 
    //Detailed infos on signal status
    /// <summary>
    /// I17 - Modalità temporizzatore 0 = On/Off; 1 = Impulsivo; 2 = Oscillatore
    /// I18-Tempo On
    /// I20-Tempo Off
    /// ------------------------------------
    /// H17 - Stato automatismo
    /// H18-19 - Timeout1
    /// H20-21 - Timeout2 
    /// </summary>
    internal class MapFnTimer01 : GenericsFunctionMap<FnTimer001>
    {
        public MapFnTimer01(FnTimer001 function) : base(function)
        {
            MapTemplateWordLenght = 12;
        }
        public override void SetupMap()
        {
            // The base setup runs before the items below are added.
            base.SetupMap();
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateTimerType, 1, default, default, default, "0 = DELAY; 1 = INTERVAL; 2 = OSCILLATOR"));
            // Both delays here and both holding timeouts carry the same 0 to 86400 range.
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateDelayOnTimer, 2, 0, 86400));
            AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateDelayOffTimer, 2, 0, 86400));
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, default, default, default, "STATUS:0 = OFF; 1 = ONCOMMANDS: 0 = RESET; 1 = TRIGGER"));
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.OnOffTimeouts.RangeOne, 2, 0, 86400));
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.OnOffTimeouts.RangeTwo, 2, 0, 86400));
        }
    }
}
