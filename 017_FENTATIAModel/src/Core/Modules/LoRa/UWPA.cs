/*
 * Defines the LoRa device module with part number UWPA. Its properties come from the LoraUwpA
 * object type with a UwpA global property, and its signal hook creates only the LoraUwpAStatus
 * signal. The signals for the device's variables are added by the override at the end of the
 * class. BaseLora.CreateSignalFromLoraDevice reaches that override, which hands the work to
 * ModuleLoraHelper.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Lora.LoRaObjects;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Lora
{
    internal class UWPA : BaseLora
    {
        //=============================================================================
        //=============================================================================
        public static UWPA GetInstance(int? id, bool? temp) => new UWPA(id, temp);
        //=============================================================================
        public UWPA(int? id, bool? temp) : base(id, temp) {}
        //=============================================================================
        protected override void OnInitModule()
        {
            PartNumber = "UWPA";
            Family = ElementFamilies.Module__LoRa;
            NetFamily = NetworkFamilies.LoRa;
        }
        //=============================================================================
        protected override void OnInitProperties()
        {
            // ModuleLoraHelper does nothing unless this module's global property is a UwpA.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.LoraUwpA, "StatusLoraDevice", "UwpA");
        }
        //=============================================================================
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // GetChanges sets this status signal aside before it looks for leftover signals.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.LoraUwpAStatus);
        }
        //=============================================================================
        protected override void OnCreateSignalFromLoraDevice(LoraDevice lora)
        {
            // The module passes itself, so the helper writes into this instance's global property
            // and signal list.
            ModuleLoraHelper.CreateSignalFromLoraDevice(lora, this);
        }
        //=============================================================================
    }
}
