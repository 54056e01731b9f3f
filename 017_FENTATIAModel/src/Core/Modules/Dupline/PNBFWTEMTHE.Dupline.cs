/*
 * Describes a module type in the Module__Temperature family on the simple Dupline network.
 * GetInstance and the constructor forward id and temp to BaseDupline. The overrides set constant
 * identity values, create properties for ObjEnum.BFWTEMTHE, and register three signals: one input,
 * then two outputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBFWTEMTHE : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBFWTEMTHE GetInstance(int? id, bool? temp)
        {
            // Allocates a new instance on each call.
            var invoker = new PNBFWTEMTHE(id, temp);
            return invoker;
        }

        public PNBFWTEMTHE(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BFW_TEMTHE";
            // Among the classes shown, only this one uses Module__Temperature rather than the
            // TempSensor or TempDisplay families.
            Family = ElementFamilies.Module__Temperature;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BFWTEMTHE, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // SwitchThermistor is the only input and uses SimpleFastIN; it is created before both
            // outputs.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWTEMTHESwitchThermistor, "SimpleFastIN"); //A3
            // Two outputs follow with SimpleFastOUT, DigOutLedDef before DigOutNight, each getting
            // the same temp flag.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWTEMTHEDigOutLedDef, "SimpleFastOUT"); //A4
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWTEMTHEDigOutNight, "SimpleFastOUT"); //A6
        }

        #endregion
        /******************************************/
    }
}
