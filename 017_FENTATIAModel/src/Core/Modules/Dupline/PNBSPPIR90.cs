/*
 * Defines the PNBSPPIR90 Dupline module in the motion detector family. Its overrides set the part
 * number and families, build properties from the BSPPIR90 object type with "StatusSmartDevice",
 * and add an LED signal and a PIR alarm signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSPPIR90 : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNBSPPIR90 GetInstance(int? id, bool? temp)
        {
            return new PNBSPPIR90(id, temp);
        }

        public PNBSPPIR90(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSP_PIR90";
            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSPPIR90, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The LED signal is created with SimpleFastIN and the PIR alarm signal with
            // SimpleFastOUT.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSPPIR90DigOutLedDef, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSPPIR90PirAlarmDef, SigConnTypeConsts.SimpleFastOUT);
        }
    }
}
