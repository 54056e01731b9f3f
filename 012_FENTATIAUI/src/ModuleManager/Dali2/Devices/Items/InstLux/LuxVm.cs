/*
 * Gives the base instance row a RecordInstLux as its record type and one event-filter field for
 * bit 0, which the reload, change-check and undo overrides hand on to.
 */
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.FieldObj;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstLux
{
    /// <summary>
    /// View model for a light sensor instance: the filter bit of its one event.
    /// </summary>
    public class LuxVm : BaseInstRow
    {
        public LuxVm(RecordInstLux rec, FENTATIA.Model.Core.Signals.ISignal sig, DeviceViewModel vm) : base(rec, sig, vm)
        {
            Evt00 = new FieldFilterBitVm(0, Localization.Keys.Dali2.Instance.Evt.Lux.E00Level, this);

            TypeName = Localization.Keys.Dali2.Instance.Name.LightSensor;

            // Runs after Evt00 is built, so any hook it triggers finds the field already set.
            UpdateInstance(rec);
        }

        protected override void OnGenerateNewRecord1()
        {
            RecInst = new RecordInstLux();
        }

        protected override void OnUpdateRec1()
        {
            Evt00.SetData(EvtFilter);
        }

        protected override void OnUpdateChanged1()
        {
            // OR-ing keeps TempChanged set if anything has already flagged a change.
            TempChanged |= Evt00.UserChanged;
        }

        protected override void OnUndoChanges1()
        {
            Evt00.Undo();
        }

        public FieldFilterBitVm Evt00 { get; }
    }
}
