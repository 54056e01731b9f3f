/*
 * Describes the BDD_INCON4_U part as a BaseSmart module in the DecentralUnits element family on
 * the SmartDupline network. The constructor and GetInstance pass id and temp unchanged to
 * BaseSmart. The overrides supply the part number, one property set, six signals and two fixed
 * electrical figures. The signal set is four inputs with a single LED output.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBDDINCON4U : BaseSmart
    {
        public static PNBDDINCON4U GetInstance(int? id, bool? temp)
        {
            return new PNBDDINCON4U(id, temp);
        }

        public PNBDDINCON4U(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BDD_INCON4_U";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }


        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BDDINCON4U, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Six signals: 1 status + 4 switch/push-button inputs, each with "StdSwitchPush", + 1
            // LED output without the extra argument.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDDINCON4UStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDDINCON4USwitchPushButtonIn1, "StdSwitchPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDDINCON4USwitchPushButtonIn2, "StdSwitchPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDDINCON4USwitchPushButtonIn3, "StdSwitchPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDDINCON4USwitchPushButtonIn4, "StdSwitchPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDDINCON4UDigOutLedOut1);
        }


        protected override double OnGetConsumption()
        {
            // Constant 0.1, which does not depend on the signals created above.
            return 0.1;
        }


        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }
}
