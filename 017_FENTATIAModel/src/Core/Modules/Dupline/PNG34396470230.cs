/*
 * Defines the PNG34396470230 Dupline module, placed in the analogue output family. Its overrides
 * set the part number and families, build properties from the G34396470230 object type with
 * "StatusSmartDevice", and add four analogue signals.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNG34396470230 : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNG34396470230 GetInstance(int? id, bool? temp)
        {
            return new PNG34396470230(id, temp);
        }

        public PNG34396470230(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "G34396470230";
            // The family is AnalogueOutput even though the signals created below are named
            // AnalogXIn and use SimpleFastIN.
            Family = ElementFamilies.Module__AnalogueOutput;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.G34396470230, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Creates signals 1 to 4 in ascending order, all with SimpleFastIN.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.G34396470230AnalogXIn1, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.G34396470230AnalogXIn2, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.G34396470230AnalogXIn3, SigConnTypeConsts.SimpleFastIN);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.G34396470230AnalogXIn4, SigConnTypeConsts.SimpleFastIN);
        }
    }
}
