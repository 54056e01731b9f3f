/*
 * A modal result dialog for matching discovered items, driven in two ways. The user interacts with
 * a grid, and focus changes there record the focused DiscoveredItemViewModel in SelectedRow. The
 * Cancel, Confirm and double-click handlers close the window with a DialogResult. A task
 * controller handed in through SetController sends BaseTaskViewCommand objects to Execute, which
 * routes each recognised command type to a handler that changes the window through its Dispatcher.
 * GetFilter turns a FinderMatchingModulesViewModel's FilterText into a DevExpress criteria that
 * searches five row properties.
 */
using System;
using System.Windows;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    /// <summary>
    /// Logique d'interaction pour FinderMatchingDiscoveredWindow.xaml
    /// </summary>
    public partial class FinderMatchingDiscoveredWindow : DevExpress.Xpf.Core.DXWindow, ITaskView
    {
        /// <summary>
        /// Set by SetController and cleared by a Dispose command; it is null whenever the
        /// controller passed in is not a TaskController.
        /// </summary>
        private  TaskController _controller;
        /// <summary>
        /// Identifier the ChangeVisibility and Dispose commands compare against TargetViewName to
        /// decide whether they are meant for this window.
        /// </summary>
        public const String VIEW_NAME = "FINDER_MATCHING_DISCOVER_VIEW_NAME";

        /// <summary>
        /// FinderMatchingDiscoveredWindow constructor
        /// </summary>
        public FinderMatchingDiscoveredWindow()
        {
            InitializeComponent();
            new FinderMatchingModulesViewModel();
            LocalizeComponent();
        }

        private void LocalizeComponent()
        {
            // Replaces the XAML title with the localized label; a Setup command can overwrite it
            // later.
            this.Title = UI.Common.UILabels.MatchingDiscovered.Localize();

        }

        /// <summary>
        /// Installation getter
        /// </summary>
        internal Model.Installation.Installation Installation
        {
            // Resolves the Installation singleton on every access rather than caching it.
            get { return Model.Installation.Installation.GetInstance(); }
        }

        /// <summary>
        /// Modules filters changement handler
        /// </summary>
        /// <param name="sender">finderMatchingModulesViewModel</param>
        /// <param name="e">event</param>
        private void fmmvm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The 'as' cast passes null when the sender is not a FinderMatchingModulesViewModel.
            UpdateFilterCriteria(gridMatchingDiscoverdList, sender as FinderMatchingModulesViewModel);
        }

        /// <summary>
        /// Update the filter criteria
        /// </summary>
        /// <param name="gridMatchingModulesList">grid module list</param>
        /// <param name="finderMatchingModulesViewModel">Finder matching module ViewModel</param>
        private void UpdateFilterCriteria(GridControl gridMatchingModulesList, FinderMatchingModulesViewModel finderMatchingModulesViewModel)
        {
        }

        /// <summary>
        /// Getter of address filter
        /// </summary>
        /// <param name="finderMatchingModulesViewModel">modules finder viewmodel</param>
        /// <returns>filte criteria result</returns>
        static CriteriaOperator GetFilter(FinderMatchingModulesViewModel finderMatchingModulesViewModel)
        {
            // The result is either null or the Search criteria, because IsModelsOpValid stays
            // false.
            BinaryOperator models = null;
            bool IsModelsOpValid = false;
            CriteriaOperator Search = null;
            bool IsSearchOpValid = false;

            // A null or empty FilterText gives no filter, so every row stays visible. Otherwise
            // the five Contains tests are OR-ed: with FilterText "42", a row is kept when any of
            // Sin, PartNumber, Name, NetworkName or LocationName contains "42".
            if (!String.IsNullOrEmpty(finderMatchingModulesViewModel.FilterText))
            {
                Search =
                    new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Sin"), new OperandValue(finderMatchingModulesViewModel.FilterText)) |
                    new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("PartNumber"), new OperandValue(finderMatchingModulesViewModel.FilterText)) |
                    new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Name"), new OperandValue(finderMatchingModulesViewModel.FilterText)) |
                    new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("NetworkName"), new OperandValue(finderMatchingModulesViewModel.FilterText)) |
                    new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("LocationName"), new OperandValue(finderMatchingModulesViewModel.FilterText));

                IsSearchOpValid = true;
            }

            CriteriaOperator result = null;

            // Combines the two optional parts: neither gives null, one gives that part alone, and
            // both are AND-ed.
            if (IsModelsOpValid == false && IsSearchOpValid == false)
            {
                result = null; //there is no filter to apply
            }
            else if (IsModelsOpValid == true && IsSearchOpValid == false)
            {
                result = models;
            }
            else if (IsModelsOpValid == false && IsSearchOpValid == true)
            {
                result = Search;
            }
            else if (IsModelsOpValid == true && IsSearchOpValid == true)
            {
                result = models & Search;
            }

            return result;
        }

        /// <summary>
        /// Selected row getter
        /// </summary>
        public DiscoveredItemViewModel SelectedRow { get; private set; }

        /// <summary>
        /// Datagrid focus changed event handler
        /// </summary>
        /// <param name="sender">grid</param>
        /// <param name="e">event</param>
        private void viewSignals_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            // GetFocusedRow is read from the grid rather than from the event arguments, so the
            // handler works whichever view raises it.
            DiscoveredItemViewModel vm = gridMatchingDiscoverdList.GetFocusedRow() as DiscoveredItemViewModel;

            // When nothing is focused or the focused row is not a DiscoveredItemViewModel,
            // SelectedRow keeps its previous value instead of being reset to null.
            if (vm == null)
            { 
                return;
            }

            SelectedRow = vm;
        }

        /// <summary>
        /// Datagrid custom colon date  handler
        /// </summary>
        /// <param name="sender">grid</param>
        /// <param name="e">event</param>
        private void grid_CustomUnboundColumnData(object sender, DevExpress.Xpf.Grid.GridColumnDataEventArgs e)
        {
        }

        /// <summary>
        /// Datagrid sort date handler
        /// </summary>
        /// <param name="sender">grid</param>
        /// <param name="e">event</param>
        private void gridCtrlSignal_CustomColumnGroup(object sender, DevExpress.Xpf.Grid.CustomColumnSortEventArgs e)
        {
        }

        private void OnCancelClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // WPF accepts DialogResult only on a window opened with ShowDialog. The caller reads
            // false here as a cancellation.
            this.DialogResult = false;
            this.Close();
        }

        private void OnConfirmClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // True tells the ShowDialog caller to use SelectedRow.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Grid mouse double click event handler
        /// </summary>
        /// <param name="sender">grid</param>
        /// <param name="e">event</param>
        private void viewMatchingModulesList_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click confirms just like the Confirm button, with SelectedRow already set
            // by the focus handler.
            this.DialogResult = true;
            this.Close();
        }


        
        /// <summary>
        /// Initialized once from VIEW_NAME; it has no setter, so every instance answers to the same
        /// name.
        /// </summary>
        public string ViewName { get; } = VIEW_NAME;

        public void SetController(BaseTaskController ctrl)
        {
            // A controller of another BaseTaskController type is stored as null rather than
            // rejected.
            _controller = ctrl as TaskController;
        }

        public void Execute(BaseTaskViewCommand commandToExecute)
        {
            // The checks run in a fixed order and the first matching type wins. A command of any
            // other type is silently ignored.
            if (commandToExecute is ViewCommands.Add)
            {
                ExecuteCommandAdd(commandToExecute as ViewCommands.Add);
                return;
            }
            else if (commandToExecute is ViewCommands.Update)
            {
                ExecuteCommandUpdate(commandToExecute as ViewCommands.Update);
                return;
            }
            else if (commandToExecute is ViewCommands.Setup)
            {
                ExecuteCommandSetup(commandToExecute as ViewCommands.Setup);
                return;
            }
            else if (commandToExecute is ViewCommands.Dispose)
            {
                ExecuteCommandDispose(commandToExecute as ViewCommands.Dispose);
                return;
            }
            else if (commandToExecute is ViewCommands.ChangeVisibility)
            {
                ExecuteCommandChangeVisibility(commandToExecute as ViewCommands.ChangeVisibility);
                return;
            }

        }

        private void ExecuteCommandChangeVisibility(ViewCommands.ChangeVisibility cmdVisibility)
        {
            // A null or empty TargetViewName addresses every view; otherwise only the view whose
            // ViewName matches reacts.
            if (string.IsNullOrEmpty(cmdVisibility.TargetViewName) || cmdVisibility.TargetViewName == ViewName)
            {
                this.Dispatcher.InvokeIfRequired(
                                () =>
                                {
                                    // Each nullable field is applied only when it has a value, so
                                    // one command can change visibility, window state and topmost
                                    // independently.
                                    if (cmdVisibility.VisiblityToSet.HasValue)
                                        this.Visibility = cmdVisibility.VisiblityToSet.Value;

                                    if (cmdVisibility.WindowStateToSet.HasValue)
                                        this.WindowState = cmdVisibility.WindowStateToSet.Value;

                                    if (cmdVisibility.EnableTopMost.HasValue)
                                        this.Topmost = cmdVisibility.EnableTopMost.Value;
                                }
                            );
            }
        }

        private void ExecuteCommandSetup(ViewCommands.Setup cmdSetup)
        {
            // The title change is queued through the Dispatcher at SystemIdle priority, and any
            // target view name is ignored.
            this.Dispatcher.InvokeIfRequired(() => { Title = cmdSetup.Title; }, System.Windows.Threading.DispatcherPriority.SystemIdle);
        }

        private void ExecuteCommandDispose(ViewCommands.Dispose dispose)
        {
            // Uses the same targeting rule as ChangeVisibility: an empty target means every view.
            if (string.IsNullOrEmpty(dispose.TargetViewName) || this.ViewName == dispose.TargetViewName)
            {
                // The controller reference is dropped first, and then the Close call is passed to
                // the Dispatcher.
                this._controller = null;
                this.Dispatcher.InvokeIfRequired(
                                    () =>
                                    {
                                        this.Close();
                                    }
                                );
            }
        }

        private void ExecuteCommandUpdate(ViewCommands.Update cmdUpdate)
        {

        }

        private void ExecuteCommandAdd(ViewCommands.Add activityViewCommandAdd)
        {

        }
    }
}
