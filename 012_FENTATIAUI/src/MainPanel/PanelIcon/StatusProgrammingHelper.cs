/*
 * Maps the step and state codes of several programming sequences to tooltip text. Each method
 * keeps no state: it picks a branch by step number, then a text by state code. It returns an empty
 * string for any pair it does not cover, so callers get a string rather than an exception for
 * unknown codes. The methods can be called in any order. Most texts come from the ToolTipFeedback
 * nested classes brought in by the static using, while the Widup submaster method builds its texts
 * from literals.
 */
using static FENTATIA.Localization.Keys.Download.ToolTipFeedback;


namespace FENTATIA.UI.MainPanel.PanelIcon
{
    /// <summary>
    /// Parameter order differs between methods. The Smart and Widup methods take the state first,
    /// and the Dct, LoRa UWPM and submaster methods take the step first. GetTooltipLoraUwpa takes
    /// state then slot, so callers must pass arguments in the matching position.
    /// </summary>
    public static class StatusProgrammingHelper
    {
        /// <summary>
        /// Covers only the first two Smart steps, 0 and 1, with the same texts GetTooltipSmart
        /// gives for them. A statenum of 2 or more returns an empty string, so (state 3, statenum
        /// 2) gives "" here but T03GetFwRevOk in GetTooltipSmart.
        /// </summary>
        public static string GetTooltipSmartMcg(int state, int statenum)
        {
            // statenum selects the step; state codes run from 1 to 4, and 0 or any other value
            // yields an empty string.
            if (statenum == 0)
            {
                // Each step uses the same state order, which the other blocks below repeat: 1
                // gives the plain key, 2 Running, 3 Ok and 4 Err.
                if (state == 1) { return Smart.T01Discovery; }
                else if (state == 2) { return Smart.T01DiscoveryRunning; }
                else if (state == 3) { return Smart.T01DiscoveryOk; }
                else if (state == 4) { return Smart.T01DiscoveryErr; }
                else { return ""; }
            }
            else if (statenum == 1)
            {
                if (state == 1) { return Smart.T02Addressing; }
                else if (state == 2) { return Smart.T02AddressingRunning; }
                else if (state == 3) { return Smart.T02AddressingOk; }
                else if (state == 4) { return Smart.T02AddressingErr; }
                else { return ""; }
            }
            else { return ""; }
        }


        /// <summary>
        /// Full Smart sequence of four steps, 0 to 3; a statenum of 4 or more, or a negative one,
        /// falls to the final empty-string branch.
        /// </summary>
        public static string GetTooltipSmart(int state, int statenum)
        {
            if (statenum == 0)
            {
                if (state == 1) { return Smart.T01Discovery; }
                else if (state == 2) { return Smart.T01DiscoveryRunning; }
                else if (state == 3) { return Smart.T01DiscoveryOk; }
                else if (state == 4) { return Smart.T01DiscoveryErr; }
                else { return ""; }
            }
            else if (statenum == 1)
            {
                if (state == 1) { return Smart.T02Addressing; }
                else if (state == 2) { return Smart.T02AddressingRunning; }
                else if (state == 3) { return Smart.T02AddressingOk; }
                else if (state == 4) { return Smart.T02AddressingErr; }
                else { return ""; }
            }
            else if (statenum == 2)
            {
                // Step 2 maps to the T03 keys, so in this method the key number is always statenum
                // plus one.
                if (state == 1) { return Smart.T03GetFwRev; }
                else if (state == 2) { return Smart.T03GetFwRevRunning; }
                else if (state == 3) { return Smart.T03GetFwRevOk; }
                else if (state == 4) { return Smart.T03GetFwRevErr; }
                else { return ""; }
            }
            else if (statenum == 3)
            {
                if (state == 1) { return Smart.T04Programming; }
                else if (state == 2) { return Smart.T04ProgrammingRunning; }
                else if (state == 3) { return Smart.T04ProgrammingOk; }
                else if (state == 4) { return Smart.T04ProgrammingErr; }
                else { return ""; }
            }
            else { return ""; }
        }


