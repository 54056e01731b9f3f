/*
 * Describes a temperature-display module type on the simple Dupline network. GetInstance and the
 * constructor forward id and temp to BaseDupline. The overrides set the part number and the
 * Module__TempDisplay family, create properties for ObjEnum.BEWTEMDIS, and register three signals:
 * TempRoom, TempFlr and Alarm, in that order.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBEWTEMDIS : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBEWTEMDIS GetInstance(int? id, bool? temp)
        {
            // Returns a newly constructed object on each call.
            var invoker = new PNBEWTEMDIS(id, temp);
            return invoker;
        }

        public PNBEWTEMDIS(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BEW_TEMDIS";
            Family = ElementFamilies.Module__TempDisplay;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            // The helper receives this instance, the module's own ObjEnum member and the
            // StatusSmartDevice name, the same name passed by every module class shown here.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BEWTEMDIS, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Unlike the switch modules, these three calls pass no behaviour-name argument, so
            // whatever the helper does without one applies to all of them.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWTEMDISTempRoom);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWTEMDISTempFlr);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWTEMDISAlarm);
        }

        #endregion
        /******************************************/
    }
}
