/*
 * Defines the PNBSKMAG Dupline module in the alarm product family. Its overrides set the part
 * number and families, build properties from the BSKMAG object type with "StatusSmartDevice", and
 * add one alarm signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSKMAG : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNBSKMAG GetInstance(int? id, bool? temp)
        {
            return new PNBSKMAG(id, temp);
        }

        public PNBSKMAG(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSK_MAG";
            Family = ElementFamilies.Module__AlarmProduct;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSKMAG, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Uses SimpleFastIN, where PNBSEMAGA uses SimplePush.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSKMAGSwitchAlarm, SigConnTypeConsts.SimpleFastIN);
        }
    }
}
