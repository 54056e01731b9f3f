/*
 * Describes the four-input light-switch module type for the simple Dupline network, built on
 * BaseDupline. id and temp flow unchanged from GetInstance through the constructor into the base.
 * The overrides fix the part number and families, create the StatusSmartDevice properties for
 * ObjEnum.BEWLS4, and register eight signals: four push-button inputs, then four LED outputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBEWLS4 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBEWLS4 GetInstance(int? id, bool? temp)
        {
            // Creates a separate instance per call; the factory keeps no reference to it.
            var invoker = new PNBEWLS4(id, temp);
            return invoker;
        }

        public PNBEWLS4(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            // These families are the same as in the other BEW light-switch classes, so only this
            // part number string tells the types apart here.
            PartNumber = "BEW_LS4";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BEWLS4, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The enum member passed decides which signal is created, not the trailing tag. The
            // calls therefore run In1, In2, In3, In4 whatever order the tags show.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS4PushButtonIn1, "SimplePush"); //C4
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS4PushButtonIn2, "SimplePush"); //C1
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS4PushButtonIn3, "SimplePush"); //C5
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS4PushButtonIn4, "SimplePush"); //C6
            // Outputs come after all inputs, each with SimpleFastOUT and the same temp value.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS4DigOutLedOut1, "SimpleFastOUT"); //A8
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS4DigOutLedOut2, "SimpleFastOUT"); //A7
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS4DigOutLedOut3, "SimpleFastOUT"); //A6
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS4DigOutLedOut4, "SimpleFastOUT"); //A5
        }

        #endregion
        /******************************************/
    }
}
