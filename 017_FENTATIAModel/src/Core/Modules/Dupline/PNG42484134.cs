/*
 * Defines the PNG42484134 Dupline module in the dimmer family. Its overrides set the part number
 * and families, build properties from the G42484134 object type with "StatusSmartDevice", and add
 * one dimmer signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNG42484134 : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNG42484134 GetInstance(int? id, bool? temp)
        {
            return new PNG42484134(id, temp);
        }

        public PNG42484134(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "G42484134";
            Family = ElementFamilies.Module__Dimmer;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.G42484134, "StatusSmartDevice");
        }
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // No connection type is passed here, so the helper's handling for that case applies.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.G42484134DimmerDef);
        }
    }
}
