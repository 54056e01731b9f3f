/*
 * Describes the BSG_SMOA_U part as a SmokeDetector-family module on the SmartDupline network,
 * built on BaseSmart. The constructor and GetInstance pass id and temp on to BaseSmart. The
 * overrides set the part number, create one property set and three signals, and return fixed
 * consumption and minimum bus voltage values.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBSGSMOAU : BaseSmart
    {
        public static PNBSGSMOAU GetInstance(int? id, bool? temp)
        {
            return new PNBSGSMOAU(id, temp);
        }

        public PNBSGSMOAU(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BSG_SMOA_U";
            Family = ElementFamilies.Module__SmokeDetector;
            NetFamily = NetworkFamilies.SmartDupline;
        }


        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BSGSMOAU, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Three signals: a presence signal created first, then the smoke alarm and the siren
            // output. None of them take an extra argument, and temp goes to each.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSGSMOAUPresenceDef);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSGSMOAUSwitchSmokeAlarm);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSGSMOAUDigOutSiren);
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
