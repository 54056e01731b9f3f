/*
 * Defines a Modbus TCP master module with part number TCPIPMASTERDCT in the master-generator
 * family, with a single status signal. Beyond the three setup hooks, it overrides
 * OnSetUsedForDiagnosticSignals. When the module carries the UsedByDeviceStatus flag, that
 * override passes its status signal to ElementHelper.UpdateUsedFlag with UsedBySignalStatus and
 * true. When the module lacks that flag, the status signal is not touched.
 */
using System.Linq;
using static FENTATIA.Common.Used;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Net
{
    internal class PNTCPIPMASTERDCT : BaseNet
    {
        //=============================================================================
        //=============================================================================
        public static PNTCPIPMASTERDCT GetInstance(int? restoreId, bool? temp) =>new PNTCPIPMASTERDCT(restoreId, temp);
        //=============================================================================
        public PNTCPIPMASTERDCT(int? restoredUid, bool? temp) : base(restoredUid, temp) { }
        //=============================================================================
        protected override void OnInitModule()
        {
            PartNumber = "TCPIPMASTERDCT";
            Family = ElementFamilies.Module__MasterGenerator;
            NetFamily = NetworkFamilies.ModbusTCP;
            Mode = SubMasterModes.ModbusMasterTCPIP;
        }
        //=============================================================================
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.DCTTCPIPMASTER, "StatusDctBus");
        }
        //=============================================================================
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.DCTTCPIPMASTERStatus);
        }
        //=============================================================================
        protected override void OnSetUsedForDiagnosticSignals()
        {
            // HasFlag tests for every bit of UsedByDeviceStatus, so other used flags on the module
            // do not trigger this step.
            if (GetUsedStatus().HasFlag(UsedEnum.UsedByDeviceStatus))
            {
                // The status signal is found by its object type, which is the type
                // OnInitGroupAndSignals creates.
                ElementHelper.UpdateUsedFlag(SignalList.FirstOrDefault(o => o.Value.ObjectType == ObjectTypes.ObjEnum.DCTTCPIPMASTERStatus).Value, UsedEnum.UsedBySignalStatus, true);
            }
        }
    } //Cls PNTCPIPMASTERDCT
}
