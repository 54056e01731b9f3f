/*
 * Defines the PNG43111120 Dupline module in the lux sensor family. Its overrides set the part
 * number and families, build properties from the G43111120 object type with "StatusSmartDevice",
 * and add one lux range A signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNG43111120 : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNG43111120 GetInstance(int? id, bool? temp)
        {
            return new PNG43111120(id, temp);
        }

        public PNG43111120(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "G43111120";
            Family = ElementFamilies.Module__LuxSensor;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.G43111120, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The only signal, an input using SimpleFastIN.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.G43111120LuxRangeA, SigConnTypeConsts.SimpleFastIN);
        }
    }
}
