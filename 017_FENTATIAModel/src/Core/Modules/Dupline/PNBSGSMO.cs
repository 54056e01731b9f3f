/*
 * Defines the PNBSGSMO Dupline module in the smoke detector family. Its overrides set the part
 * number and families, build properties from the BSGSMO object type with "StatusSmartDevice", and
 * add the module's signals.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSGSMO : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNBSGSMO GetInstance(int? id, bool? temp)
        {
            return new PNBSGSMO(id, temp);
        }

        public PNBSGSMO(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSG_SMO";
            Family = ElementFamilies.Module__SmokeDetector;
            NetFamily = NetworkFamilies.SimpleDupline;
        }


        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSGSMO, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Creates five signals in this order: smoke alarm, siren, presence, dirty and battery
            // low. Only the siren uses SimpleFastOUT; the other four use SimpleFastIN.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSGSMOSwitchSmokeAlarm, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSGSMODigOutSiren, SigConnTypeConsts.SimpleFastOUT);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSGSMOPresenceDef, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSGSMOSwitchDirty, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSGSMOSwitchBatteryLow, SigConnTypeConsts.SimpleFastIN);
        }
    }
}
