/*
 * Sets up the BEL_PIR90 motion-detector module on the SimpleDupline network: properties come from
 * ObjEnum.BELPIR90 with StatusSmartDevice, and three signals are created through ModuleHelper with
 * the caller's temp value.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBELPIR90 : BaseDupline
    {
        public static PNBELPIR90 GetInstance(int? id, bool? temp)
            => new PNBELPIR90(id, temp);

        public PNBELPIR90(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BEL_PIR90";

            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BELPIR90, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The alarm input, one LED output and a presence input, in that order; unlike
            // B5X_PIR90 it has a single LED and an extra SimpleFastIN presence signal.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BELPIR90PirAlarmDef, "SimpleFastIN");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BELPIR90DigOutLedDef, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BELPIR90PresenceDef, "SimpleFastIN");
        }
    }
}