        /// <summary>
        /// Widup statenum values 0 and 3 to 8 have texts; 1 and 2 have no branch and return an
        /// empty string, as do values above 8 or below 0.
        /// </summary>
        public static string GetTooltipWidup(int state, int statenum)
        {
            if (statenum == 0)
            {
                if (state == 1) { return Widup.T01GlobalCrc; }
                else if (state == 2) { return Widup.T01GlobalCrcRunning; }
                else if (state == 3) { return Widup.T01GlobalCrcOk; }
                else if (state == 4) { return Widup.T01GlobalCrcErr; }
                else { return ""; }
            }
            else if (statenum == 3)
            {
                // The key number is statenum plus one here as well: statenum 3 maps to T04 and
                // statenum 8 to T09.
                if (state == 1) { return Widup.T04ProgrammingRadioBlock; }
                else if (state == 2) { return Widup.T04ProgrammingRadioBlockRunning; }
                else if (state == 3) { return Widup.T04ProgrammingRadioBlockOk; }
                else if (state == 4) { return Widup.T04ProgrammingRadioBlockErr; }
                else { return ""; }
            }
            else if (statenum == 4)
            {
                if (state == 1) { return Widup.T05GetFwRev; }
                else if (state == 2) { return Widup.T05GetFwRevRunning; }
                else if (state == 3) { return Widup.T05GetFwRevOk; }
                else if (state == 4) { return Widup.T05GetFwRevErr; }
                else { return ""; }
            }
            else if (statenum == 5)
            {
                // Statenums 5 to 8 select device 1 to 4, so the device number is statenum minus 4.
                if (state == 1) { return Widup.T06ProgrammingDevice1; }
                else if (state == 2) { return Widup.T06ProgrammingDevice1Running; }
                else if (state == 3) { return Widup.T06ProgrammingDevice1Ok; }
                else if (state == 4) { return Widup.T06ProgrammingDevice1Err; }
                else { return ""; }
            }
            else if (statenum == 6)
            {
                if (state == 1) { return Widup.T07ProgrammingDevice2; }
                else if (state == 2) { return Widup.T07ProgrammingDevice2Running; }
                else if (state == 3) { return Widup.T07ProgrammingDevice2Ok; }
                else if (state == 4) { return Widup.T07ProgrammingDevice2Err; }
                else { return ""; }
            }
            else if (statenum == 7)
            {
                if (state == 1) { return Widup.T08ProgrammingDevice3; }
                else if (state == 2) { return Widup.T08ProgrammingDevice3Running; }
                else if (state == 3) { return Widup.T08ProgrammingDevice3Ok; }
                else if (state == 4) { return Widup.T08ProgrammingDevice3Err; }
                else { return ""; }
            }
            else if (statenum == 8)
            {
                if (state == 1) { return Widup.T09ProgrammingDevice4; }
                else if (state == 2) { return Widup.T09ProgrammingDevice4Running; }
                else if (state == 3) { return Widup.T09ProgrammingDevice4Ok; }
                else if (state == 4) { return Widup.T09ProgrammingDevice4Err; }
                else { return ""; }
            }
            else { return ""; }
        }


        /// <summary>
        /// DCT bus texts use zero-based state codes 0 to 3, unlike the Smart and Widup methods
        /// where state 0 gives an empty string; a step of 3 or more gives an empty string.
        /// </summary>
        public static string GetTooltipDctBus(int step, int state)
        {
            if (step == 0)
            {
                if (state == 0) { return DctBus.P0Waiting; }
                else if (state == 1) { return DctBus.P0Ok; }
                else if (state == 2) { return DctBus.P0SomeError; }
                else if (state == 3) { return DctBus.P1Disconnected; }
                else { return ""; }
            }
            else if (step == 1)
            {
                if (state == 0) { return DctBus.P1Waiting; }
                else if (state == 1) { return DctBus.P1Ok; }
                else if (state == 2) { return DctBus.P1SomeError; }
                else if (state == 3) { return DctBus.P1Disconnected; }
                else { return ""; }
            }
            else if (step == 2)
            {
                if (state == 0) { return DctBus.P2Waiting; }
                else if (state == 1) { return DctBus.P2Ok; }
                else if (state == 2) { return DctBus.P2SomeError; }
                else if (state == 3) { return DctBus.P2Disconnected; }
                else { return ""; }
            }
            else { return ""; }
        }


