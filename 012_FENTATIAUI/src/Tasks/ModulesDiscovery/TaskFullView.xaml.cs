/*
 * Shows the full list of discovered modules in a tree grid and passes the user's choices on to a
 * TaskController. The controller drives the window through Execute. Add stores the user-matching
 * activity view model, ChangeVisibility shows the window and loads that model's items, Update
 * moves the progress bar, Setup sets the title, and Dispose detaches the controller and closes the
 * window. ChangeVisibility reads CurrentViewModel, so an Add command must come first. Edits in the
 * filter panel change a filter view model, whose PropertyChanged event rebuilds the grid filter.
 * The focused row is cached by view_CurrentItemChanged and used by the action buttons, the
 * location hyperlink and the matching-modules dialog.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Finder;
using FENTATIA.UI.Reports;
using FENTATIA.UI.Tasks.ModulesDiscovery;
using FENTATIA.UI.Tasks.ViewCommands;
using LocalizationKeys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Tasks.ModulesDiscovery
{
    /// <summary>
    /// Logica di interazione per TaskFullView.xaml
    /// </summary>
    public partial class TaskFullView : DXWindow, ITaskView
    {
        /// <summary>
        /// Compared with TargetViewName in ChangeVisibility and Dispose commands, so commands meant
        /// for other views are skipped.
        /// </summary>
        public const string VIEW_NAME = "FULL_FOUND_MODULE_VIEW_NAME";
        /// <summary>
        /// Filter state bound to the filter options panel. It is also passed to
        /// FinderMatchingModulesWindow when the user chooses another module.
        /// </summary>
        private FilterTaskFullViewModel ftfvm;
        /// <summary>
        /// Null until SetController runs and again after a Dispose command. OnClosing reads it to
        /// decide whether to cancel, and the button handlers call through it.
        /// </summary>
        private TaskController _controller;
		
        public TaskFullView()
        {
            InitializeComponent();
            ViewName = VIEW_NAME;
            ftfvm = new FilterTaskFullViewModel();
            // Subscribing here, before the panel gets its DataContext, means every filter edit
            // made in the UI reaches UpdateFilterCriteria.
            ftfvm.PropertyChanged += ftfvm_PropertyChanged;
            gridModuleSubnetFilterOptions.DataContext = ftfvm;
            // progressBar initial 
            progressBar.Value = 0;
            progressBar.Content = "0 %";
            // The firmware revision column is shown only when the installation singleton reports
            // debug mode.
            gridSearchModule.Columns["FwRevision"].Visible = Installation.IsDebugMode;
            // Localization
            LocalizeComponent();
        }
        /// <summary>
        /// Read from the singleton on each access. In this class it is used only for the debug-mode
        /// check.
        /// </summary>
        internal FENTATIA.Model.Installation.Installation Installation => FENTATIA.Model.Installation.Installation.GetInstance();

        /// <summary>
        /// Some captions come from UILabels through Localize, others directly from the shared
        /// localization keys.
        /// </summary>
        private void LocalizeComponent()
        {
            btnScanNetwork.Content = UILabels.ScanNetworks.Localize();
            btnAddMissingModule.Content = UILabels.AddMissingModules.Localize();
            TextExpander.Header = UILabels.FilterOptions.Localize();

            tbFindname.TextBoxInfo = (string)LocalizationKeys.Application.CommonEntries.Find.Text;
            colModuleName.Header = LocalizationKeys.Application.CommonEntries.Name;
            colNetworkName.Header = UILabels.Network.Localize();
            colModuleLocation.Header = LocalizationKeys.Application.CommonEntries.Location;
            btnOk.Content = LocalizationKeys.Application.CommonEntries.Button.Ok;
            btnReportModules.Content = UILabels.ModuleReport.Localize();
            btnQuickScan.Content = UILabels.QuickScan.Localize();
        }


        /// <summary>
        /// Closing is cancelled while a controller is attached, so the caption close button cannot
        /// dismiss the window; it is closed only through the Dispose command, which detaches the
        /// controller first, and the OK button suspends the controller instead.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = _controller != null;
        }

        /// <summary>
        /// When the filter parameters change, we launch the new criteria for the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        void ftfvm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender is the filter view model itself. Any property change, not only the text,
            // rebuilds the whole criteria.
            UpdateFilterCriteria(gridSearchModule, sender as FilterTaskFullViewModel);
        }

        /// <summary>
        /// Gets the filter for the grid
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="filterTaskFullViewModel"></param>
        private static void UpdateFilterCriteria(TreeListControl grid, FilterTaskFullViewModel filterTaskFullViewModel)
        {
            // When GetFilter returns null, the grid's filter is cleared and every row is shown
            // again.
            grid.FilterCriteria = GetFilter(filterTaskFullViewModel);
        }

        /// <summary>
        /// Gets the filter for the grouped Grid selection
        /// </summary>
        /// <param name="filterTaskFullViewModel"></param>
        /// <returns></returns>
        private static CriteriaOperator GetFilter(FilterTaskFullViewModel filterTaskFullViewModel)
        {

            BinaryOperator andOperator = null;
            var isAndOperator = false;
            CriteriaOperator filterText = null;
            var isFilterText = false;

            // For example, FilterText "ab" gives Contains(Sin,'ab') OR Contains(PartNumber,'ab')
            // OR Contains(Name,'ab') OR Contains(Network,'ab') OR Contains(LocationName,'ab'). A
            // row stays visible if any of the five properties contains the text. A null or empty
            // text adds no condition.
            if (!String.IsNullOrEmpty(filterTaskFullViewModel.FilterText))
            {
                filterText =  new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] { new OperandProperty("Sin"), new OperandValue(filterTaskFullViewModel.FilterText) })
                                | new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] { new OperandProperty("PartNumber"), new OperandValue(filterTaskFullViewModel.FilterText) })
                                | new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] { new OperandProperty("Name"), new OperandValue(filterTaskFullViewModel.FilterText) })
                                | new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] { new OperandProperty("Network"), new OperandValue(filterTaskFullViewModel.FilterText) })
                                | new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] { new OperandProperty("LocationName"), new OperandValue(filterTaskFullViewModel.FilterText) });
                isFilterText = true;

            } // end not null filtertext

            CriteriaOperator rtnOperator = null; ;

            if (!isFilterText && !isAndOperator)
            {
                rtnOperator = null;
            }
            else if (!isFilterText && isAndOperator)
            {
                rtnOperator = andOperator;
            }
            else if (isFilterText && !isAndOperator)
            {
                rtnOperator = filterText;
            }
            else if (isFilterText && isAndOperator)
            {
                rtnOperator = andOperator & filterText;
            }

            // Null when no filter text was entered, which removes all filtering from the grid.
            return rtnOperator;


        }

        #region ITaskView implementations
        /// <summary>
        /// Set controller linked to view
        /// </summary>
        /// <param name="ctrl"></param>
        public void SetController(BaseTaskController ctrl)
        {
            // This is an "as" cast, so a controller of another BaseTaskController type leaves
            // _controller null. OnClosing then no longer cancels closing.
            _controller = ctrl as TaskController;
        }


        /// <summary>
        /// Apply a ViewCommand any view must apply
        /// </summary>
        /// <param name="commandToExecute"></param>
        public void Execute(BaseTaskViewCommand commandToExecute)
        {
            // Each command type goes to its own handler by a type test. Any other command type is
            // ignored.
            if (commandToExecute is Add)
            {
                ExecuteCommandAdd(commandToExecute as Add);
            }
            else if (commandToExecute is Update)
            {
                ExecuteCommandUpdate(commandToExecute as Update);
            }
            else if (commandToExecute is Setup)
            {
                ExecuteCommandSetup(commandToExecute as Setup);
            }
            else if (commandToExecute is Dispose)
            {
                ExecuteCommandDispose(commandToExecute as Dispose);
            }
            else if (commandToExecute is ChangeVisibility)
            {
                ExecuteCommandChangeVisibility(commandToExecute as ChangeVisibility);
            }
        }

        /// <summary>
        /// Executes the command change visibility.
        /// </summary>
        /// <param name="cmdVisibility">The command visibility.</param>
        private void ExecuteCommandChangeVisibility(ChangeVisibility cmdVisibility)
        {
            // An empty target name addresses every view, while a different non-empty name means
            // the command is for another view.
            if (!string.IsNullOrEmpty(cmdVisibility.TargetViewName) && cmdVisibility.TargetViewName != ViewName)
                return;

            // Window properties are changed through the window's Dispatcher because they belong to
            // the UI thread. Each setting is applied only when the command carries a value for it.
            Dispatcher.InvokeIfRequired(() =>
                {
                    if (cmdVisibility.VisiblityToSet != null)
                        Visibility = (Visibility)cmdVisibility.VisiblityToSet;

                    if (cmdVisibility.WindowStateToSet != null)
                        WindowState = (WindowState)cmdVisibility.WindowStateToSet;

                    if (cmdVisibility.EnableTopMost != null)
                        Topmost = (bool)cmdVisibility.EnableTopMost;

                    // Only a command that names this view explicitly shows the window and reloads
                    // the grid. A command with an empty target can change visibility, state and
                    // topmost, but does not refresh the items.
                    if (Visibility == Visibility.Visible && cmdVisibility.TargetViewName == VIEW_NAME)
                    {
                        this.Show();
                        //Update infos on the grid;
                        UpdateViewModel();
                    }
                }, DispatcherPriority.Normal);


        }


        /// <summary>
        /// Updates the view model.
        /// </summary>
        private void UpdateViewModel()
        {
            // The window is disabled while the items are rebuilt. The grid is then rebound to the
            // refreshed DiscoveredItems collection, and the label shows the new count after the
            // localized caption.
            IsEnabled = false;
            CurrentViewModel.UpdateItems();
            gridSearchModule.ItemsSource = CurrentViewModel.DiscoveredItems;
            this.IsEnabled = true;
            lblNumberOfModules.Content = UILabels.ModuleDiscoveryNumberOfModules.Localize() + " " + CurrentViewModel.DiscoveredItems.Count.ToString();
        }

        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        /// <value>The name of the view.</value>
        public string ViewName
        {
            get;
            protected set;
        }

        /// <summary>
        /// Executes the command setup.
        /// </summary>
        /// <param name="cmdSetup">The command setup.</param>
        private void ExecuteCommandSetup(Setup cmdSetup)
        {
            // SystemIdle priority means the title is set only after higher-priority dispatcher
            // work has been processed.
            Dispatcher.InvokeIfRequired(() =>
                {
                    Title = cmdSetup.Title;
                }, DispatcherPriority.SystemIdle);
        }


        /// <summary>
        /// Executes the command dispose.
        /// </summary>
        /// <param name="dispose">The dispose.</param>
        private void ExecuteCommandDispose(Dispose dispose)
        {
            // A command aimed at another view, or arriving after the controller was cleared, is
            // ignored.
            if ((!string.IsNullOrEmpty(dispose.TargetViewName) && ViewName != dispose.TargetViewName) || _controller == null)
                return;

            _controller.RemoveView(this);
            _controller = null;
            // Close runs through the Dispatcher after _controller has been cleared, so OnClosing
            // no longer cancels it.
            Dispatcher.InvokeIfRequired(() => this.Close());
        }

        private void ExecuteCommandUpdate(Update cmdUpdate)
        {
            // Only progress from the activity named UserMatching is shown. Updates from any other
            // activity are ignored.
            if (cmdUpdate.ActivityToUpdate != null && cmdUpdate.ActivityToUpdate.Name == "UserMatching")
            {
                this.progressBar.Dispatcher.InvokeIfRequired(() =>
                {
                    // Adding missing modules is allowed only when matching is idle or finished.
                    // For example, a percentage of 0 or 100 enables the button, while 50 or 99
                    // disables it.
                    if (cmdUpdate.ActivityToUpdate.Percentage == 0 || cmdUpdate.ActivityToUpdate.Percentage > 99)
                    {
                        btnAddMissingModule.IsEnabled = true;
                    }
                    else
                    {
                        btnAddMissingModule.IsEnabled = false;
                    }
                    progressBar.Content = cmdUpdate.ActivityToUpdate.Percentage.ToString() + " %";
                    progressBar.Value = cmdUpdate.ActivityToUpdate.Percentage;
                }, DispatcherPriority.DataBind);
            }
        }




        private void ExecuteCommandAdd(Add activityViewCommandAdd)
        {
            // Only a UserMatchingActivityViewModel becomes the grid's data source. Other activity
            // views are ignored, and a later Add replaces the earlier model.
            if (activityViewCommandAdd.ActivityItemViewToAdd is UserMatchingActivityViewModel)
            {
               CurrentViewModel= activityViewCommandAdd.ActivityItemViewToAdd as UserMatchingActivityViewModel;
            }
        }

        private UserMatchingActivityViewModel CurrentViewModel { get; set; }
        #endregion ITaskView implementations

        /// <summary>
        /// Handles the Click event of the location Hyperlink.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void hyperlinkClickEventEditLocation(object sender, RoutedEventArgs e)
        {
            // Acts only when the click came from a Hyperlink.
            if (e.Source is Hyperlink)
            {
                var selcetedModule = CurrentSelectedRow;
                if (selcetedModule != null)
                {
                    var finder = new ElementFinder();
                    // The location finder gets criteria built from an empty list, plus the
                    // module's current location and id. A null result leaves the module's location
                    // unchanged.
                    var newLocation = finder.GetSelectedLocation(new FENTATIA.Model.Installation.StandardCriteria.LocationSearchCriteria(new List<int>()), selcetedModule.LocationId, selcetedModule.Id);
                    if (newLocation != null)
                        selcetedModule.SetLocationId(newLocation.UId);
                }
            }
        }

        /// <summary>
        /// Last row reported by view_CurrentItemChanged, and null before any row is focused. The
        /// action handlers below use it as the row the clicked button belongs to.
        /// </summary>
        private DiscoveredItemViewModel CurrentSelectedRow;


        private void OnConfirmClicked(object sender, RoutedEventArgs e)
        {
            // OK does not close the window itself. It clears the full-scan flag on the discovery
            // task and then suspends the controller.
            _controller.DiscoverTask.IsFullScanRequired = false;
            _controller.Suspend();
        }

        private void btnMatchModulesSinNotValid_Click(object sender, RoutedEventArgs e)
        {
            var testButton = sender as Button;
            if (testButton != null)
            {
                // The button's CommandParameter carries the ModuleAction as a number. None and
                // ChooseAnotherNetwork have no case here, so clicking them does nothing.
                int i = Convert.ToInt32(testButton.CommandParameter);
                switch (i)
                { 
                    case ((int)ModuleAction.AddSubmasterWithMatchingOnSignal):
                        _controller.InsertInInstallation(CurrentSelectedRow);
                        break;

                    case ((int)ModuleAction.ChooseAnotherModuleOnSignal):
                        //Choose another module
                        var previousIsExpanded = (viewSignals.FocusedNode != null  && viewSignals.FocusedNode.IsExpanded) ;
                        var finder = new FinderMatchingModulesWindow(ftfvm, CurrentViewModel, CurrentSelectedRow);
                        finder.gridMatchingModulesList.ItemsSource = (CurrentSelectedRow.MatchingInstallationItems);
                        if (finder.ShowDialog() == true)
                        {
                            // If the dialog is confirmed, the discovered module is bound to the
                            // installation module picked there, and the row then re-reads its
                            // discovered data.
                            _controller.DiscoverTask.BindDiscovered(CurrentSelectedRow.Discovered, finder.SelectedRow.Module);
                            CurrentSelectedRow.UpdateDiscovered(CurrentSelectedRow.Discovered);
                            // Only submaster rows rebuild the whole item list. Other rows are
                            // refreshed in place by UpdateDiscovered.
                            if (CurrentSelectedRow.IsSubmaster)
                            {
                                CurrentViewModel.UpdateItems();
                                if(viewSignals.FocusedNode != null) viewSignals.FocusedNode.IsExpanded = previousIsExpanded; ;
                            }
                        }
                        break;

                    
                    case ((int)ModuleAction.ResetSinAddress):
                        // Reset sin
                        CurrentSelectedRow.ResetSinAddress();
                        break;

                    case ((int)ModuleAction.ReplaceInstallationModule):
                        //Replace installation Module with discovered module brother
                        _controller.ReplaceInInstallation(CurrentSelectedRow);
                        break;

                }

            }
        }




        private void btnScanNetworks_Click(object sender, RoutedEventArgs e)
        {
            _controller.PerformFullScan();
        }

        /// <summary>
        /// Aligns the installation to the modules found on the field
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddMissingModule_Click(object sender, RoutedEventArgs e)
        {
            // This button's enabled state follows the UserMatching progress handled in
            // ExecuteCommandUpdate.
            _controller.DiscoverTask.AlignInstallationToField();
        }

        private void btnReportModules_Click(object sender, RoutedEventArgs e)
        {
            // Each discovered item becomes one report row, in the order of DiscoveredItems. The
            // finished list is shown in a print preview owned by this window.
            var reportDiscoverModules = new List<ReportDiscoveryModules>();
            XtrReportFoundModules xtrReportModulesList;
            foreach (var item in CurrentViewModel.DiscoveredItems)
            {
                var rp = new ReportDiscoveryModules
                {
                    Name = item.Name,
                    FwRevision = item.FwRevision,
                    IsSubMaster = item.IsSubmaster,
                    PartNumber = item.PartNumber,
                    Family = item.PartNumber,
                    NetworkName = item.NetworkName,
                    ModuleMaxFwRevisionInTool = item.ModuleMaxFwRevisionInTool,
                    ModuleSinAddress = item.Sin,
                };
                reportDiscoverModules.Add(rp);
            }
            xtrReportModulesList = new XtrReportFoundModules(reportDiscoverModules);
            DevExpress.Xpf.Printing.PrintHelper.ShowPrintPreview(this, xtrReportModulesList);

        }

        /// <summary>
        /// Hides the caption buttons of the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Each caption button is found by its DevExpress template part name. It is made
            // transparent and ignores hit tests instead of being removed, so the window cannot be
            // minimized, maximized, restored or closed from the caption.
            var minimizeButton = (Button)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Minimize.ToString());
            minimizeButton.IsHitTestVisible = false;
            minimizeButton.Opacity = 0;

            var restoreButton = (Button)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Restore.ToString());
            restoreButton.IsHitTestVisible = false;
            restoreButton.Opacity = 0;

            var maximizeButton = (Button)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Maximize.ToString());
            maximizeButton.IsHitTestVisible = false;
            maximizeButton.Opacity = 0;

            restoreButton = (Button)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Restore.ToString());
            restoreButton.IsHitTestVisible = false;
            restoreButton.Opacity = 0;

            var closeButton = (Button)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_CloseButton.ToString());
            closeButton.IsHitTestVisible = false;
            closeButton.Opacity = 0;
        }

        /// <summary>
        /// Quick Scan all
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuickScan_Click(object sender, RoutedEventArgs e)
        {
            _controller.PerformQuickScan();
        }

        /// <summary>
        /// Views the current item changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CurrentItemChangedEventArgs"/> instance containing the event data.</param>
        private void view_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            var infoRow = e.NewItem as DiscoveredItemViewModel;
            // Focus moving to nothing, or to an item that is not a DiscoveredItemViewModel, keeps
            // the previously selected row.
            if (infoRow == null)
                return;
            CurrentSelectedRow = infoRow;
        }
    }
}
