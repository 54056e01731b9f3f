/*
 * Defines the PNBSHLUXA Dupline module in the lux sensor family. Its overrides set the part number
 * and families, build properties from the BSHLUXA object type with "StatusSmartDevice", and add
 * one lux range A signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSHLUXA : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNBSHLUXA GetInstance(int? id, bool? temp)
        {
            return new PNBSHLUXA(id, temp);
        }

        public PNBSHLUXA(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSH_LUX_A";
            Family = ElementFamilies.Module__LuxSensor;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSHLUXA, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The only signal, an input using SimpleFastIN.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSHLUXALuxRangeA, SigConnTypeConsts.SimpleFastIN);
        }
    }
}
