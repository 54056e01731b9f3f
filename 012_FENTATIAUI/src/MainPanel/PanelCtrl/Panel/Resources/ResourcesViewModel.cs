/*
 * Turns control status events into the numbers, short texts and tooltips shown on a resources
 * panel, covering CPU, memory, disk, a database block and USB/SD storage. OnStatusEvent is the
 * only place that fills these values from a CtrlData snapshot; OnInitData clears them back to
 * empty text and zeros. Every property setter compares with the stored value first and raises
 * OnPropertyChanged only on a real change, so repeated identical events cause no binding updates.
 * A storage-space request message is sent from two places: when the panel command fires through
 * OnCommandGet, and from OnStatusEvent when the system part and the storage part of an event
 * disagree about which devices are present. OnGetClipBoardTxt flattens the current numbers into a
 * text block, reusing the unit-bearing label strings.
 */
using System;
using static FENTATIA.Localization.Keys.Ctrl;
using System.Windows;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Model.CtrlManager.CtrlData;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Resources
{
    /// <summary>
    /// Panel view model for system and storage usage; all displayed state lives in its own backing
    /// fields and is changed only through the notifying setters below.
    /// </summary>
    public class ResourcesViewModel : CtrlPanelViewModel
    {
        /// <summary>
        /// Unit symbol appended to CPU figures in the short text and tooltip; fetched with the
        /// false flag, unlike the label fields further down which use true.
        /// </summary>
        private readonly string _uPer;
        /// <summary>
        /// Unit symbol appended to memory, disk, database, USB and SD figures in the short texts
        /// and tooltips.
        /// </summary>
        private readonly string _uMb;
        /// <summary>
        /// Localized word placed before the available amount in every tooltip built by
        /// OnStatusEvent.
        /// </summary>
        private readonly string _available;
        private readonly string _used;
        private readonly string _total;

        /// <summary>
        /// The base constructor runs first, then the panel starts collapsed with its title set, and
        /// only after InitData are the unit and label fields assigned, so they are still null
        /// during the InitData call.
        /// </summary>
        public ResourcesViewModel(CtrlViewModel vm)
            : base(vm)
        {
            // The panel opens collapsed; the figures are still filled in by status events while it
            // is collapsed, since OnStatusEvent does not check this flag.
            IsCollapsed = true;
            Title = Resource.Title;
            // InitData is called here, before the unit and label fields below are read, so any
            // code it reaches must not build texts from _uPer, _uMb or the tooltip words.
            InitData();
            _uPer = FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngPer", false);
            _uMb = FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", false);
            _available = Resource.Available;
            _used = Resource.Used;
            _total = Resource.Total;

            // Add additional menu
            CmdText = "Refresh USB/SD data";
            CmdParameter = "GetStorageData";
        }

        /// <summary>
        /// Returns the panel to its blank state: both progress bars hidden, every system and
        /// storage text emptied and every number zeroed, so nothing from a previous session is
        /// shown until the next status event fills it again.
        /// </summary>
        protected override void OnInitData()
        {
            // Icon
            ProgressBarVisibility = Visibility.Collapsed;
            ProgressBarStorageVisibility = Visibility.Collapsed;

            // System
            CpuTxt = string.Empty;
            CpuTooltip = string.Empty;
            CpuTotal = 0;
            CpuAvailable = 0;
            CpuUsed = 0;

            MemoryTxt = string.Empty;
            MemoryTooltip = string.Empty;
            MemoryTotal = 0;
            MemoryUsed = 0;
            MemoryAvailable = 0;

            DiskTxt = string.Empty;
            DiskTooltip = string.Empty;
            DiskTotal = 0;
            DiskUsed = 0;
            DiskAvailable = 0;

            // Storage
            UsbTxt = string.Empty;
            UsbTooltip = string.Empty;
            UsbTotal = 0;
            UsbUsed = 0;
            UsbAvailable = 0;

            SdTxt = string.Empty;
            SdTooltip = string.Empty;
            SdTotal = 0;
            SdUsed = 0;
            SdAvailable = 0;
        }

        /// <summary>
        /// Runs the panel's get command by asking for fresh storage-space figures; the reply is
        /// expected to come back as a later status event with storage data.
        /// </summary>
        protected override void OnCommandGet()
        {
            SendGetStorageSpaceCommand();
        }

        /// <summary>
        /// Builds the storage-space request message through DisFactory and passes it to
        /// SendGetDataCmd with the true flag; shared by the command path and by the presence check
        /// in OnStatusEvent.
        /// </summary>
        protected void SendGetStorageSpaceCommand()
        {
            var jsonMessage =
                DisFactory.DisasterRecoveryGetStorageSpaceCommandMsg();
            SendGetDataCmd(jsonMessage, true);
        }

        #region Icon
        /// <summary>
        /// Visibility of the system usage bars; set to Visible on the first status event that
        /// carries system data and back to Collapsed only by OnInitData.
        /// </summary>
        public Visibility ProgressBarVisibility
        {
            get
            {
                return _progressBarVisibility;
            }
            set
            {
                // The early return keeps bindings quiet when an event repeats the current value.
                if (_progressBarVisibility == value)
                    return;
                _progressBarVisibility = value;
                OnPropertyChanged("ProgressBarVisibility");
            }
        }
        private Visibility _progressBarVisibility = Visibility.Collapsed;

        /// <summary>
        /// Visibility of the storage bars, driven separately from the system bars by the storage
        /// part of a status event.
        /// </summary>
        public Visibility ProgressBarStorageVisibility
        {
            get
            {
                return _progressBarStorageVisibility;
            }
            set
            {
                if (_progressBarStorageVisibility == value)
                    return;
                _progressBarStorageVisibility = value;
                OnPropertyChanged("ProgressBarStorageVisibility");
            }
        }
        private Visibility _progressBarStorageVisibility = Visibility.Collapsed;
        #endregion

        #region System
        /// <summary>
        /// Short CPU text such as "30 %", built from CpuUsed and the CPU unit symbol.
        /// </summary>
        public string CpuTxt
        {
            get
            {
                return _cpuTxt;
            }
            set
            {
                // Ordinal comparison means two null values count as equal and skip notification,
                // while any difference in letter case raises one.
                if (string.Equals(_cpuTxt, value, StringComparison.Ordinal)) return;
                _cpuTxt = value;
                OnPropertyChanged("CpuTxt");
            }
        }
        private string _cpuTxt;

        /// <summary>
        /// Tooltip listing used, available and total CPU in one line, each followed by the CPU unit
        /// symbol.
        /// </summary>
        public string CpuTooltip
        {
            get
            {
                return _cpuTooltip;
            }
            set
            {
                if (string.Equals(_cpuTooltip, value, StringComparison.Ordinal)) return;
                _cpuTooltip = value;
                OnPropertyChanged("CpuTooltip");
            }
        }
        private string _cpuTooltip;

        /// <summary>
        /// Not taken from the event: OnStatusEvent sets it to CpuAvailable plus CpuUsed.
        /// </summary>
        public int CpuTotal
        {
            get
            {
                return _cpuTotal;
            }
            set
            {
                if (_cpuTotal == value) return;
                _cpuTotal = value;
                OnPropertyChanged("CpuTotal");
            }
        }
        /// <summary>
        /// new int() is simply zero, the same as the default for an int field.
        /// </summary>
        private int _cpuTotal = new int();

        /// <summary>
        /// Available CPU as reported in the system part of the status event.
        /// </summary>
        public int CpuAvailable
        {
            get
            {
                return _cpuAvailable;
            }
            set
            {
                if (_cpuAvailable == value) return;
                _cpuAvailable = value;
                OnPropertyChanged("CpuAvailable");
            }
        }
        private int _cpuAvailable = new int();

        /// <summary>
        /// Used CPU as reported in the system part of the status event; also the number shown in
        /// CpuTxt.
        /// </summary>
        public int CpuUsed
        {
            get
            {
                return _cpuUsed;
            }
            set
            {
                if (_cpuUsed == value) return;
                _cpuUsed = value;
                OnPropertyChanged("CpuUsed");
            }
        }
        private int _cpuUsed = new int();

        /// <summary>
        /// Short memory text made of MemoryUsed and the data unit symbol.
        /// </summary>
        public string MemoryTxt
        {
            get
            {
                return _memoryTxt;
            }
            set
            {
                if (string.Equals(_memoryTxt, value, StringComparison.Ordinal)) return;
                _memoryTxt = value;
                OnPropertyChanged("MemoryTxt");
            }
        }
        private string _memoryTxt;

        public string MemoryTooltip
        {
            get
            {
                return _memoryTooltip;
            }
            set
            {
                if (string.Equals(_memoryTooltip, value, StringComparison.Ordinal)) return;
                _memoryTooltip = value;
                OnPropertyChanged("MemoryTooltip");
            }
        }
        private string _memoryTooltip;

        /// <summary>
        /// Derived as MemoryUsed plus MemoryAvailable, so it only matches the device total if the
        /// device reports exactly those two parts.
        /// </summary>
        public int MemoryTotal
        {
            get
            {
                return _memoryTotal;
            }
            set
            {
                if (_memoryTotal == value) return;
                _memoryTotal = value;
                OnPropertyChanged("MemoryTotal");
            }
        }
        private int _memoryTotal = new int();

        public int MemoryUsed
        {
            get
            {
                return _memoryUsed;
            }
            set
            {
                if (_memoryUsed == value) return;
                _memoryUsed = value;
                OnPropertyChanged("MemoryUsed");
            }
        }
        private int _memoryUsed = new int();

        public int MemoryAvailable
        {
            get
            {
                return _memoryAvailable;
            }
            set
            {
                if (_memoryAvailable == value) return;
                _memoryAvailable = value;
                OnPropertyChanged("MemoryAvailable");
            }
        }
        private int _memoryAvailable = new int();

        /// <summary>
        /// Short disk text made of DiskUsed and the data unit symbol.
        /// </summary>
        public string DiskTxt
        {
            get
            {
                return _diskTxt;
            }
            set
            {
                if (string.Equals(_diskTxt, value, StringComparison.Ordinal)) return;
                _diskTxt = value;
                OnPropertyChanged("DiskTxt");
            }
        }
        private string _diskTxt;

        public string DiskTooltip
        {
            get
            {
                return _diskTooltip;
            }
            set
            {
                if (string.Equals(_diskTooltip, value, StringComparison.Ordinal)) return;
                _diskTooltip = value;
                OnPropertyChanged("DiskTooltip");
            }
        }
        private string _diskTooltip;

        /// <summary>
        /// Derived as DiskUsed plus DiskAvailable in OnStatusEvent.
        /// </summary>
        public int DiskTotal
        {
            get
            {
                return _diskTotal;
            }
            set
            {
                if (_diskTotal == value) return;
                _diskTotal = value;
                OnPropertyChanged("DiskTotal");
            }
        }
        private int _diskTotal = new int();

        public int DiskUsed
        {
            get
            {
                return _diskUsed;
            }
            set
            {
                if (_diskUsed == value) return;
                _diskUsed = value;
                OnPropertyChanged("DiskUsed");
            }
        }
        private int _diskUsed = new int();

        public int DiskAvailable
        {
            get
            {
                return _diskAvailable;
            }
            set
            {
                if (_diskAvailable == value) return;
                _diskAvailable = value;
                OnPropertyChanged("DiskAvailable");
            }
        }
        private int _diskAvailable = new int();
        #endregion

        #region Storage
        /// <summary>
        /// Short USB text; holds Resource.PresentNot instead of a number when the storage part
        /// reports no USB device.
        /// </summary>
        public string UsbTxt
        {
            get
            {
                return _usbTxt;
            }
            set
            {
                if (string.Equals(_usbTxt, value, StringComparison.Ordinal)) return;
                _usbTxt = value;
                OnPropertyChanged("UsbTxt");
            }
        }
        private string _usbTxt;

        /// <summary>
        /// Either the used/available/total line or Resource.PresentNot, matching UsbTxt.
        /// </summary>
        public string UsbTooltip
        {
            get
            {
                return _usbTooltip;
            }
            set
            {
                if (string.Equals(_usbTooltip, value, StringComparison.Ordinal)) return;
                _usbTooltip = value;
                OnPropertyChanged("UsbTooltip");
            }
        }
        private string _usbTooltip;

        /// <summary>
        /// Copied directly from the storage part of the event rather than summed, unlike the CPU,
        /// memory and disk totals.
        /// </summary>
        public int UsbTotal
        {
            get
            {
                return _usbTotal;
            }
            set
            {
                if (_usbTotal == value) return;
                _usbTotal = value;
                OnPropertyChanged("UsbTotal");
            }
        }
        private int _usbTotal = new int();

        /// <summary>
        /// Reset to zero whenever the storage part reports no USB device.
        /// </summary>
        public int UsbUsed
        {
            get
            {
                return _usbUsed;
            }
            set
            {
                if (_usbUsed == value) return;
                _usbUsed = value;
                OnPropertyChanged("UsbUsed");
            }
        }
        private int _usbUsed = new int();

        public int UsbAvailable
        {
            get
            {
                return _usbAvailable;
            }
            set
            {
                if (_usbAvailable == value) return;
                _usbAvailable = value;
                OnPropertyChanged("UsbAvailable");
            }
        }
        private int _usbAvailable = new int();

        /// <summary>
        /// Short SD text; holds Resource.PresentNot when the storage part reports no SD card.
        /// </summary>
        public string SdTxt
        {
            get
            {
                return _sdTxt;
            }
            set
            {
                if (string.Equals(_sdTxt, value, StringComparison.Ordinal)) return;
                _sdTxt = value;
                OnPropertyChanged("SdTxt");
            }
        }
        private string _sdTxt;

        public string SdTooltip
        {
            get
            {
                return _sdTooltip;
            }
            set
            {
                if (string.Equals(_sdTooltip, value, StringComparison.Ordinal)) return;
                _sdTooltip = value;
                OnPropertyChanged("SdTooltip");
            }
        }
        private string _sdTooltip;

        /// <summary>
        /// Copied directly from the storage part of the event, not summed from used and available.
        /// </summary>
        public int SdTotal
        {
            get
            {
                return _sdTotal;
            }
            set
            {
                if (_sdTotal == value) return;
                _sdTotal = value;
                OnPropertyChanged("SdTotal");
            }
        }
        private int _sdTotal = new int();

        public int SdUsed
        {
            get
            {
                return _sdUsed;
            }
            set
            {
                if (_sdUsed == value) return;
                _sdUsed = value;
                OnPropertyChanged("SdUsed");
            }
        }
        private int _sdUsed = new int();

        public int SdAvailable
        {
            get
            {
                return _sdAvailable;
            }
            set
            {
                if (_sdAvailable == value) return;
                _sdAvailable = value;
                OnPropertyChanged("SdAvailable");
            }
        }
        private int _sdAvailable = new int();

        /// <summary>
        /// Section titles read from Resource on every get; they never raise change notifications,
        /// so a binding picks up a new value only when it reads again.
        /// </summary>
        public string CpuTitle
        {
            get
            {
                return Resource.CpuTitle;
            }
        }

        public string MemoryTitle
        {
            get
            {
                return Resource.MemoryTitle;
            }
        }

        public string DiskTitle
        {
            get
            {
                return Resource.DiskTitle;
            }
        }

        public string UsbTitle
        {
            get
            {
                return Resource.UsbTitle;
            }
        }

        public string SdTitle
        {
            get
            {
                return Resource.SdTitle;
            }
        }

        /// <summary>
        /// Label used in front of the CPU available number in the clipboard text; it already
        /// contains its unit symbol.
        /// </summary>
        public string CpuAvailableTxt
        {
            get
            {
                return cpuAvailableTxt;
            }
            set
            {
                if (string.Equals(cpuAvailableTxt, value, StringComparison.Ordinal)) return;
                cpuAvailableTxt = value;
                OnPropertyChanged("CpuAvailableTxt");
            }
        }
        /// <summary>
        /// Field initializers run at construction before the base constructor, so this label is
        /// fixed then and changes afterwards only through the setter.
        /// </summary>
        private string cpuAvailableTxt = $"{(string)Resource.CpuAvailable}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngPer", true)}";

        public string CpuUsedTxt
        {
            get
            {
                return cpuUsedTxt;
            }
            set
            {
                if (string.Equals(cpuUsedTxt, value, StringComparison.Ordinal)) return;
                cpuUsedTxt = value;
                OnPropertyChanged("CpuUsedTxt");
            }
        }
        private string cpuUsedTxt = $"{(string)Resource.CpuUsed}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngPer", true)}";

        /// <summary>
        /// Label for the memory total line of the clipboard text, ending in the data unit symbol.
        /// </summary>
        public string MemoryTotalTxt
        {
            get
            {
                return memoryTotalTxt;
            }
            set
            {
                if (string.Equals(memoryTotalTxt, value, StringComparison.Ordinal)) return;
                memoryTotalTxt = value;
                OnPropertyChanged("MemoryTotalTxt");
            }
        }
        /// <summary>
        /// Built once from the memory total resource string and the data unit symbol requested with
        /// the true flag.
        /// </summary>
        private string memoryTotalTxt = $"{(string)Resource.MemoryTotal}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        public string MemoryUsedTxt
        {
            get
            {
                return memoryUsedTxt;
            }
            set
            {
                if (string.Equals(memoryUsedTxt, value, StringComparison.Ordinal)) return;
                memoryUsedTxt = value;
                OnPropertyChanged("MemoryUsedTxt");
            }
        }
        private string memoryUsedTxt = $"{(string)Resource.MemoryUsed}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        public string MemoryAvailableTxt
        {
            get
            {
                return memoryAvailableTxt;
            }
            set
            {
                if (string.Equals(memoryAvailableTxt, value, StringComparison.Ordinal)) return;
                memoryAvailableTxt = value;
                OnPropertyChanged("MemoryAvailableTxt");
            }
        }
        private string memoryAvailableTxt = $"{(string)Resource.MemoryAvailable}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        public string DiskTotalTxt
        {
            get
            {
                return diskTotalTxt;
            }
            set
            {
                if (string.Equals(diskTotalTxt, value, StringComparison.Ordinal)) return;
                diskTotalTxt = value;
                OnPropertyChanged("DiskTotalTxt");
            }
        }
        private string diskTotalTxt = $"{(string)Resource.DiskTotal}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        public string DiskUsedTxt
        {
            get
            {
                return diskUsedTxt;
            }
            set
            {
                if (string.Equals(diskUsedTxt, value, StringComparison.Ordinal)) return;
                diskUsedTxt = value;
                OnPropertyChanged("DiskUsedTxt");
            }
        }
        private string diskUsedTxt = $"{(string)Resource.DiskUsed}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        public string DiskAvailableTxt
        {
            get
            {
                return diskAvailableTxt;
            }
            set
            {
                if (string.Equals(diskAvailableTxt, value, StringComparison.Ordinal)) return;
                diskAvailableTxt = value;
                OnPropertyChanged("DiskAvailableTxt");
            }
        }
        private string diskAvailableTxt = $"{(string)Resource.DiskAvailable}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        /// <summary>
        /// Label for the USB total line in the clipboard text.
        /// </summary>
        public string UsbTotalTxt
        {
            get
            {
                return usbTotalTxt;
            }
            set
            {
                if (string.Equals(usbTotalTxt, value, StringComparison.Ordinal)) return;
                usbTotalTxt = value;
                OnPropertyChanged("UsbTotalTxt");
            }
        }
        /// <summary>
        /// Composed from the DiskTotal resource string plus the data unit symbol.
        /// </summary>
        private string usbTotalTxt = $"{(string)Resource.DiskTotal}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        public string UsbUsedTxt
        {
            get
            {
                return usbUsedTxt;
            }
            set
            {
                if (string.Equals(usbUsedTxt, value, StringComparison.Ordinal)) return;
                usbUsedTxt = value;
                OnPropertyChanged("UsbUsedTxt");
            }
        }
        private string usbUsedTxt = $"{(string)Resource.DiskUsed}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        /// <summary>
        /// Label for the SD available line in the clipboard text.
        /// </summary>
        public string SdAvailableTxt
        {
            get
            {
                return sdAvailableTxt;
            }
            set
            {
                if (string.Equals(sdAvailableTxt, value, StringComparison.Ordinal)) return;
                sdAvailableTxt = value;
                OnPropertyChanged("SdAvailableTxt");
            }
        }
        private string sdAvailableTxt = $"{(string)Resource.DiskAvailable}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        public string SdTotalTxt
        {
            get
            {
                return sdTotalTxt;
            }
            set
            {
                if (string.Equals(sdTotalTxt, value, StringComparison.Ordinal)) return;
                sdTotalTxt = value;
                OnPropertyChanged("SdTotalTxt");
            }
        }
        private string sdTotalTxt = $"{(string)Resource.DiskTotal}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        public string SdUsedTxt
        {
            get
            {
                return sdUsedTxt;
            }
            set
            {
                if (string.Equals(sdUsedTxt, value, StringComparison.Ordinal)) return;
                sdUsedTxt = value;
                OnPropertyChanged("SdUsedTxt");
            }
        }
        private string sdUsedTxt = $"{(string)Resource.DiskUsed}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        public string UsbAvailableTxt
        {
            get
            {
                return usbAvailableTxt;
            }
            set
            {
                if (string.Equals(usbAvailableTxt, value, StringComparison.Ordinal)) return;
                usbAvailableTxt = value;
                OnPropertyChanged("UsbAvailableTxt");
            }
        }
        private string usbAvailableTxt = $"{(string)Resource.DiskAvailable}{FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngDatMb", true)}";

        /// <summary>
        /// Database size copied from the system part of the status event; DbSizeTxt shows it
        /// followed by " MB".
        /// </summary>
        public int DbSize
        {
        get
        {
            return dbSize;
        }
        set
        {
            if (dbSize == value)
            return;
            dbSize = value;
            OnPropertyChanged("DbSize");
        }
        }
        private int dbSize = new int();

        /// <summary>
        /// Short database size text, e.g. DbSize 500 gives "500 MB".
        /// </summary>
        public string DbSizeTxt
        {
        get
        {
            return dbSizeTxt;
        }
        set
        {
            if (string.Equals(dbSizeTxt , value , StringComparison.Ordinal))
            return;
            dbSizeTxt = value;
            OnPropertyChanged("DbSizeTxt");
        }
        }
        private string dbSizeTxt;

        /// <summary>
        /// Used, available and total for the database, where available is derived from a fixed
        /// total of 1800.
        /// </summary>
        public string DbSizeTooltip
        {
        get
        {
            return dbSizeTooltip;
        }
        set
        {
            if (string.Equals(dbSizeTooltip , value , StringComparison.Ordinal))
            return;
            dbSizeTooltip = value;
            OnPropertyChanged("DbSizeTooltip");
        }
        }
        private string dbSizeTooltip;

        /// <summary>
        /// Raw creation time as sent in the event; OnStatusEvent treats it as seconds since
        /// 1970-01-01 UTC.
        /// </summary>
        public int DbCreationDate
        {
        get
        {
            return dbCreationDate;
        }
        set
        {
            if (dbCreationDate == value)
            return;
            dbCreationDate = value;
            OnPropertyChanged("DbCreationDate");
        }
        }
        private int dbCreationDate = new int();

        /// <summary>
        /// Local date and time of the creation, or "---" when DbCreationDate is zero or negative.
        /// </summary>
        public string DbCreationDateTxt
        {
        get
        {
            return dbCreationDateTxt;
        }
        set
        {
            if (string.Equals(dbCreationDateTxt , value , StringComparison.Ordinal))
            return;
            dbCreationDateTxt = value;
            OnPropertyChanged("DbCreationDateTxt");
        }
        }
        private string dbCreationDateTxt;

        /// <summary>
        /// Raw time of the first database sample, converted the same way as the creation time.
        /// </summary>
        public int DbFirstSample
        {
        get
        {
            return dbFirstSample;
        }
        set
        {
            if (dbFirstSample == value)
            return;
            dbFirstSample = value;
            OnPropertyChanged("DbFirstSample");
        }
        }
        private int dbFirstSample = new int();

        /// <summary>
        /// Formatted first-sample time, or "---" when no positive value was received.
        /// </summary>
        public string DbFirstSampleTxt
        {
        get
        {
            return dbFirstSampleTxt;
        }
        set
        {
            if (string.Equals(dbFirstSampleTxt , value , StringComparison.Ordinal))
            return;
            dbFirstSampleTxt = value;
            OnPropertyChanged("DbFirstSampleTxt");
        }
        }
        private string dbFirstSampleTxt;

        /// <summary>
        /// Raw time of the last database sample, converted the same way as the creation time.
        /// </summary>
        public int DbLastSample
        {
        get
        {
            return dbLastSample;
        }
        set
        {
            if (dbLastSample == value)
            return;
            dbLastSample = value;
            OnPropertyChanged("DbLastSample");
        }
        }
        private int dbLastSample = new int();

        /// <summary>
        /// Formatted last-sample time, or "---" when no positive value was received.
        /// </summary>
        public string DbLastSampleTxt
        {
        get
        {
            return dbLastSampleTxt;
        }
        set
        {
            if (string.Equals(dbLastSampleTxt , value , StringComparison.Ordinal))
            return;
            dbLastSampleTxt = value;
            OnPropertyChanged("DbLastSampleTxt");
        }
        }
        private string dbLastSampleTxt;

        /// <summary>
        /// Adds the given seconds to midnight of 1970-01-01 UTC and converts the result to the
        /// machine's local time zone, e.g. 86400 gives 1970-01-02 00:00 UTC shown in local time;
        /// fractional seconds are accepted because the argument is a double.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(double unixTimeStamp)
        {
            // Unix timestamp is seconds past epoch
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dateTime = dateTime.AddSeconds(unixTimeStamp).ToLocalTime();
            return dateTime;
        }

        #endregion

        /// <summary>
        /// Applies one status snapshot: the system block and the storage block are independent, so
        /// an event can update either, both or neither, and the settings state is set at the end in
        /// every case.
        /// </summary>
        protected override void OnStatusEvent(CtrlData d)
        {
            // Everything in this block, including the database figures and the device presence
            // check, runs only when the system part of the event carries data.
            if (d.System.DataReceived)
            {
                // Icons
                ProgressBarVisibility = Visibility.Visible;

                // System
                CpuAvailable = d.System.CpuAvailable;
                CpuUsed = d.System.CpuUsed;
                // The total is derived rather than reported, e.g. used 30 and available 70 give a
                // total of 100 shown in the tooltip.
                CpuTotal = CpuAvailable + CpuUsed;
                CpuTxt = $"{CpuUsed} {_uPer}";
                // Tooltip uses no spaces between number and unit, while the short text puts a
                // space before the unit.
                CpuTooltip = $"{_used} = {CpuUsed}{_uPer} {_available} = {CpuAvailable}{_uPer} {_total} = {CpuTotal}{_uPer}";

                MemoryUsed = d.System.MemUsed;
                MemoryAvailable = d.System.MemAvailable;
                // Same summing rule as CPU, e.g. used 1200 and available 800 give a total of 2000
                // in the data unit.
                MemoryTotal = MemoryUsed + MemoryAvailable;
                MemoryTxt = $"{MemoryUsed} {_uMb}";
                MemoryTooltip = $"{_used} = {MemoryUsed}{_uMb} {_available} = {MemoryAvailable}{_uMb} {_total} = {MemoryTotal}{_uMb}";

                DiskUsed = d.System.DiskUsed;
                DiskAvailable = d.System.DiskAvailable;
                DiskTotal = DiskUsed + DiskAvailable;
                DiskTxt = $"{DiskUsed} {_uMb}";
                DiskTooltip = $"{_used} = {DiskUsed}{_uMb} {_available} = {DiskAvailable}{_uMb} {_total} = {DiskTotal}{_uMb}";

                // The four database values are stored first so the text and date conversions below
                // read them back through the properties.
                DbSize = d.System.DbSize;
                DbCreationDate = d.System.DbCreationDate;
                DbFirstSample = d.System.DbFirstSample;
                DbLastSample = d.System.DbLastSample;

                DbSizeTxt = DbSize.ToString() + " MB";
                // Available database space is computed against the fixed 1800, e.g. DbSize 500
                // gives 1300 available; a DbSize above 1800 yields a negative figure.
                int DbSizeAvailable = 1800 - DbSize;
                DbSizeTooltip = $"{_used} = {DbSize}{_uMb} {_available} = {DbSizeAvailable}{_uMb} {_total} = {1800}{_uMb}";

                // The placeholder is written first and replaced only for a positive timestamp, so
                // zero or a negative value always shows "---"; the date text follows the current
                // culture's default format.
                DbCreationDateTxt = "---";
                if (DbCreationDate > 0)
                {
                    DateTime dt = UnixTimeStampToDateTime(DbCreationDate);
                    DbCreationDateTxt = dt.ToString();
                }

                DbFirstSampleTxt = "---";
                if (DbFirstSample > 0)
                {
                    DateTime dt = UnixTimeStampToDateTime(DbFirstSample);
                    DbFirstSampleTxt = dt.ToString();
                }

                DbLastSampleTxt = "---";
                if (DbLastSample > 0)
                {
                    DateTime dt = UnixTimeStampToDateTime(DbLastSample);
                    DbLastSampleTxt = dt.ToString();
                }

                // Если сторейдж включился/выключился, вновь запускаем обновление его состояния
                if (d.Storage.Usb != d.System.Usb ||
                    d.Storage.Sd != d.System.Sd)
                {
                    SendGetStorageSpaceCommand();
                }
            }
            // Storage
            if (d.Storage.DataReceived)
            {
                // Icons
                ProgressBarStorageVisibility = Visibility.Visible;
                // When no USB device is reported, the numbers are zeroed and both texts show
                // Resource.PresentNot, so figures from a removed device do not stay on screen.
                if (d.Storage.Usb)
                {
                    UsbUsed = d.Storage.UsbUsed;
                    UsbAvailable = d.Storage.UsbAvailable;
                    UsbTotal = d.Storage.UsbTotal;
                    UsbTxt = $"{UsbUsed} {_uMb}";
                    UsbTooltip = $"{_used} = {UsbUsed}{_uMb} {_available} = {UsbAvailable}{_uMb} {_total} = {UsbTotal}{_uMb}";
                }
                else
                {
                    UsbUsed = 0;
                    UsbAvailable = 0;
                    UsbTotal = 0;
                    UsbTxt = Resource.PresentNot;
                    UsbTooltip = Resource.PresentNot;
                }

                // Same presence rule as USB, applied to the SD card fields.
                if (d.Storage.Sd)
                {
                    SdUsed = d.Storage.SdUsed;
                    SdAvailable = d.Storage.SdAvailable;
                    SdTotal = d.Storage.SdTotal;
                    SdTxt = $"{SdUsed} {_uMb}";
                    SdTooltip = $"{_used} = {SdUsed}{_uMb} {_available} = {SdAvailable}{_uMb} {_total} = {SdTotal}{_uMb}";
                }
                else
                {
                    SdUsed = 0;
                    SdAvailable = 0;
                    SdTotal = 0;
                    SdTxt = Resource.PresentNot;
                    SdTooltip = Resource.PresentNot;
                }
            }
            // The error text follows only the system part of the event. A storage-only update leaves
            // it shown if no system data has arrived yet.
            EnableSettings(!d.System.DataReceived);
        }

        /// <summary>
        /// Builds the clipboard text as a header from Separator and Title followed by one "label:
        /// number" line per CPU, memory, disk, USB and SD value; the labels already end in their
        /// unit symbol, so the numbers are written bare.
        /// </summary>
        protected override string OnGetClipBoardTxt()
        {
            // Values are read from the current properties, so after OnInitData or for an absent
            // device the lines show zero.
            var result = Separator + Title + Environment.NewLine + Separator +
                            $"{CpuAvailableTxt}: {CpuAvailable}" + Environment.NewLine +
                            $"{CpuUsedTxt}: {CpuUsed}" + Environment.NewLine +
                            $"{MemoryTotalTxt}: {MemoryTotal}" + Environment.NewLine +
                            $"{MemoryUsedTxt}: {MemoryUsed}" + Environment.NewLine +
                            $"{MemoryAvailableTxt}: {MemoryAvailable}" + Environment.NewLine +
                            $"{DiskTotalTxt}: {DiskTotal}" + Environment.NewLine +
                            $"{DiskUsedTxt}: {DiskUsed}" + Environment.NewLine +
                            $"{DiskAvailableTxt}: {DiskAvailable}" + Environment.NewLine +
                            $"{UsbTotalTxt}: {UsbTotal}" + Environment.NewLine +
                            $"{UsbUsedTxt}: {UsbUsed}" + Environment.NewLine +
                            $"{UsbAvailableTxt}: {UsbAvailable}" + Environment.NewLine +
                            $"{SdTotalTxt}: {SdTotal}" + Environment.NewLine +
                            $"{SdUsedTxt}: {SdUsed}" + Environment.NewLine +
                            $"{SdAvailableTxt}: {SdAvailable}" + Environment.NewLine;
            return result;
        }
    }
}
