/*
 * Window that lists the modules found by a full network scan in a DevExpress tree list, filtered
 * by free text, and lets the user act on the selected row. TaskController drives it through
 * Execute. An Add supplies the UserMatchingActivityViewModel whose DiscoveredItems fill the grid,
 * a ChangeVisibility shows or hides the window, a Setup sets the title and a Dispose detaches it.
 * Selecting a grid row sets CurrentSelectedRow. The buttons read that row to insert modules, bind
 * them, reset SINs or align a submaster's children, working through the view model and the
 * controller's DiscoverTask.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Tasks.ViewCommands;
using FENTATIA.UI.Finder;
using FENTATIA.UI.Controls;
using FENTATIA.Localization;
using FENTATIA.UI.Common;
using Keys = FENTATIA.Localization.Keys;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    /// <summary>
    /// Logica di interazione per TaskFullView.xaml
    /// </summary>
    public partial class TaskFullView : ITaskView
    {

        public const string VIEW_NAME = "WIDUP_FULL_FOUND_MODULE_VIEW_NAME";
        /// <summary>
        /// Filter model bound to the filter options panel; any property change rebuilds the grid
        /// filter. It is also passed to the module-matching finder window.
        /// </summary>
        private FilterTaskFullViewModel ftfvm;

        private TaskController _controller;

        /// <summary>
        /// This is the last non-null row selected in the grid. Every button handler acts on it, not
        /// on the row that raised the event.
        /// </summary>
        private DiscoveredItemViewModel CurrentSelectedRow;

        public TaskFullView()
        {
            InitializeComponent();
            ViewName = VIEW_NAME;
            // The handler is attached before DataContext is set, so every edit made through the
            // bound filter panel reaches UpdateFilterCriteria.
            ftfvm=new FilterTaskFullViewModel();
            ftfvm.PropertyChanged+=ftfvm_PropertyChanged;
            
            this.gridModuleSubnetFilterOptions.DataContext = ftfvm;
            LocalizeComponent();
        }

        internal Installation Installation
        {
            get { return Installation.GetInstance(); }
        }

        private void LocalizeComponent()
        {
            this.btnScanNetwork.Content = UILabels.ScanNetworks.Localize();
            this.btnAddMissingModule.Content = UILabels.AddMissingModules.Localize();
            this.TextExpander.Header= UILabels.FilterOptions.Localize();
            this.tbFindname.TextBoxInfo = Keys.Application.CommonEntries.Find.Text;
            this.colModuleName.Header = Keys.Application.CommonEntries.Name;
            this.colNetworkName.Header = UILabels.Network.Localize();
            this.colModuleLocation.Header = Localization.Keys.Application.CommonEntries.Location;
            this.btnOk.Content = Keys.Application.CommonEntries.Button.Ok;
        }

        /// <summary>
        /// Closing is cancelled while a controller is attached, so the window is only hidden and
        /// keeps its state between scans; the Dispose command detaches the controller first.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = _controller != null;
        }

        private void ftfvm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFilterCriteria(this.gridSearchModule, sender as FilterTaskFullViewModel);
        }
        private static void UpdateFilterCriteria(TreeListControl grid, FilterTaskFullViewModel filterTaskFullViewModel)
        {
            grid.FilterCriteria = GetFilter(filterTaskFullViewModel);
        }

        /// <summary>
        /// With empty filter text the result is null, which clears the grid filter. Otherwise a row
        /// matches when any one of its SIN, part number, name, network or location name contains
        /// the text. For example, the text "12" keeps a row whose network name contains "12" even
        /// if no other field does.
        /// </summary>
        private static CriteriaOperator GetFilter(FilterTaskFullViewModel filterTaskFullViewModel)
        {
            BinaryOperator boCheckBox = null;
            var boCheckBoxApplied = false;

            CriteriaOperator boSearch = null;
            var boSearchApplied = false;

            if (!string.IsNullOrEmpty(filterTaskFullViewModel.FilterText))
            {
                boSearch = new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(nameof(DiscoveredItemViewModel.Sin)), new OperandValue(filterTaskFullViewModel.FilterText));
                boSearch |= new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(nameof(DiscoveredItemViewModel.PartNumber)), new OperandValue(filterTaskFullViewModel.FilterText));
                boSearch |= new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(nameof(DiscoveredItemViewModel.Name)), new OperandValue(filterTaskFullViewModel.FilterText));
                boSearch |= new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(nameof(DiscoveredItemViewModel.Network)), new OperandValue(filterTaskFullViewModel.FilterText));
                boSearch |= new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(nameof(DiscoveredItemViewModel.LocationName)), new OperandValue(filterTaskFullViewModel.FilterText));
                boSearchApplied = true;
            }

            CriteriaOperator finalCriteria = null;
            if (!boSearchApplied && !boCheckBoxApplied)
            {
                finalCriteria = null;
            }
            else if (!boSearchApplied && boCheckBoxApplied)
            {
                finalCriteria = boCheckBox;
            }
            else if (boSearchApplied && !boCheckBoxApplied)
            {
                finalCriteria = boSearch;
            }
            else if (boSearchApplied && boCheckBoxApplied)
            {
                finalCriteria = boCheckBox & boSearch;
            }

            return finalCriteria;
        }

        public void SetController(BaseTaskController ctrl)
        {
            _controller = ctrl as TaskController;
        }

        /// <summary>
        /// The command is dispatched by its runtime type, and a command of any other type is
        /// ignored.
        /// </summary>
        public void Execute(BaseTaskViewCommand commandToExecute)
        {
            if (commandToExecute is Add)
                ExecuteCommandAdd(commandToExecute as Add);
            else if (commandToExecute is Update)
                ExecuteCommandUpdate(commandToExecute as Update);
            else if (commandToExecute is Setup)
                ExecuteCommandSetup(commandToExecute as Setup);
            else if (commandToExecute is Dispose)
                ExecuteCommandDispose(commandToExecute as Dispose);
            else if (commandToExecute is ChangeVisibility)
                ExecuteCommandChangeVisibility(commandToExecute as ChangeVisibility);
        }

        private void ExecuteCommandChangeVisibility(ChangeVisibility cmdVisibility)
        {
            // A command with an empty target applies to every view; a command naming a different
            // view is ignored.
            if (string.IsNullOrEmpty(cmdVisibility.TargetViewName) ||
                cmdVisibility.TargetViewName == ViewName)
                Dispatcher.InvokeIfRequired(() =>
                {
                    // Only the settings the command carries are applied; a null setting leaves
                    // that window property as it is.
                    if (cmdVisibility.VisiblityToSet != null)
                        Visibility = cmdVisibility.VisiblityToSet.Value;
                    if (cmdVisibility.WindowStateToSet != null)
                        WindowState = cmdVisibility.WindowStateToSet.Value;
                    if (cmdVisibility.EnableTopMost != null)
                        Topmost = cmdVisibility.EnableTopMost.Value;
                    // The grid is populated only when the command names this view explicitly, not
                    // when the target is empty. ItemsSource is bound once to the current view
                    // model's collection, and the items are refreshed every time the view is
                    // shown.
                    if (Visibility == Visibility.Visible &&
                        cmdVisibility.TargetViewName == VIEW_NAME)
                    {
                        if (gridSearchModule.ItemsSource == null)
                        {
                            gridSearchModule.ItemsSource = CurrentViewModel.DiscoveredItems;
                        }
                        CurrentViewModel.UpdateItems();
                        Show();
                    }
                });
        }

        public string ViewName { get; protected set; }

        private void ExecuteCommandSetup(Setup cmdSetup)
        {
            // The title is set at SystemIdle priority, so it is applied only after pending
            // higher-priority dispatcher work.
            Dispatcher.InvokeIfRequired(() =>
            {
                Title = cmdSetup.Title;
            }, System.Windows.Threading.DispatcherPriority.SystemIdle);
        }

        private void ExecuteCommandDispose(Dispose dispose)
        {
            if ((string.IsNullOrEmpty(dispose.TargetViewName) ||
                ViewName == dispose.TargetViewName) &&
                _controller != null)
            {
                // The controller is cleared before Close runs, because OnClosing cancels the close
                // while a controller is still attached.
                _controller.RemoveView(this);
                _controller = null;
                Dispatcher.InvokeIfRequired(() => Close());
            }
        }

        private void ExecuteCommandUpdate(Update cmdUpdate)
        {
        }

        private void ExecuteCommandAdd(Add activityViewCommandAdd)
        {
            // Any other Add leaves CurrentViewModel unchanged, and a later user-matching Add
            // replaces the earlier one.
            if (activityViewCommandAdd.ActivityItemViewToAdd is UserMatchingActivityViewModel)
                CurrentViewModel = activityViewCommandAdd.ActivityItemViewToAdd as UserMatchingActivityViewModel;
        }

        private UserMatchingActivityViewModel CurrentViewModel { get; set; }

        private void hyperlinkClickEventEditLocation(object sender, RoutedEventArgs e)
        {
            var hyperLink = e.Source as Hyperlink;

            if (hyperLink != null)
            {
                var currentItem = CurrentSelectedRow;

                if (currentItem != null)
                {
                    var finder = new ElementFinder();
                    // The location finder is opened with an empty id list in its criteria, the
                    // row's current location and the row's id. A null result, for example when the
                    // finder is cancelled, leaves the location as it is.
                    ILocation locationToAssign = finder.GetSelectedLocation(new LocationSearchCriteria(new List<int>()), currentItem.LocationId, currentItem.Id);

                    if (locationToAssign != null)
                    {
                        currentItem.SetLocationId(locationToAssign.UId);
                    }
                }
            }
        }

        private void OnConfirmClicked(object sender, RoutedEventArgs e)
        {
            // Confirming suspends the controller's task rather than closing the window.
            _controller.Suspend();
        }

        private void btnMatchModulesSinNotValid_Click(object sender, RoutedEventArgs e)
        {
            var source = sender as Button;
            if (source != null)
            {
                // The button's CommandParameter selects the action: 1 inserts the row, 2 does
                // nothing, 3 binds the row to an installation module, and 4 resets its SIN. Any
                // other value is ignored.
                var actionType = Convert.ToInt32(source.CommandParameter);
                switch (actionType)
                {
                    case 1:
                        if (CurrentSelectedRow != null)
                        {
                            CurrentViewModel.InsertInInstallation(CurrentSelectedRow);

                            // After an insert, rows with the same SIN on other networks drop to
                            // action 0. For example, inserting SIN X found on network A sets to 0
                            // a row for X on network B that had action 2. ToList takes a copy
                            // first, so the loop does not change the sequence it is reading.
                            foreach (var csig in CurrentViewModel.DiscoveredItems.Where(csig => csig.Sin.Equals(CurrentSelectedRow.Sin) && csig.Network != CurrentSelectedRow.Network && csig.ActionNumber != 0).ToList())
                            {
                                csig.ActionNumber = 0;
                            }
                        }
                        break;
                    case 2:
                        break;
                    case 3:
                        if (CurrentSelectedRow!=null)
                        {
                            // The finder lists the installation modules that match the selected
                            // row. If the user confirms, the row's discovered module is bound to
                            // the chosen module and the row is refreshed.
                            FinderMatchingModulesWindow finder = new FinderMatchingModulesWindow(ftfvm,CurrentViewModel,CurrentSelectedRow);
                            finder.gridMatchingModulesList.ItemsSource = CurrentSelectedRow.MatchingInstallationItems;
                            if (finder.ShowDialog().GetValueOrDefault())
                            {
                                _controller.DiscoverTask.BindDiscovered(CurrentSelectedRow.Discovered, finder.SelectedRow.Module);
                                CurrentSelectedRow.UpdateDiscovered(CurrentSelectedRow.Discovered);
                            }
                        }
                        break;
                    case 4:
                        CurrentSelectedRow.ResetSinAddress();
                        break;
                }
            }
        }

        private void btnScanNetworks_Click(object sender, RoutedEventArgs e)
        {
            // The controller hides this view and shows the default list before it starts the scan.
            _controller.PerformFullScan();
        }

        private void btnAddMissingModule_Click(object sender, RoutedEventArgs e)
        {
            if(CurrentSelectedRow!=null && CurrentSelectedRow.IsSubmaster)
            {
                int idParent = CurrentSelectedRow.Id;
                // The missing SINs are the direct non-submaster children of the selected submaster
                // whose action is 1. They are passed to the task even when the list is empty.
                List<string> missingSins = CurrentViewModel.DiscoveredItems.Where(row => row.IdParent == CurrentSelectedRow.Id && row.ActionNumber == 1 && !row.IsSubmaster).Select(row => row.Sin).ToList();
                _controller.DiscoverTask.AlignInstallationToField(idParent, missingSins);
                if(missingSins.Any())
                {
                    // Every row whose SIN is in the list is cleared to action 0, including rows
                    // under another parent that share one of those SINs.
                    foreach (var discoveredItem in CurrentViewModel.DiscoveredItems)
                    {
                        if (missingSins.Contains(discoveredItem.Sin))
                            discoveredItem.ActionNumber = 0;
                    }

                }
            }
        }

        private void gridSearchModule_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            DiscoveredItemViewModel currentItem = e.NewItem as DiscoveredItemViewModel;
            // A null new item, such as after the grid is cleared, keeps the previous selection and
            // button state.
            if (currentItem == null) return;
            CurrentSelectedRow = currentItem;
            // Adding missing modules works only from a submaster row, so the button is enabled
            // just for those rows.
            if(CurrentSelectedRow!=null && CurrentSelectedRow.IsSubmaster)
                this.btnAddMissingModule.IsEnabled = true;
            else
                this.btnAddMissingModule.IsEnabled = false;
        }
    }
}
