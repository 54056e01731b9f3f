/*
 * Lays out the FnDpo001 map with three counter readings as input registers 0..2, then the status
 * and seven options as holding registers 0..7, each one word wide.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnDpo001.
    /// </summary>
    internal class MapFnDpo : GenericsFunctionMap<FnDpo001>
    {
        public MapFnDpo(FnDpo001 function)
            : base(function)
        {
            // Eight matches the holding block at offsets 0..7; the input block fills only 0..2.
            MapTemplateWordLenght = 8;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the function's points in the order of its BACnet map: states read to input registers, status and settings to holding registers.
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.EntryExitCounter, 1));
            // Offsets rise by one because each item is one word.
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.EntryCounter, 1));
            AddInputRegisterItem(GetItemIR(2, PredefinedFunction.ExitCounter, 1));
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
            // The options start at holding offset 1, directly after the status word.
            AddHoldingRegisterItem(GetItemHR(1, PredefinedFunction.Options.DpoTimeout, 1));
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.Options.MaxEntryExitCounter, 1));
            AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.Options.MaxEntryCounter, 1));
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.Options.MaxExitCounter, 1));
            // The overwrite options keep the order of the max options: offsets 2, 3 and 4 pair
            // with 5, 6 and 7, each three apart.
            AddHoldingRegisterItem(GetItemHR(5, PredefinedFunction.Options.OverwriteEntryExitCounter, 1));
            AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.Options.OverwriteEntryCounter, 1));
            AddHoldingRegisterItem(GetItemHR(7, PredefinedFunction.Options.OverwriteExitCounter, 1));
        }
    }
}
