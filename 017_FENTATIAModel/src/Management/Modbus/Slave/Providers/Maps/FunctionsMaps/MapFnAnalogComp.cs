using FENTATIA.Model.PredefinedFunctions;
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    //0x12 = 18 (Comparatore analogico)
    //Detailed infos on signal status
    /// <summary>    
    /// I17 - Stato comparatore (2,3,6,7)
    /// I18-21 - Valore analogico letto
    /// I22-23 - Offset ritardo ON
    /// I24-25 - Offset ritardo OFF
    /// ------------------------------------
    /// H17 - Stato comparatore (0,1)
    /// H18-19 - Valore riferimento 1
    /// H20-21 - Valore riferimento 2
    /// H22-23 - Ritardo ON
    /// H24-25 - Ritardo OFF
    /// </summary>
    internal class MapFnAnalogComp : GenericsFunctionMap<FnAnalogComparator001>
    {
        /// <summary>
        /// Maps one analogue-comparator function. The read-only mode word at input offset 0 tells
        /// which comparison is applied.
        /// </summary>
        public MapFnAnalogComp(FnAnalogComparator001 function) : base(function)
        {
            // The template reserves 18 words; the analogue value alone takes four of them.
            MapTemplateWordLenght = 18;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateControlType, 1, default, default, default, "STATUS: 2 = LOWER THAN; 3 = HIGHER THAN; 6 = INSIDE INTERVAL; 7 = OUTSIDE INTERVAL"));
            // The range of plus or minus one billion needs more than one 16-bit word, so four
            // words are reserved at offsets 1 to 4.
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateAnalogueInputValue, 4, -1000000000, 1000000000));
            AddInputRegisterItem(GetItemIR(5, PredefinedFunction.AddStateDelayOn, 2, 0, 600));
            AddInputRegisterItem(GetItemIR(7, PredefinedFunction.AddStateDelayOff, 2, 0, 600));
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, default, default, default, "0 = OFF; 1 = ON"));
            // Unlike the other maps, the holding items here start at offset 1, directly after the
            // status word, with no empty word in between.
            AddHoldingRegisterItem(GetItemHR(1, PredefinedFunction.Reference.RangeOne, 2, -32735, 32735));
            // The second reference uses RangeTree and spans offsets 3 and 4; the delays follow at
            // 5 and 7.
            AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.Reference.RangeTree, 2, -32735, 32735));
            AddHoldingRegisterItem(GetItemHR(5, PredefinedFunction.ComparatorMode.DelayOn, 2, 0, 600));
            AddHoldingRegisterItem(GetItemHR(7, PredefinedFunction.ComparatorMode.DelayOff, 2, 0, 600));
        }
    }
}
