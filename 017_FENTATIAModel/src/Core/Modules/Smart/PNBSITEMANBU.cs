/*
 * Describes the BSI_TEMANB_U part as a TempSensor-family module on the SmartDupline network, built
 * on BaseSmart. id and temp are passed unchanged to BaseSmart. Apart from its part number and
 * object types, its body matches the BSI_TEMANA_U class, including both electrical figures.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBSITEMANBU : BaseSmart
    {
        public static PNBSITEMANBU GetInstance(int? id, bool? temp)
        {
            return new PNBSITEMANBU(id, temp);
        }

        public PNBSITEMANBU(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BSI_TEMANB_U";
            Family = ElementFamilies.Module__TempSensor; 
            NetFamily = NetworkFamilies.SmartDupline;
        }


        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BSITEMANBU, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Two signals, the status and the T_30_60 temperature signal, each receiving temp and
            // no extra argument.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSITEMANBUStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BSITEMANBUTemperatureRangeT_30_60);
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
