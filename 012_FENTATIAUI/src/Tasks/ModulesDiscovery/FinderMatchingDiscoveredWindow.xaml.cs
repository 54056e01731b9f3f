/*
 * A DevExpress dialog lists discovered items and reports the user's choice through DialogResult
 * and SelectedRow. Grid focus changes update SelectedRow. Cancel closes with false; Confirm or a
 * double click closes with true. As a task view, it takes a controller through SetController and
 * receives commands through Execute: Setup retitles the window, and Dispose drops the controller
 * and closes it. GetFilter turns a FinderMatchingModulesViewModel's text into a grid filter
 * criterion, and the Loaded handler hides the title-bar buttons.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using DevExpress.Data;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;

using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Tasks.ViewCommands;

using FENTATIA.Model.Tasks;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks.ModulesDiscovery;
using DevExpress.Data.Filtering;
using FENTATIA.Model.Extensions;



namespace FENTATIA.UI.Tasks.ModulesDiscovery
{
	/// <summary>
	/// Interaction logic for FinderMatchingDiscoveredWindow.xaml
	/// </summary>
	public partial class FinderMatchingDiscoveredWindow : DXWindow, ITaskView
	{
		/// <summary>
		/// Returned by ViewName and compared with a Dispose command's TargetViewName to decide
		/// whether this window closes.
		/// </summary>
		public const string VIEW_NAME = "FINDER_MATCHING_DISCOVER_VIEW_NAME";
		#region Members
		TaskController _controller;
		
		#endregion

		public FinderMatchingDiscoveredWindow()
		{
			InitializeComponent();

			LocalizeComponent();

			var filterProp = new FinderMatchingModulesViewModel();
		}

		private void LocalizeComponent()
		{
			Title = UILabels.MatchingDiscovered.Localize();
		}

		internal Installation Installation
		{
			get { return Installation.GetInstance(); }
		}

		/// <summary>
		/// Passes the grid and the changed finder view model to UpdateFilterCriteria; a sender of
		/// another type arrives as null.
		/// </summary>
		void fmmvm_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateFilterCriteria(gridMatchingDiscoverdList, sender as FinderMatchingModulesViewModel);
		}

		void UpdateFilterCriteria(GridControl gridMatchingModulesList, FinderMatchingModulesViewModel finderMatchingModulesViewModel)
		{
		}

		/// <summary>
		/// A non-empty FilterText yields Contains tests on Sin, PartNumber, Name, NetworkName and
		/// LocationName joined by OR, so a row is kept when any one of them contains the text; null
		/// or empty text yields null, meaning no filter. Example: "DC" keeps a row whose PartNumber
		/// contains "DC" even if no other column does.
		/// </summary>
		static CriteriaOperator GetFilter(FinderMatchingModulesViewModel finderMatchingModulesViewModel)
		{
			CriteriaOperator opCriteria1 = null;
			bool op1Used = false;

			CriteriaOperator opCriteria2 = null;
			bool op2Used = false;

			if (!String.IsNullOrEmpty(finderMatchingModulesViewModel.FilterText))
			{
				opCriteria2 =
					new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Sin"), new OperandValue(finderMatchingModulesViewModel.FilterText))
					| new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("PartNumber"), new OperandValue(finderMatchingModulesViewModel.FilterText))
					| new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Name"), new OperandValue(finderMatchingModulesViewModel.FilterText))
					| new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("NetworkName"), new OperandValue(finderMatchingModulesViewModel.FilterText))
					| new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("LocationName"), new OperandValue(finderMatchingModulesViewModel.FilterText));

				op2Used = true;
			}

			CriteriaOperator opCombinedCriteria = null;

			// The result is null when neither criterion is set, the single one when only one is
			// set, or both joined with AND.
			if (!op2Used && !op1Used)
				opCombinedCriteria = null;
			else if (!op2Used & op1Used)
				opCombinedCriteria = opCriteria1;
			else if (op2Used && !op1Used)
				opCombinedCriteria = opCriteria2;
			else if (op2Used & op1Used)
				opCombinedCriteria = opCriteria1 & opCriteria2;

			return opCombinedCriteria;
		}

		public DiscoveredItemViewModel SelectedRow
		{
			get;
			private set;
		}

		/// <summary>
		/// Keeps the last non-null focused row; if focus moves to something that is not a
		/// DiscoveredItemViewModel, SelectedRow stays unchanged.
		/// </summary>
		void viewSignals_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
		{
			DiscoveredItemViewModel row = gridMatchingDiscoverdList.GetFocusedRow() as DiscoveredItemViewModel;
			if (row == null)
				return;

			SelectedRow = row;
		}

		void grid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
		{
		}

		void gridCtrlSignal_CustomColumnGroup(object sender, CustomColumnSortEventArgs e)
		{
		}

		/// <summary>
		/// SelectedRow still holds the last focused row after a cancel, so DialogResult is what
		/// tells whether a choice was confirmed.
		/// </summary>
		void OnCancelClicked(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		void OnConfirmClicked(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}

		/// <summary>
		/// A double click confirms in the same way as the Confirm button, using whatever row is
		/// focused.
		/// </summary>
		void viewMatchingModulesList_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			DialogResult = true;
			Close();
		}

		#region ITaskView

		public string ViewName
		{
			get { return VIEW_NAME; }
		}

		public void SetController(BaseTaskController ctrl)
		{
			_controller = ctrl as TaskController;
		}

		/// <summary>
		/// Routes by runtime type to one handler each for Add, Update, Setup and Dispose; a command
		/// of any other type is ignored.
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
		}

		/// <summary>
		/// Runs at SystemIdle priority, so the title is applied after pending dispatcher work and
		/// replaces the localized title set in the constructor.
		/// </summary>
		void ExecuteCommandSetup(Setup cmdSetup)
		{
			Dispatcher.InvokeIfRequired(() =>
			{
				Title = cmdSetup.Title;
			},
			System.Windows.Threading.DispatcherPriority.SystemIdle
			);
		}

		void ExecuteCommandDispose(Dispose dispose)
		{
			// A null or empty TargetViewName counts as addressed to this window; otherwise the
			// name must equal ViewName exactly.
			if (string.IsNullOrEmpty(dispose.TargetViewName) || ViewName == dispose.TargetViewName)
			{
				_controller = null;	// prevents from executing leftover messages queued in wpf messagepump

				// Close is queued at Normal priority through InvokeIfRequired, after the
				// controller reference has already been dropped.
				Dispatcher.InvokeIfRequired(() =>
				{
					Close();
				},
				System.Windows.Threading.DispatcherPriority.Normal
				);
			}
		}

		void ExecuteCommandUpdate(Update cmdUpdate)
		{

		}

		void ExecuteCommandAdd(FENTATIA.UI.Tasks.ViewCommands.Add activityViewCommandAdd)
		{
		}

		#endregion
        /// <summary>
        /// Finds the DXWindow title-bar buttons by part name and makes each fully transparent and
        /// not hit-testable, so they neither show nor respond to clicks.
        /// </summary>
        private void windowsMatchingModules_Loaded(object sender, RoutedEventArgs e)
        {
            Button closeButton = LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_CloseButton.ToString()) as Button;
            closeButton.IsHitTestVisible = false;
            closeButton.Opacity = 0;

            Button fullScreenButton = LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_FloatingModeButton.ToString()) as Button;
            fullScreenButton.IsHitTestVisible = false;
            fullScreenButton.Opacity = 0;

            Button floatingModeButton = LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_FullScreenButton.ToString()) as Button;
            floatingModeButton.IsHitTestVisible = false;
            floatingModeButton.Opacity = 0;

            Button fullScreenModeButton = LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_FloatingModeButton.ToString()) as Button;
            fullScreenModeButton.IsHitTestVisible = false;
            fullScreenModeButton.Opacity = 0;

            Button restoreButton = LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_RestoreButton.ToString()) as Button;
            restoreButton.IsHitTestVisible = false;
            restoreButton.Opacity = 0;
        }
    }
}
