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

#endregion Using Directives

namespace SxTOOL
{
    public partial class MainViewViewModel : BaseViewModel
    {
        private MainWindowLoaded _mainWindowLoadedCommand;
        private MainWindowClosing _mainWindowClosingCommand;
        private OpenRecentFileCommand _openRecentFileCommand;
        private CustomizableCommand _customizableCommand1;
        private CustomizableCommand _customizableCommand2;
        private CustomizableCommand _customizableCommand3;
        private CustomizableCommand _customizableCommand4;
        private CustomizableCommand _customizableCommand5;
        private CustomizableCommand _customizableCommand6;
        private CustomizableCommand _customizableCommand7;
        private CustomizableCommand _customizableCommand8;
        private CustomizableCommand _customizableCommand9;
        private CustomizableCommand _customizableCommand10;
        private CustomizableCommand _customizableCommand11;
        private CustomizableCommand _customizableCommand12;
        private CustomizableCommand _customizableCommand13;
        private CustomizableCommand _customizableCommand14;
        private CustomizableCommand _customizableCommand15;
        private CustomizableCommand _customizableCommand16;
        private CustomizableCommand _customizableCommand17;
        private CustomizableCommand _customizableCommand18;
        private CustomizableCommand _customizableCommand19;
        private CustomizableCommand _customizableCommand20;
        private CustomizableCommand _customizableCommand21;
        private CustomizableCommand _customizableCommand22;
        private CustomizableCommand _customizableCommand23;
        private CustomizableCommand _customizableCommand24;
        private CustomizableCommand _customizableCommand25;
        private CustomizableCommand _customizableCommand26;
        private CustomizableCommand _customizableCommand27;
        private CustomizableCommand _customizableCommand28;
        private CustomizableCommand _customizableCommand29;
        private CustomizableCommand _customizableCommand30;
        private CustomizableCommand _customizableCommand31;
        private CustomizableCommand _customizableCommand32;
        private CustomizableCommand _customizableCommand33;
        private CustomizableCommand _customizableCommand34;
        private CustomizableCommand _customizableCommand35;
        private CustomizableCommand _customizableCommand36;
        private CustomizableCommand _customizableCommand37;
        private CustomizableCommand _customizableCommand38;
        private CustomizableCommand _customizableCommand39;
        private CustomizableCommand _customizableCommand40;
        private CustomizableCommand _customizableCommand41;
        private CustomizableCommand _customizableCommand42;
        private CustomizableCommand _customizableCommand43;
        private CustomizableCommand _customizableCommand44;
        private CustomizableCommand _customizableCommand45;
        private CustomizableCommand _customizableCommand46;
        private CustomizableCommand _customizableCommand47;
        private CustomizableCommand _customizableCommand48;
        private CustomizableCommand _customizableCommand49;
        private CustomizableCommand _customizableCommand50;
        private CustomizableCommand _customizableCommand51;
        private CustomizableCommand _customizableCommand52;
        private CustomizableCommand _customizableCommand53;
        private CustomizableCommand _customizableCommand54;
        private CustomizableCommand _customizableCommand55;
        private CustomizableCommand _customizableCommand56;
        private CustomizableCommand _customizableCommand57;
        private CustomizableCommand _customizableCommand58;
        private CustomizableCommand _customizableCommand59;
        private CustomizableCommand _customizableCommand60;
        private CustomizableCommand _customizableCommand61;
        private CustomizableCommand _customizableCommand62;
        private CustomizableCommand _customizableCommand63;
        private CustomizableCommand _customizableCommand64;
        private CustomizableCommand _customizableCommand65;
        private CustomizableCommand _customizableCommand66;
        private CustomizableCommand _customizableCommand67;
        private CustomizableCommand _customizableCommand68;
        private CustomizableCommand _customizableCommand69;
        private CustomizableCommand _customizableCommand70;
        private CustomizableCommand _customizableCommand71;
        private CustomizableCommand _customizableCommand72;
        private CustomizableCommand _customizableCommand73;
        private CustomizableCommand _customizableCommand74;
        private CustomizableCommand _customizableCommand75;
        private CustomizableCommand _customizableCommand76;
        private CustomizableCommand _customizableCommand77;
        private CustomizableCommand _customizableCommand78;
        private CustomizableCommand _customizableCommand79;
        private CustomizableCommand _customizableCommand80;
        private CustomizableCommand _customizableCommand81;
        private CustomizableCommand _customizableCommand82;
        private CustomizableCommand _customizableCommand83;
        private CustomizableCommand _customizableCommand84;
        private CustomizableCommand _customizableCommand85;
        private CustomizableCommand _customizableCommand86;
        private CustomizableCommand _customizableCommand87;
        private CustomizableCommand _customizableCommand88;
        private CustomizableCommand _customizableCommand89;
        private CustomizableCommand _customizableCommand90;
        private CustomizableCommand _customizableCommand91;
        private CustomizableCommand _customizableCommand92;
        private CustomizableCommand _customizableCommand93;
        private CustomizableCommand _customizableCommand94;
        private CustomizableCommand _customizableCommand95;
        private CustomizableCommand _customizableCommand96;
        private CustomizableCommand _customizableCommand97;
        private CustomizableCommand _customizableCommand98;
        private CustomizableCommand _customizableCommand99;
        private CustomizableCommand _customizableCommand100;
        private CustomizableCommand _customizableCommand101;
        private CustomizableCommand _customizableCommand102;
        private CustomizableCommand _customizableCommand103;
        private CustomizableCommand _customizableCommand104;
        private CustomizableCommand _customizableCommand105;
        private CustomizableCommand _customizableCommand106;
        private CustomizableCommand _customizableCommand107;
        private CustomizableCommand _customizableCommand108;
        private CustomizableCommand _customizableCommand109;
        private CustomizableCommand _customizableCommand110;
        private CustomizableCommand _customizableCommand111;
        private CustomizableCommand _customizableCommand112;
        private CustomizableCommand _customizableCommand113;
        private CustomizableCommand _customizableCommand114;
        private CustomizableCommand _customizableCommand115;
        private CustomizableCommand _customizableCommand116;
        private CustomizableCommand _customizableCommand117;
        private CustomizableCommand _customizableCommand118;
        private CustomizableCommand _customizableCommand119;
        private CustomizableCommand _customizableCommand120;
        private CustomizableCommand _customizableCommand121;
        private CustomizableCommand _customizableCommand122;
        private CustomizableCommand _customizableCommand123;
        private CustomizableCommand _customizableCommand124;
        private CustomizableCommand _customizableCommand125;
        private CustomizableCommand _customizableCommand126;
        private CustomizableCommand _customizableCommand127;
        private CustomizableCommand _customizableCommand128;
        private CustomizableCommand _customizableCommand129;
        private CustomizableCommand _customizableCommand130;
        private CustomizableCommand _customizableCommand131;
        private CustomizableCommand _customizableCommand132;
        private CustomizableCommand _customizableCommand133;
        private CustomizableCommand _customizableCommand134;
        private CustomizableCommand _customizableCommand135;
        private CustomizableCommand _customizableCommand136;
        private CustomizableCommand _customizableCommand137;
        private CustomizableCommand _customizableCommand138;
        private CustomizableCommand _customizableCommand139;
        private CustomizableCommand _customizableCommand140;
        private CustomizableCommand _customizableCommand141;
        private CustomizableCommand _customizableCommand142;
        private CustomizableCommand _customizableCommand143;
        private CustomizableCommand _customizableCommand144;
        private CustomizableCommand _customizableCommand145;
        private CustomizableCommand _customizableCommand146;
        private CustomizableCommand _customizableCommand147;
        private CustomizableCommand _customizableCommand148;
        private CustomizableCommand _customizableCommand149;
        private CustomizableCommand _customizableCommand150;
        private CustomizableCommand _customizableCommand151;
        private CustomizableCommand _customizableCommand152;
        private CustomizableCommand _customizableCommand153;
        private CustomizableCommand _customizableCommand154;
        private CustomizableCommand _customizableCommand155;
        private CustomizableCommand _customizableCommand156;
        private CustomizableCommand _customizableCommand157;
        private CustomizableCommand _customizableCommand158;
        private CustomizableCommand _customizableCommand159;
        private CustomizableCommand _customizableCommand160;
        private CustomizableCommand _customizableCommand161;
        private CustomizableCommand _customizableCommand162;
        private CustomizableCommand _customizableCommand163;
        private CustomizableCommand _customizableCommand164;
        private CustomizableCommand _customizableCommand165;
        private CustomizableCommand _customizableCommand166;
        private CustomizableCommand _customizableCommand167;
        private CustomizableCommand _customizableCommand168;
        private CustomizableCommand _customizableCommand169;
        private CustomizableCommand _customizableCommand170;
        private CustomizableCommand _customizableCommand171;
        private CustomizableCommand _customizableCommand172;
        private CustomizableCommand _customizableCommand173;
        private CustomizableCommand _customizableCommand174;
        private CustomizableCommand _customizableCommand175;
        private CustomizableCommand _customizableCommand176;
        private CustomizableCommand _customizableCommand177;
        /// <summary>
        /// Recent-file entries shown by the main window. An AsyncObservableCollection is used, so
        /// additions raise collection notifications for bound views.
        /// </summary>
        private AsyncObservableCollection<RecentItem> _recentItems;
        private bool _flag1;
        private bool _flag2;
        private bool _flag3;
        private bool _flag4;
        private bool _flag5;
        private bool _flag6;
        private bool _flag7;
        private bool _flag8;
        private bool _flag9;
        private bool _flag10;
        private bool _flag11;
        private bool _flag12;
        private bool _flag13;
        private bool _flag14;
        private bool _flag15;
        private bool _flag16;
        private bool _flag17;
        private bool _flag18;
        private bool _flag19;
        private bool _flag20;
        private bool _flag21;
        private ILocalizationKey _localizationKey;
        private MainViewViewModel.Localization _localization;
        private RecentItem _recentItem;
        private Stream _stream;
        private string _text1;
        private string _text2;
        private string _text3;
        private string _text4;
        private string _text5;
        private string _text6;
        private string _text7;
        private string _text8;
        private string _text9;
        private string _text10;
        private string _text11;
        private string _text12;
        private string _text13;
        private string _text14;
        private string _text15;
        private string _text16;
        private string _text17;
        private string _text18;
        private Visibility _visibility1;
        private bool _flag22;
        private Visibility _visibility2;
        private Visibility _visibility3;
        private Visibility _visibility4;
        private Visibility _visibility5;
        private Visibility _visibility6;
        private Visibility _visibility7;
        private bool _flag23;
        private bool _flag24;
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
        private WindowState _windowState;
        private double _windowMetric1;
        private double _windowMetric2;
        private double _windowMetric3;
        private double _windowMetric4;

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
            // Runs the refresh on the dispatcher returned by Dispatcher.CurrentDispatcher at
            // Normal priority. The command refreshes below touch state that is bound to the UI.
            WPFControlThreadingExtensions.InvokeIfRequired(System.Windows.Threading.Dispatcher.CurrentDispatcher, new Action(delegate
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
            // Same dispatching as OnCurrInstallationPropertyChanged: the refresh is queued at
            // Normal priority on Dispatcher.CurrentDispatcher.
            WPFControlThreadingExtensions.InvokeIfRequired(System.Windows.Threading.Dispatcher.CurrentDispatcher, new Action(delegate
            {
                // nameof yields only the last member name, "LastSelectedLocation". Any property
                // with that name raised by this sender's context triggers the refresh.
                if (e.PropertyName.Equals(nameof(CurrInstallation.Document.LastSelectedLocation)))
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
