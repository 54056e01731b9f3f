/*
 * Describes a temperature-sensor module type on the simple Dupline network, derived from
 * BaseDupline. GetInstance and the constructor forward id and temp to the base. The overrides set
 * the part number with the Module__TempSensor family, create properties for ObjEnum.BFWTEMANA, and
 * register two signals.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBFWTEMANA : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBFWTEMANA GetInstance(int? id, bool? temp)
        {
            // A fresh instance results from every call.
            var invoker = new PNBFWTEMANA(id, temp);
            return invoker;
        }

        public PNBFWTEMANA(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BFW_TEMANA";
            // Module__TempSensor is specific to this type among the classes shown, unlike the
            // display and thermistor variants.
            Family = ElementFamilies.Module__TempSensor;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BFWTEMANA, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The TemperatureRangeT_0_50 signal is created first, then DigOutLedDef. Both calls
            // receive the same temp value.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWTEMANATemperatureRangeT_0_50, "SimpleFastIN"); //A2
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWTEMANADigOutLedDef, "SimpleFastIN"); //A4
        }

        #endregion
        /******************************************/
    }
}
