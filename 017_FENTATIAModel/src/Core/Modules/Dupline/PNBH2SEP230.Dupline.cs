/*
 * Describes an alarm-product module type on the simple Dupline network, derived from BaseDupline.
 * The factory and constructor forward id and temp. The overrides set the part number with the
 * Module__AlarmProduct family, create properties for ObjEnum.BH2SEP230, and register one fast
 * input followed by one fast relay output.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBH2SEP230 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBH2SEP230 GetInstance(int? id, bool? temp)
        {
            // Each call yields a distinct new object.
            var invoker = new PNBH2SEP230(id, temp);
            return invoker;
        }

        public PNBH2SEP230(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BH2_SEP_230";
            Family = ElementFamilies.Module__AlarmProduct;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            // The helper gets this instance, ObjEnum.BH2SEP230 and the StatusSmartDevice name.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BH2SEP230, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The SwitchAlarmSeparator input is created with SimpleFastIN before the DigOutReleDef
            // output with SimpleFastOUT. temp is passed unchanged to both calls.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH2SEP230SwitchAlarmSeparator, "SimpleFastIN");//B14
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH2SEP230DigOutReleDef, "SimpleFastOUT");//B19
        }

        #endregion
        /******************************************/
    }
}
