/*
 * Defines the PNBSHLUXB Dupline module in the lux sensor family. Its overrides set the part number
 * and families, build properties from the BSHLUXB object type with "StatusSmartDevice", and add
 * one lux range B signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSHLUXB : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNBSHLUXB GetInstance(int? id, bool? temp)
        {
            return new PNBSHLUXB(id, temp);
        }

        public PNBSHLUXB(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSH_LUX_B";
            Family = ElementFamilies.Module__LuxSensor;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSHLUXB, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The only signal, an input using SimpleFastIN.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSHLUXBLuxRangeB, SigConnTypeConsts.SimpleFastIN);
        }
    }
}
