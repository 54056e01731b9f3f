/*
 * Maps a FnTwinDigitalOutputGroup001 function onto Modbus words. The constructor sets the template
 * size, and SetupMap runs the inherited setup before adding the status signal as one
 * holding-register word at offset 0.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnTwinDigitalOutputGroup001.
    /// </summary>
    internal class MapFnTwinDigitalOutputGroup : GenericsFunctionMap<FnTwinDigitalOutputGroup001>
    {
        public MapFnTwinDigitalOutputGroup(FnTwinDigitalOutputGroup001 function) : base(function)
        {
            // The terms add up to 18 words.
            MapTemplateWordLenght = 4 + 7 + 3 + 1 + 3;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // As MapFnTwinAnalogueOutputGroup lays out the analogue group.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
        }
    }
}
