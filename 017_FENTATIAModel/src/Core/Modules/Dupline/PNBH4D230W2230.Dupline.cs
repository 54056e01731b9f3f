/*
 * Describes a two-channel dimmer module type on the simple Dupline network. GetInstance and the
 * constructor forward id and temp to BaseDupline. The overrides set the part number with the
 * Module__Dimmer family, create properties for ObjEnum.BH4D230W2230, and register two dimmer
 * output signals in order.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBH4D230W2230 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBH4D230W2230 GetInstance(int? id, bool? temp)
        {
            // A new instance is created on every call.
            var invoker = new PNBH4D230W2230(id, temp);
            return invoker;
        }

        public PNBH4D230W2230(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BH4_D230W2_230";
            // Module__Dimmer is shared with PNBH4D500W230; the part number separates the two
            // types.
            Family = ElementFamilies.Module__Dimmer;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BH4D230W2230, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // DimmerOut1 is created before DimmerOut2. Neither call passes a behaviour name, so
            // the helper's default handling applies.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4D230W2230DimmerOut1); //B14
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4D230W2230DimmerOut2); //B10
        }

        #endregion
        /******************************************/
    }
}
