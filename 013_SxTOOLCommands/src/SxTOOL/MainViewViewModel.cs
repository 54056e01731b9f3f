#region Using Directives

using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Threading;

using SxTOOL.Commands;

using FENTATIA.Localization.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

#endregion Using Directives

namespace SxTOOL
{
    public partial class MainViewViewModel : BaseViewModel
    {
        private MainWindowLoaded o;
        private MainWindowClosing p;
        private OpenRecentFileCommand q;
        private CustomizableCommand s;
        private CustomizableCommand u;
        private CustomizableCommand v;
        private CustomizableCommand w;
        private CustomizableCommand x;
        private CustomizableCommand y;
        private CustomizableCommand z;
        private CustomizableCommand aa;
        private CustomizableCommand ab;
        private CustomizableCommand ac;
        private CustomizableCommand ad;
        private CustomizableCommand ae;
        private CustomizableCommand af;
        private CustomizableCommand ag;
        private CustomizableCommand ah;
        private CustomizableCommand ai;
        private CustomizableCommand aj;
        private CustomizableCommand ak;
        private CustomizableCommand al;
        private CustomizableCommand am;
        private CustomizableCommand an;
        private CustomizableCommand ao;
        private CustomizableCommand ap;
        private CustomizableCommand aq;
        private CustomizableCommand ar;
        private CustomizableCommand at;
        private CustomizableCommand au;
        private CustomizableCommand av;
        private CustomizableCommand aw;
        private CustomizableCommand ax;
        private CustomizableCommand ay;
        private CustomizableCommand az;
        private CustomizableCommand ba;
        private CustomizableCommand bb;
        private CustomizableCommand bc;
        private CustomizableCommand bd;
        private CustomizableCommand be;
        private CustomizableCommand bf;
        private CustomizableCommand bg;
        private CustomizableCommand bh;
        private CustomizableCommand bi;
        private CustomizableCommand bj;
        private CustomizableCommand bk;
        private CustomizableCommand bl;
        private CustomizableCommand bm;
        private CustomizableCommand bn;
        private CustomizableCommand bo;
        private CustomizableCommand bp;
        private CustomizableCommand bq;
        private CustomizableCommand br;
        private CustomizableCommand bs;
        private CustomizableCommand bt;
        private CustomizableCommand bu;
        private CustomizableCommand bv;
        private CustomizableCommand bw;
        private CustomizableCommand bx;
        private CustomizableCommand bz;
        private CustomizableCommand ca;
        private CustomizableCommand cb;
        private CustomizableCommand cc;
        private CustomizableCommand cd;
        private CustomizableCommand ce;
        private CustomizableCommand cf;
        private CustomizableCommand cg;
        private CustomizableCommand ch;
        private CustomizableCommand ci;
        private CustomizableCommand cj;
        private CustomizableCommand ck;
        private CustomizableCommand cl;
        private CustomizableCommand cm;
        private CustomizableCommand cn;
        private CustomizableCommand co;
        private CustomizableCommand cp;
        private CustomizableCommand cq;
        private CustomizableCommand cr;
        private CustomizableCommand cs;
        private CustomizableCommand ct;
        private CustomizableCommand cu;
        private CustomizableCommand cv;
        private CustomizableCommand cw;
        private CustomizableCommand cx;
        private CustomizableCommand cy;
        private CustomizableCommand cz;
        private CustomizableCommand da;
        private CustomizableCommand db;
        private CustomizableCommand dc;
        private CustomizableCommand dd;
        private CustomizableCommand de;
        private CustomizableCommand df;
        private CustomizableCommand dg;
        private CustomizableCommand dh;
        private CustomizableCommand di;
        private CustomizableCommand dj;
        private CustomizableCommand dk;
        private CustomizableCommand dl;
        private CustomizableCommand dm;
        private CustomizableCommand dn;
        private CustomizableCommand dp;
        private CustomizableCommand dq;
        private CustomizableCommand dr;
        private CustomizableCommand ds;
        private CustomizableCommand dt;
        private CustomizableCommand du;
        private CustomizableCommand dv;
        private CustomizableCommand dw;
        private CustomizableCommand dx;
        private CustomizableCommand dy;
        private CustomizableCommand dz;
        private CustomizableCommand eb;
        private CustomizableCommand ec;
        private CustomizableCommand ed;
        private CustomizableCommand ee;
        private CustomizableCommand ef;
        private CustomizableCommand eg;
        private CustomizableCommand eh;
        private CustomizableCommand ei;
        private CustomizableCommand ej;
        private CustomizableCommand ek;
        private CustomizableCommand el;
        private CustomizableCommand em;
        private CustomizableCommand en;
        private CustomizableCommand eo;
        private CustomizableCommand ep;
        private CustomizableCommand eq;
        private CustomizableCommand er;
        private CustomizableCommand es;
        private CustomizableCommand et;
        private CustomizableCommand eu;
        private CustomizableCommand ev;
        private CustomizableCommand ew;
        private CustomizableCommand ex;
        private CustomizableCommand ey;
        private CustomizableCommand ez;
        private CustomizableCommand fa;
        private CustomizableCommand fb;
        private CustomizableCommand fc;
        private CustomizableCommand fd;
        private CustomizableCommand fe;
        private CustomizableCommand ff;
        private CustomizableCommand fg;
        private CustomizableCommand fh;
        private CustomizableCommand fi;
        private CustomizableCommand fj;
        private CustomizableCommand fk;
        private CustomizableCommand fl;
        private CustomizableCommand fm;
        private CustomizableCommand fn;
        private CustomizableCommand fo;
        private CustomizableCommand fp;
        private CustomizableCommand fq;
        private CustomizableCommand fr;
        private CustomizableCommand fs;
        private CustomizableCommand ft;
        private CustomizableCommand fu;
        private CustomizableCommand fv;
        private CustomizableCommand fw;
        private CustomizableCommand fx;
        private CustomizableCommand fy;
        private CustomizableCommand fz;
        private CustomizableCommand ga;
        private CustomizableCommand gb;
        private CustomizableCommand gc;
        private CustomizableCommand gd;
        private CustomizableCommand ge;
        private CustomizableCommand gf;
        private CustomizableCommand gg;
        private CustomizableCommand gh;
        private CustomizableCommand gi;
        private CustomizableCommand gj;
        private CustomizableCommand gk;
        private CustomizableCommand gl;
        private CustomizableCommand gm;
        private CustomizableCommand gn;
        private CustomizableCommand go;
        private CustomizableCommand gp;
        private CustomizableCommand gq;
        private CustomizableCommand gr;
        /// <summary>
        /// Recent-file entries shown by the main window. An AsyncObservableCollection is used, so
        /// additions raise collection notifications for bound views.
        /// </summary>
        private AsyncObservableCollection<RecentItem> gs;
        private bool gt;
        private bool gu;
        private bool gv;
        private bool gw;
        private bool gx;
        private bool gy;
        private bool gz;
        private bool ha;
        private bool hb;
        private bool hc;
        private bool hd;
        private bool he;
        private bool hf;
        private bool hg;
        private bool hh;
        private bool hi;
        private bool hj;
        private bool hk;
        private bool hl;
        private bool hm;
        private bool hn;
        private ILocalizationKey ho;
        private MainViewViewModel.Localization hp;
        private RecentItem hq;
        private Stream hr;
        private string hs;
        private string ht;
        private string hu;
        private string hv;
        private string hw;
        private string hx;
        private string hy;
        private string hz;
        private string ia;
        private string ib;
        private string ic;
        private string id;
        private string ie;
        private string ig;
        private string ih;
        private string ii;
        private string ij;
        private string ik;
        private Visibility il;
        private bool im;
        private Visibility io;
        private Visibility ip;
        private Visibility iq;
        private Visibility ir;
        private Visibility it;
        private Visibility iu;
        private bool iv;
        private bool iw;
        /// <summary>
        /// Counter used by the main view's timer logic. It is kept separate from the flag and text
        /// fields that back bindable properties.
        /// </summary>
        private int timerCounter;
        /// <summary>
        /// The int fields from here to _eventInstallationCommunicationChanged each hold a value
        /// tied to one of the event subscriptions they are named after.
        /// </summary>
        private int _configurationEventObserverId;
        private int _eventServiceControllerStatusInfoEventModelId;
        private int _eventServiceControllerConnectionStatusEventModelId;
        private int _eventServiceConfiguredNetworksRepositoryEventModelId;
        private int _eventServiceDevicesImportModBusId;
        private int _eventServiceWizardSettingsChanged;
        private int _eventServiceCheckUpdate;
        private int _eventInstallationCommunicationChanged;
        private int _hourDots;
        /// <summary>
        /// Public field rather than a notifying property, so changing it raises no PropertyChanged
        /// and bound controls do not refresh from it.
        /// </summary>
        public bool _AskDlgConfigDuringBackup;
        /// <summary>
        /// Internal field with no change notification, read and written directly by other code in
        /// the assembly.
        /// </summary>
        internal bool IsWindowsPasswordErrorShow;
        /// <summary>
        /// Window state and the four metrics below hold the main window's placement values. They
        /// are plain fields, not raised through OnPropertyChanged.
        /// </summary>
        private WindowState ix;
        private double iy;
        private double iz;
        private double ja;
        private double jb;

