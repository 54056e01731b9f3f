/*
 * Presents controller system status for binding: CPU, memory and disk figures, three load indexes
 * with their captions, the master board state in a MasterInfo child, and live and debug visibility
 * flags. Bind fetches the project's system function as an FnSystem and takes the index captions
 * from it. Reload later copies the current index values as text, and does nothing until Bind has
 * found that function. UpdateLiveEnable reads the live and debug switches, then pulls a controller
 * snapshot into the numeric properties and into Master.
 */
using System;
using System.Runtime.CompilerServices;
using FENTATIA.Assets;
using FENTATIA.Events;
using FENTATIA.Model;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Model.Project;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.DetailSystem
{
    public class DetailSystemViewModel : BaseViewModel
    {
        /// <summary>
        /// Set by Bind, and null until then or when the project's system function is not an
        /// FnSystem. Reload checks it before touching Status.
        /// </summary>
        private Model.Core.Functions.v2.FnSystem _Fn;

        private MainPanelViewModel _mpvm;

        MasterInfo _master;
        /// <summary>
        /// Integer figures copied unchanged from the controller snapshot's System group by
        /// UpdateLiveEnable; their units are whatever that group reports.
        /// </summary>
        int _cpuPercUser;
        int _cpuAvailable;
        int _memUsed;
        int _memAvailable;
        int _diskUsed;
        int _diskAvailable;
        /// <summary>
        /// Current load index values as text (filled by Reload), followed by their label-with-unit
        /// captions (filled by Bind).
        /// </summary>
        string _loadIndexA;
        string _loadIndexB;
        string _loadIndexC;
        string _loadIndexATxt;
        string _loadIndexBTxt;
        string _loadIndexCTxt;
        /// <summary>
        /// Each visibility is derived from its bool flag by UpdateLiveEnable, using Visible or
        /// Hidden.
        /// </summary>
        System.Windows.Visibility _visibilityDebug;
        bool _isDebugMode;
        System.Windows.Visibility _visibilityLive;
        bool _isLiveDataEnabled;

        /// <summary>
        /// Master must exist before UpdateLiveEnable runs, because that method ends by calling
        /// Master.UpdateContent and would throw on a null Master.
        /// </summary>
        public DetailSystemViewModel(MainPanelViewModel mpvm)
        {
            _mpvm = mpvm;

            Master = new MasterInfo();

            UpdateLiveEnable();
        }

        public MasterInfo Master
        {
            get { return _master; }
            set
            {
                // The static object.Equals handles null on either side, so replacing a null Master
                // with a new one still notifies.
                if (object.Equals(_master, value)) return;
                _master = value;
                OnPropertyChanged("Master");
            }
        }

        public void Bind(IFunction iFun)
        {
            // The as-cast yields null when the predefined function is of another type, and Bind
            // then returns before touching the captions.
            _Fn = FunHelper.GetAsPredefinedFunction(Project.SystemFunction) as Model.Core.Functions.v2.FnSystem;
            if (_Fn == null) return;

            // Captions are set only here, while Reload refreshes only the values. Bind must
            // therefore run before the view shows meaningful text for both.
            LoadIndexATxt = _Fn.Status.IndexShort1.GetLabelWithUnit();
            LoadIndexBTxt = _Fn.Status.IndexShort2.GetLabelWithUnit();
            LoadIndexCTxt = _Fn.Status.IndexShort3.GetLabelWithUnit();
        }

        public void Reload()
        {
            if (_Fn == null) return;

            // Formatting with InvariantCulture makes the text independent of the machine's
            // regional settings.
            LoadIndexA = _Fn.Status.IndexShort1.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            LoadIndexB = _Fn.Status.IndexShort2.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            LoadIndexC = _Fn.Status.IndexShort3.CurrentValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public int CpuPercUser
        {
            get { return _cpuPercUser; }
            set
            {
                if (_cpuPercUser == value) return;
                _cpuPercUser = value;
                OnPropertyChanged("CpuPercUser");
            }
        }

        public int CpuAvailable
        {
            get { return _cpuAvailable; }
            set
            {
                if (_cpuAvailable == value) return;
                _cpuAvailable = value;
                OnPropertyChanged("CpuAvailable");
            }
        }

        public int MemUsed
        {
            get { return _memUsed; }
            set
            {
                if (_memUsed == value) return;
                _memUsed = value;
                OnPropertyChanged("MemUsed");
            }
        }

        public int MemAvailable
        {
            get { return _memAvailable; }
            set
            {
                if (_memAvailable == value) return;
                _memAvailable = value;
                OnPropertyChanged("MemAvailable");
            }
        }

        public int DiskUsed
        {
            get { return _diskUsed; }
            set
            {
                if (_diskUsed == value) return;
                _diskUsed = value;
                OnPropertyChanged("DiskUsed");
            }
        }

        public int DiskAvailable
        {
            get { return _diskAvailable; }
            set
            {
                if (_diskAvailable == value) return;
                _diskAvailable = value;
                OnPropertyChanged("DiskAvailable");
            }
        }

        /// <summary>
        /// Compared ordinally, so a reformatted number such as 1.0 versus 1.00 counts as a change
        /// and notifies.
        /// </summary>
        public string LoadIndexA
        {
            get { return _loadIndexA; }
            set
            {
                if (string.Equals(_loadIndexA, value, StringComparison.Ordinal)) return;
                _loadIndexA = value;
                OnPropertyChanged("LoadIndexA");
            }
        }

        public string LoadIndexB
        {
            get { return _loadIndexB; }
            set
            {
                if (string.Equals(_loadIndexB, value, StringComparison.Ordinal)) return;
                _loadIndexB = value;
                OnPropertyChanged("LoadIndexB");
            }
        }

        public string LoadIndexC
        {
            get { return _loadIndexC; }
            set
            {
                if (string.Equals(_loadIndexC, value, StringComparison.Ordinal)) return;
                _loadIndexC = value;
                OnPropertyChanged("LoadIndexC");
            }
        }

        public string LoadIndexATxt
        {
            get { return _loadIndexATxt; }
            set
            {
                if (string.Equals(_loadIndexATxt, value, StringComparison.Ordinal)) return;
                _loadIndexATxt = value;
                OnPropertyChanged("LoadIndexATxt");
            }
        }

        public string LoadIndexBTxt
        {
            get { return _loadIndexBTxt; }
            set
            {
                if (string.Equals(_loadIndexBTxt, value, StringComparison.Ordinal)) return;
                _loadIndexBTxt = value;
                OnPropertyChanged("LoadIndexBTxt");
            }
        }

        public string LoadIndexCTxt
        {
            get { return _loadIndexCTxt; }
            set
            {
                if (string.Equals(_loadIndexCTxt, value, StringComparison.Ordinal)) return;
                _loadIndexCTxt = value;
                OnPropertyChanged("LoadIndexCTxt");
            }
        }

        public System.Windows.Visibility VisibilityDebug
        {
            get { return _visibilityDebug; }
            set
            {
                if (_visibilityDebug == value) return;
                _visibilityDebug = value;
                OnPropertyChanged("VisibilityDebug");
            }
        }

        public bool IsDebugMode
        {
            get { return _isDebugMode; }
            set
            {
                if (_isDebugMode == value) return;
                _isDebugMode = value;
                OnPropertyChanged("IsDebugMode");
            }
        }

        public System.Windows.Visibility VisibilityLive
        {
            get { return _visibilityLive; }
            set
            {
                if (_visibilityLive == value) return;
                _visibilityLive = value;
                OnPropertyChanged("VisibilityLive");
            }
        }

        public bool IsLiveDataEnabled
        {
            get { return _isLiveDataEnabled; }
            set
            {
                if (_isLiveDataEnabled == value) return;
                _isLiveDataEnabled = value;
                OnPropertyChanged("IsLiveDataEnabled");
            }
        }

        public void UpdateLiveEnable()
        {
            // The live switch is read first; VisibilityLive follows it on the next line.
            IsLiveDataEnabled = CtrlManager.LiveOn;
            // Hidden, unlike Collapsed, keeps the element's layout space, so the panel does not
            // reflow when live data toggles.
            VisibilityLive = VisibilityDebug = IsLiveDataEnabled ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

            // The debug flag comes from the workspace rather than the controller, so it is set
            // even when no controller data exists.
            IsDebugMode = WorkSpace.CmdDebugMode;
            VisibilityDebug = IsDebugMode ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

            //Master
            CtrlData ctrl = CtrlManager.GetCtrlData();
            // Without controller data, the figures and Master keep their previous values, while
            // the flags above have already been refreshed.
            if (ctrl == null) return;
            // The snapshot's CpuUsed feeds CpuPercUser.
            CpuPercUser = ctrl.System.CpuUsed;
            CpuAvailable = ctrl.System.CpuAvailable;

            MemUsed = ctrl.System.MemUsed;
            MemAvailable = ctrl.System.MemAvailable;

            DiskUsed = ctrl.System.DiskUsed;
            DiskAvailable = ctrl.System.DiskAvailable;

            // UpdateContent also returns early on a null master group, leaving Master's previous
            // values in place.
            Master.UpdateContent(ctrl.Master);
        }

        /// <summary>
        /// Shortcuts to shared singletons. Each access fetches the instance again instead of
        /// caching it.
        /// </summary>
        protected static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        private FENTATIA.Model.WorkSpace.WorkSpace WorkSpace => FENTATIA.Model.WorkSpace.WorkSpace.Instance;

        protected static FENTATIA.Model.Parameters.v2.OptionManager OptManager => FENTATIA.Model.Parameters.v2.OptionManager.Instance;

        protected static FENTATIA.Events.IEventService EvtService => FENTATIA.Events.FactoryEventService.GetEventService();

        /// <summary>
        /// The fully qualified type is needed because this property's name matches the CtrlManager
        /// class it returns.
        /// </summary>
        private static FENTATIA.Model.CtrlManager.ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;
    }
}
