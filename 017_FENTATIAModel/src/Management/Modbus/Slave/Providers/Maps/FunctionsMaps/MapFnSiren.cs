/*
 * Registers the Modbus layout for an intruder siren function in a 16-word template. After the base
 * setup, one input item reports a two-word reset timer bounded 0 to 600. Four holding items carry
 * status/commands and three siren output timings.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    internal class MapFnSiren : GenericsFunctionMap<FnIntruderSiren001>
    {
        public MapFnSiren(FnIntruderSiren001 function)
            : base(function)
        {
            MapTemplateWordLenght = 16;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateResetTimer, 2, 0, 600, null));

            // Per the description, writing 0 triggers a reset, and reading gives 0 for off and 1
            // for on.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "STATUS: 0 = OFF; 1 = ON; COMMANDS: 0 = TRIGGER RESET"));
            // The three siren timing entries take two words each, at 2, 4 and 6, and pass no
            // bounds.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.Outputs.SirenTime, 2, null, null, null));
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.Outputs.SirenTOn, 2, null, null, null));
            AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.Outputs.SirenTOff, 2, null, null, null));
        }
    }
}
