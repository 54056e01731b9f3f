/*
 * Defines a LoRa master module with part number UWPMM1UL2X. It is built on BaseNet and uses the
 * LoRa submaster mode. Its properties come from the UWPMM1UL2X object type with a UwpM global
 * property, whose region is preset to the US_902_928 value of the RegionEnum declared in UwpA. It
 * carries a single status signal. It is the same as PNUWPMM1UL1X apart from the part number, the
 * object types and this region preset.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpM;

namespace FENTATIA.Model.Core.Modules.Lora
{
    internal class PNUWPMM1UL2X : BaseNet
    {
        //=============================================================================
        //=============================================================================
        public static PNUWPMM1UL2X GetInstance(int? restoreId, bool? temp) => new PNUWPMM1UL2X(restoreId, temp);
        //=============================================================================
        public PNUWPMM1UL2X(int? restoredUid, bool? temp) : base(restoredUid, temp) { }
        //=============================================================================
        protected override void OnInitModule()
        {
            PartNumber = "UWPMM1UL2X";
            Family = ElementFamilies.Module__MasterLora;
            NetFamily = NetworkFamilies.LoRa;
            // Mode is set alongside the network family, as in the other BaseNet modules here.
            Mode = SubMasterModes.LoRa;
        }
        //=============================================================================
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.UWPMM1UL2X, "StatusLoraSubmaster", "UwpM");
            // The type check is written with its fully qualified name, and the region is set only
            // when it passes. Any other global property type is left without a region preset.
            if (GetGlobalProperty() is FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpM.UwpM uwpM)
            {
                uwpM.Region.Value = ObjectModel.OptionModels.Modules.Lora.UwpA.UwpA.RegionEnum.US_902_928;
            }
        }
        //=============================================================================
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.UWPMM1UL2XStatus);
        }
        //=============================================================================
    }//Cls PNUWPMM1UL2X
}
