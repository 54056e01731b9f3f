/*
 * Abstract WiDupline module base with no members of its own beyond WiDuplineBase. Its constructors
 * forward part number, family and network family (WiDupline unless given), and the second also
 * passes a restored UId.
 */
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal abstract class WiDuplineBaseV2 : WiDuplineBase
    {
        public WiDuplineBaseV2(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.WiDupline)
            : base(partNumber, family, nf)
        {

        }

        public WiDuplineBaseV2(string partNumber, ElementFamilies family, int restoredUid, NetworkFamilies nf = NetworkFamilies.WiDupline)
            : base(partNumber, family, restoredUid, nf)
        {

        }

    }
}
