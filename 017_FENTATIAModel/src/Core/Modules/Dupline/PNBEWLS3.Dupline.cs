/*
 * Defines a light-switch module type with three push-button inputs and three LED outputs on the
 * simple Dupline network. GetInstance and the constructor pass id and temp straight to
 * BaseDupline. The overrides then set constant identity values, create the module properties for
 * ObjEnum.BEWLS3, and register the six signals, inputs before outputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBEWLS3 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBEWLS3 GetInstance(int? id, bool? temp)
        {
            // A new instance is returned on every call; nothing is reused between calls.
            var invoker = new PNBEWLS3(id, temp);
            return invoker;
        }

        /// <summary>
        /// The body is empty, so this class adds no construction logic beyond the base call.
        /// </summary>
        public PNBEWLS3(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            // Part number and both families are literals, so they are identical for every
            // instance. They match PNBEWLS2 and PNBEWLS4 except for the part number string.
            PartNumber = "BEW_LS3";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BEWLS3, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Inputs 1 to 3 are created in order with SimplePush, each receiving the temp flag
            // that the override was given.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS3PushButtonIn1, "SimplePush"); //C1
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS3PushButtonIn2, "SimplePush"); //C4
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS3PushButtonIn3, "SimplePush"); //C6
            // LED outputs 1 to 3 follow the inputs, each created with the SimpleFastOUT behaviour
            // name.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS3DigOutLedOut1, "SimpleFastOUT"); //A8
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS3DigOutLedOut2, "SimpleFastOUT"); //A7
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS3DigOutLedOut3, "SimpleFastOUT"); //A6
        }

        #endregion
        /******************************************/
    }
}
