/*
 * Maps an FnMultigate001 function onto a 4-word Modbus template. It has no input register items
 * and a single one-word holding item at offset 0 for its signal status.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    class MapFnMultigate : GenericsFunctionMap<FnMultigate001>
    {
        public MapFnMultigate(FnMultigate001 function) : base(function)
        {
            MapTemplateWordLenght = 4;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            this.AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));

        }
    }
}
