/*
 * Holds the bindable state of one row in a DALI-2 device list, where a row stands for either a
 * device record or an instance record. Each property setter stores the value and raises
 * PropertyChanged only when the value really changes. The public methods for update, enable, save,
 * change tracking, undo, command execution and read/write/reset task creation each call a
 * protected virtual hook, and every hook in this class does nothing or returns null. Subclasses
 * talk back through the protected DisableUpdate and TempChanged flags that these wrappers set
 * around the hooks. Images, headers and tooltips are read straight from the owning
 * DeviceViewModel.
 */
using System;
using System.Windows.Media;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.UI.Controls;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2.SpecificAsset;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items
{
    /// <summary>
    /// Subclasses supply the behaviour by overriding the On... hooks. The public wrappers set the
    /// shared flags and the SomeChanges state around those calls, so callers should use the
    /// wrappers and not the hooks.
    /// </summary>
    public class BaseRow : BaseViewModel
    {
        #region  Fields
        /// <summary>
        /// The owning view model, set once by either constructor. Every image, header and tooltip
        /// property at the end of the class reads from it on each get, so it must not be null when
        /// those are bound.
        /// </summary>
        protected readonly DeviceViewModel Vm;
        IModule _mod;
        ISignal _sig;
        /// <summary>
        /// ProjectSa and ProjectIndex start at -1 and not 0, so a row that was never assigned can
        /// be told apart from one assigned 0.
        /// </summary>
        int _projectSa = -1;
        int _projectIndex = -1;
        RecordDevice _recDev;
        RecordInstBase _recInst;
        string _rowKey;
        string _rowKeyPar;
        int _gwSin;
        int _gwSa;
        UInt64 _gtin;
        int _daliSa;
        int _daliRdn;
        int _index;
        int _changeSa;
        bool _enableNoTask;
        bool _enableConnectedNoTask;
        bool _isDevice;
        /// <summary>
        /// Nullable so a bound check box can also show a third, indeterminate state (null). It
        /// starts unchecked.
        /// </summary>
        bool? _isChecked = false;
        private bool _enable;
        int _status;
        string _statusStr;
        int _recType;
        string _typeName;
        string _userName;
        /// <summary>
        /// Both parts start Collapsed, so the row shows neither its device fields nor its instance
        /// fields until someone sets DevVisibility or InstVisibility.
        /// </summary>
        System.Windows.Visibility _devVisibility = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility _instVisibility = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// These labels start from localization keys and can be replaced through TypeTxt and
        /// IndexTxt.
        /// </summary>
        string _typeTxt = Keys.Dali2.Instance.Field.Type;
        string _indexTxt = Keys.Dali2.Instance.Field.Index;
        int _sigId;
        string _name;
        string _nameDefault;
        int _busStatus;
        string _busStatusTxt;

        #endregion
        #region  Factory
        /// <summary>
        /// Both constructors store the owning view model and create the row's command. Cmd has only
        /// a getter, so that command stays fixed for the life of the row.
        /// </summary>
        protected BaseRow(RecordInstBase rec, DeviceViewModel vm)
        {
            Vm = vm;
            Cmd = new RowCommand(this);
        }
        protected BaseRow(RecordDevice rec, DeviceViewModel vm)
        {
            Vm = vm;
            Cmd = new RowCommand(this);
        }
        #endregion
        #region  Properties
        /// <summary>
        /// All property setters here follow one pattern: return early when the new value equals the
        /// stored one, otherwise store it and raise PropertyChanged with the property's name.
        /// Reference types are compared with object.Equals, so setting the same instance twice
        /// raises nothing.
        /// </summary>
        public IModule Mod
        {
            get { return _mod; }
            set
            {
                if (Equals(_mod, value)) { return; }
                _mod = value;
                OnPropertyChanged("Mod");
            }
        }
        public ISignal Sig
        {
            get { return _sig; }
            set
            {
                if (Equals(_sig, value)) { return; }
                _sig = value;
                OnPropertyChanged("Sig");
            }
        }
        public int   ProjectSa
        {
            get { return _projectSa; }
            set
            {
                if (_projectSa == value) { return; }
                _projectSa = value;
                OnPropertyChanged("ProjectSa");
            }
        }
        public int   ProjectIndex
        {
            get { return _projectIndex; }
            set
            {
                if (_projectIndex == value) { return; }
                _projectIndex = value;
                OnPropertyChanged("ProjectIndex");
            }
        }
        public RecordDevice RecDev
        {
            get { return _recDev; }
            set
            {
                if (Equals(_recDev, value)) { return; }
                _recDev = value;
                OnPropertyChanged("RecDev");
            }
        }
        public RecordInstBase RecInst
        {
            get { return _recInst; }
            set
            {
                if (Equals(_recInst, value)) { return; }
                _recInst = value;
                OnPropertyChanged("RecInst");
            }
        }
        public string RowKey
        {
            get { return _rowKey; }
            set
            {
                // Strings are compared ordinally, so two nulls count as equal, while null and an
                // empty string count as different and do raise a notification.
                if (string.Equals(_rowKey, value, StringComparison.Ordinal)) { return; }
                _rowKey = value;
                OnPropertyChanged("RowKey");
            }
        }
        public string RowKeyPar
        {
            get { return _rowKeyPar; }
            set
            {
                if (string.Equals(_rowKeyPar, value, StringComparison.Ordinal)) { return; }
                _rowKeyPar = value;
                OnPropertyChanged("RowKeyPar");
            }
        }
        public int   GwSin
        {
            get { return _gwSin; }
            set
            {
                if (_gwSin == value) { return; }
                _gwSin = value;
                OnPropertyChanged("GwSin");
            }
        }
        public int   GwSa
        {
            get { return _gwSa; }
            set
            {
                if (_gwSa == value) { return; }
                _gwSa = value;
                OnPropertyChanged("GwSa");
            }
        }
        public UInt64 Gtin
        {
            get { return _gtin; }
            set
            {
                if (_gtin == value) { return; }
                _gtin = value;
                OnPropertyChanged("Gtin");
            }
        }
        public int   DaliSa
        {
            get { return _daliSa; }
            set
            {
                if (_daliSa == value) { return; }
                _daliSa = value;
                OnPropertyChanged("DaliSa");
            }
        }
        public int   DaliRdn
        {
            get { return _daliRdn; }
            set
            {
                if (_daliRdn == value) { return; }
                _daliRdn = value;
                OnPropertyChanged("DaliRdn");
            }
        }
        public int   Index
        {
            get { return _index; }
            set
            {
                if (_index == value) { return; }
                _index = value;
                OnPropertyChanged("Index");
            }
        }
        public int   ChangeSa
        {
            get { return _changeSa; }
            set
            {
                if (_changeSa == value) { return; }
                _changeSa = value;
                OnPropertyChanged("ChangeSa");
            }
        }
        public bool  EnableNoTask
        {
            get { return _enableNoTask; }
            set
            {
                if (_enableNoTask == value) { return; }
                _enableNoTask = value;
                OnPropertyChanged("EnableNoTask");
            }
        }
        public bool  EnableConnectedNoTask
        {
            get { return _enableConnectedNoTask; }
            set
            {
                if (_enableConnectedNoTask == value) { return; }
                _enableConnectedNoTask = value;
                OnPropertyChanged("EnableConnectedNoTask");
            }
        }
        public bool  IsDevice    
        {
            get { return _isDevice; }
            // Only code in the same assembly can mark a row as a device row. Bindings can still
            // read the value.
            internal set
            {
                if (_isDevice == value) { return; }
                _isDevice = value;
                OnPropertyChanged("IsDevice");
            }
        }
        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) { return; }
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }
        public bool Enable
        {
            get => _enable;
            set
            {
                // The hook runs only on a real change and gets the new value. It runs after
                // PropertyChanged, so handlers of the notification see the new value before any
                // work the hook does.
                if (_enable != value)
                {
                    _enable = value;
                    OnPropertyChanged("Enable");
                    OnEnable(Enable);
                }
            }
        }
        /// <summary>
        /// Unlike the Enable setter, this calls its hook every time, with no argument and no change
        /// check.
        /// </summary>
        public void SetEnable()
        {
            OnSetEnable();
        }
        protected virtual void OnSetEnable()
        {
        }
        protected virtual void OnEnable(bool en)
        {
        }
        public int   Status
        {
            get { return _status; }
            set
            {
                if (_status == value) { return; }
                _status = value;
                OnPropertyChanged("Status");
            }
        }
        public string StatusStr
        {
            get { return _statusStr; }
            set
            {
                if (string.Equals(_statusStr, value, StringComparison.Ordinal)) { return; }
                _statusStr = value;
                OnPropertyChanged("StatusStr");
            }
        }
        public int   RecType
        {
            get { return _recType; }
            set
            {
                if (_recType == value) { return; }
                _recType = value;
                OnPropertyChanged("RecType");
            }
        }
        public string TypeName
        {
            get { return _typeName; }
            set
            {
                if (string.Equals(_typeName, value, StringComparison.Ordinal)) { return; }
                _typeName = value;
                OnPropertyChanged("TypeName");
            }
        }
        public string UserName
        {
            get { return _userName; }
            set
            {
                if (string.Equals(_userName, value, StringComparison.Ordinal)) { return; }
                _userName = value;
                OnPropertyChanged("UserName");
            }
        }
        public System.Windows.Visibility DevVisibility
        {
            get { return _devVisibility; }
            set
            {
                if (_devVisibility == value) { return; }
                _devVisibility = value;
                OnPropertyChanged("DevVisibility");
            }
        }
        public System.Windows.Visibility InstVisibility
        {
            get { return _instVisibility; }
            set
            {
                if (_instVisibility == value) { return; }
                _instVisibility = value;
                OnPropertyChanged("InstVisibility");
            }
        }
        public string TypeTxt
        {
            get { return _typeTxt; }
            set
            {
                if (string.Equals(_typeTxt, value, StringComparison.Ordinal)) { return; }
                _typeTxt = value;
                OnPropertyChanged("TypeTxt");
            }
        }
        public string IndexTxt
        {
            get { return _indexTxt; }
            set
            {
                if (string.Equals(_indexTxt, value, StringComparison.Ordinal)) { return; }
                _indexTxt = value;
                OnPropertyChanged("IndexTxt");
            }
        }
        public int   SigId
        {
            get { return _sigId; }
            set
            {
                if (_sigId == value) { return; }
                _sigId = value;
                OnPropertyChanged("SigId");
            }
        }
        public string Name
        {
            get => _name;
            set
            {
                // The guard compares the raw incoming value. A null or empty value stores
                // NameDefault instead. For example, with NameDefault "Lamp", setting Name to ""
                // stores "Lamp". Setting "" again passes the guard again, because "" differs from
                // "Lamp", and raises the notification once more.
                if (_name != value)
                {
                    _name = string.IsNullOrEmpty(value) ? NameDefault : value;
                    OnPropertyChanged("Name");
                }
            }
        }
        public string NameDefault
        {
            get { return _nameDefault; }
            set
            {
                if (string.Equals(_nameDefault, value, StringComparison.Ordinal)) { return; }
                _nameDefault = value;
                OnPropertyChanged("NameDefault");
            }
        }
        public int   BusStatus
        {
            get { return _busStatus; }
            set
            {
                if (_busStatus == value) { return; }
                _busStatus = value;
                OnPropertyChanged("BusStatus");
            }
        }
        public string BusStatusTxt
        {
            get { return _busStatusTxt; }
            set
            {
                if (string.Equals(_busStatusTxt, value, StringComparison.Ordinal)) { return; }
                _busStatusTxt = value;
                OnPropertyChanged("BusStatusTxt");
            }
        }

        /// <summary>
        /// A null device is ignored, so OnUpdateDev never receives null.
        /// </summary>
        public void UpdateDevice(RecordDevice dev)
        {
            if (dev != null)
            {
                OnUpdateDev(dev);
            }
        }
        protected virtual void OnUpdateDev(RecordDevice rec)
        {
        }
        /// <summary>
        /// Starts true, so until the first UpdateInstance call with a non-null record finishes,
        /// hooks that check this flag see updates as disabled.
        /// </summary>
        protected bool DisableUpdate = true;
        public void UpdateInstance(RecordInstBase rec)
        {
            if (rec == null)
            {
                return;
            }
            // The flag is true only while OnUpdateRec runs. This lets the hook's own property
            // writes be told apart from edits made by the user. If the hook throws, the flag stays
            // true.
            DisableUpdate = true;
            OnUpdateRec(rec);
            DisableUpdate = false;
        }
        protected virtual void OnUpdateRec(RecordInstBase rec)
        {
        }
        public void Save(bool save)
        {
            OnSave(save);
        }
        protected virtual void OnSave(bool save)
        {
        }
        bool _someChanges;
        public bool SomeChanges
        {
            get { return _someChanges; }
            set
            {
                if (_someChanges == value) { return; }
                _someChanges = value;
                OnPropertyChanged("SomeChanges");
            }
        }
        /// <summary>
        /// Scratch flag for UpdateChanged. OnUpdateChanged sets it to true when it finds a
        /// difference.
        /// </summary>
        protected bool TempChanged = false;
        public void UpdateChanged()
        {
            // The flag is reset before the hook, so a result from an earlier call cannot carry
            // over. SomeChanges then takes the hook's result, and a notification is raised only if
            // that result differs from before.
            TempChanged = false;
            OnUpdateChanged();
            SomeChanges = TempChanged;
        }
        protected virtual void OnUpdateChanged()
        {
        }
        public void UndoChanges()
        {
            OnUndoChanges();
            // After the hook runs, SomeChanges is cleared whether or not the hook restored
            // anything.
            SomeChanges = false;
        }
        protected virtual void OnUndoChanges()
        {
        }
        #endregion
        public RowCommand Cmd { get; }

        public void ExecuteCommand(string cmd)
        {
            // Null or empty command strings do nothing.
            if (string.IsNullOrEmpty(cmd))   { return; }
            // Only strings that start with "Instance" or "Device" reach the hook, and both go to
            // the same hook. For example, "InstanceRead" is passed on, while "Reset" is dropped.
            if (cmd.StartsWith("Instance"))  { OnExecuteCommand(cmd); }
            else if (cmd.StartsWith("Device")) { OnExecuteCommand(cmd); }
        }
        protected virtual void OnExecuteCommand(string cmd)
        {
        }

        public void InstanceBestSettings()
        {
            OnInstanceBestSettings();
        }
        protected virtual void OnInstanceBestSettings()
        {
        }
        /// <summary>
        /// The read, write and reset task getters return whatever the hook returns. In this class
        /// that is null, so callers must handle a null task.
        /// </summary>
        public CmdsTaskItem GetReadTask()
        {
            return OnGetReadTask();
        }
        protected virtual CmdsTaskItem OnGetReadTask()
        {
            return null;
        }
        public CmdsTaskItem GetWriteTask()
        {
            return OnGetWriteTask();
        }
        protected virtual CmdsTaskItem OnGetWriteTask()
        {
            return null;
        }
        public CmdsTaskItem GetResetTask()
        {
            return OnGetResetTask();
        }
        protected virtual CmdsTaskItem OnGetResetTask()
        {
            return null;
        }
        public void GenerateNewRecord()
        {            
        }
        protected virtual void OnGenerateNewRecord()
        {
        }

        /// <summary>
        /// These forwarding properties raise no change notification of their own. A binding picks
        /// up a new value from Vm only when it reads the property again.
        /// </summary>
        public ImageSource CmdImage     => Vm.CmdImage;

        public ImageSource ChangedImage => Vm.ChangedImage;
        public ImageSource UndoImage    => Vm.UndoImage;

        public string ChangedTxt => Vm.ChangedTxt;
        public string GtinHeader => Vm.GtinHeader;
        public string FwHeader   => Vm.FwHeader;
        public string IdHeader   => Vm.IdHeader;
        public string HwHeader   => Vm.HwHeader;
        public string StdHeader  => Vm.StdHeader;
        public string CtrlHeader => Vm.CtrlHeader;
        public string GtinTooltip => Vm.GtinTooltip;
        public string FwTooltip   => Vm.FwTooltip;
        public string IdTooltip   => Vm.IdTooltip;
        public string HwTooltip   => Vm.HwTooltip;
        public string StdTooltip  => Vm.StdTooltip;
        public string CtrlTooltip => Vm.CtrlTooltip;
    }
}
