/*
 * Describes the BEW_LS2_U part as a two-button module in the LightSwitch family on the
 * SmartDupline network, built on BaseSmart. The constructor and GetInstance pass id and temp on to
 * BaseSmart. The overrides set the part number, create the properties and five signals, and return
 * fixed electrical figures.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBEWLS2U : BaseSmart
    {
        public static PNBEWLS2U GetInstance(int? id, bool? temp)
        {
            return new PNBEWLS2U(id, temp);
        }

        public PNBEWLS2U(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BEW_LS2_U";
            Family = ElementFamilies.Module__LightSwitch ;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        
        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BEWLS2U, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Five signals: 1 status + 2 "StdPush" inputs + 2 LED outputs, created in this order.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS2UStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS2UPushButtonIn1, "StdPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS2UPushButtonIn2, "StdPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS2UDigOutLedOut1);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS2UDigOutLedOut2);
        }


        protected override double OnGetConsumption()
        {
            // Same constant as the one-button BEW_LS1_U class, even though this module has an
            // extra input and an extra output.
            return 1.6;
        }


        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }
}
