/*
 * Describes a second motor module type with two motor outputs on the simple Dupline network. id
 * and temp go from GetInstance through the constructor to BaseDupline. The overrides set constant
 * identity values in the Module__MotorDupline family, create properties for ObjEnum.BH4RO5ADC2230,
 * and register the two outputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBH4RO5ADC2230 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBH4RO5ADC2230 GetInstance(int? id, bool? temp)
        {
            // Builds a separate object on each call.
            var invoker = new PNBH4RO5ADC2230(id, temp);
            return invoker;
        }

        public PNBH4RO5ADC2230(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BH4_RO5ADC2_230";
            Family = ElementFamilies.Module__MotorDupline;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            // Properties use this type's own ObjEnum member with the StatusSmartDevice name.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BH4RO5ADC2230, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The two motor signals are created in numeric order without a behaviour name, each
            // receiving the temp value given to the override.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RO5ADC2230MotorOut1);//A16 & B7
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RO5ADC2230MotorOut2);//A16 & B19
        }

        #endregion
        /******************************************/
    }
}
