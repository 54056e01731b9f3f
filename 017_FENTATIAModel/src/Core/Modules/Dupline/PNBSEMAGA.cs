/*
 * Defines the PNBSEMAGA Dupline module in the alarm product family. Its overrides set the part
 * number and families, build properties from the BSEMAGA object type with "StatusSmartDevice", and
 * add one alarm signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSEMAGA : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNBSEMAGA GetInstance(int? id, bool? temp)
        {
            return new PNBSEMAGA(id, temp);
        }

        public PNBSEMAGA(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSE_MAGA";
            Family = ElementFamilies.Module__AlarmProduct;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSEMAGA, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Unlike most modules in this folder, this signal uses the SimplePush connection type.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSEMAGASwitchAlarm, SigConnTypeConsts.SimplePush);
        }
    }
}
