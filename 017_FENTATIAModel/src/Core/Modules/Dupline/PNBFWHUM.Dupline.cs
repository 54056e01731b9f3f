/*
 * Describes an environmental-sensor module type on the simple Dupline network. id and temp pass
 * from GetInstance through the constructor to BaseDupline. The overrides set fixed identity
 * values, build properties for ObjEnum.BFWHUM, and register three signals: the HumidityDef and
 * TemperatureRangeT_0_50 inputs, then the DigOutLedDef output.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBFWHUM : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBFWHUM GetInstance(int? id, bool? temp)
        {
            // Every call allocates a new module; no instance is shared.
            var invoker = new PNBFWHUM(id, temp);
            return invoker;
        }

        public PNBFWHUM(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BFW_HUM";
            // Module__EnvironmentalSensor is set as a constant, so every instance of this type
            // reports the same family.
            Family = ElementFamilies.Module__EnvironmentalSensor;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BFWHUM, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Both inputs use SimpleFastIN and are created before the single SimpleFastOUT output.
            // All three calls receive the same temp value.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWHUMHumidityDef, "SimpleFastIN"); //A3
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWHUMTemperatureRangeT_0_50, "SimpleFastIN"); //A4
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWHUMDigOutLedDef, "SimpleFastOUT"); //A7
        }

        #endregion
        /******************************************/
    }
}
