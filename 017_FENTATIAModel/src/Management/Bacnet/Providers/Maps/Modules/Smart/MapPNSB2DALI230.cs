/*
 * Builds the BACnet object list for a PNSB2DALI230 module. The generic base setup runs first, and
 * then six diagnostic signals are registered. Each signal gets a hand-written index from 0 to 5
 * and the BACnet object type it is exposed as. The list covers module presence, configuration, the
 * quality index and three DALI fault conditions.
 */
#region Using directives

using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

#endregion

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSB2DALI230 : GenericsModuleMap<PNSB2DALI230>
    {
        public MapPNSB2DALI230(PNSB2DALI230 module) : base(module)
        {
        }

        #region Inherited methods

        public override void SetupMap()
        {
            // The base setup runs before the module-specific part, so the generic entries are
            // already in place when these objects are appended.
            base.SetupMap();
            SetupMapRev();
        }

        #endregion

        #region Map methods

        private void SetupMapRev()
        {
            // Indices are written as literals, not derived from call order, so moving or inserting
            // a line does not renumber the others.
            AddObject(GetObject(0, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index is the only analog input here; the other five diagnostics are
            // binary inputs.
            AddObject(GetObject(2, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnostic4DaliLampFailure, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic5DaliNetworkShorted, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic6DaliBallastNoAnswer, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }

        #endregion
    }
}
