/*
 * Defines the PNBSGSMOA Dupline module in the smoke detector family. Its overrides set the part
 * number and families, build properties from the BSGSMOA object type with "StatusSmartDevice", and
 * add its signals.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSGSMOA : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNBSGSMOA GetInstance(int? id, bool? temp)
        {
            return new PNBSGSMOA(id, temp);
        }

        public PNBSGSMOA(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSG_SMOA";
            Family = ElementFamilies.Module__SmokeDetector;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSGSMOA, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Creates four signals; only the siren uses SimpleFastOUT. There is no battery-low
            // signal, unlike PNBSGSMO.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSGSMOASwitchSmokeAlarm, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSGSMOADigOutSiren, SigConnTypeConsts.SimpleFastOUT);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSGSMOAPresenceDef, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSGSMOASwitchDirty, SigConnTypeConsts.SimpleFastIN);
        }
    }
}
