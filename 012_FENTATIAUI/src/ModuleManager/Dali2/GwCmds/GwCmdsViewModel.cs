/*
 * Backs the Dali2 gateway command panel and holds the action choices, optional action parameters,
 * enable flags and temporary-mode countdown shown by the view. The constructor creates three
 * commands that forward string parameters to the parent Dali2 view model or to its gear and device
 * view models. It also builds the action maps and subscribes to two events. Controller data events
 * trigger UpdateVisibility, which recomputes the enable flags from tool task, connection and
 * selection and then refreshes the child view models' commands. Gateway status events feed
 * RemainingTimeout, which formats the countdown as mm:ss and shows it until
 * ResetTemporaryModeRemainingTimeout hides it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Events;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.UI.Controls;
using static FENTATIA.Model.CtrlManager.Dali2Cmds.FactoryDaliCmd;

namespace FENTATIA.UI.ModuleManager.Dali2.GwCmds
{
    public class GwCmdsViewModel : BaseViewModel
    {
        /// <summary>
        /// Parent Dali2 view model; the commands, ModeSaDevice and UpdateVisibility all reach the
        /// gear, device and group view models through it.
        /// </summary>
        public Dali2ViewModel Vm;

        /// <summary>
        /// The controller manager and event service are looked up through their singletons on each
        /// access rather than stored.
        /// </summary>
        private static ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;
        private static IEventService EvtService => FactoryEventService.GetEventService();
        private IObjectTypeManager ObjManager => ObjectTypeManager.Instance;


        /// <summary>
        /// All four optional inputs start hidden until the property that controls each one changes.
        /// </summary>
        private Visibility _actionSceneVisibility = Visibility.Hidden;
        private Visibility _actionLevelVisibility = Visibility.Hidden;
        private Visibility _actionTcVisibility = Visibility.Hidden;
        private Visibility _remainingTimeoutVisibility = Visibility.Hidden;

        public GwCmdsViewModel(Dali2ViewModel vm)
        {
            Vm = vm;
            // The three commands forward their calls to the parent view model and to its gear and
            // device view models through Vm.
            CmdGateway = new(this);
            CmdSelectedGear = new(this);
            CmdSelectedDevice = new(this);

            // The action maps come from the statically imported FactoryDaliCmd builders.
            MapActionSa = GetMapActionSa();
            MapAction = GetMapAction();
            MapActionScene = GetMapActionScene();

            // Both subscriptions are made here and filtered by content, and each handler checks
            // the event type again before acting.
            EvtService.Subscribe(
                OnCtrlDataEvent,
                CtrlDataEvent.Name,
                BaseEventFilter.FilterRules.ByContent);
            EvtService.Subscribe(
                OnDali2GwStatusEvent,
                Dali2GwStatusEvent.Name,
                BaseEventFilter.FilterRules.ByContent);
        }

        private CommandGateway _cmdGateway;
        public CommandGateway CmdGateway { get => _cmdGateway; set => SetProperty(ref _cmdGateway, value); }
        private CommandSelectedGear _cmdSelectedGear;
        public CommandSelectedGear CmdSelectedGear { get => _cmdSelectedGear; set => SetProperty(ref _cmdSelectedGear, value); }
        private CommandSelectedDevice _cmdSelectedDevice;
        public CommandSelectedDevice CmdSelectedDevice { get => _cmdSelectedDevice; set => SetProperty(ref _cmdSelectedDevice, value); }

        private IDictionary<int, string> _mapActionSa;
        public IDictionary<int, string> MapActionSa { get => _mapActionSa; set => SetProperty(ref _mapActionSa, value); }
        private int _actionSa;
        public int ActionSa { get => _actionSa; set => SetProperty(ref _actionSa, value); }
        private int _selectedActionSaIndex;
        /// <summary>
        /// Converts the list position chosen in the view into a key of MapActionSa by walking the
        /// dictionary in enumeration order, so index 2 sets ActionSa to the third key enumerated.
        /// An index outside the map, such as -1, leaves ActionSa unchanged.
        /// </summary>
        public int SelectedActionSaIndex
        {
            get => _selectedActionSaIndex;
            set
            {
                if (_selectedActionSaIndex != value)
                {
                    _selectedActionSaIndex = value;
                    OnPropertyChanged(nameof(SelectedActionSaIndex));

                    int i = 0;
                    foreach (var k in MapActionSa)
                    {
                        if (_selectedActionSaIndex == i)
                        {
                            ActionSa = k.Key; break;
                        }
                        i++;
                    }
                }
            }
        }
        private IDictionary<int, string> _mapAction;
        public IDictionary<int, string> MapAction { get => _mapAction; set => SetProperty(ref _mapAction, value); }
        private int _action;
        public int Action
        {
            get => _action;
            set
            {
                if (_action != value)
                {
                    _action = value;
                    OnPropertyChanged(nameof(Action));
                    // Only GoToScene shows the scene selector and only DAPC shows the level input;
                    // every other action hides both.
                    ActionSceneVisibility = Action == (int)GearAction.A09GoToScene ? Visibility.Visible : Visibility.Hidden;
                    ActionLevelVisibility = Action == (int)GearAction.A11Dapc ? Visibility.Visible : Visibility.Hidden;
                }
            }
        }
        private IDictionary<int, string> _mapActionScene;
        public IDictionary<int, string> MapActionScene { get => _mapActionScene; set => SetProperty(ref _mapActionScene, value); }
        private int _actionScene;
        public int ActionScene { get => _actionScene; set => SetProperty(ref _actionScene, value); }
        public Visibility ActionSceneVisibility { get => _actionSceneVisibility; set => SetProperty(ref _actionSceneVisibility, value); }
        private int _actionLevel;
        public int ActionLevel { get => _actionLevel; set => SetProperty(ref _actionLevel, value); }
        public Visibility ActionLevelVisibility { get => _actionLevelVisibility; set => SetProperty(ref _actionLevelVisibility, value); }
        private bool _actionTcEnable;
        public bool ActionTcEnable
        {
            get => _actionTcEnable;
            set
            {
                if (_actionTcEnable != value)
                {
                    _actionTcEnable = value;
                    OnPropertyChanged(nameof(ActionTcEnable));
                    // The TC value field is visible only while ActionTcEnable is true.
                    ActionTcVisibility = ActionTcEnable ? Visibility.Visible : Visibility.Hidden;
                }
            }
        }
        private int _actionTc = 200;
        public int ActionTc { get => _actionTc; set => SetProperty(ref _actionTc, value); }
        public Visibility ActionTcVisibility { get => _actionTcVisibility; set => SetProperty(ref _actionTcVisibility, value); }
        private int _actionTimeout = 60;
        public int ActionTimeout { get => _actionTimeout; set => SetProperty(ref _actionTimeout, value); }

        private int _remainingTimeout;
        public int RemainingTimeout
        {
            get => _remainingTimeout;
            set
            {
                if (_remainingTimeout != value)
                {
                    _remainingTimeout = value;
                    OnPropertyChanged(nameof(RemainingTimeout));

                    // Seconds are split into minutes and seconds, each padded to at least two
                    // digits: 125 gives 02:05 and 6000 gives 100:00.
                    var mm = RemainingTimeout / 60;
                    var ss = RemainingTimeout % 60;
                    DisplayedRemainingTimeout = $"{mm.ToString().PadLeft(2, '0')}:{ss.ToString().PadLeft(2, '0')}";
                }
                // This runs on every write, even an unchanged value, so each status event shows
                // the field again after ResetTemporaryModeRemainingTimeout has hidden it.
                RemainingTimeoutVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// The dash is shown until the first timeout arrives and again after each reset.
        /// </summary>
        private string _displayedRemainingTimeout = "-";
        public string DisplayedRemainingTimeout
        {
            get => _displayedRemainingTimeout;
            set => SetProperty(ref _displayedRemainingTimeout, value);
        }

        public Visibility RemainingTimeoutVisibility { get => _remainingTimeoutVisibility; set => SetProperty(ref _remainingTimeoutVisibility, value); }

        private bool _enableNoTask;
        public bool EnableNoTask { get => _enableNoTask; set => SetProperty(ref _enableNoTask, value); }

        private bool _enableConnectedNoTask;
        public bool EnableConnectedNoTask { get => _enableConnectedNoTask; set => SetProperty(ref _enableConnectedNoTask, value); }

        private bool _enableConnectedTask;
        public bool EnableConnectedTask { get => _enableConnectedTask; set => SetProperty(ref _enableConnectedTask, value); }

        private bool _enableNoTaskSelected;
        public bool EnableNoTaskSelected { get => _enableNoTaskSelected; set => SetProperty(ref _enableNoTaskSelected, value); }

        private bool _enableConnectedNoTaskGearSelected;
        public bool EnableConnectedNoTaskGearSelected { get => _enableConnectedNoTaskGearSelected; set => SetProperty(ref _enableConnectedNoTaskGearSelected, value); }

        private bool _enableConnectedNoTaskDeviceSelected;
        public bool EnableConnectedNoTaskDeviceSelected { get => _enableConnectedNoTaskDeviceSelected; set => SetProperty(ref _enableConnectedNoTaskDeviceSelected, value); }

        private bool _modeSaDevice;
        public bool ModeSaDevice
        {
            get => _modeSaDevice;
            set
            {
                if (_modeSaDevice != value)
                {
                    _modeSaDevice = value;
                    OnPropertyChanged(nameof(ModeSaDevice));
                    // A true value hides the SA list selector, and the tooltip text switches to
                    // name the SA source in use.
                    ModeSaDeviceVisibility = ModeSaDevice ? Visibility.Hidden : Visibility.Visible;
                    ModeSaDeviceTooltip = ModeSaDevice ? "Use SA of selected row" : "Use SA selected from list";

                    // Makes sure a current gear row exists by picking the first project row; it
                    // stays null if there are no rows.
                    if (Vm.GearVm.ProjectRowCurrent == null)
                        Vm.GearVm.ProjectRowCurrent = Vm.GearVm.ProjectRows.FirstOrDefault();
                }
            }
        }

        private string _modeSaDeviceTooltip;
        public string ModeSaDeviceTooltip { get => _modeSaDeviceTooltip; set => SetProperty(ref _modeSaDeviceTooltip, value); }

        private Visibility _modeSaDeviceVisibility;
        public Visibility ModeSaDeviceVisibility { get => _modeSaDeviceVisibility; set => SetProperty(ref _modeSaDeviceVisibility, value); }

        private void OnCtrlDataEvent(IEventArgs ea)
        {
            // Any controller data event recomputes the enable flags.
            if (ea?.Event is CtrlDataEvent)
                UpdateVisibility();
        }

        private void OnDali2GwStatusEvent(IEventArgs ea)
        {
            if (ea?.Event is Dali2GwStatusEvent ev)
            {
                // Assigning through the property updates the mm:ss text and shows it.
                RemainingTimeout = ev.Msg.TempraryModeTimeoutRemaining;
            }
        }

        public void ResetTemporaryModeRemainingTimeout()
        {
            DisplayedRemainingTimeout = "-";
            RemainingTimeoutVisibility = Visibility.Hidden;
        }

        /// <summary>
        /// Recomputes the button enable flags from the controller's tool task, its connection state
        /// and the current gear and device selections. It then asks the gear, device and group view
        /// models to refresh their own commands. Vm and all three child view models must be
        /// non-null.
        /// </summary>
        public void UpdateVisibility()
        {
            EnableNoTask = CtrlManager.ToolTask == CtrlEnum.ToolTaskEnum.None;
            // Connected and idle means the installation is connected and no tool task is running.
            EnableConnectedNoTask = CtrlManager.GetInstallationStateConnected() && EnableNoTask;
            var bTask = CtrlManager.ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Dali2Cmds) ||
                        CtrlManager.ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Dali2Scan);
            // Connected and at least one command (identify) or scanning task running.
            EnableConnectedTask = CtrlManager.GetInstallationStateConnected() & bTask;
            // The selection-dependent flags build on EnableConnectedNoTask, so that flag must be
            // computed first.
            EnableConnectedNoTaskGearSelected = EnableConnectedNoTask && Vm.GearVm.GetGearIsSelected();
            EnableConnectedNoTaskDeviceSelected = EnableConnectedNoTask && Vm.DeviceVm.GetDeviceIsSelected();
            // This flag depends only on a current gear project row, not on connection or task
            // state.
            EnableNoTaskSelected = Vm.GearVm.ProjectRowCurrent != null;

            // The child view models are refreshed only after every flag here has been set.
            Vm.GearVm.UpdateEnableCommands();
            Vm.DeviceVm.UpdateEnableCommands();
            Vm.GroupVm.UpdateEnableCommands();
        }

        /// <summary>
        /// Each read loads the image again through the object type manager.
        /// </summary>
        public ImageSource SendImage => ObjManager.LoadImage("Command/SendToController.svg");
        public ImageSource GetStatusImage => ObjManager.LoadImage("Command/SettingsEditor.svg");
    }
}
