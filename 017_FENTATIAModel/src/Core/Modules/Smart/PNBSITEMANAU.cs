/*
 * Describes the BSI_TEMANA_U part as a TempSensor-family module on the SmartDupline network, built
 * on BaseSmart. id and temp are passed unchanged to BaseSmart. The overrides supply the part
 * number, one property set, two signals, and fixed consumption and minimum bus voltage values.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBSITEMANAU : BaseSmart
    {
        public static PNBSITEMANAU GetInstance(int? id, bool? temp)
        {
            return new PNBSITEMANAU(id, temp);
        }

        public PNBSITEMANAU(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BSI_TEMANA_U";
            Family = ElementFamilies.Module__TempSensor;
            NetFamily = NetworkFamilies.SmartDupline;
        }


        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BSITEMANAU, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Two signals: the status and the T_30_60 temperature signal, both created without an
            // extra argument; temp is passed to each.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSITEMANAUStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSITEMANAUTemperatureRangeT_30_60);
        }


        protected override double OnGetConsumption()
        {
            return 1;
        }


        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }
}
