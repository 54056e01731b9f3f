/*
 * Abstract module base that passes part number, element family and network family (SmartDupline
 * unless given) to Core.Module with an empty last argument. The second constructor also passes the
 * UId of a restored module. Subclasses share an option identifier field.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal abstract class CarParkBase : Core.Module
    {
        protected CarParkBase(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.SmartDupline)
            : base(partNumber, family, nf, String.Empty)
        {

        }

        protected CarParkBase(string partNumber, ElementFamilies family, int restoredUid, NetworkFamilies nf = NetworkFamilies.SmartDupline)
            : base(partNumber, family, restoredUid, nf, String.Empty)
        {

        }

        #region Protected fields
        protected OptionIdentifier _cpOtionId = null;    // identificativo delle opzioni associate al modulo
        #endregion
    }
}
