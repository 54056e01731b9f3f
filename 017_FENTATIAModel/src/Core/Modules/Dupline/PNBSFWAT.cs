/*
 * Defines the PNBSFWAT Dupline module in the water detector family. Its overrides set the part
 * number and families, build properties from the BSFWAT object type with "StatusSmartDevice", and
 * add one water alarm signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSFWAT : BaseDupline
    {
        public static PNBSFWAT GetInstance(int? id, bool? temp)
        {
            // Returns a new instance on each call; there is no caching.
            return new PNBSFWAT(id, temp);
        }

        public PNBSFWAT(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSF_WAT";
            Family = ElementFamilies.Module__WaterDetector;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSFWAT, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The single signal uses the SimplePush connection type.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSFWATSwitchWaterAlarm, SigConnTypeConsts.SimplePush);
        }
    }
}
