using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnMathAnalogue001.
    /// </summary>
    internal class MapFnMathAnalogue : GenericsFunctionMap<FnMathAnalogue001>
    {
        public MapFnMathAnalogue(FnMathAnalogue001 function)
            : base(function)
        {
            MapTemplateWordLenght = 3;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the function's points in the order of its BACnet map: states read to input registers, status and settings to holding registers.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
            AddHoldingRegisterItem(GetItemHR(1, PredefinedFunction.MathOptions.Offset, 1));
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.MathOptions.OutputOffset, 1));
        }
    }
}
