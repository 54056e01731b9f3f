/*
 * Edits the settings of one Dali2 push-button input instance: four timer fields and eight
 * event-filter bits are built in the constructor and then filled from the instance record through
 * UpdateInstance. The overrides reload those fields from RecInst, fold their change flags into
 * TempChanged, undo them, apply a preset, and turn changed timers into bus commands. Signal
 * metadata is copied from the work-mode 1 template on save.
 */
using System;
using FENTATIA;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.FieldObj;
using FENTATIA.ObjectModel.OptionModels.Signals.Global;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstPushButton
{
    public class PushButtonVm : BaseInstRow
    {
        public PushButtonVm(RecordInstPushButton rec, FENTATIA.Model.Core.Signals.ISignal sig, DeviceViewModel vm) : base(rec, sig, vm)
        {
            // The first number is 0 for the short and double timers and 5 for repeat and stuck,
            // which matches the fixed 5 that OnUpdateRec1 passes for those two.
            TimerShort = new FieldTimerVm(FieldType.T20msec, 0, 255, Localization.Keys.Dali2.Instance.Field.TimerShort, Localization.Keys.Dali2.Instance.Field.TimerShortMin, this);
            TimerDouble = new FieldTimerVm(FieldType.T20msecEnable, 0, 255, Localization.Keys.Dali2.Instance.Field.TimerDouble, Localization.Keys.Dali2.Instance.Field.TimerDoubleMin, this);
            TimerRepeat = new FieldTimerVm(FieldType.T20msec, 5, 255, Localization.Keys.Dali2.Instance.Field.TimerRepeat, string.Empty, this);
            TimerStuck = new FieldTimerVm(FieldType.T1sec, 5, 255, Localization.Keys.Dali2.Instance.Field.TimerStuck, string.Empty, this);

            // Each filter gets its own position from 0 to 7, and all eight later read the same
            // EvtFilter value in OnUpdateRec1.
            Evt00 = new FieldFilterBitVm(0, Localization.Keys.Dali2.Instance.Evt.PushButton.E00Released, this);
            Evt01 = new FieldFilterBitVm(1, Localization.Keys.Dali2.Instance.Evt.PushButton.E01Pressed, this);
            Evt02 = new FieldFilterBitVm(2, Localization.Keys.Dali2.Instance.Evt.PushButton.E02PressShort, this);
            Evt03 = new FieldFilterBitVm(3, Localization.Keys.Dali2.Instance.Evt.PushButton.E03PressDouble, this);
            Evt04 = new FieldFilterBitVm(4, Localization.Keys.Dali2.Instance.Evt.PushButton.E04PressLongStart, this);
            Evt05 = new FieldFilterBitVm(5, Localization.Keys.Dali2.Instance.Evt.PushButton.E05PressLongRepeat, this);
            Evt06 = new FieldFilterBitVm(6, Localization.Keys.Dali2.Instance.Evt.PushButton.E06PressLongStop, this);
            Evt07 = new FieldFilterBitVm(7, Localization.Keys.Dali2.Instance.Evt.PushButton.E07Stuck, this);


            TypeName = Localization.Keys.Dali2.Instance.Name.PushButtonInput;

            // Called last, after every field it may fill has been created.
            UpdateInstance(rec);
        }

        protected override void OnGenerateNewRecord1()
        {
            // A fresh push-button record lets later loads in OnUpdateRec1 pass that method's type
            // check.
            RecInst = new RecordInstPushButton();
        }

        protected override void OnSave1()
        {
            // Looks up the signal template for work mode 1 and copies its work mode, type flag,
            // variable name, type and index, modality, icon, value range and state labels onto
            // Sig; when no template is found, Sig is left unchanged.
            ObjectSignalInfo sigInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromWorkMode(Sig, 1);
            if (sigInfo != null)
            {
                Sig.GetSignalProperty().WorkMode.Value = sigInfo.sigProp.WorkMode;
                Sig.GetSignalProperty().TypeFlag.Value = sigInfo.sigProp.TypeFlag;
                Sig.GetSignalProperty().VarName.Value = sigInfo.sigProp.SignalVarName;
                Sig.GetSignalProperty().VarType.Value = sigInfo.sigProp.SignalVarType;
                Sig.GetSignalProperty().VarIndex.Value = sigInfo.sigProp.SignalVarIndex;
                Sig.GetSignalProperty().Modality.Value = sigInfo.sigProp.Modality;
                Sig.GetSignalProperty().Icon.Value = sigInfo.sigProp.Icon;
                Sig.GetSignalProperty().ValueMin.Value = sigInfo.sigProp.ValueMin;
                Sig.GetSignalProperty().ValueMax.Value = sigInfo.sigProp.ValueMax;
                Sig.GetSignalProperty().AddStateMap(sigInfo.sigProp.StateLabels, 0);
            }

        }

        protected override void OnUpdateRec1()
        {
            // Any other record type leaves every field as it was.
            if (RecInst is not RecordInstPushButton inst) { return; }

            Evt00.SetData(EvtFilter);
            Evt01.SetData(EvtFilter);
            Evt02.SetData(EvtFilter);
            Evt03.SetData(EvtFilter);
            Evt04.SetData(EvtFilter);
            Evt05.SetData(EvtFilter);
            Evt06.SetData(EvtFilter);
            Evt07.SetData(EvtFilter);

            TimerShort.SetData(inst.TimerShort, inst.TimerShortMin, true);
            // The third argument is true for TimerDouble only when the stored value is above zero,
            // so 0 gives false; the other three timers always pass true.
            TimerDouble.SetData(inst.TimerDouble, inst.TimerDoubleMin, inst.TimerDouble > 0);
            TimerRepeat.SetData(inst.TimerRepeat, 5, true);
            TimerStuck.SetData(inst.TimerStuck, 5, true);
        }

        protected override void OnWriteCmd(CmdsTaskItem task)
        {
            // Adds one command per changed timer, using parameter numbers 0 to 3 for short,
            // double, repeat and stuck, addressed by DaliSa and Index. A null task or an unchanged
            // timer adds nothing, and event filter bits are not written here.
            if (task == null) { return; }

            if (TimerShort.UserChanged) { FactoryDaliCmd.AddCmdsInstance(0, TimerShort.User, DaliSa, Index, task); }
            if (TimerDouble.UserChanged) { FactoryDaliCmd.AddCmdsInstance(1, TimerDouble.User, DaliSa, Index, task); }
            if (TimerRepeat.UserChanged) { FactoryDaliCmd.AddCmdsInstance(2, TimerRepeat.User, DaliSa, Index, task); }
            if (TimerStuck.UserChanged) { FactoryDaliCmd.AddCmdsInstance(3, TimerStuck.User, DaliSa, Index, task); }
        }


        protected override void OnUpdateChanged1()
        {
            // Uses |= so that a flag already set in TempChanged stays set; any single changed
            // timer or filter bit makes it true.
            TempChanged |= TimerShort.UserChanged;
            TempChanged |= TimerDouble.UserChanged;
            TempChanged |= TimerRepeat.UserChanged;
            TempChanged |= TimerStuck.UserChanged;

            TempChanged |= Evt00.UserChanged;
            TempChanged |= Evt01.UserChanged;
            TempChanged |= Evt02.UserChanged;
            TempChanged |= Evt03.UserChanged;
            TempChanged |= Evt04.UserChanged;
            TempChanged |= Evt05.UserChanged;
            TempChanged |= Evt06.UserChanged;
            TempChanged |= Evt07.UserChanged;
        }

        protected override void OnUndoChanges1()
        {
            TimerShort.Undo();
            TimerDouble.Undo();
            TimerRepeat.Undo();
            TimerStuck.Undo();

            Evt00.Undo();
            Evt01.Undo();
            Evt02.Undo();
            Evt03.Undo();
            Evt04.Undo();
            Evt05.Undo();
            Evt06.Undo();
            Evt07.Undo();
        }

        protected override void OnBestSetting()
        {
            // Preset values: events 0 to 4 are on and events 5 to 7 are off.
            Evt00.FilterBit = true;
            Evt01.FilterBit = true;
            Evt02.FilterBit = true;
            Evt03.FilterBit = true;
            Evt04.FilterBit = true;
            Evt05.FilterBit = false;
            Evt06.FilterBit = false;
            Evt07.FilterBit = false;

            // Short and double timers drop to their Min, repeat is set to 8 and stuck to 20; all
            // are written to User, so they count as user changes.
            TimerShort.User = TimerShort.Min;
            TimerDouble.User = TimerDouble.Min;
            TimerRepeat.User = 8;
            TimerStuck.User = 20;
        }

        public FieldTimerVm TimerShort { get; }
        public FieldTimerVm TimerDouble { get; }
        public FieldTimerVm TimerRepeat { get; }
        public FieldTimerVm TimerStuck { get; }

        public FieldFilterBitVm Evt00 { get; }
        public FieldFilterBitVm Evt01 { get; }
        public FieldFilterBitVm Evt02 { get; }
        public FieldFilterBitVm Evt03 { get; }
        public FieldFilterBitVm Evt04 { get; }
        public FieldFilterBitVm Evt05 { get; }
        public FieldFilterBitVm Evt06 { get; }
        public FieldFilterBitVm Evt07 { get; }

    }
}
