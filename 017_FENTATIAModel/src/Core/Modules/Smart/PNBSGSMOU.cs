/*
 * Describes the BSG_SMO_U part as a SmokeDetector-family module on the SmartDupline network, built
 * on BaseSmart. id and temp go unchanged to BaseSmart. The overrides give the part number, one
 * property set, three signals, and fixed values for consumption and minimum bus voltage.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBSGSMOU : BaseSmart
    {
        public static PNBSGSMOU GetInstance(int? id, bool? temp)
        {
            return new PNBSGSMOU(id, temp);
        }

        public PNBSGSMOU(int? id, bool? temp) : base(id, temp) { }


        protected override void OnInitModule()
        {
            PartNumber = "BSG_SMO_U";
            Family = ElementFamilies.Module__SmokeDetector;
            NetFamily = NetworkFamilies.SmartDupline;
        }


        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BSGSMOU, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Three signals, the status, the smoke alarm and the siren output, all without an
            // extra argument. The consumption and voltage below match the BSG_SMOA_U class.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSGSMOUStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSGSMOUSwitchSmokeAlarm);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSGSMOUDigOutSiren);
        }


        protected override double OnGetConsumption()
        {
            return 2;
        }


        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }
}
