/*
 * Defines the PNBSNANE Dupline module in the wind sensor family. OnInitModule sets the part number
 * and families, OnInitProperties builds properties from the BSNANE object type with
 * "StatusSmartDevice", and OnInitGroupAndSignals adds a wind speed signal and seven switch inputs.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSNANE : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNBSNANE GetInstance(int? id, bool? temp)
        {
            return new PNBSNANE(id, temp);
        }

        public PNBSNANE(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSN_ANE";
            Family = ElementFamilies.Module__WindSensor;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            // Uses the same "StatusSmartDevice" property argument as the other Dupline modules in
            // this folder.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSNANE, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Adds eight signals, all using SimpleFastIN: wind speed first, then switch inputs 1
            // to 7 in ascending order. A new input must follow the same pattern and have its own
            // ObjEnum member.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSNANEWindSpeedDef, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSNANESwitchIn1, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSNANESwitchIn2, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSNANESwitchIn3, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSNANESwitchIn4, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSNANESwitchIn5, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSNANESwitchIn6, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSNANESwitchIn7, SigConnTypeConsts.SimpleFastIN);
        }
    }
}