        /// <summary>
        /// DCT device states run from 0 to 4; states 0 and 2 both return the Waiting text of the
        /// step, so the tooltip shows the same text for those two codes.
        /// </summary>
        public static string GetTooltipDctDevice(int step, int state)
        {
            if (step == 0)
            {
                // Each step block has the same five-way mapping, using the P0, P1 or P2 keys that
                // match the step number.
                if (state == 0) { return DctDevice.P0Waiting; }
                else if (state == 1) { return DctDevice.P0Ok; }
                else if (state == 2) { return DctDevice.P0Waiting; }
                else if (state == 3) { return DctDevice.P0SomeError; }
                else if (state == 4) { return DctDevice.P0Disconnected; }
                else { return ""; }
            }
            else if (step == 1)
            {
                if (state == 0) { return DctDevice.P1Waiting; }
                else if (state == 1) { return DctDevice.P1Ok; }
                else if (state == 2) { return DctDevice.P1Waiting; }
                else if (state == 3) { return DctDevice.P1SomeError; }
                else if (state == 4) { return DctDevice.P1Disconnected; }
                else { return ""; }
            }
            else if (step == 2)
            {
                if (state == 0) { return DctDevice.P2Waiting; }
                else if (state == 1) { return DctDevice.P2Ok; }
                else if (state == 2) { return DctDevice.P2Waiting; }
                else if (state == 3) { return DctDevice.P2SomeError; }
                else if (state == 4) { return DctDevice.P2Disconnected; }
                else { return ""; }
            }
            else { return ""; }
        }


        public static string GetTooltipLoraUwpm(int step, int state)
        {
            if (step == 0)
            {
                if (state == 1) { return LoraUwpm.RadioStop.Todo; }
                else if (state == 2) { return LoraUwpm.RadioStop.InProgress; }
                else if (state == 3) { return LoraUwpm.RadioStop.DoneOk; }
                else if (state == 4) { return LoraUwpm.RadioStop.DoneErr; }
                else { return ""; }
            }
            else if (step == 1)
            {
                if (state == 1) { return LoraUwpm.GetKeys.Todo; }
                else if (state == 2) { return LoraUwpm.GetKeys.InProgress; }
                else if (state == 3) { return LoraUwpm.GetKeys.DoneOk; }
                else if (state == 4) { return LoraUwpm.GetKeys.DoneErr; }
                else { return ""; }
            }
            else if (step == 2)
            {
                if (state == 1) { return LoraUwpm.Erase.Todo; }
                else if (state == 2) { return LoraUwpm.Erase.InProgress; }
                else if (state == 3) { return LoraUwpm.Erase.DoneOk; }
                else if (state == 4) { return LoraUwpm.Erase.DoneErr; }
                else { return ""; }
            }
            else if (step == 3)
            {
                if (state == 1) { return LoraUwpm.WriteUwpm.Todo; }
                else if (state == 2) { return LoraUwpm.WriteUwpm.InProgress; }
                else if (state == 3) { return LoraUwpm.WriteUwpm.DoneOk; }
                else if (state == 4) { return LoraUwpm.WriteUwpm.DoneErr; }
                else { return ""; }
            }
            else if (step == 4)
            {
                if (state == 1) { return LoraUwpm.WriteUwpa.Todo; }
                else if (state == 2) { return LoraUwpm.WriteUwpa.InProgress; }
                else if (state == 3) { return LoraUwpm.WriteUwpa.DoneOk; }
                else if (state == 4) { return LoraUwpm.WriteUwpa.DoneErr; }
                else { return ""; }
            }
            else if (step == 5)
            {
                // Step 5 is the last one handled; any later step returns an empty string.
                if (state == 1) { return LoraUwpm.RadioStart.Todo; }
                else if (state == 2) { return LoraUwpm.RadioStart.InProgress; }
                else if (state == 3) { return LoraUwpm.RadioStart.DoneOk; }
                else if (state == 4) { return LoraUwpm.RadioStart.DoneErr; }
                else { return ""; }
            }
            else { return ""; }
        }


