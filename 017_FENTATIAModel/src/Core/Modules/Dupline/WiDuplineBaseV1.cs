/*
 * Abstract WiDupline module base that adds nothing to WiDuplineBase. Both constructors forward
 * their arguments, with the network family defaulting to WiDupline, and the second also passes the
 * restored UId.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal abstract class WiDuplineBaseV1 : WiDuplineBase
    {
        public WiDuplineBaseV1(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.WiDupline)
            : base(partNumber, family, nf)
        {

        }

        public WiDuplineBaseV1(string partNumber, ElementFamilies family, int restoredUid, NetworkFamilies nf = NetworkFamilies.WiDupline)
            : base(partNumber, family, restoredUid, nf)
        {

        }

    }
}
