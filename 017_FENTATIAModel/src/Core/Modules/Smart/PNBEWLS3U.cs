/*
 * Describes the BEW_LS3_U part as a LightSwitch-family module on the SmartDupline network, written
 * as a BaseSmart subclass. id and temp are passed unchanged to BaseSmart. The overrides give the
 * part number, one property set, seven signals, and constant values for consumption and minimum
 * bus voltage.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBEWLS3U : BaseSmart
    {
        public static PNBEWLS3U GetInstance(int? id, bool? temp)
        {
            return new PNBEWLS3U(id, temp);
        }

        public PNBEWLS3U(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BEW_LS3_U";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        
        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BEWLS3U, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Seven signals: 1 status + 3 push-button inputs with "StdPush" + 3 LED outputs; each
            // input number has an LED output with the same number.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS3UStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS3UPushButtonIn1, "StdPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS3UPushButtonIn2, "StdPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS3UPushButtonIn3, "StdPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS3UDigOutLedOut1);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS3UDigOutLedOut2);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS3UDigOutLedOut3);
        }


        protected override double OnGetConsumption()
        {
            // Constant 2.2; the value is not calculated from the seven signals.
            return 2.2;
        }


        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }
}
