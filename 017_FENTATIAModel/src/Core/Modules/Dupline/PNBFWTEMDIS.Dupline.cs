/*
 * Describes a temperature-display module type for the simple Dupline network. id and temp go from
 * GetInstance through the constructor to BaseDupline. The overrides set BFW_TEMDIS with the
 * Module__TempDisplay family, create properties for ObjEnum.BFWTEMDIS, and register the TempRoom,
 * TempFlr and Alarm signals in that order.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBFWTEMDIS : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBFWTEMDIS GetInstance(int? id, bool? temp)
        {
            // Returns a new object per call with no caching.
            var invoker = new PNBFWTEMDIS(id, temp);
            return invoker;
        }

        public PNBFWTEMDIS(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BFW_TEMDIS";
            // This is the same family as PNBEWTEMDIS, so the part number and ObjEnum members are
            // what distinguish the two types.
            Family = ElementFamilies.Module__TempDisplay;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BFWTEMDIS, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // None of the three calls passes a behaviour name, matching PNBEWTEMDIS; each receives
            // the override's temp argument.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWTEMDISTempRoom);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWTEMDISTempFlr);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BFWTEMDISAlarm);
        }

        #endregion
        /******************************************/
    }
}
