/*
 * Drives the About panel: it shows the running release, lets the user choose how often upgrade
 * checks run and whether notifications show, and starts checks or installs on separate tasks. The
 * constructor loads the settings, subscribes OnUpgradeEvent to upgrade events and may start a
 * scheduled check. Each upgrade step reaching OnUpgradeEvent sets progress, version text and
 * button state. UpdateVisibility then derives the panel visibilities and the main view's About
 * indicator from those values. The check mode, notification flag and last-check date live in the
 * shared tool settings, which the setters and commands write to at once.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.Model.WorkSpace.Upgrade;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainView.ToolAbout
{
    public class ToolAboutViewModel : BaseViewModel
    {
        private readonly MainViewViewModel _vm;

        public ToolAboutViewModel(MainViewViewModel vm)
        {
            // Must be assigned before the settings are loaded below. The DisableNotification
            // setter calls UpdateVisibility, which writes AboutOn and its visibilities on this
            // main view model.
            _vm = vm;

            // Commands

            PanelCmd = new PanelCommand(this);

            //TOOLBar String
            ToolVersionMain = WorkSpace.Release.MainTxt;
            ToolVersionDate = WorkSpace.Release.DateTxt;

            LogoHelpImage = ObjManager.LoadImage("Generic/LogoTaltevelCalmeto.svg");

            // Add Events

            EvtService.Subscribe(OnUpgradeEvent, "UWP.Model.WorkSpace.Events.UpgradeEvent");


            // Check For Update

            CheckModeList = new Dictionary<Int32, String>();
            // Keys are the UpgradeCheckManualMode values cast to Int32, the same form that
            // CheckMode and the stored ReleaseCheckMode use. Values come from the localization
            // keys for each mode.
            CheckModeList.Add((Int32)UpgradeCheckManualMode.Manual, Localization.Keys.Application.About.CheckMode.Manual);
            CheckModeList.Add((Int32)UpgradeCheckManualMode.StartUp, Localization.Keys.Application.About.CheckMode.StartUp);
            CheckModeList.Add((Int32)UpgradeCheckManualMode.Dayly, Localization.Keys.Application.About.CheckMode.Dayly);
            CheckModeList.Add((Int32)UpgradeCheckManualMode.Weekly, Localization.Keys.Application.About.CheckMode.Weekly);
            CheckModeList.Add((Int32)UpgradeCheckManualMode.Monthly, Localization.Keys.Application.About.CheckMode.Monthly);

            // These assignments go through the setters, so the values are written back to tool
            // settings. When the stored flag is true, UpdateVisibility also runs here.
            DisableNotification= WorkSpace.GetToolSettings().DisableNotification;
            CheckMode = WorkSpace.GetToolSettings().ReleaseCheckMode;

            // Read before any new check is stamped, so the schedule below compares against the
            // previous run.
            DateTime lastCheck = WorkSpace.GetToolSettings().ReleaseCheckDate;

            Boolean check = false;

            // Decides whether to start an automatic check. Dayly example: last check yesterday at
            // 18:00, now today at 09:00, so the dates differ and check is true. Weekly checks only
            // on a Monday whose day-of-year differs from the last check's. Monthly checks only on
            // day 1 of a month other than the last check's month; for example, last check 15 March
            // and now 1 April gives check true. Manual, and any value without a case, leaves check
            // false.
            switch (CheckMode)
            {
                

                case (Int32)UpgradeCheckManualMode.StartUp:
                    check= true;
                    break;
                case (Int32)UpgradeCheckManualMode.Dayly:
                    check = DateTime.Now.Date != lastCheck.Date;
                    break;
                case (Int32)UpgradeCheckManualMode.Weekly:
                    check =  DateTime.Now.DayOfYear != lastCheck.DayOfYear && DateTime.Now.DayOfWeek == DayOfWeek.Monday;
                    break;
                case (Int32)UpgradeCheckManualMode.Monthly:
                    check = DateTime.Now.Month != lastCheck.Month && DateTime.Now.Day == 1;
                    break;
                case (Int32)UpgradeCheckManualMode.Manual:
                    break;


                    
            }


                // Runs before the date stamp below, so LastCheck first shows the previous check
                // time. It is refreshed when OnUpgradeEvent next calls UpdateVisibility.
                UpdateVisibility();

            if (!check) { return; }

            // Stamped before the check starts, so the schedule counts a started check even if it
            // then fails.
            WorkSpace.GetToolSettings().ReleaseCheckDate = DateTime.Now;

            // The check runs on its own task, so the constructor returns without waiting. The
            // panel then learns of progress and results only through upgrade events handled by
            // OnUpgradeEvent.
            Task task = new Task(() =>
            {
                WorkSpace.ServerUpgrade.Check();
            });
            task.Start();

           
        }
        public String ToolVersionMain
        {
            get => field;
            set
            {
                if (String.Equals(field, value,StringComparison.Ordinal)) { return; }

                field = value;

                OnPropertyChanged(nameof(ToolVersionMain));
            }
        } 
        public String ToolVersionDate
        {
            get => field;
            set
            {
                if (String.Equals(field, value, StringComparison.Ordinal)) { return; }

                field = value;

                OnPropertyChanged(nameof(ToolVersionDate));
            }
        }


        public ImageSource LogoHelpImage
        {
            get => field;
            set
            {
                if (Equals(field, value)) { return; }

                field = value;

                OnPropertyChanged(nameof(LogoHelpImage));
            }
        }

        public PanelCommand PanelCmd
        {
            get => field;
            set
            {
                if (Equals(field, value)) { return; }

                field = value;

                OnPropertyChanged(nameof(PanelCmd));
            }
        }
        /// <summary>
        /// Dispatches the strings sent by the About panel buttons; null, empty or unrecognized
        /// strings do nothing.
        /// </summary>
        public void ExecuteCommand(String cmd)
        {
            if (String.IsNullOrEmpty(cmd)) { return; }

            switch (cmd)
            {
                case "CopyToClipboard":

                    // Copies the full release text, not the shorter MainTxt shown in the panel.
                    UwpClipboard.SetText(WorkSpace.Release.FullTxt);

                    break;

                case "CheckForUpdate":

                    
                    // A manual check also stamps the date, so a Dayly schedule does not check
                    // again at the next construction on the same day.
                    WorkSpace.GetToolSettings().ReleaseCheckDate = DateTime.Now;

                    Task taskCheck = new Task(() =>
                    {
                        WorkSpace.ServerUpgrade.Check();
                    });
                    taskCheck.Start();

                    break;

                    case "Install":

                    // StartUpgrader runs on its own task so the button handler returns at once.
                    Task taskInstall = new Task(() =>
                    {
                        WorkSpace.ServerUpgrade.StartUpgrader();
                    });
                    taskInstall.Start();

                    break;


            }
        }

        public Int32 BarTotal
        {
            get => field;
            set
            {
                if (field==value) return;

                field = value;

                OnPropertyChanged(nameof(BarTotal));
            }
        }

        public Int32 BarProgress
        {
            get => field;
            set
            {
                if (field == value) return;

                field = value;

                OnPropertyChanged(nameof(BarProgress));
            }
        }

        public String BarString
        {
            get => field;
            set
            {
                if (String.Equals(field, value, StringComparison.Ordinal)) { return; }

                field = value;

                OnPropertyChanged(nameof(BarString));
            }
        }
        /// <summary>
        /// Stays Collapsed until the first handled upgrade event; every handled step sets it
        /// Visible, and none hides it again.
        /// </summary>
        public Visibility BarVisibility
        {
            get => field;
            set
            {
                if (field == value) { return; }

                field = value;

                OnPropertyChanged(nameof(BarVisibility));
            }
        } = Visibility.Collapsed;

        public String NewVersionMain
        {
            get => field;
            set
            {
                if (String.Equals(field, value,StringComparison.Ordinal)) { return; }

                field = value;

                OnPropertyChanged(nameof(NewVersionMain));
            }
        }
        public String NewVersionDate
        {
            get => field;
            set
            {
                if (String.Equals(field, value, StringComparison.Ordinal)) { return; }

                field = value;

                OnPropertyChanged(nameof(NewVersionDate));
            }
        }

        public String ReleaseNote
        {
            get => field;
            set
            {
                if (String.Equals(field, value, StringComparison.Ordinal)) { return; }

                field = value;

                OnPropertyChanged(nameof(ReleaseNote));
            }
        }


        public Visibility ReleaseNoteVisibility
        {
            get => field;
            set
            {
                if (field == value) { return; }

                field = value;

                OnPropertyChanged(nameof(ReleaseNoteVisibility));
            }
        } = Visibility.Collapsed;
        public Visibility NewVersionVisibility
        {
            get => field;
            set
            {
                if (field == value) { return; }

                field = value;

                OnPropertyChanged(nameof(NewVersionVisibility));
            }
        }=Visibility.Collapsed;
        public Visibility CmdInstallVisibility
        {
            get => field;
            set
            {
                if (field == value) { return; }

                field = value;

                OnPropertyChanged(nameof(CmdInstallVisibility));
            }
        } = Visibility.Collapsed;

        /// <summary>
        /// Starts true so a check can be started before any event arrives. The check-phase steps
        /// and the installer steps clear it while they are under way.
        /// </summary>
        public Boolean CmdCheckEnable
        {
            get => field;
            set
            {
                if (field == value) { return; }

                field = value;

                OnPropertyChanged(nameof(CmdCheckEnable));
            }
        } = true;


        public IDictionary<Int32, String> CheckModeList
        {
            get => field;
            set
            {
                if (Equals(field, value)) { return; }

                field = value;

                OnPropertyChanged(nameof(CheckModeList));
            }
        }

        /// <summary>
        /// Held as the Int32 form of UpgradeCheckManualMode; each change is saved to tool settings
        /// immediately.
        /// </summary>
        public Int32 CheckMode
        {
            get => _checkMode;
            set
            {
                if (_checkMode != value)
                {
                    _checkMode = value;
                    OnPropertyChanged(nameof(CheckMode));

                    WorkSpace.GetToolSettings().ReleaseCheckMode = CheckMode;
                }
            }
        }
         
        /// <summary>
        /// Saving and calling UpdateVisibility here means a toggle updates the main view's About
        /// indicator without waiting for an upgrade event.
        /// </summary>
        public Boolean DisableNotification
        {
            get => _disableNotification;
            set
            {
                if (_disableNotification != value)
                {
                    _disableNotification = value;
                    OnPropertyChanged(nameof(DisableNotification));

                    WorkSpace.GetToolSettings().DisableNotification = DisableNotification;

                    UpdateVisibility();
                }
            }
        }

        private Int32 _checkMode;

        private Boolean _disableNotification;


        public String LastCheck
        {
            get => field;
            set
            {
                if (String.Equals(field, value, StringComparison.Ordinal)) { return; }

                field = value;

                OnPropertyChanged(nameof(LastCheck));
            }
        }

        public Visibility LastCheckVisibility
        {
            get => field;
            set
            {
                if (field == value) { return; }

                field = value;

                OnPropertyChanged(nameof(LastCheckVisibility));
            }
        }







        /// <summary>
        /// Maps each upgrade step to progress, version text and button states. The check phase uses
        /// a 4-step bar, e.g. ComparingVersion shows 2 of 4.
        /// </summary>
        private void OnUpgradeEvent(IEventArgs ea)
        {
            // A null argument, or an event of another type, is ignored.
            UpgradeEvent upgradeEvent = ea?.Event as UpgradeEvent;

            if (upgradeEvent == null) { return; }

            BarString = UpgradeEnum.GetStepTxt(upgradeEvent.Step);

            // The install steps share a bar with a total of 102: GettingInstaller passes
            // FileProgress through, RunningInstaller sets 101, and InstallerReady and
            // ErrorInstaller set 102.
            switch (upgradeEvent.Step)
            {
                // The three check-phase steps clear the version fields, so an earlier result
                // disappears, and they disable the check button while the check runs.
                case UpgradeEnum.Step.GettingVersion:

                    // Clear Version
                    ReleaseNote = String.Empty;
                    NewVersionMain = String.Empty;
                    NewVersionDate = String.Empty;

                    BarProgress = 1;
                    BarTotal = 4;
                    BarVisibility = Visibility.Visible;

                    CmdInstallVisibility = Visibility.Collapsed;


                    CmdCheckEnable = false;

                    break;
                case UpgradeEnum.Step.ComparingVersion:

                    // Clear Version
                    ReleaseNote = String.Empty;
                    NewVersionMain = String.Empty;
                    NewVersionDate = String.Empty;

                    BarProgress = 2;
                    BarTotal = 4;
                    BarVisibility = Visibility.Visible;

                    CmdInstallVisibility = Visibility.Collapsed;
                    CmdCheckEnable = false;

                    break;
                case UpgradeEnum.Step.GettingReleaseNote:

                    // Clear Version
                    ReleaseNote = String.Empty;
                    NewVersionMain = String.Empty;
                    NewVersionDate = String.Empty;

                    BarProgress = 3;
                    BarTotal = 4;
                    BarVisibility = Visibility.Visible;

                    CmdInstallVisibility = Visibility.Collapsed;
                    CmdCheckEnable = false;

                    break;

                // The only step here that fills the new-version fields from ServerUpgrade and
                // shows the install button.
                case UpgradeEnum.Step.NewVersion:

                    NewVersionMain = WorkSpace.ServerUpgrade.NewRelease.MainTxt;
                    NewVersionDate = WorkSpace.ServerUpgrade.NewRelease.DateTxt;
                    ReleaseNote = WorkSpace.ServerUpgrade.ReleaseNote;

                    BarProgress = 4;
                    BarTotal = 4;
                    BarVisibility = Visibility.Visible;


                    CmdInstallVisibility =  Visibility.Visible;

                    CmdCheckEnable = true;

                    break;

                case UpgradeEnum.Step.UpToDate:

                    NewVersionMain = String.Empty;
                    NewVersionDate = String.Empty;
                    ReleaseNote = String.Empty;

                    BarProgress = 4;
                    BarTotal = 4;
                    BarVisibility = Visibility.Visible;

                    CmdInstallVisibility = Visibility.Collapsed;

                    CmdCheckEnable = true;

                    break;

                case UpgradeEnum.Step.ErrorFileJson:

                    NewVersionMain = String.Empty;
                    NewVersionDate = String.Empty;
                    ReleaseNote = String.Empty;

                    BarProgress = 4;
                    BarTotal = 4;
                    BarVisibility = Visibility.Visible;


                    CmdInstallVisibility = Visibility.Collapsed;

                    CmdCheckEnable = true;

                    break;

                case UpgradeEnum.Step.ErrorReleaseNote:
                    
                    NewVersionMain = String.Empty;
                    NewVersionDate = String.Empty;
                    ReleaseNote = String.Empty;
                    // Unlike the other finishing steps, this one leaves BarProgress and BarTotal
                    // at whatever the previous step set.
                    BarVisibility = Visibility.Visible;


                    CmdInstallVisibility = Visibility.Collapsed;

                    CmdCheckEnable = true;

                    break;



                case UpgradeEnum.Step.GettingInstaller:

                    NewVersionMain = WorkSpace.ServerUpgrade.NewRelease.MainTxt;
                    NewVersionDate = WorkSpace.ServerUpgrade.NewRelease.DateTxt;
                    ReleaseNote = WorkSpace.ServerUpgrade.ReleaseNote;

                    // For example, a FileProgress of 37 shows 37 of 102.
                    BarProgress = upgradeEvent.FileProgress;
                    BarTotal = 102;
                    BarVisibility = Visibility.Visible;


                    CmdInstallVisibility = Visibility.Collapsed;

                    CmdCheckEnable = false;

                    break;

                case UpgradeEnum.Step.RunningInstaller:

                    NewVersionMain = WorkSpace.ServerUpgrade.NewRelease.MainTxt;
                    NewVersionDate = WorkSpace.ServerUpgrade.NewRelease.DateTxt;
                    ReleaseNote = WorkSpace.ServerUpgrade.ReleaseNote;

                    BarProgress = 101;
                    BarTotal = 102;
                    BarVisibility = Visibility.Visible;


                    CmdInstallVisibility = Visibility.Collapsed;

                    CmdCheckEnable = false;

                    break;

                case UpgradeEnum.Step.InstallerReady:

                    NewVersionMain = WorkSpace.ServerUpgrade.NewRelease.MainTxt;
                    NewVersionDate = WorkSpace.ServerUpgrade.NewRelease.DateTxt;
                    ReleaseNote = WorkSpace.ServerUpgrade.ReleaseNote;

                    BarProgress = 102;
                    BarTotal = 102;
                    BarVisibility = Visibility.Visible;


                    // The install button reappears only when NewRelease supplied a non-empty
                    // MainTxt.
                    CmdInstallVisibility = String.IsNullOrEmpty(NewVersionMain)? Visibility.Collapsed:Visibility.Visible;

                    CmdCheckEnable = true;

                break;
                case UpgradeEnum.Step.ErrorInstaller:

                    NewVersionMain = WorkSpace.ServerUpgrade.NewRelease.MainTxt;
                    NewVersionDate = WorkSpace.ServerUpgrade.NewRelease.DateTxt;
                    ReleaseNote = WorkSpace.ServerUpgrade.ReleaseNote;

                    BarProgress = 102;
                    BarTotal = 102;
                    BarVisibility = Visibility.Visible;


                    CmdInstallVisibility = Visibility.Collapsed;

                    CmdCheckEnable = true;

                    break;
            }

            // Runs after every event that passed the type check, including steps without a case,
            // so the visibilities and the main view indicator follow the fields set above.
            UpdateVisibility();
        }


        /// <summary>
        /// Derives the panel visibilities from the current text fields and pushes the notification
        /// state to the main view model. AboutOn is true only when new-version text exists and
        /// notifications are not disabled. For example, NewVersionMain set and DisableNotification
        /// false give AboutOnVisibility Visible and AboutOffVisibility Collapsed, while
        /// DisableNotification true reverses both.
        /// </summary>
        private void UpdateVisibility()
        {

            NewVersionVisibility = String.IsNullOrEmpty(NewVersionMain) ? Visibility.Collapsed : Visibility.Visible;

            ReleaseNoteVisibility = String.IsNullOrEmpty(ReleaseNote) ? Visibility.Collapsed : Visibility.Visible;


            _vm.AboutOn = !String.IsNullOrEmpty(NewVersionMain) && !DisableNotification;

            _vm.AboutOnVisibility = _vm.AboutOn ? Visibility.Visible : Visibility.Collapsed;

            _vm.AboutOffVisibility = !_vm.AboutOn ? Visibility.Visible : Visibility.Collapsed;


            // Rebuilt from settings on every call, so the shown text tracks the latest stored
            // ReleaseCheckDate.
            LastCheck = WorkSpace.GetToolSettings().ReleaseCheckDate.ToShortDateString() + " " + WorkSpace.GetToolSettings().ReleaseCheckDate.ToShortTimeString();

            // Shown only when ToEpochUtc of the stored check date is positive.
            LastCheckVisibility = (WorkSpace.GetToolSettings().ReleaseCheckDate.ToEpochUtc()) > 0 ? Visibility.Visible : Visibility.Collapsed;
        }
        /// <summary>
        /// The singletons are read on each use, so GetToolSettings is called each time a setting is
        /// needed rather than held in a field.
        /// </summary>
        private static Model.WorkSpace.WorkSpace WorkSpace => Model.WorkSpace.WorkSpace.Instance;

        protected IObjectTypeManager ObjManager => ObjectTypeManager.Instance;
        private static IEventService EvtService => FactoryEventService.GetEventService();
    }
}
