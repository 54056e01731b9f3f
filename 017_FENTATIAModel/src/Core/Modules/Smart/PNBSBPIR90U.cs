/*
 * Describes the BSB_PIR90_U part as a MotionDetector-family module on the SmartDupline network,
 * built on BaseSmart. The constructor and GetInstance pass id and temp on to BaseSmart. The
 * overrides supply the part number, a property set, five signals and fixed electrical figures. The
 * property set uses "PirBlue" where most modules in this folder use "SinSimple".
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBSBPIR90U : BaseSmart
    {
        public static PNBSBPIR90U GetInstance(int? id, bool? temp)
        {
            return new PNBSBPIR90U(id, temp);
        }

        public PNBSBPIR90U(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BSB_PIR90_U";
            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SmartDupline;
        }


        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BSBPIR90U, "StatusSmartDevice", "PirBlue");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Five signals: the status; presence, movement and alarm, each with its own named
            // argument; and one LED output without one.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSBPIR90UStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSBPIR90UPirPresenceDef, "StdPirPresence");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSBPIR90UPirMovementDef, "StdPirMovement");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSBPIR90UPirAlarmDef, "StdPirAlarm");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSBPIR90UDigOutLedDef);
        }


        protected override double OnGetConsumption()
        {
            return 4.6;
        }


        protected override double OnGetMinBusVoltage()
        {
            // 5.5, higher than the 4.5 returned by most modules in this folder.
            return 5.5;
        }
    }
}
