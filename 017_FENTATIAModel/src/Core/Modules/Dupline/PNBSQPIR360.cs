/*
 * Defines the PNBSQPIR360 Dupline module in the motion detector family. Its overrides set the part
 * number and families, build properties from the BSQPIR360 object type with "StatusSmartDevice",
 * and add an LED signal and a PIR alarm signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSQPIR360 : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNBSQPIR360 GetInstance(int? id, bool? temp)
        {
            return new PNBSQPIR360(id, temp);
        }

        public PNBSQPIR360(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSQ_PIR360";
            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSQPIR360, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The LED signal is created with SimpleFastIN and the PIR alarm signal with
            // SimpleFastOUT.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSQPIR360DigOutLedDef, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSQPIR360PirAlarmDef, SigConnTypeConsts.SimpleFastOUT);
        }
    }
}
