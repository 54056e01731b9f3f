using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    /// <summary>
    /// Base of the wireless (WiDupline) modules: each one has its wireless settings and tells how
    /// many analogue variables it sends to its submaster, and how many words of the submaster's
    /// analogue table they take.
    /// </summary>
    internal abstract class WiDuplineBase : Core.Module, IWiDuplineBase
    {
        protected WiDuplineBase(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.WiDupline)
            : base(partNumber, family, nf, string.Empty)
        {
        }

        protected WiDuplineBase(string partNumber, ElementFamilies family, int restoredUid, NetworkFamilies nf = NetworkFamilies.WiDupline)
            : base(partNumber, family, restoredUid, nf, string.Empty)
        {
        }

        /// <summary>
        /// The wireless settings of the module, as the user configured them.
        /// </summary>
        public abstract OptionSwitchWireless WirelessProperty { get; }

        /// <summary>
        /// The analogue variables the module is set to send.
        /// </summary>
        public abstract WirelessVariableAnalogInfo ConfiguredAnalogueVariables { get; }

        /// <summary>
        /// How many analogue variables a wireless module sends and how many 16-bit words of the
        /// submaster's analogue table they take (a 4-byte reading takes two).
        /// </summary>
        public class WirelessVariableAnalogInfo
        {
            public int NumOfVariables { get; set; }

            public int ConsumedWord { get; set; }
        }
    }
}
