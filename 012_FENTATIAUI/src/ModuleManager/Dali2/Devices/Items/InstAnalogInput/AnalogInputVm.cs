/*
 * Gives the base instance row a RecordInstAnalogInput as its record type and one event-filter
 * field for bit 0, which the reload, change-check and undo overrides hand on to.
 */
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.FieldObj;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstAnalogInput
{
    /// <summary>
    /// View model for an absolute input instance: the filter bit of its one event.
    /// </summary>
    public class AnalogInputVm : BaseInstRow
    {
        public AnalogInputVm(RecordInstAnalogInput rec, FENTATIA.Model.Core.Signals.ISignal sig, DeviceViewModel vm) : base(rec, sig, vm)
        {
            Evt00 = new FieldFilterBitVm(0, Localization.Keys.Dali2.Instance.Evt.AnalogInput.E00Position, this);

            TypeName = Localization.Keys.Dali2.Instance.Name.AbsoluteInput;

            // Runs after Evt00 is built, so any hook it triggers finds the field already set.
            UpdateInstance(rec);
        }

        protected override void OnGenerateNewRecord1()
        {
            RecInst = new RecordInstAnalogInput();
        }

        protected override void OnUpdateRec1()
        {
            Evt00.SetData(EvtFilter);
        }

        protected override void OnUpdateChanged1()
        {
            // The |= only ever sets TempChanged, so a change flagged elsewhere is never cleared
            // here.
            TempChanged |= Evt00.UserChanged;
        }

        protected override void OnUndoChanges1()
        {
            Evt00.Undo();
        }

        public FieldFilterBitVm Evt00 { get; }
    }
}
