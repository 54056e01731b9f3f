/*
 * Describes a dimmer module type with a single dimmer signal on the simple Dupline network. id and
 * temp go through GetInstance and the constructor to BaseDupline. The overrides set constant
 * identity values, create properties for ObjEnum.BH4D500W230, and register the one signal.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBH4D500W230 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBH4D500W230 GetInstance(int? id, bool? temp)
        {
            // Returns a newly built object per call.
            var invoker = new PNBH4D500W230(id, temp);
            return invoker;
        }

        public PNBH4D500W230(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BH4_D500W_230";
            Family = ElementFamilies.Module__Dimmer;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            // Properties are keyed by ObjEnum.BH4D500W230 with the StatusSmartDevice name.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BH4D500W230, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // There is only one signal, DimmerDef. The call passes temp but no behaviour name.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4D500W230DimmerDef);
        }

        #endregion
        /******************************************/
    }
}
