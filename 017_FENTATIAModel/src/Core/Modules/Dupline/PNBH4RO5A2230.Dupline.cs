/*
 * Describes a motor module type with two motor outputs on the simple Dupline network. GetInstance
 * and the constructor forward id and temp to BaseDupline. The overrides set the part number with
 * the Module__MotorDupline family, create properties for ObjEnum.BH4RO5A2230, and register the two
 * outputs in order.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBH4RO5A2230 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBH4RO5A2230 GetInstance(int? id, bool? temp)
        {
            // Every call produces a new instance.
            var invoker = new PNBH4RO5A2230(id, temp);
            return invoker;
        }

        public PNBH4RO5A2230(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BH4_RO5A2_230";
            // Module__MotorDupline is shared with PNBH4RO5ADC2230; the part number separates them.
            Family = ElementFamilies.Module__MotorDupline;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BH4RO5A2230, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // MotorOut1 is created before MotorOut2. Neither call passes a behaviour name, so the
            // helper's default handling applies to both.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RO5A2230MotorOut1); //B7
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RO5A2230MotorOut2); //B19
        }

        #endregion
        /******************************************/
    }
}
