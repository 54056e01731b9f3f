/*
 * Describes a four-input light-switch module type for the simple Dupline network. GetInstance and
 * the constructor only pass id and temp on to BaseDupline. The overrides assign constant identity
 * values, create properties for ObjEnum.BFWLS4, and register eight signals: four push-button
 * inputs, then four LED outputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBFWLS4 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBFWLS4 GetInstance(int? id, bool? temp)
        {
            // A new object is built on each call, so callers never receive a shared instance.
            var invoker = new PNBFWLS4(id, temp);
            return invoker;
        }

        /// <summary>
        /// No construction work of its own; the body is empty after the base call.
        /// </summary>
        public PNBFWLS4(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            // The families match the BEW light-switch classes, so the part number string is what
            // separates this type from PNBEWLS4.
            PartNumber = "BFW_LS4";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BFWLS4, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Inputs 1 to 4 are created in numeric order with SimplePush; the enum member, not the
            // trailing tag, picks each signal.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWLS4PushButtonIn1, "SimplePush"); //A5
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWLS4PushButtonIn2, "SimplePush"); //A7
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWLS4PushButtonIn3, "SimplePush"); //A9
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWLS4PushButtonIn4, "SimplePush"); //A11
            // Outputs 1 to 4 follow with SimpleFastOUT, all receiving the temp value passed to the
            // override.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWLS4DigOutLedOut1, "SimpleFastOUT"); //A20
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWLS4DigOutLedOut2, "SimpleFastOUT"); //A18
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWLS4DigOutLedOut3, "SimpleFastOUT"); //A16
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWLS4DigOutLedOut4, "SimpleFastOUT"); //A14
        }

        #endregion
        /******************************************/
    }
}
