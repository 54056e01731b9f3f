/*
 * Adds a typed view of UI options to the serialization request. Also defines UserInterfaceOption,
 * the option set used by the BACnet requests: eight integer settings named after object kinds, and
 * two flags.
 */
using FENTATIA.Model.Management.Tokens;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class SerializationBacnetManagerTokenRequest : SerializationTokenRequest
    {
        /// <summary>
        /// The setter writes the base Option; the getter returns null for any other option type.
        /// </summary>
        public UserInterfaceOption UIOption { get { return this.Option as UserInterfaceOption; } set { Option = value; } }
    }

    public class UserInterfaceOption : TokenOption
    {
        public int AnalogueInputStart { get; set; }
        public int BinaryInputStart { get; set; }
        public int BinaryOutputStart { get; set; }
        public int AnalogueOutputStart { get; set; }
        public int MultistateOutput { get; set; }
        public int MultistateInput { get; set; }
        public int BitStringValue { get; set; }
        public int AnalogueValue { get; set; }
        public bool UseAnalogueValueInsteadAnalogueInput { get; set; }
        public bool IsSBToolorIsSBPTool { get; set; }
    }
}
