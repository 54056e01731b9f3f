/*
 * Abstract module base that passes part number, element family and network family (SmartDupline
 * unless given) to Core.Module with an empty last argument. The second constructor also passes a
 * restored module's UId.
 */
using System;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal abstract class SmartDuplineBase : Core.Module
    {
        public SmartDuplineBase(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.SmartDupline)
            : base(partNumber, family, nf, String.Empty)
        {

        }

        public SmartDuplineBase(string partNumber, ElementFamilies family, int restoredUid, NetworkFamilies nf = NetworkFamilies.SmartDupline)
            : base(partNumber, family, restoredUid, nf, String.Empty)
        {

        }

    }
}
