/*
 * Builds the BACnet object list for a PNSB2DALIT8230 module in two parts. Five fixed diagnostic
 * signals take indices 0 to 4. A variable tail of analog inputs follows, drawn from the module's
 * diagnostic signals whose current work mode is the Dali8 diagnostic modality. The length of the
 * tail therefore depends on how the module's signals are configured when SetupMap runs.
 */
#region Using directives

using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

#endregion

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSB2DALIT8230 : GenericsModuleMap<PNSB2DALIT8230>
    {
        public MapPNSB2DALIT8230(PNSB2DALIT8230 module) : base(module)
        {
        }

        #region Inherited methods

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        #endregion

        #region Map methods

        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Quality index, bus value and master diagnostic are all exposed as analog inputs;
            // only presence and configuration are binary.
            AddObject(GetObject(2, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnosticVBus, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnosticMaster, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

            // The counter starts just after the last fixed index. For example, three matching
            // signals get 5, 6 and 7, and no matching signals add nothing.
            var index = 5;
            foreach (var signal in Module.ProvidedSignals[SignalDirections.Diagnostic]
                .Where(p => p.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_Dali8Diagnostic))
            {
                // The cast assumes every matching signal is a ModuleSignal. Indices follow the
                // enumeration order of the diagnostic collection.
                AddObject(GetObject(index, (ModuleSignal)signal, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                index++;
            }
        }

        #endregion
    }
}
