/*
 * Defines a Dupline module with part number B4X_TEMDIS in the temperature-display family. It uses
 * the same identity, properties and signals hooks as the other Dupline modules, with properties
 * built from the B4XTEMDIS object type. Its signal hook creates three signals: room temperature,
 * floor temperature and an alarm.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNB4XTEMDIS : BaseDupline
    {
        //=============================================================================
        //=============================================================================
        public static PNB4XTEMDIS GetInstance(int? id, bool? temp) => new PNB4XTEMDIS(id, temp);
        //=============================================================================
        public PNB4XTEMDIS(int? id, bool? temp) : base(id, temp) { }
        //=============================================================================
        protected override void OnInitModule()
        {
            PartNumber = "B4X_TEMDIS";
            Family = ElementFamilies.Module__TempDisplay;
            NetFamily = NetworkFamilies.SimpleDupline;
        }
        //=============================================================================
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.B4XTEMDIS, "StatusSmartDevice");
        }
        //=============================================================================
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // All three signals are created without the trailing string argument that the other
            // Dupline modules pass. ModuleHelper therefore receives only the module, the temp flag
            // and the object type.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XTEMDISTempRoom);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XTEMDISTempFlr);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XTEMDISAlarm);
        }
    }
}
