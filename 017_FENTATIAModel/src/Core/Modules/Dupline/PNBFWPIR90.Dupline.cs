/*
 * Describes a motion-detector module type on the simple Dupline network, derived from BaseDupline.
 * The factory and constructor forward id and temp unchanged. The overrides set the part number
 * with the Module__MotionDetector family, create properties for ObjEnum.BFWPIR90, and register one
 * fast input and one fast output.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBFWPIR90 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBFWPIR90 GetInstance(int? id, bool? temp)
        {
            // Each call constructs and returns a separate instance.
            var invoker = new PNBFWPIR90(id, temp);
            return invoker;
        }

        public PNBFWPIR90(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BFW_PIR90";
            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            // Properties are keyed by this module's own ObjEnum member together with the
            // StatusSmartDevice name.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BFWPIR90, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The PirAlarmDef input is created first with SimpleFastIN, then the LED output with
            // SimpleFastOUT. Both calls receive the temp flag given to the override.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWPIR90PirAlarmDef, "SimpleFastIN"); //A3
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWPIR90DigOutLedDef, "SimpleFastOUT"); //A7
        }

        #endregion
        /******************************************/
    }
}
