/*
 * Defines the PNBSITEMANA Dupline module in the temperature sensor family. Its overrides set the
 * part number and families, build properties from the BSITEMANA object type with
 * "StatusSmartDevice", and add one temperature range signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSITEMANA : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNBSITEMANA GetInstance(int? id, bool? temp)
        {
            return new PNBSITEMANA(id, temp);
        }

        public PNBSITEMANA(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSI_TEMANA";
            Family = ElementFamilies.Module__TempSensor;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSITEMANA, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The only signal, an input using SimpleFastIN.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSITEMANATemperatureRangeT_0_50, SigConnTypeConsts.SimpleFastIN);
        }
    }
}
