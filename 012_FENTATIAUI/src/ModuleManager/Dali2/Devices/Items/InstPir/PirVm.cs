/*
 * Gives the base instance row a RecordInstPir record and five event-filter fields, for bits 0 to
 * 4, one per occupancy event. Each override walks all five fields in the same order, so reload,
 * change detection and undo always cover the whole set.
 */
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.FieldObj;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstPir
{
    /// <summary>
    /// View model for an occupancy sensor instance: the five event filter bits of its events.
    /// </summary>
    public class PirVm : BaseInstRow
    {
        public PirVm(RecordInstPir rec, FENTATIA.Model.Core.Signals.ISignal sig, DeviceViewModel vm) : base(rec, sig, vm)
        {
            // Each field pairs a bit index with its label key. Adding an event means a new
            // property plus a line in each of the three overrides below.
            Evt00 = new FieldFilterBitVm(0, Localization.Keys.Dali2.Instance.Evt.Pir.E00Occupied, this);
            Evt01 = new FieldFilterBitVm(1, Localization.Keys.Dali2.Instance.Evt.Pir.E01Vacant, this);
            Evt02 = new FieldFilterBitVm(2, Localization.Keys.Dali2.Instance.Evt.Pir.E02Repeat, this);
            Evt03 = new FieldFilterBitVm(3, Localization.Keys.Dali2.Instance.Evt.Pir.E03Movement, this);
            Evt04 = new FieldFilterBitVm(4, Localization.Keys.Dali2.Instance.Evt.Pir.E04NoMovement, this);

            TypeName = Localization.Keys.Dali2.Instance.Name.OccupancySensor;

            // Runs after all five fields exist, so any hook it triggers finds them set.
            UpdateInstance(rec);
        }

        protected override void OnGenerateNewRecord1()
        {
            RecInst = new RecordInstPir();
        }

        protected override void OnUpdateRec1()
        {
            Evt00.SetData(EvtFilter);
            Evt01.SetData(EvtFilter);
            Evt02.SetData(EvtFilter);
            Evt03.SetData(EvtFilter);
            Evt04.SetData(EvtFilter);
        }

        protected override void OnUpdateChanged1()
        {
            // A user change to any one field is enough to mark the instance changed, and no field
            // can clear the flag.
            TempChanged |= Evt00.UserChanged;
            TempChanged |= Evt01.UserChanged;
            TempChanged |= Evt02.UserChanged;
            TempChanged |= Evt03.UserChanged;
            TempChanged |= Evt04.UserChanged;
        }

        protected override void OnUndoChanges1()
        {
            Evt00.Undo();
            Evt01.Undo();
            Evt02.Undo();
            Evt03.Undo();
            Evt04.Undo();
        }

        public FieldFilterBitVm Evt00 { get; }
        public FieldFilterBitVm Evt01 { get; }
        public FieldFilterBitVm Evt02 { get; }
        public FieldFilterBitVm Evt03 { get; }
        public FieldFilterBitVm Evt04 { get; }
    }
}
