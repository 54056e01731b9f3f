/*
 * Models the B5X_PIR90 motion-detector module on the SimpleDupline network: the overrides set its
 * part number and families, build properties from ObjEnum.B5XPIR90 with StatusSmartDevice, and
 * create three signals through ModuleHelper, passing temp through to each.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNB5XPIR90 : BaseDupline
    {
        public static PNB5XPIR90 GetInstance(int? id, bool? temp)
            => new PNB5XPIR90(id, temp);

        public PNB5XPIR90(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "B5X_PIR90";

            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.B5XPIR90, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // One alarm input of kind SimpleFastIN, then two LED outputs of kind SimpleFastOUT; no
            // push-button inputs are created for this module.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XPIR90PirAlarmDef, "SimpleFastIN");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XPIR90DigOutLedOut1, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XPIR90DigOutLedOut2, "SimpleFastOUT");
        }
    }
}
