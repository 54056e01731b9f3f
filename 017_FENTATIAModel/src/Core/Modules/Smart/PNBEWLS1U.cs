/*
 * Describes the BEW_LS1_U part as a BaseSmart module in the LightSwitch element family on the
 * SmartDupline network. id and temp go unchanged to BaseSmart. The overrides supply the part
 * number, one property set, three signals, and fixed figures for consumption and minimum bus
 * voltage.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBEWLS1U : BaseSmart
    {
        public static PNBEWLS1U GetInstance(int? id, bool? temp)
        {
            return new PNBEWLS1U(id, temp);
        }

        public PNBEWLS1U(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BEW_LS1_U";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        
        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BEWLS1U, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Three signals: the status, one push-button input created with "StdPush", and one LED
            // output; temp is passed to each.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS1UStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS1UPushButtonIn1, "StdPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BEWLS1UDigOutLedOut1);
        }


        protected override double OnGetConsumption()
        {
            return 1.6;
        }


        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }
}
