/*
 * Defines the PNSH2D500W230 Dupline module in the dimmer family. Its overrides set the part number
 * and families, build properties from the SH2D500W230 object type with "StatusSmartDevice", and
 * add one dimmer signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNSH2D500W230 : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNSH2D500W230 GetInstance(int? id, bool? temp)
        {
            return new PNSH2D500W230(id, temp);
        }

        public PNSH2D500W230(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "SH2D500W230";
            Family = ElementFamilies.Module__Dimmer;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SH2D500W230, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // As in PNG42484134, no connection type is passed, so the helper's handling for that
            // case applies.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SH2D500W230DimmerDef);
        }
    }
}