        /// <summary>
        /// Builds the text by concatenation instead of returning a single key. The result therefore
        /// always holds the LoraUwpa.Uwmpm prefix and the slot number, even when the state is
        /// unknown.
        /// </summary>
        public static string GetTooltipLoraUwpa(int state, int slot)
        {
            string result = LoraUwpa.Uwmpm;
            // For slot 2 this appends " 2: ", so with state 3 the result is the Uwmpm text, then "
            // 2: ", then UwpaWriteOkKeysOk.
            result += " " + slot + ": ";
            // State 0 or any value above 4 adds nothing, leaving a tooltip that ends in the colon
            // and space.
            if (state == 1) { result += LoraUwpa.Todo; }
            else if (state == 2) { result += LoraUwpa.Writing; }
            else if (state == 3) { result += LoraUwpa.UwpaWriteOkKeysOk; }
            else if (state == 4) { result += LoraUwpa.WriteOkKeysNull; }

            return result;
        }

        /// <summary>
        /// Steps 0 to 6 use English string literals rather than ToolTipFeedback keys, so these
        /// texts do not come from the localization key classes. In every step, state 3 and state 4
        /// return the same text.
        /// </summary>
        public static string GetTooltipWidupSubmasterUwpa(int step, int state)
        {
            // The literals describe steps 0 to 3 as eeprom checks at 25, 50, 75 and 100 percent.
            // Step 4 is the eeprom write, step 5 radio programming and step 6 device programming.
            if (step == 0)
            {
                if (state == 1) { return "Check eeprom 25% to do"; }
                else if (state == 2) { return "Check eeprom 25% in progress"; }
                else if (state == 3) { return "Check eeprom 25% to done"; }
                else if (state == 4) { return "Check eeprom 25% to done"; }
                else { return ""; }
            }
            else if (step == 1)
            {
                if (state == 1) { return "Check eeprom 50% to do"; }
                else if (state == 2) { return "Check eeprom 50% in progress"; }
                else if (state == 3) { return "Check eeprom 50% done"; }
                else if (state == 4) { return "Check eeprom 50% done"; }
                else { return ""; }
            }
            else if (step == 2)
            {
                if (state == 1) { return "Check eeprom 75% to do"; }
                else if (state == 2) { return "Check eeprom 75% in progress"; }
                else if (state == 3) { return "Check eeprom 75% done"; }
                else if (state == 4) { return "Check eeprom 75% done"; }
                else { return ""; }
            }
            else if (step == 3)
            {
                if (state == 1) { return "Check eeprom 100% to do"; }
                else if (state == 2) { return "Check eeprom 100% in progress"; }
                else if (state == 3) { return "Check eeprom 100% done"; }
                else if (state == 4) { return "Check eeprom 100% done"; }
                else { return ""; }
            }
            else if (step == 4)
            {
                if (state == 1) { return "Write eeprom to do"; }
                else if (state == 2) { return "Write eeprom  in progress"; }
                else if (state == 3) { return "Write eeprom done"; }
                else if (state == 4) { return "Write eeprom done"; }
                else { return ""; }
            }
            else if (step == 5)
            {
                if (state == 1) { return "Radio programming to do"; }
                else if (state == 2) { return "Radio programming in progress"; }
                else if (state == 3) { return "Radio programming done"; }
                else if (state == 4) { return "Radio programming done"; }
                else { return ""; }
            }
            else if (step == 6)
            {
                // Step 6 is the last one handled; any step outside 0 to 6, or any state outside 1
                // to 4, returns an empty string.
                if (state == 1) { return "Device programming to do"; }
                else if (state == 2) { return "Device programming in progress"; }
                else if (state == 3) { return "Device programming done"; }
                else if (state == 4) { return "Device programming done"; }
                else { return ""; }
            }
            else { return ""; }
        }
    }
}
