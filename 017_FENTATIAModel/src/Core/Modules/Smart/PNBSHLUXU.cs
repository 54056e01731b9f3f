/*
 * Describes the BSH_LUX_U part as a LuxSensor-family module on the SmartDupline network, built on
 * BaseSmart. The constructor and GetInstance pass id and temp on to BaseSmart. The overrides set
 * the part number, create one property set and three signals, and return fixed electrical figures.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBSHLUXU : BaseSmart
    {
        public static PNBSHLUXU GetInstance(int? id, bool? temp)
        {
            return new PNBSHLUXU(id, temp);
        }

        public PNBSHLUXU(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BSH_LUX_U";
            Family = ElementFamilies.Module__LuxSensor ;
            NetFamily = NetworkFamilies.SmartDupline;
        }


        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BSHLUXU, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Three signals: the status, the lux reading and a bus voltage signal, all created
            // without an extra argument.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSHLUXUStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSHLUXULuxDef);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSHLUXUBusDuplineVDef);
        }


        protected override double OnGetConsumption()
        {
            return 6.3;
        }


        protected override double OnGetMinBusVoltage()
        {
            // 5.5, the same as the two PIR classes, rather than the 4.5 used by the other modules
            // here.
            return 5.5;
        }
    }
}
