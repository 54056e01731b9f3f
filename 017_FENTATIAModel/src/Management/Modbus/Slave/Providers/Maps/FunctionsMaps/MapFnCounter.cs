/*
 * Lays out an FnCounter001 function for the Modbus slave. It has one single-word input register
 * item at offset 2 and two four-word holding register items at offsets 0 and 4. base.SetupMap runs
 * before these items are added.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    class MapFnCounter : GenericsFunctionMap<FnCounter001>
    {
        public MapFnCounter(FnCounter001 function) : base(function)
        {
            MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            this.AddInputRegisterItem(GetItemIR(2, PredefinedFunction.FeedbackStatus, 1));
            // The four words starting at offset 0 end exactly where the threshold item at offset 4
            // begins.
            this.AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 4));
            this.AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.OptionsCounter.FeedbackThreshold, 4));
        }
    }
}
