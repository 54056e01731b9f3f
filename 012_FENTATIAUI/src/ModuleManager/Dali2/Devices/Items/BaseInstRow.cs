/*
 * A view-model row for one DALI-2 device instance, bound to a signal and to the instance record
 * read from the gateway. The constructor builds the bit and combo field view-models and the lookup
 * maps. OnUpdateRec then copies record and signal values into them. The row goes back out in two
 * ways. OnSave writes names, visibility, resolution, offset, multiplier and data format into the
 * signal and its Dali2Instance property. OnGetWriteTask turns only the fields the user changed
 * into gateway commands. Subclasses extend each step through the empty virtual hooks whose names
 * end in 1, plus OnWriteCmd and OnBestSetting.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.Remote.Tasks.Dali2Cmds;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.FieldObj;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items
{
    public class BaseInstRow : BaseRow
    {
        protected int TypeFlag;

        /// <summary>
        /// With a null signal the constructor returns at once, so the field view-models, both maps,
        /// Index and RecType are never assigned.
        /// </summary>
        protected BaseInstRow(RecordInstBase rec, ISignal sig, DeviceViewModel vm) : base(rec, vm)
        {
            Sig = sig;
            if (Sig == null) return;
            SigId = Sig.UId;
            // An empty or null signal name falls back to the property's built-in default name,
            // which OnUpdateRec later uses to detect a name the user never changed.
            Name =  string.IsNullOrEmpty(Sig.Name) ? Sig.PropName.DefName.Value : Sig.Name;
            // ProjectIndex is only taken from a Dali2Instance advanced property; otherwise it
            // keeps its default and the default name in OnUpdateRec gets the number 01.
            if (Sig?.GetSignalAdvanceProperty() is Dali2Instance prop)
            {
                ProjectIndex = prop.ProjectIndex.Value;
            }

            // Each field view-model gets its localization key and a back reference to this row;
            // the three group combos share the same list source.
            InstEnable = new FieldBitVm(Keys.Dali2.Instance.Field.Enabled, this);
            EvtScheme = new FieldComboVm(Keys.Dali2.Instance.Field.EvtScheme,
                                         InstanceHelper.GetSchemeList(), this);
            EvtPriority = new FieldComboVm(Keys.Dali2.Instance.Field.EvtPriority,
                                           InstanceHelper.GetPriorityList(), this);
            Group0 = new FieldComboVm(Keys.Dali2.Instance.Field.Group0,
                                                InstanceHelper.GetGroupList(), this);
            Group1 = new FieldComboVm(Keys.Dali2.Instance.Field.Group1,
                                           InstanceHelper.GetGroupList(), this);
            Group2 = new FieldComboVm(Keys.Dali2.Instance.Field.Group2,
                                             InstanceHelper.GetGroupList(), this);
            // The keys 0 and 1 are the values DataFormat holds and that OnSave stores into the
            // Dali2Instance property.
            DataFormatMap = new Dictionary<int, string>();
            DataFormatMap.Add(0, "Unsigned");
            DataFormatMap.Add(1, "Signed");

            // Decimal holds a key of this map, and OnSave casts it to ResolutionEnum, so the map's
            // keys must match that enum's values.
            DecimalMap = FENTATIA.Common.Resolution.GetMapResolution();

            Index = rec.Index;

            RecType = rec.Type;
            InstVisibility = Visibility.Visible;
            RowHelper.GenerateKeyInstance(this);
        }

        /// <summary>
        /// Stores a property's value and notifies, as SetProperty does.
        /// </summary>
        protected bool UpdateValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, propertyName);

        private FieldBitVm _instEnable;

        /// <summary>
        /// Its FilterBit is the source of the row's Enable in OnSetEnable and is set from Enable in
        /// OnEnable.
        /// </summary>
        public FieldBitVm InstEnable
        {
            get => _instEnable;
            set => UpdateValue(ref _instEnable, value);
        }

        /// <summary>
        /// Get-only and assigned once in the constructor, so OnUpdateRec and the undo and write
        /// paths reuse the same three instances.
        /// </summary>
        public FieldComboVm Group0 { get; }
        public FieldComboVm Group1 { get; }
        public FieldComboVm Group2 { get; }

        private FieldComboVm _evtScheme;

        public FieldComboVm EvtScheme
        {
            get => _evtScheme;
            set => UpdateValue(ref _evtScheme, value);
        }

        private FieldComboVm _evtPriority;

        public FieldComboVm EvtPriority
        {
            get => _evtPriority;
            set => UpdateValue(ref _evtPriority, value);
        }

        private int _resolution;

        public int Resolution
        {
            get => _resolution;
            set => UpdateValue(ref _resolution, value);
        }

        /// <summary>
        /// Unlike the combo fields, EvtFilter has no change tracking of its own; changes are found
        /// by comparing it with RecInst.EvtFilter.
        /// </summary>
        private int _evtFilter;
        public int EvtFilter
        {
            get => _evtFilter;
            set => UpdateValue(ref _evtFilter, value);
        }

        /// <summary>
        /// Offset and its bounds come from the Dali2Instance property in OnUpdateRec; only Offset
        /// itself is written back in OnSave.
        /// </summary>
        private int _offset;

        public int Offset
        {
            get => _offset;
            set => UpdateValue(ref _offset, value);
        }

        private int _offsetMin;

        public int OffsetMin
        {
            get => _offsetMin;
            set => UpdateValue(ref _offsetMin, value);
        }

        private int _offsetMax;

        public int OffsetMax
        {
            get => _offsetMax;
            set => UpdateValue(ref _offsetMax, value);
        }

        /// <summary>
        /// Loaded and saved like Offset: the bounds are read from the property and only the value
        /// goes back.
        /// </summary>
        private double _multiplier;

        public double Multiplier
        {
            get => _multiplier;
            set => UpdateValue(ref _multiplier, value);
        }

        private double _multiplierMin;

        public double MultiplierMin
        {
            get => _multiplierMin;
            set => UpdateValue(ref _multiplierMin, value);
        }

        private double _multiplierMax;

        public double MultiplierMax
        {
            get => _multiplierMax;
            set => UpdateValue(ref _multiplierMax, value);
        }

        private int _dataFormat;
        public int DataFormat
        {
            get => _dataFormat;
            set => UpdateValue(ref _dataFormat, value);
        }

        private IDictionary<int, string> _dataFormatMap;
        public IDictionary<int, string> DataFormatMap
        {
            get => _dataFormatMap;
            set => UpdateValue(ref _dataFormatMap, value);
        }

        private int _decimal;
        public int Decimal
        {
            get => _decimal;
            set => UpdateValue(ref _decimal, value);
        }

        private IDictionary<int, string> _decimalMap;
        public IDictionary<int, string> DecimalMap
        {
            get => _decimalMap;
            set => UpdateValue(ref _decimalMap, value);
        }

        /// <summary>
        /// Starts Hidden.
        /// </summary>
        private Visibility _resolutionVisibility = Visibility.Hidden;
        public Visibility ResolutionVisibility
        {
            get => _resolutionVisibility;
            set => UpdateValue(ref _resolutionVisibility, value);
        }

        /// <summary>
        /// Refreshes the row from a record; it also rebuilds the default name and reloads values
        /// kept on the signal.
        /// </summary>
        protected override void OnUpdateRec(RecordInstBase rec)
        {
            NameDefault = TypeName;

            // ProjectIndex is shown one-based and padded to two digits: 0 gives "01", 11 gives
            // "12", while 99 gives "100", since PadLeft never truncates.
            var index = (ProjectIndex + 1).ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
            NameDefault = NameDefault + " " + index;
            // The name is replaced only while it still equals the signal's built-in default, so a
            // name the user typed survives a refresh.
            if (Name == Sig.PropName.DefName.Value)
            {
                Name = NameDefault;
            }

            RecInst = rec;

            GwSin = rec.GwSin;
            GwSa = rec.GwSa;
            DaliSa = rec.DaliSa;
            DaliRdn = rec.DaliRdn;
            RecType = rec.Type;

            BusStatus = RowHelper.GetBusStatus(rec.Cnts);

            // Combo and bit fields take record values through SetData, while EvtFilter and
            // Resolution are plain properties assigned directly.
            InstEnable.SetData(rec.Enabled);
            EvtScheme.SetData(rec.EvtScheme);
            EvtPriority.SetData(rec.EvtPriority);

            Group0.SetData(rec.Group0);
            Group1.SetData(rec.Group1);
            Group2.SetData(rec.Group2);
            
            EvtFilter = rec.EvtFilter;
            Resolution = rec.Resolution;

            Status = rec.Status;
            StatusStr = $"{rec.Status}";

            // The subclass hook runs before the signal values below, so a subclass that sets
            // Offset, Multiplier, DataFormat or Decimal here is overwritten whenever the signal
            // has a Dali2Instance property.
            OnUpdateRec1();

            if (Sig?.GetSignalAdvanceProperty() is Dali2Instance prop)
            {
                Offset = prop.Offset.Value;
                OffsetMin = prop.Offset.Min;
                OffsetMax = prop.Offset.Max;
                Multiplier = prop.Multiplier.Value;
                MultiplierMin = prop.Multiplier.Min;
                MultiplierMax = prop.Multiplier.Max;
                DataFormat = prop.DataFormat.Value;
                // Decimal comes from the signal's own resolution, an enum cast to int, not from
                // the record.
                Decimal = (int)Sig.GetSignalProperty().Resolution.Value;
            }
        }

        /// <summary>
        /// Enable follows the bit view-model's FilterBit; OnEnable below copies in the other
        /// direction.
        /// </summary>
        protected override void OnSetEnable()
        {
            Enable = InstEnable.FilterBit;
        }

        protected override void OnEnable(bool en)
        {
            InstEnable.FilterBit = en;
        }

        protected virtual void OnUpdateRec1()
        {
           
        }

        /// <summary>
        /// Pushes the row's state into the signal: name and default name first, then visibility and
        /// resolution, then the Dali2Instance property, and finally the subclass hook.
        /// </summary>
        protected override void OnSave(bool save)
        {
            if (Sig == null) return;
            Sig.UpdateDefaultName(NameDefault, false);
            Sig.Name = Name;
            // A disabled row hides the signal rather than removing it.
            Sig.Visibility = Enable ? FENTATIA.Model.Common.Visibilities.Visible : FENTATIA.Model.Common.Visibilities.Hidden;
            Sig.GetSignalProperty().Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)Decimal;

            var prop = Sig?.GetSignalAdvanceProperty() as Dali2Instance;
            if (prop != null)
            {
                if(RecInst != null)
                {
                    // The record's Enabled flag is overwritten from the row only when DaliSa is
                    // negative; with a real short address the record keeps the value read from the
                    // device.
                    if (RecInst.DaliSa < 0)
                    {
                        RecInst.Enabled = Enable;
                    }
                }
            
                // The record is attached to the property even when RecInst is null.
                prop.Instance.Record = RecInst;
                prop.SigLinked.Value = Enable;
                prop.Offset.Value = Offset;
                prop.Multiplier.Value = Multiplier;
                prop.DataFormat.Value = DataFormat;
            }

            // OnSave1 runs whether or not the signal has a Dali2Instance property, but not when
            // Sig is null.
            OnSave1();
        }


        protected virtual void OnSave1()
        {

        }

        /// <summary>
        /// Only ORs flags into TempChanged and never clears it here. Any changed combo or bit
        /// field, or an EvtFilter that differs from the record, marks the row as changed.
        /// </summary>
        protected override void OnUpdateChanged()
        {
            if (RecInst == null) return;
            TempChanged |= InstEnable.UserChanged;
            TempChanged |= EvtScheme.UserChanged;
            TempChanged |= EvtPriority.UserChanged;
            TempChanged |= EvtFilter != RecInst.EvtFilter;
            TempChanged |= Group0.UserChanged;
            TempChanged |= Group1.UserChanged;
            TempChanged |= Group2.UserChanged;
            OnUpdateChanged1();
        }

        protected virtual void OnUpdateChanged1()
        {

        }

        /// <summary>
        /// Restores the edited fields. The combo and bit fields undo themselves and EvtFilter is
        /// reloaded from the record; Offset, Multiplier, DataFormat and Decimal are not touched
        /// here.
        /// </summary>
        protected override void OnUndoChanges()
        {
            if (RecInst == null) return;
            InstEnable.Undo();
            EvtScheme.Undo();
            EvtPriority.Undo();

            EvtFilter = RecInst.EvtFilter;

            Group0.Undo();
            Group1.Undo();
            Group2.Undo();
            OnUndoChanges1();
        }

        protected virtual void OnUndoChanges1()
        {

        }


        /// <summary>
        /// The subclass hook runs first, so a record it creates or replaces is the one that
        /// receives the gateway addresses and is passed to UpdateInstance.
        /// </summary>
        protected override void OnGenerateNewRecord()
        {
            OnGenerateNewRecord1();
            if (RecInst != null)
            {
                RecInst.GwSin = GwSin;
                RecInst.GwSa = GwSa;
            }

            UpdateInstance(RecInst);
        }

        protected virtual void OnGenerateNewRecord1()
        {

        }

        /// <summary>
        /// Only commands starting with "Instance" are handled; other strings starting that way fall
        /// through the switch with no effect. Best settings and undo act locally. Read, write and
        /// reset each build a single task that is handed to the view model.
        /// </summary>
        protected override void OnExecuteCommand(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) return;
            if (!cmd.StartsWith("Instance")) return;
            var tasks = new List<CmdsTaskItem>();
            switch (cmd)
            {
                case "InstanceBestSettings":
                    InstanceBestSettings();
                    break;
                case "InstanceRead":
                    {
                        var task = GetReadTask();
                        // A read task carries no command list, so only null aborts it, while write
                        // and reset also abort when they produced no commands.
                        if (task == null) return;
                        tasks.Add(task);
                    }
                    break;
                case "InstanceWrite":
                    {
                        var task = GetWriteTask();
                        if(task == null || !task.Cmds.Any()) return;
                        tasks.Add(task);
                    }
                    break;
                case "InstanceReset":
                    {
                        var task = GetResetTask();
                        if(task == null || !task.Cmds.Any()) return;
                        tasks.Add(task);
                    }
                    break;
                case "InstanceUndo":
                    UndoChanges();
                    break;
            }
            if (tasks.Any())
            {
                Vm.ActivateTaskCmds(tasks);
            }
        }

        protected virtual void OnWriteCmd(CmdsTaskItem task)
        {

        }

        /// <summary>
        /// Preset values: scheme 2, priority 4 and 0xff (255) for all three groups. They are set as
        /// user values, so a later InstanceWrite includes each field whose UserChanged is true.
        /// </summary>
        protected override void OnInstanceBestSettings()
        {
            EvtScheme.User = 2;
            EvtPriority.User = 4;
            Group0.User = 0xff;
            Group1.User = 0xff;
            Group2.User = 0xff;
            OnBestSetting();
        }

        protected virtual void OnBestSetting()
        {

        }

        /// <summary>
        /// Addresses the gateway by its SIN and the instance by DaliSa and Index, with an empty
        /// command string.
        /// </summary>
        protected override CmdsTaskItem OnGetReadTask()
        {
            return new CmdsTaskItem(Vm.GetGw().GetSinInt(), "")
            {
                DevSa = DaliSa,
                InstIndex =Index,
            };
        }

        /// <summary>
        /// Adds one command group per changed field, in this order: enable, scheme, filter,
        /// priority, group 0, group 1, group 2. If only Group1 was edited, the task carries just
        /// the Group1 commands. An empty task makes InstanceWrite do nothing.
        /// </summary>
        protected override CmdsTaskItem OnGetWriteTask()
        {
            var task = new CmdsTaskItem(Vm.GetGw().GetSinInt(), "");
            if (InstEnable.UserChanged)
            {
                FactoryDaliCmd.AddCmdsInstanceEnable(InstEnable.FilterBit, DaliSa, Index, task);
            }
            if (EvtScheme.UserChanged)
            {
                FactoryDaliCmd.AddCmdsInstanceScheme(EvtScheme.User, DaliSa, Index, task);
            }

            // With no record there is nothing to compare against, so a filter edit is not sent.
            if (RecInst != null && EvtFilter != RecInst.EvtFilter)
            {
                FactoryDaliCmd.AddCmdsInstanceFilter(EvtFilter, DaliSa, Index, task);
            }
            if (EvtPriority.UserChanged)
            {
                FactoryDaliCmd.AddCmdsInstancePriority(EvtPriority.User, DaliSa, Index, task);
            }

            if (Group0.UserChanged)
            {
                FactoryDaliCmd.AddCmdsInstanceGroup0(Group0.User, DaliSa, Index, task);
            }
            if (Group1.UserChanged)
            {
                FactoryDaliCmd.AddCmdsInstanceGroup1(Group1.User, DaliSa, Index, task);
            }
            if (Group2.UserChanged)
            {
                FactoryDaliCmd.AddCmdsInstanceGroup2(Group2.User, DaliSa, Index, task);
            }

            // Subclass commands are appended after the common ones. DevSa and InstIndex are set
            // afterwards, so a hook that sets them is overridden.
            OnWriteCmd(task);

            task.DevSa = DaliSa;
            task.InstIndex = Index;
            return task;
        }

        /// <summary>
        /// Always yields one reset command group for this instance, addressed like the read and
        /// write tasks.
        /// </summary>
        protected override CmdsTaskItem OnGetResetTask()
        {
            var task = new CmdsTaskItem(Vm.GetGw().GetSinInt(), "");
            FactoryDaliCmd.AddCmdsInstanceReset(DaliSa, Index, task);

            task.DevSa = DaliSa;
            task.InstIndex = Index;
            return task;
        }


        /// <summary>
        /// The label properties start as localization keys; the strings shown come from resolving
        /// these keys.
        /// </summary>
        private string _groupTxt = Keys.Dali2.Instance.Field.Group;
        public string GroupTxt
        {
            get => _groupTxt;
            set => UpdateValue(ref _groupTxt, value);
        }

        private string _enabledTxt = Keys.Dali2.Instance.Field.Enabled;
        public string EnabledTxt
        {
            get => _enabledTxt;
            set => UpdateValue(ref _enabledTxt, value);
        }

        private string _resolutionTxt = Keys.Dali2.Instance.Field.Resolution;
        public string ResolutionTxt
        {
            get => _resolutionTxt;
            set => UpdateValue(ref _resolutionTxt, value);
        }


        private string _evtTitle = Keys.Dali2.Instance.Field.EvtTitle;
        public string EvtTitle
        {
            get => _evtTitle;
            set => UpdateValue(ref _evtTitle, value);
        }

        private string _evtFilterTxt = Keys.Dali2.Instance.Field.EvtFilter;
        public string EvtFilterTxt
        {
            get => _evtFilterTxt;
            set => UpdateValue(ref _evtFilterTxt, value);
        }


        private string _evtSchemeTxt = Keys.Dali2.Instance.Field.EvtScheme;
        public string EvtSchemeTxt
        {
            get => _evtSchemeTxt;
            set => UpdateValue(ref _evtSchemeTxt, value);
        }

        private string _evtPriorityTxt = Keys.Dali2.Instance.Field.EvtPriority;
        public string EvtPriorityTxt
        {
            get => _evtPriorityTxt;
            set => UpdateValue(ref _evtPriorityTxt, value);
        }


        private string _statusTxt = Keys.Dali2.Instance.Field.Status;
        public string StatusTxt
        {
            get => _statusTxt;
            set => UpdateValue(ref _statusTxt, value);
        }

        private string _offsetTxt = Keys.Dali2.Instance.Field.Offset;
        public string OffsetTxt
        {
            get => _offsetTxt;
            set => UpdateValue(ref _offsetTxt, value);
        }

        private string _multiplierTxt = Keys.Dali2.Instance.Field.Multiplier;
        public string MultiplierTxt
        {
            get => _multiplierTxt;
            set => UpdateValue(ref _multiplierTxt, value);
        }

        private string _dataFormatTxt = Keys.Dali2.Instance.Field.DataFormat;
        public string DataFormatTxt
        {
            get => _dataFormatTxt;
            set => UpdateValue(ref _dataFormatTxt, value);
        }

        private string _decimalTxt = Keys.Dali2.Instance.Field.Decimal;
        public string DecimalTxt
        {
            get => _decimalTxt;
            set => UpdateValue(ref _decimalTxt, value);
        }

        private string _title = Keys.Dali2.Instance.Field.Title;
        public string Title
        {
            get => _title;
            set => UpdateValue(ref _title, value);
        }


        /// <summary>
        /// Follows the same pattern as the other labels: a key by default, replaceable through the
        /// setter with change notification.
        /// </summary>
        private string _calmetoTitle = Keys.Dali2.Instance.Field.CalmetoTitle;
        public string CalmetoTitle
        {
            get => _calmetoTitle;
            set => UpdateValue(ref _calmetoTitle, value);
        }
    }
}
