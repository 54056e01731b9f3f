/*
 * Shows a modal dialog that lists candidate signals from the current installation, filters them by
 * free text and location, and copies chosen signals into a sequence grid backed by a
 * UWPSignalGridViewModel. The two-argument constructor binds the location combo box and restores
 * the last search from FilterFinderSignalHelper; Show then builds the candidate list from search
 * criteria and blocks until the dialog closes. A signal reaches the sequence by double click, by
 * the add-selected button, or by dragging a row from the candidate view onto the sequence grid. A
 * drop over an existing sequence row inserts at that row's list index, and any other drop appends.
 * Text, location and sort changes rebuild a DevExpress filter criteria on the candidate grid, and
 * closing saves that filter state and detaches the drag handlers wired in the constructor.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using LocalizationKeys = FENTATIA.Localization.Keys.Application;

namespace FENTATIA.UI.Finder
{
	using System.Collections.Generic;

	/// <summary>
	///  Window to find a signal by multiple criteria
	/// </summary>
	public partial class SequenceFinderWindow
	{
		/// <summary>
		/// Set by every mouse press in the candidate view and cleared once DoDragDrop returns, so
		/// one press starts at most one drag.
		/// </summary>
		bool dragStarted = false;
		ICollectionView _foundItems;
		/// <summary>
		/// Row handle of the last press in the candidate view, and -1 before any press;
		/// draggedRowsList_Drop acts only when it is greater than -1.
		/// </summary>
		int rowIndexFromFunctionGrid = -1;
		ISearchCriteria _seachCriteria;
		/// <summary>
		/// Backing list of the candidate view, rebuilt on every Show by GetFoundItemList.
		/// </summary>
		private List<GridItemViewModel> _items;
		/// <summary>
		/// Receives every signal this window adds to the sequence; set by the two-argument
		/// constructor.
		/// </summary>
		UWPSignalGridViewModel GridViewModel { get; set; }

		/// <summary>
		/// Construttore column on sequenze column to set and re-arrange column order
		/// </summary>
		public SequenceFinderWindow()
		{
			// Must run first, because every following line reaches named elements created from the
			// markup.
			InitializeComponent();
			CurrentElements = new List<IElement>();
			// Hides the selection and subnet columns of the candidate grid in this window.
			this.grdControlSignals.Columns["IsSelected"].Visible = false;
			this.grdControlSignals.Columns["Subnet"].Visible = false;
			this.grdSequenceSignal.grdButtonOptions.Visibility = Visibility.Visible;
			// Turns on the ordinal, requested status and delay columns, which the sequence grid
			// control shows only when configured this way.
			this.grdSequenceSignal.coItemOrdinal.Visible = this.grdSequenceSignal.coItemRequestedStatus.Visible =
				this.grdSequenceSignal.coItemDelayNextHours.Visible = this.grdSequenceSignal.coItemDelayNextMinutes.
				Visible = this.grdSequenceSignal.coItemDelayNextSeconds.Visible = true;
			// Puts ordinal and image first, then name and requested status, followed by the hour,
			// minute and second delay columns.
			this.grdSequenceSignal.coItemOrdinal.VisibleIndex = 0;
			this.grdSequenceSignal.colImgSignal.VisibleIndex = 1;
			this.grdSequenceSignal.coItemDelayNextSeconds.VisibleIndex = 2;
			this.grdSequenceSignal.coItemName.VisibleIndex = 3;
			this.grdSequenceSignal.coItemRequestedStatus.VisibleIndex = 4;
			this.grdSequenceSignal.coItemDelayNextHours.VisibleIndex = 5;
			this.grdSequenceSignal.coItemDelayNextMinutes.VisibleIndex = 6;
			this.grdSequenceSignal.coItemDelayNextSeconds.VisibleIndex = 7;
			this.grdSequenceSignal.btnApplyToAll.Visibility = Visibility.Visible;
			// Makes these columns read-only while the finder is open; DXWindow_Closing sets them
			// back to editable and hides btnApplyToAll again.
			this.grdSequenceSignal.coItemDelayNextHours.AllowEditing = this.grdSequenceSignal.coItemDelayNextMinutes.AllowEditing
				= this.grdSequenceSignal.coItemDelayNextSeconds.AllowEditing = this.grdSequenceSignal.coItemOrdinal.AllowEditing
				= this.grdSequenceSignal.coItemRequestedStatus.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
			btnOk.IsEnabled = true;

			// Both grids accept drops, so a drag can end on the candidate view or on the sequence
			// view.
			this.grdControlSignals.AllowDrop = true;
			this.grdSequenceSignal.AllowDrop = true;
			
			// These handlers start the drag from the candidate view. DXWindow_Closing removes them
			// with new delegate instances, which works because delegate removal compares target
			// and method.
			this.viewFunction.PreviewMouseDown += new MouseButtonEventHandler(View_PreviewMouseDown);
			this.viewFunction.PreviewMouseMove += new MouseEventHandler(View_PreviewMouseMove);
			this.viewFunction.DragOver += new DragEventHandler(View_DragOver);
			this.viewFunction.Drop += new DragEventHandler(View_Drop);

			this.grdSequenceSignal.dtgSignalsViewView.ShowColumnHeaders = true;
			this.grdSequenceSignal.dtgSignalsViewView.AllowColumnMoving = true;
			// The sequence view is the usual drop target; its drop handler reads the pressed row
			// from rowIndexFromFunctionGrid, not from the drag data.
			this.grdSequenceSignal.dtgSignalsViewView.DragOver += new DragEventHandler(draggedRowsList_DragOver);
			this.grdSequenceSignal.dtgSignalsViewView.Drop += new DragEventHandler(draggedRowsList_Drop);
			this.grdSequenceSignal.SetOptionsForDragAndDrop();
			this.LocalizeComponent();

		}

		private void LocalizeComponent()
		{
			// UILabels entries go through Localize(), while LocalizationKeys entries are assigned
			// as they are.
			this.windowSignalFinder.Title = UILabels.SignalFinder.Localize();
			this.lblSearch.Content = UILabels.Search.Localize();
			this.lblLocation.Content = LocalizationKeys.CommonEntries.Location;
			this.btnCancel.Content = LocalizationKeys.CommonEntries.Button.Cancel;
			this.btnOk.Content = LocalizationKeys.CommonEntries.Button.Ok;
			this.btnAddSelected.Content = UILabels.AddSelected.Localize();
		}


		private void windowSignalFinder_Closing(object sender, CancelEventArgs e)
		{
			// Saves the search text and location so that the next window's SetupUserFilters can
			// restore them.
			UpdateFilterOptions();
		}

		/// <summary>
		/// Updates the filter options in the <see cref="FilterFinderSignalHelper"/>
		/// </summary>
		private void UpdateFilterOptions()
		{
			// These are static members of FilterFinderSignalHelper, so the values outlive this
			// window and are read by the next instance.
			FilterFinderSignalHelper.SearchText = this.txtSearch.Text;
			// The item count is stored with the index so a restore can be rejected when the
			// location list has changed size.
			FilterFinderSignalHelper.LocationMaxIndex = this.cmbLocation.Items.Count;
			FilterFinderSignalHelper.LocationIndex = this.cmbLocation.SelectedIndex;
		}

		/// <summary>
		/// Setup user set filters on window opening.
		/// </summary>
		private void SetupUserFilters()
		{
			// Assigning Text raises TextChanged, which toggles the clear button and reapplies the
			// filter.
			this.txtSearch.Text = FilterFinderSignalHelper.SearchText;
			// The saved index applies only if the list size matches; for example, an index of 3
			// saved with 5 locations is ignored when only 4 are present now, and the selection
			// stays at 0.
			if (this.cmbLocation.Items.Count == FilterFinderSignalHelper.LocationMaxIndex)
			{
				this.cmbLocation.SelectedIndex = FilterFinderSignalHelper.LocationIndex;
			}
		}

		/// <summary>
		/// Close action
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The arguments</param>
		private void DXWindow_Closing(object sender, CancelEventArgs e)
		{
			if (DialogResult == true)
			{
				DialogResult = true;
			}
			// Detaches the drag handlers attached in the constructor.
			this.viewFunction.PreviewMouseDown -= new MouseButtonEventHandler(View_PreviewMouseDown);
			this.viewFunction.PreviewMouseMove -= new MouseEventHandler(View_PreviewMouseMove);
			this.viewFunction.DragOver -= new DragEventHandler(View_DragOver);
			this.viewFunction.Drop -= new DragEventHandler(View_Drop);
			this.grdSequenceSignal.dtgSignalsViewView.DragOver -= new DragEventHandler(draggedRowsList_DragOver);
			this.grdSequenceSignal.dtgSignalsViewView.Drop -= new DragEventHandler(draggedRowsList_Drop);
			// Reverses the constructor's settings on the sequence grid control: the apply-to-all
			// button is hidden and the delay, ordinal and status columns become editable.
			this.grdSequenceSignal.btnApplyToAll.Visibility = Visibility.Hidden;
			this.grdSequenceSignal.coItemDelayNextHours.AllowEditing = this.grdSequenceSignal.coItemDelayNextMinutes.AllowEditing
				= this.grdSequenceSignal.coItemDelayNextSeconds.AllowEditing = this.grdSequenceSignal.coItemOrdinal.AllowEditing
				= this.grdSequenceSignal.coItemRequestedStatus.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
			
			UpdateFilterOptions();
		}

		/// <summary>
		/// Reports Move for any point over the sequence view and marks the event handled, so the
		/// drop is accepted anywhere on that grid.
		/// </summary>
		private void draggedRowsList_DragOver(object sender, DragEventArgs e)
		{
			int rowIndex = e.Data.GetData(typeof(int)) as int? ?? -1;
			e.Effects = DragDropEffects.Move;
			e.Handled = true;
		}

		private void draggedRowsList_Drop(object sender, DragEventArgs e)
		{

			// Acts only on a drag that passed over the candidate view (View_DragOver sets the
			// flag) and that began with a press on a candidate row.
			if (this.grdSequenceSignal.isDragBetweenTheTwoWindow && rowIndexFromFunctionGrid > -1)
			{
				int indexOriginalRowFromFunctionGrid = rowIndexFromFunctionGrid;
				System.Data.DataRowView dataRow = this.grdControlSignals.GetRow(indexOriginalRowFromFunctionGrid) as System.Data.DataRowView;
				// Converts the element under the drop point to a row handle and then to a list
				// index. An index of 0 or more inserts there, and a drop below the last row gives
				// a negative index, so the signal is appended.
				var targetRowHandle = this.grdSequenceSignal.dtgSignalsViewView.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
				var targetListIndex = this.grdSequenceSignal.dtgSignalsView.GetListIndexByRowHandle(targetRowHandle);
				if (dataRow != null)
				{
					// The candidate row's Uid is looked up in the installation, and the element
					// found there is what goes into the sequence.
					var rowSignal = dataRow.Row as DsFinder.TCandidateRow;
					var signal = this.CurrentInstallation[rowSignal.Uid];
					if (targetListIndex >= 0)
					{
						this.GridViewModel.AddToConsumedSignalsInPredefinitedPosition(signal as ISignal, targetListIndex);
					}
					else
					{
						this.GridViewModel.AddToConsumedSignals(signal as ISignal);
					}

					// Resets the flag so a later drop that did not pass over the candidate view is
					// not taken for a cross-grid drag.
					this.grdSequenceSignal.isDragBetweenTheTwoWindow = false;
				}

			}
		}

		private void View_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			// The dragged row is the one under the pointer at the moment of the move, not the one
			// under the press.
			int rowHandle = this.viewFunction.GetRowHandleByMouseEventArgs(e);

			if (this.dragStarted && e.LeftButton == MouseButtonState.Pressed)
			{
				DataObject dragData = CreateDataObject(rowHandle);
				FrameworkElement element = this.viewFunction.GetRowElementByMouseEventArgs(e);
				if (element != null)
				{
					// DoDragDrop blocks until the drop ends. If the pointer is not over a row
					// element, no drag starts and dragStarted stays set for the next move.
					DragDrop.DoDragDrop(element, dragData, DragDropEffects.Copy | DragDropEffects.Move);
					this.dragStarted = false;
				}

			}
		}

		private void View_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Every press arms a drag, and the next mouse move over a row with the button held starts
			// it. The pressed row handle is kept for draggedRowsList_Drop.
			rowIndexFromFunctionGrid = this.viewFunction.GetRowHandleByMouseEventArgs(e);
			this.dragStarted = true;
		}

		private void View_DragOver(object sender, DragEventArgs e)
		{
			// The effect is Copy while Ctrl is held and Move otherwise, but only over a row;
			// outside rows the drop is refused.
			if (viewFunction.GetRowElementByTreeElement(e.OriginalSource as DependencyObject) != null)
			{
				e.Effects = IsCopyEffect(e) ? DragDropEffects.Copy : DragDropEffects.Move;
			}
			else
			{
				e.Effects = DragDropEffects.None;
			}
			e.Handled = true;
			// Every drag passing over the candidate view marks the drag as crossing between the
			// two grids, which both drop handlers require.
			this.grdSequenceSignal.isDragBetweenTheTwoWindow = true;
		}

		private void View_Drop(object sender, DragEventArgs e)
		{
			// A drop back on the candidate view adds a signal only when Ctrl is held, the drag
			// crossed the views, and the data carries the row handle that CreateDataObject stored.
			if (IsCopyEffect(e) && this.grdSequenceSignal.isDragBetweenTheTwoWindow && e.Data.GetDataPresent(typeof(int)))
			{
				this.grdSequenceSignal.isDragBetweenTheTwoWindow = false;
				int rowIndex = (int)e.Data.GetData(typeof(int));
				// The row is fetched by the dragged handle; if it is not a
				// UWPSignalGridRowBaseViewModel nothing is added.
				var draggedRow = this.grdControlSignals.GetRow(rowIndex) as UWPSignalGridRowBaseViewModel;
				if (draggedRow != null)
				{
					var targetRowHandle = this.viewFunction.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
					var targetListIndex = this.grdControlSignals.GetListIndexByRowHandle(targetRowHandle);
					UWPSignalGridRowBaseViewModel targetRow = draggedRow;
					if (targetRow != null)
					{
						// Signals dropped back on the candidate view are appended to the end of
						// the sequence.
						this.GridViewModel.AddToConsumedSignals(targetRow as ISignal);
					}
				}
			}
		}

		private bool IsCopyEffect(DragEventArgs e)
		{
			// Masks the key state: with the left button and Ctrl held, KeyStates is 1|8 = 9, 9 & 8
			// is 8, and the method returns true.
			return (e.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey;
		}

		private DataObject CreateDataObject(int rowHandle)
		{
			DataObject dataObj = new DataObject();
			// Stores the handle under typeof(int), the same key that View_Drop tests and reads.
			dataObj.SetData(typeof(int), rowHandle);
			return dataObj;
		}
		/// <summary>
		/// Component instantiation with the finder data and the sequence grid model
		/// </summary>
		/// <param name="dataSetFinder">The dataset of signals and locations</param>
		/// <param name="gridViewModel">The view model of the sequence grid</param>
		public SequenceFinderWindow(DsFinder dataSetFinder, UWPSignalGridViewModel gridViewModel) : this()
		{
			// DataSetFinder must be set before Locations is read, because Locations dereferences
			// it.
			this.GridViewModel = gridViewModel;
			this.grdControlSignals.DataContext = this;
			DataSetFinder = dataSetFinder;
			cmbLocation.ItemsSource = Locations;
			// Shows each location's LocationName and uses its UId column as the selected value.
			cmbLocation.SelectedValuePath = "UId";
			cmbLocation.DisplayMemberPath = "LocationName";
			// Selecting index 0 raises SelectionChanged and builds a first filter;
			// SetupUserFilters runs last so a restored selection and text replace these defaults.
			cmbLocation.SelectedIndex = 0;
			this.grdSequenceSignal.GridSignals.DataContext = this.GridViewModel;
			SetupUserFilters();
		}

		private void OnSequenceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					break;
				case NotifyCollectionChangedAction.Remove:
					dynamic removedItem = e.OldItems[0];
					int removedUidKey = removedItem.UidKey;
					break;
			}
		}

		/// <summary>
		/// Shows the window
		/// </summary>
		/// <param name="sc">The search criteria</param>
		/// <returns>The selected element of the result</returns>
		public bool? Show(ISearchCriteria sc)
		{
			// Each call rebuilds the candidate list, so criteria from an earlier Show do not carry
			// over.
			_seachCriteria = sc;
			this._foundItems = GetFoundItemList(sc);
			grdControlSignals.DataContext = null; //DataContext forced to null to refresh grdControlSignals
			grdControlSignals.ItemsSource = this._foundItems;
			// Keeps the dialog above other windows while it is open.
			Topmost = true;
			// Blocks until DialogResult is set or the window closes; the OK and confirm buttons
			// yield true, and cancel yields false.
			return ShowDialog();
		}

		private ICollectionView GetFoundItemList(ISearchCriteria sc)
		{
			this._items = new List<GridItemViewModel>();
			GridItemViewModel gItemViewModel = null;
			// Walks the installation elements that match the criteria. Those in ActuallyPresent
			// start selected, and those in ExcludeList are dropped; an element in both lists is
			// dropped.
			foreach (IElement element in this.CurrentInstallation.GetElement(sc))
			{
				gItemViewModel = new GridItemViewModel(element);
				if (sc.ActuallyPresent.Contains(element))
				{
					gItemViewModel.IsSelected = true;
				}
				else
				{
					gItemViewModel.IsSelected = false;
				}
				gItemViewModel.IsInverted = false;
				if (!sc.ExcludeList.Contains(element))
				{
					this._items.Add(gItemViewModel);
				}
			}
			// Because the list is new on each call, the default view returned here is a fresh one
			// for every Show.
			ICollectionView collectionView = CollectionViewSource.GetDefaultView(_items);
			return collectionView;
		}

		/// <summary>
		/// The current installation
		/// </summary>
		protected FENTATIA.Model.Installation.Installation CurrentInstallation => FENTATIA.Model.Installation.Installation.GetInstance();

		/// <summary>
		/// Gets the current elemnt set of the grid
		/// </summary>
		public IList<IElement> CurrentElements { get; set; }

		/// <summary>
		/// Closes the window and returns the Ok to make result available
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The arguments</param>
		private void OnButtonOkClicked(object sender, RoutedEventArgs e)
		{
			// On a modal window, setting DialogResult closes it and makes ShowDialog return true.
			DialogResult = true;
		}

		private void TestButton_Click(object sender, RoutedEventArgs e)
		{
			// Appends the focused candidate's wrapped element to the end of the sequence.
			GridItemViewModel item = grdControlSignals.GetFocusedRow() as GridItemViewModel;
			GridViewModel.AddToConsumedSignals(item.Current as ISignal);
		}

		private void dtgFound_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			GridItemViewModel item = grdControlSignals.GetFocusedRow() as GridItemViewModel;
			// A focused row that is not a GridItemViewModel is ignored.
			if (item != null)
			{
				GridViewModel.AddToConsumedSignals(item.Current as ISignal);
			}
		}

		public void DeleteSequenceObject()
		{
		}


		private void OnCancelClicked(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		private void OnConfirmClicked(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
		}

		/// <summary>
		/// Dataset containing Signal and Location data
		/// </summary>
		public DsFinder DataSetFinder { get; set; }

		/// <summary>
		/// Data of candidate signals
		/// </summary>
		public DsFinder.TCandidateDataTable Candidates => this.DataSetFinder.TCandidate;

		/// <summary>
		/// Data of locations
		/// </summary>
		public DsFinder.TLocationDataTable Locations => this.DataSetFinder.TLocation;

		/// <summary>
		/// Filter with user selected criteria changes
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The arguments</param>
		private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			// The clear button is shown only while the search box holds text.
			if (txtSearch.Text.Length > 0)
			{
				btnClearAlltxt.Visibility = Visibility.Visible;
			}
			else
			{
				btnClearAlltxt.Visibility = Visibility.Hidden;
			}
			// Refilters on every change to the text.
			UpdateFilter();
		}

		/// <summary>
		/// Clears the user filter input box
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The arguments</param>
		private void btnClearAlltxt_Click(object sender, RoutedEventArgs e)
		{
			// Emptying the text raises TextChanged, which hides this button and removes the text
			// part of the filter.
			txtSearch.Text = "";
		}


		/// <summary>
		/// Filter changes if combobox changes
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The arguments</param>
		private void cmbLocation_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Changing the location refilters, and the text match narrows to the signal name when
			// an entry other than the first is selected.
			UpdateFilter();
		}

		private void tgSignals_Checked(object sender, RoutedEventArgs e)
		{
			UpdateFilter();
		}

		private void rbOrderByWheight_Unchecked(object sender, RoutedEventArgs e)
		{
			// Switching off order-by-weight removes the weight sort and disables header sorting.
			UnSetSorting();
		}

		private void rbOrderByWheight_Checked(object sender, RoutedEventArgs e)
		{
			SetSorting();
		}

		/// <summary>
		/// Unsort the columns of grid
		/// </summary>
		private void UnSetSorting()
		{
			// Clears the weight sort and stops the user from sorting by the listed column headers.
			grdControlSignals.Columns["RelevanceWeightA"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
			grdControlSignals.Columns["Subnet"].AllowSorting = DevExpress.Utils.DefaultBoolean.False;
			grdControlSignals.Columns["LocationName"].AllowSorting = DevExpress.Utils.DefaultBoolean.False;
			grdControlSignals.Columns["SignalName"].AllowSorting = DevExpress.Utils.DefaultBoolean.False;
			grdControlSignals.Columns["WorkModeImagePath"].AllowSorting = DevExpress.Utils.DefaultBoolean.False;
			grdControlSignals.Columns["IsSelected"].AllowSorting = DevExpress.Utils.DefaultBoolean.False;
		}

		/// <summary>
		/// Sort the columns of grid
		/// </summary>
		private void SetSorting()
		{
			// Sorts ascending by RelevanceWeightA and lets the user sort by the listed column
			// headers again.
			grdControlSignals.Columns["RelevanceWeightA"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			grdControlSignals.Columns["Subnet"].AllowSorting = DevExpress.Utils.DefaultBoolean.True;
			grdControlSignals.Columns["LocationName"].AllowSorting = DevExpress.Utils.DefaultBoolean.True;
			grdControlSignals.Columns["SignalName"].AllowSorting = DevExpress.Utils.DefaultBoolean.True;
			grdControlSignals.Columns["WorkModeImagePath"].AllowSorting = DevExpress.Utils.DefaultBoolean.True;
			grdControlSignals.Columns["IsSelected"].AllowSorting = DevExpress.Utils.DefaultBoolean.True;
		}

		/// <summary>
		/// Updates the user filter
		/// </summary>
		private void UpdateFilter()
		{
			// A null criteria from GetFilter leaves the candidate grid unfiltered.
			grdControlSignals.FilterCriteria = this.GetFilter();
		}

		/// <summary>
		/// Gets the user filter.
		/// </summary>
		private DevExpress.Data.Filtering.CriteriaOperator GetFilter()
		{
			DevExpress.Data.Filtering.BinaryOperator binaryIsSignal = null;
			DevExpress.Data.Filtering.BinaryOperator binaryLocationSelected = null;
			DevExpress.Data.Filtering.CriteriaOperator filterOperator = null;

			bool isSignalFilterActive = false;
			bool isSignalFilterVisible = false;
			bool isLocationFilterActive = false;

			int locationIndex = -1;
			// The combo box is bound to the TLocation table, so its selected item is a DataRowView
			// over a TLocationRow, and that row's Uid becomes the location key.
			if (cmbLocation.SelectedItem != null)
			{
				locationIndex = ((DsFinder.TLocationRow)(cmbLocation.SelectedItem as System.Data.DataRowView).Row).Uid;
			}

			// A Uid of -1, or no selection, leaves the location filter off; any other selected
			// location adds LocationUId equality.
			if (locationIndex != -1)
			{
				binaryLocationSelected = new DevExpress.Data.Filtering.BinaryOperator("LocationUId", locationIndex, DevExpress.Data.Filtering.BinaryOperatorType.Equal);
				isLocationFilterActive = true;
			}

			// At the first entry, or with no selection, the text is matched as a substring of
			// either LocationName or SignalName.
			if (!string.IsNullOrEmpty(txtSearch.Text) && cmbLocation.SelectedIndex <= 0)
			{
				filterOperator = new DevExpress.Data.Filtering.FunctionOperator(DevExpress.Data.Filtering.FunctionOperatorType.Contains, new DevExpress.Data.Filtering.OperandProperty("LocationName"), new DevExpress.Data.Filtering.OperandValue(txtSearch.Text)) |
								 new DevExpress.Data.Filtering.FunctionOperator(DevExpress.Data.Filtering.FunctionOperatorType.Contains, new DevExpress.Data.Filtering.OperandProperty("SignalName"), new DevExpress.Data.Filtering.OperandValue(txtSearch.Text));
				isSignalFilterActive = true;
			}

			// With a specific location chosen, the text is matched only against SignalName, since
			// the location is already fixed.
			if (!string.IsNullOrEmpty(txtSearch.Text) && cmbLocation.SelectedIndex > 0)
			{
				filterOperator = new DevExpress.Data.Filtering.FunctionOperator(DevExpress.Data.Filtering.FunctionOperatorType.Contains, new DevExpress.Data.Filtering.OperandProperty("SignalName"), new DevExpress.Data.Filtering.OperandValue(txtSearch.Text));
				isSignalFilterActive = true;
			}
			DevExpress.Data.Filtering.CriteriaOperator resultTobe = null;

			//Get set filter results
			if (isSignalFilterActive && !isSignalFilterVisible && !isLocationFilterActive)
			{
				resultTobe = filterOperator;
			}
			else if (isSignalFilterActive && isSignalFilterVisible && !isLocationFilterActive)
			{
				resultTobe = filterOperator & binaryIsSignal;
			}
			else if (!isSignalFilterActive && isSignalFilterVisible && !isLocationFilterActive)
			{
				resultTobe = binaryIsSignal;
			}
			// upper if gets all signals only with filter
			// lower if gets all locations
			if (isSignalFilterActive && !isSignalFilterVisible && isLocationFilterActive)
			{
				// With both parts active they are ANDed; for example, text "pump" and a location
				// with Uid 7 give Contains(SignalName, 'pump') AND LocationUId = 7.
				resultTobe = filterOperator & binaryLocationSelected;
			}
			else if (isSignalFilterActive && isSignalFilterVisible && isLocationFilterActive)
			{
				resultTobe = filterOperator & binaryIsSignal & binaryLocationSelected;
			}
			else if (!isSignalFilterActive && isSignalFilterVisible && isLocationFilterActive)
			{
				resultTobe = binaryIsSignal & binaryLocationSelected;
			}
			else if (isLocationFilterActive)
			{
				// A location with an empty search box filters by location alone.
				resultTobe = binaryLocationSelected;
			}
			// Null when there is no text and no location selected, which clears the grid filter.
			return resultTobe;
		}

		/// <summary>
		/// Set IsSelected for the grid row by row
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The arguments</param>
		private void viewFunction_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Toggles IsSelected on the row that holds focus when the handler runs, so two clicks
			// return it to its earlier state. Rows that are not DataRowViews are ignored.
			var rowView = grdControlSignals.GetFocusedRow() as System.Data.DataRowView;
			if (rowView == null)
			{
				return;
			}
			var rowTCandidate = (DsFinder.TCandidateRow)rowView.Row;
			rowTCandidate.IsSelected = !rowTCandidate.IsSelected;
		}

		private void viewFunction_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
		{
			// The source row comes from the hit info of the double click, and the target index
			// follows the same rule as a drop: an index of 0 or more inserts there, and anything
			// else appends.
			var indexOriginalRowFromFunctionGrid = e.HitInfo.RowHandle;
			System.Data.DataRowView dataRow = this.grdControlSignals.GetRow(indexOriginalRowFromFunctionGrid) as System.Data.DataRowView;
			var targetRowHandle = this.grdSequenceSignal.dtgSignalsViewView.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
			var targetListIndex = this.grdSequenceSignal.dtgSignalsView.GetListIndexByRowHandle(targetRowHandle);
			if (dataRow != null)
			{
				var rowSignal = dataRow.Row as DsFinder.TCandidateRow;
				var signal = this.CurrentInstallation[rowSignal.Uid];
				if (targetListIndex >= 0)
				{
					this.GridViewModel.AddToConsumedSignalsInPredefinitedPosition(signal as ISignal, targetListIndex);
				}
				else
				{
					this.GridViewModel.AddToConsumedSignals(signal as ISignal);
				}

				this.grdSequenceSignal.isDragBetweenTheTwoWindow = false;
			}
		}

		private void grdSequenceSignal_KeyDown(object sender, KeyEventArgs e)
		{
			// Only a plain Delete press removes the selected sequence row.
			if (e.Key == Key.Delete && e.SystemKey == Key.None)
			{
				this.grdSequenceSignal.DeleteSequenceInSelectedRow();
			}
		}

		private void addSelected_Click(object sender, RoutedEventArgs e)
		{
			// Each selected candidate is resolved through the installation by Uid. The target
			// index is taken from the element that raised the click, so it is the same for every
			// item in one click.
			foreach (var item in this.grdControlSignals.SelectedItems)
			{
				System.Data.DataRowView dataRow = item as System.Data.DataRowView;
				var targetRowHandle = this.grdSequenceSignal.dtgSignalsViewView.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
				var targetListIndex = this.grdSequenceSignal.dtgSignalsView.GetListIndexByRowHandle(targetRowHandle);
				if (dataRow != null)
				{
					var rowSignal = dataRow.Row as DsFinder.TCandidateRow;
					var signal = this.CurrentInstallation[rowSignal.Uid];
					if (targetListIndex >= 0)
					{
						this.GridViewModel.AddToConsumedSignalsInPredefinitedPosition(signal as ISignal, targetListIndex);
					}
					else
					{
						this.GridViewModel.AddToConsumedSignals(signal as ISignal);
					}
				}
			}
		}

		private void grdSequenceSignal_Loaded(object sender, RoutedEventArgs e)
		{

		}
	}
}
