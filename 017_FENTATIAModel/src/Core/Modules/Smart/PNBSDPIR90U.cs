/*
 * Describes the BSD_PIR90_U part as a MotionDetector-family module on the SmartDupline network,
 * built on BaseSmart. It differs from the BSB_PIR90_U class only in its part number, its object
 * types, the "PirRed" property argument, and a consumption of 5.5. The signal layout and the 5.5
 * minimum bus voltage are the same in both classes.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBSDPIR90U : BaseSmart
    {
        public static PNBSDPIR90U GetInstance(int? id, bool? temp)
        {
            return new PNBSDPIR90U(id, temp);
        }

        public PNBSDPIR90U(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BSD_PIR90_U";
            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SmartDupline;
        }


        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BSDPIR90U, "StatusSmartDevice", "PirRed");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Five signals: the status, three detector signals each with its own named argument,
            // and one LED output.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSDPIR90UStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSDPIR90UPirPresenceDef, "StdPirPresence");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSDPIR90UPirMovementDef, "StdPirMovement");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSDPIR90UPirAlarmDef, "StdPirAlarm");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSDPIR90UDigOutLedDef);
        }


        protected override double OnGetConsumption()
        {
            // Consumption and minimum bus voltage both return 5.5 here, but they are separate
            // constants, and changing one does not change the other.
            return 5.5;
        }


        protected override double OnGetMinBusVoltage()
        {
            return 5.5;
        }
    }
}
