/*
 * Models one light-switch module on the simple Dupline network as a subclass of BaseDupline. The
 * static factory and the constructor only hand id and temp to the base class. The three protected
 * overrides give the module a fixed identity, a property set keyed by ObjEnum.BEWLS2, and four
 * signals: two push-button inputs followed by two LED outputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBEWLS2 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBEWLS2 GetInstance(int? id, bool? temp)
        {
            // Every call builds a new object with no lookup or caching, so repeated calls with the
            // same id yield distinct modules.
            var invoker = new PNBEWLS2(id, temp);
            return invoker;
        }

        public PNBEWLS2(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BEW_LS2";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BEWLS2, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The same temp value goes to all four calls. Inputs use the SimplePush behaviour name
            // and outputs use SimpleFastOUT; the trailing tags are comments and do not affect the
            // call.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS2PushButtonIn1, "SimplePush"); //C1
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS2PushButtonIn2, "SimplePush"); //C6
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS2DigOutLedOut1, "SimpleFastOUT"); //A8
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS2DigOutLedOut2, "SimpleFastOUT"); //A7
        }

        #endregion
        /******************************************/
    }
}