        /// <summary>
        /// Keeps the open installation's document in step with the two edit fields bound to this
        /// view model. The base call comes first, so PropertyChanged listeners run before the
        /// document is written.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // The name check is an ordinal string compare. Renaming the ProjectNameEditValue
            // property without updating this literal silently stops the copy into the document,
            // and nothing fails.
            if (propertyName == "ProjectNameEditValue") {
                // The document takes the value as typed, including null or an empty string. No
                // trimming or validation happens here.
                CurrInstallation.Document.CurrentProjectName = ProjectNameEditValue;
                // Every project-name change marks the configuration as changed and needing a
                // recompile. This happens even when the new value equals the old one, as long as
                // the base raised the notification.
                ConfigurationModel.SetIsChanged(true);
                CurrInstallation.IsNecessaryCompiling = true;
                // Returns early because each property name matches at most one branch.
                return;
            }

            // Unlike the project name, a password edit only updates the document. It neither marks
            // the configuration as changed nor sets IsNecessaryCompiling. Adding either flag here
            // would make every password keystroke dirty the project.
            if (propertyName == "ControllerPasswordEditValue") {
                CurrInstallation.Document.CurrentControllerPassword = ControllerPasswordEditValue;
                return;
            }
        }

        #region Events

        /// <summary>
        /// Handle the current Installation changed property
        /// </summary>
        private void OnCurrInstallationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs the refresh on the application's UI dispatcher at Normal priority. The
            // command refreshes below touch state that is bound to the UI.
            Application.Current.InvokeIfNotNullAndRequired(new Action(delegate
            {
                // Handle LiveData property changed
                if (e.PropertyName.Equals(nameof(CurrInstallation.IsLiveDataEnabled)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsTaskInProgress)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsMailAlreadyAdded)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsSmsAlreadyAdded)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsDatabaseAlreadyAdded)))
                {
                    // These four refreshes recompute the enabled state of the Fx, SubMaster,
                    // Location and Module commands. The same four are raised in
                    // OnContextPropertyChanged, so keep the two lists in step when adding a
                    // command.
                    RaiseExecuteFx();
                    RaiseExecuteSubMaster();
                    RaiseExecuteLocation();
                    RaiseExecuteModule();
                }

                // Handle Update Controller property changed
                if (e.PropertyName.Equals(nameof(CurrInstallation.IsControllerBusy)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsTaskInProgress)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsLiveDataEnabled)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.WirelessDownload)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.WiredDownload)))
                {
                    // The two property groups overlap. IsTaskInProgress and IsLiveDataEnabled
                    // appear in both, and the checks are separate ifs rather than else-if. A
                    // change to either of those properties therefore refreshes both the four
                    // command groups above and the controller connection and generic commands
                    // here. A change to IsControllerBusy, WirelessDownload or WiredDownload
                    // refreshes only this second set.
                    RaisePropertyChangedConnectionToController();
                    RaisePropertyChangedGenericsCommand();
                }

                // Only the web-server command depends on IsWebServerEnabled, so its refresh is
                // kept apart from the broader groups.
                if (e.PropertyName.Equals(nameof(CurrInstallation.IsWebServerEnabled)))
                {
                    RaiseExecuteWebServer();
                }

                // Matches the notification name GetRemindUpdateUwpTool as raised by the
                // installation. Only the update-reminder visibility is recomputed for it.
                if (e.PropertyName.Equals(nameof(CurrInstallation.GetRemindUpdateUwpTool)))
                {
                    RaiseVisibilityUpdateUwpTool();
                }
            }), DispatcherPriority.Normal);
        }

        /// <summary>
        /// Handle the current Installation context changed property
        /// </summary>
        private void OnContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The refresh is queued at Normal priority on Dispatcher.CurrentDispatcher.
            WPFControlThreadingExtensions.InvokeIfRequired(System.Windows.Threading.Dispatcher.CurrentDispatcher, new Action(delegate
            {
                // The context raises "LastSelectedLocation" when another location is selected.
                if (e.PropertyName.Equals(nameof(Context.LastSelectedLocation)))
                {
                    // Update Buttons
                    RaiseExecuteFx();
                    // A new selected location can change which of these commands may run, so all
                    // four are re-evaluated together, in the same order as for live-data changes.
                    RaiseExecuteSubMaster();
                    RaiseExecuteLocation();
                    RaiseExecuteModule();
                }
            }), DispatcherPriority.Normal);
        }

        #endregion Events

    }

}
