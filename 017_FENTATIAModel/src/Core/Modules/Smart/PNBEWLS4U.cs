/*
 * Describes the B5X_LS4 part number as a four-button LightSwitch-family module on the SmartDupline
 * network, written as a BaseSmart subclass. The constructor and GetInstance pass id and temp on to
 * BaseSmart. The overrides supply the part number, one property set, nine signals, and fixed
 * consumption and minimum bus voltage values.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBEWLS4U : BaseSmart
    {
        public static PNBEWLS4U GetInstance(int? id, bool? temp)
        {
            return new PNBEWLS4U(id, temp);
        }

        public PNBEWLS4U(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "B5X_LS4";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        
        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BEWLS4U, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Nine signals: 1 status + 4 "StdPush" inputs + 4 LED outputs. This is the largest
            // signal set among the light switch classes in this folder.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS4UStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS4UPushButtonIn1, "StdPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS4UPushButtonIn2, "StdPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS4UPushButtonIn3, "StdPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS4UPushButtonIn4, "StdPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS4UDigOutLedOut1);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS4UDigOutLedOut2);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS4UDigOutLedOut3);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS4UDigOutLedOut4);
        }


        protected override double OnGetConsumption()
        {
            // Constant 3.7, the highest consumption of the four light switch classes here (1.6,
            // 1.6, 2.2, 3.7).
            return 3.7;
        }


        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }
}
