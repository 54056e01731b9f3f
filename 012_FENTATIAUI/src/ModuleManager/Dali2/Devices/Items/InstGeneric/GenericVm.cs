using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstGeneric
{
    /// <summary>
    /// View model for an instance of a type that has no view model of its own: only the fields
    /// every instance has.
    /// </summary>
    public class GenericVm : BaseInstRow
    {
        public GenericVm(RecordInstBase rec, FENTATIA.Model.Core.Signals.ISignal sig, DeviceViewModel vm) : base(rec, sig, vm)
        {
            TypeName = Localization.Keys.Dali2.Instance.Name.GenericInput;

            UpdateInstance(rec);
        }

        protected override void OnGenerateNewRecord1()
        {
            RecInst = new RecordInstBase();
        }
    }
}
