/*
 * Builds the Modbus slave holding-register map for a twin analogue output group from an 18-word
 * template, adding signal status after the base setup.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    class MapFnTwinAnalogueOutputGroup : GenericsFunctionMap<FnTwinAnalogueOutputGroup001>
    {
        public MapFnTwinAnalogueOutputGroup(FnTwinAnalogueOutputGroup001 function) : base(function)
        {
            MapTemplateWordLenght = 4 + 7 + 3 + 1 + 3; // Estado+Variables+RegistroEventos+RegControl+Config = 18
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // Here GetItemHR gets 1 as its last argument, where the gateway map passes 2.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
        }
    }
}
