/*
 * Defines a LoRa master module with part number UWPMM1UL1X. It is built on BaseNet rather than
 * BaseLora and uses the LoRa submaster mode. Its properties come from the UWPMM1UL1X object type
 * with a UwpM global property, whose region is preset to the EU_863_87 value of the RegionEnum
 * declared in UwpA. It carries a single status signal. It matches PNUWPMM1UL2X except for the part
 * number, the object types and that region preset.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpM;

namespace FENTATIA.Model.Core.Modules.Lora
{
    internal class PNUWPMM1UL1X : BaseNet
    {
        //=============================================================================
        //=============================================================================
        public static PNUWPMM1UL1X GetInstance(int? restoreId, bool? temp) => new PNUWPMM1UL1X(restoreId, temp);
        //=============================================================================
        public PNUWPMM1UL1X(int? restoredUid, bool? temp) : base(restoredUid, temp) { }
        //=============================================================================
        protected override void OnInitModule()
        {
            PartNumber = "UWPMM1UL1X";
            Family = ElementFamilies.Module__MasterLora;
            NetFamily = NetworkFamilies.LoRa;
            // The BaseNet modules in this document also set Mode, which the Dupline and UWPA
            // modules do not.
            Mode = SubMasterModes.LoRa;
        }
        //=============================================================================
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.UWPMM1UL1X, "StatusLoraSubmaster", "UwpM");
            // The region preset is applied only when the global property is a UwpM. Otherwise the
            // step is skipped and no error is raised.
            if (GetGlobalProperty() is UwpM uwpM)
            {
                uwpM.Region.Value = FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA.UwpA.RegionEnum.EU_863_87;
            }
        }
        //=============================================================================
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.UWPMM1UL1XStatus);
        }
        //=============================================================================
    }//Cls PNUWPMM1UL1X
}
