/*
 * Describes the BSF_WAT_U part as a WaterDetector-family module on the SmartDupline network, built
 * on BaseSmart. id and temp are passed on to BaseSmart. The overrides set the part number, create
 * one property set and two signals, and return fixed electrical figures.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBSFWATU : BaseSmart
    {
        public static PNBSFWATU GetInstance(int? id, bool? temp)
        {
            return new PNBSFWATU(id, temp);
        }

        public PNBSFWATU(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BSF_WAT_U";
            Family = ElementFamilies.Module__WaterDetector;
            NetFamily = NetworkFamilies.SmartDupline;
        }


        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BSFWATU, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Two signals, the status and the water alarm, both created without an extra named
            // argument.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSFWATUStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSFWATUSwitchWaterAlarm);
        }


        protected override double OnGetConsumption()
        {
            return 1.5;
        }


        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }
}
