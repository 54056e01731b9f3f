/*
 * Drives a dialog in which the user picks signals from a candidate table held in a DsFinder data
 * set. The grid's filter is rebuilt by UpdateFilter and GetFilter whenever the search text,
 * location or toggles change. The filter options are restored from FilterFinderSignalHelper when
 * the dialog opens and written back when it closes. Selection lives in each candidate row's
 * IsSelected column, which clicks, the bulk select handlers and the rules in
 * Candidates_ColumnChanged all edit. The shared _isUpdateInProgress flag lets bulk edits bypass
 * those rules, and focusing a row shows the network usage of the signal's module.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Xpf.Grid;

using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses;
using FENTATIA.UI.Common;

using CommonEntries = FENTATIA.Localization.Keys.Application.CommonEntries;
using CommonReference = FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.UI.Finder
{
    /// <summary>
    /// Interaction logic for SignalFinderWindow.xaml
    /// </summary>
    public partial class SignalFinderWindow
	{
		#region Public constructors

		/// <summary>
		/// Shared setup for both constructors: builds the XAML, turns on the Signals and Function
		/// toggles, applies weight sorting and localized text, and shows the signal-details column
		/// only for the Compact250 and ProfessionalSimulator tool types.
		/// </summary>
		public SignalFinderWindow(bool isMzc)
		{
			InitializeComponent();
			tgSignals.IsChecked = true;
			tgFunction.IsChecked = true;
			// SetSorting must follow InitializeComponent because it looks grid columns up by field
			// name.
			SetSorting();
			isClickEnabled = true;
			LocalizeComponent();
			colSignalDetails.Visible = CurrentInstallation.CurrentToolVersion.ToolType == ObjectModel.CommonReference.ToolVersionType.Compact250
				|| CurrentInstallation.CurrentToolVersion.ToolType == ObjectModel.CommonReference.ToolVersionType.ProfessionalSimulator;
		}

		/// <summary>
		/// Enforces selection rules after a candidate changes; only IsSelected changes matter. The
		/// order is: one subnet, one work mode, one module (each unless the criteria allow more),
		/// then linking rows of the same owner that share an IGlassInterface or
		/// SimpleDuplineGroupSignal, then one signal per module. Deselections made by the first
		/// three rules and the last rule raise ColumnChanged again. The linking blocks raise
		/// _isUpdateInProgress, so their own edits do not.
		/// </summary>
		private void Candidates_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// Bulk handlers and the linking blocks below set this flag, so their many edits don't
			// re-run these rules row by row.
			if (_isUpdateInProgress)
				return;

			// When results must come from one subnet, selecting a row clears every selected row
			// with a different non-null SubnetId. Rows with a null SubnetId are neither cleared
			// nor cause clearing. E.g. selecting a subnet-2 row while rows of subnets 1 and 2 are
			// selected clears only the subnet-1 rows.
			if (e.Column.ColumnName == "IsSelected" && !_criteria.AllowMutipleSubnetResult) {
				var rowSignal = e.Row as DsFinder.TCandidateRow;

				if (rowSignal != null && rowSignal.IsSelected && !rowSignal.IsSubnetIdNull())
					foreach (var s in Candidates.AsEnumerable().Where(p => !p.IsSubnetIdNull() && !rowSignal.IsSubnetIdNull() && p.IsSelected && rowSignal.SubnetId != p.SubnetId).ToList())
						s.IsSelected = false;
			}


			// Same pattern keyed on WorkMode: selecting a row clears every selected row whose
			// WorkMode differs from it.
			if (e.Column.ColumnName == "IsSelected" && !_criteria.AllowMultipleWorkModeResult) {
				var rowSignal = e.Row as DsFinder.TCandidateRow;

				if (rowSignal != null && rowSignal.IsSelected)
					foreach (var s in Candidates.AsEnumerable().Where(p => p.IsSelected && rowSignal.WorkMode != p.WorkMode).ToList())
						s.IsSelected = false;
			}


			// When only one module may be chosen, selecting a row clears the selected rows of
			// every other SignalOwnerId, so all selected rows end up under one owner.
			if (e.Column.ColumnName == "IsSelected" && _criteria.AllowOnlyAModuleButAllItsSignals) {
				var rowSignal = e.Row as DsFinder.TCandidateRow;

				if (rowSignal != null && rowSignal.IsSelected)
					foreach (var s in Candidates.AsEnumerable().Where(p => p.IsSelected && rowSignal.SignalOwnerId != p.SignalOwnerId).ToList())
						s.IsSelected = false;
			}

			// Rows of one owner that share a non-blank IGlassInterface act as a unit: they follow
			// the changed row's state, and that owner's rows on other interfaces are cleared. This
			// also runs on deselect, so unchecking one interface row unchecks its partners.
			if (e.Column.ColumnName == "IsSelected") {
				var rowSignal = e.Row as DsFinder.TCandidateRow;

				if (rowSignal != null && !string.IsNullOrWhiteSpace(rowSignal.IGlassInterface)) {
					// Raised so the edits below don't re-enter this handler; afterwards it is set
					// to false, not back to any earlier value.
					_isUpdateInProgress = true;
					foreach (var s in Candidates.AsEnumerable().Where(p =>
											rowSignal.IGlassInterface == p.IGlassInterface &&
											p.Uid != rowSignal.Uid &&
											rowSignal.SignalOwnerId == p.SignalOwnerId).ToList())
						s.IsSelected = rowSignal.IsSelected;

					// The changed row always matches its own interface, so this != test never
					// clears it.
					foreach (var s in Candidates.AsEnumerable().Where(p => rowSignal.IGlassInterface != p.IGlassInterface && rowSignal.SignalOwnerId == p.SignalOwnerId).ToList())
						s.IsSelected = false;
					_isUpdateInProgress = false;
				}

				// Same linking for SimpleDuplineGroupSignal. A row that has both values set gets
				// both passes, and this second pass can clear same-owner rows that the interface
				// pass just selected.
				if (rowSignal != null && !string.IsNullOrWhiteSpace(rowSignal.SimpleDuplineGroupSignal)) {
					_isUpdateInProgress = true;
					foreach (var s in Candidates.AsEnumerable().Where(p =>
											rowSignal.SimpleDuplineGroupSignal == p.SimpleDuplineGroupSignal &&
											p.Uid != rowSignal.Uid &&
											rowSignal.SignalOwnerId == p.SignalOwnerId).ToList())
						s.IsSelected = rowSignal.IsSelected;

					foreach (var s in Candidates.AsEnumerable().Where(p => rowSignal.SimpleDuplineGroupSignal != p.SimpleDuplineGroupSignal && rowSignal.SignalOwnerId == p.SignalOwnerId).ToList())
						s.IsSelected = false;
					_isUpdateInProgress = false;
				}
			}
			// One signal per module: selecting a row clears the other selected rows of its owner.
			// E.g. picking Uid 7 of owner 3 clears a selected Uid 5 of owner 3 but leaves rows of
			// owner 4 alone.
			if (e.Column.ColumnName == "IsSelected" && _criteria.AllowOnlyASignalForEachModule) {
				var rowSignal = e.Row as DsFinder.TCandidateRow;

				if (rowSignal != null && rowSignal.IsSelected)
					foreach (var s in Candidates.AsEnumerable().Where(p => p.IsSelected && rowSignal.SignalOwnerId == p.SignalOwnerId && !(rowSignal.Uid == p.Uid)).ToList())
						s.IsSelected = false;
			}
		}

		/// <summary>
		/// Sets the title, labels, buttons and headers; UILabels keys go through Localize(), while
		/// CommonEntries values are assigned as they are.
		/// </summary>
		private void LocalizeComponent()
		{
			windowSignalFinder.Title = UILabels.SignalFinder.Localize();

			lblSearch.Content = UILabels.Search.Localize();
			lblLocation.Content = CommonEntries.Location;

			tgSignals.Content = UILabels.Signals.Localize();
			tgGroupByOwner.Content = UILabels.GroupByOwner.Localize();
			tgGroupBySubnet.Content = UILabels.GroupBySubnet.Localize();
			tgFunction.Content = UILabels.FunctionState.Localize();
			tgDiagnostic.Content = UILabels.Diagnostic.Localize();

			btnCancel.Content = CommonEntries.Button.Cancel;
			btnOk.Content = CommonEntries.Button.Ok;

			fcellInputChannels.Content = UILabels.InputChannelsUsed.Localize();
			fcellOutputChannels.Content = UILabels.OutputChannelsUsed.Localize();
			fcellModulePartNumber.Content = UILabels.Address.Localize();
			fcellNumberOfElements.Content = UILabels.ConsumptionmA.Localize();

			colSubnet.Header = UILabels.Type.Localize();
			colSignalName.Header = CommonEntries.Name;
			colSignalLocationName.Header = UILabels.LocationName.Localize();
			colSubnet.Header = CommonEntries.Subnet;

			tgShowNotUsedSignals.Content = UILabels.ShowOnlyNotUsedSignals.Localize();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SignalFinderWindow"/> class.
		/// </summary>
		public SignalFinderWindow(DsFinder dataSetFinder, SignalsSearchCriteria criteria, bool isMzc = false)
			: this(isMzc)
		{
			// Main constructor: binds the grid area to this window, attaches the data set, fills
			// the location combo and restores the saved filter options before the first filter is
			// applied.
			grdMain.DataContext = this;
			// Must be set before Locations or Candidates is read, since both properties
			// dereference it.
			DataSetFinder = dataSetFinder;
			// Combo items are TLocation rows; the two paths name their Uid and LocationName
			// fields. Index 0 is preselected, and SetupUserFilters may replace it.
			cmbLocation.ItemsSource = Locations;
			cmbLocation.SelectedValuePath = "UId";
			cmbLocation.DisplayMemberPath = "LocationName";
			cmbLocation.SelectedIndex = 0;

			// From here on, every IsSelected edit in the candidate table passes through
			// Candidates_ColumnChanged.
			Candidates.ColumnChanged += Candidates_ColumnChanged;

			// Restored after the combo has its items, because the saved location index is applied
			// only when the item count matches.
			SetupUserFilters();

			// _criteria stays null until here, so anything that runs before this line must allow
			// for a null _criteria, as UpdateFilter does.
			_criteria = criteria;

			// Applies the restored options to the grid once all the state is in place.
			UpdateFilter();
		}

		#endregion

		#region Buttons

		/// <summary>
		/// Called when [cancel clicked].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		private void OnCancelClicked(object sender, RoutedEventArgs e)
		{
			// Setting DialogResult on a window shown with ShowDialog closes it; false reports a
			// cancel.
			DialogResult = false;
		}

		/// <summary>
		/// Called when [confirm clicked].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		private void OnConfirmClicked(object sender, RoutedEventArgs e)
		{
			// true reports confirmation; the chosen signals remain marked by IsSelected in the
			// candidate rows.
			DialogResult = true;
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Data set shared with the creator of the window; IsSelected edits land directly in its
		/// TCandidate table.
		/// </summary>
		public DsFinder DataSetFinder { get; set; }
		/// <summary>
		/// Both shortcuts read DataSetFinder on every access and throw if it is null.
		/// </summary>
		public DsFinder.TCandidateDataTable Candidates => DataSetFinder.TCandidate;
		public DsFinder.TLocationDataTable Locations => DataSetFinder.TLocation;

		#endregion

		#region Event handlers

		private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Shows the clear button only while there is text, then refilters on every keystroke.
			btnClearAlltxt.Visibility = txtSearch.Text.Length > 0 ? Visibility.Visible : Visibility.Hidden;

			UpdateFilter();
		}

		private void btnClearAlltxt_Click(object sender, RoutedEventArgs e)
		{
			// Setting Text raises TextChanged, so clearing also hides the button and refreshes the
			// filter.
			txtSearch.Text = "";
		}

		private void cmbLocation_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// The selected index also decides which text columns GetFilter searches.
			UpdateFilter();
		}

		private void tg_Unchecked(object sender, RoutedEventArgs e)
		{
			// Recomputes grouping from the two group toggles. GroupIndex 0 groups by that column
			// and -1 removes it; owner wins if both are on, and with neither on the grid is
			// ungrouped.
			if (tgGroupByOwner.IsChecked.Value) {
				grdControlSignals.Columns["SignalOwnerId"].GroupIndex = 0;
				grdControlSignals.Columns["Subnet"].GroupIndex = -1;
				grdControlSignals.AutoExpandAllGroups = true;
			}
			else if (tgGroupBySubnet.IsChecked.Value) {
				grdControlSignals.Columns["Subnet"].GroupIndex = 0;
				grdControlSignals.Columns["SignalOwnerId"].GroupIndex = -1;
				grdControlSignals.AutoExpandAllGroups = true;
			}
			else {
				grdControlSignals.Columns["Subnet"].GroupIndex = -1;
				grdControlSignals.Columns["SignalOwnerId"].GroupIndex = -1;
			}

			UpdateFilter();
		}

		private void tgSignals_Checked(object sender, RoutedEventArgs e)
		{
			// Each type toggle refilters; GetFilter reads all three on every call.
			UpdateFilter();
		}

		private void tgFunction_Checked(object sender, RoutedEventArgs e)
		{
			UpdateFilter();
		}

		private void tgDiagnostic_Checked(object sender, RoutedEventArgs e)
		{
			UpdateFilter();
		}

		#endregion

		#region Private helpers

		private void UpdateFilter(int? subnetId = null)
		{
			// Hiding the not-used toggle doesn't uncheck it; GetFilter still reads its state.
			if (_criteria != null && _criteria.Direction == SignalDirections.Both) {
				tgShowNotUsedSignals.Visibility = Visibility.Collapsed;
			}

			grdControlSignals.FilterCriteria = GetFilter(subnetId);
		}

		/// <summary>
		/// Installation and configuration singletons, used for the tool type, installed-signal
		/// lookup and warning dialogs.
		/// </summary>
		private static Installation CurrentInstallation => Installation.GetInstance();
		private static ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;

		/// <summary>
		/// Builds the grid filter from the location combo, the not-used toggle, the search text and
		/// the three type toggles. Pieces are joined with the DevExpress &amp; operator, where a
		/// null operand drops out, so a piece that isn't set adds no condition.
		/// </summary>
		private CriteriaOperator GetFilter(int? subnetId = null)
		{
			BinaryOperator netWorkMode = null;
			BinaryOperator locationUid = null;
			CriteriaOperator notUsedCheck = null;
			BinaryOperator subnetUid = null;
			CriteriaOperator txtSearchFilter = null;

			var NetworkMode = false;
			var LocationUId = false;
			var SubnetId = false;
			var ShowNotUsedSignals = false;

			var splitText = false;
			// -1 means no location is selected; otherwise the Uid of the selected TLocation row is
			// used.
			var locationUIdNbr = -1;
			if (cmbLocation.SelectedItem != null)
				locationUIdNbr = ((DsFinder.TLocationRow)((DataRowView)cmbLocation.SelectedItem).Row).Uid;

			CriteriaOperator result = null;

			if (locationUIdNbr != -1) {
				locationUid = new BinaryOperator("LocationUId", locationUIdNbr, BinaryOperatorType.Equal);
				LocationUId = true;
			}

			if (tgShowNotUsedSignals.IsChecked.Value) {
				// The not-used filter is NOT(used OR warned): it keeps rows whose SignalUsedTimes
				// is 0 or less and whose WarningImagePath differs from the given resource path.
				var c = new BinaryOperator("SignalUsedTimes", 0, BinaryOperatorType.Greater);
				var d = new BinaryOperator("WarningImagePath", "pack://application:,,,/UWP.UI;component/Resources/warning.png");
				notUsedCheck = !(c | d);
				ShowNotUsedSignals = true;
			}

			if (!string.IsNullOrEmpty(txtSearch.Text) && cmbLocation.SelectedIndex <= 0) // Si on cherche dans toutes les locations
			{
				// Text with the first location entry, or none, is matched as a substring of any of
				// LocationName, FullSinAddress, SignalDetails or SignalName.
				txtSearchFilter =
				txtSearchFilter = (new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] {
											new OperandProperty("LocationName"),
											new OperandValue(txtSearch.Text)
											})) |
												(new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] {
												  new OperandProperty("FullSinAddress"),
													new OperandValue(txtSearch.Text)
													})) |
												(new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] {
												  new OperandProperty("SignalDetails"),
													new OperandValue(txtSearch.Text)
													})) |
												(new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] {
												new OperandProperty("SignalName"),
													new OperandValue(txtSearch.Text)
													}));
				splitText = true;
			}

			if (!string.IsNullOrEmpty(txtSearch.Text) && cmbLocation.SelectedIndex > 0) // Si on ne cherche que dans le LocationName
			{
				// With a later location chosen, only SignalName is matched against the text.
				txtSearchFilter = (new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] {
											new OperandProperty("SignalName"),
											new OperandValue(txtSearch.Text)
											}));
				splitText = true;
			}
			// The cascades below pick how to join text and location, and later blocks overwrite
			// earlier results. E.g. text with location Uid 4: the first cascade gives text AND Uid
			// = 4, then the next rebuilds it with the not-used piece appended, which drops out
			// when null.
			if (splitText && !NetworkMode && !LocationUId) {
				result = txtSearchFilter;
			}
			else if (splitText && NetworkMode && !LocationUId) {
				result = txtSearchFilter & netWorkMode;
			}
			else if (!splitText && NetworkMode && !LocationUId) {
				result = netWorkMode;
			}

			if (splitText && !NetworkMode && LocationUId && !SubnetId) {
				result = (txtSearchFilter) & locationUid;
			}
			else if (splitText && NetworkMode && LocationUId && !SubnetId) {
				result = (txtSearchFilter) & netWorkMode & locationUid;
			}
			else if (!splitText && NetworkMode && LocationUId && !SubnetId) {
				result = netWorkMode & locationUid;
			}
			else if (splitText && NetworkMode && LocationUId && SubnetId) {
				result = (txtSearchFilter) & netWorkMode & locationUid & subnetUid;
			}
			else if (!splitText && NetworkMode && LocationUId && SubnetId) {
				result = netWorkMode & locationUid & subnetUid;
			}
			else if (splitText && !NetworkMode && !LocationUId) {
				result = txtSearchFilter & notUsedCheck;
			}
			else if (splitText && NetworkMode && !LocationUId) {
				result = txtSearchFilter & netWorkMode & notUsedCheck;
			}
			else if (!splitText && NetworkMode && !LocationUId) {
				result = netWorkMode & notUsedCheck;
			}

			if (splitText && !NetworkMode && LocationUId && !SubnetId) {
				result = (txtSearchFilter) & locationUid & notUsedCheck;
			}
			else if (splitText && NetworkMode && LocationUId && !SubnetId) {
				result = (txtSearchFilter) & netWorkMode & locationUid & notUsedCheck;
			}
			else if (!splitText && NetworkMode && LocationUId && !SubnetId) {
				result = netWorkMode & locationUid & notUsedCheck;
			}
			else if (LocationUId) {
				result = locationUid;
			}

			if (LocationUId && SubnetId) {
				result = result & locationUid & subnetUid;
			}

			if (SubnetId) {
				result = result & subnetUid;
			}

			// Appends the not-used condition last so it applies on every path; repeating it where
			// it is already present doesn't change which rows match.
			if (ShowNotUsedSignals) {
				result = result & notUsedCheck;
			}

			// ORs the checked kinds; e.g. Signals and Diagnostic on with Function off gives
			// IsDiagnosticSignal = true OR IsModuleSignal = true.
			CriteriaOperator typeFilter = null;

			// With all three toggles off, each flag is tested for both true and false, so every
			// row with non-null flags passes and no type filtering remains.
			if (!tgDiagnostic.IsChecked.GetValueOrDefault() && !tgSignals.IsChecked.GetValueOrDefault() && !tgFunction.IsChecked.GetValueOrDefault()) {
				typeFilter |= new BinaryOperator("IsDiagnosticSignal", true);
				typeFilter |= new BinaryOperator("IsDiagnosticSignal", false);
				typeFilter |= new BinaryOperator("IsFunctionStateSignal", true);
				typeFilter |= new BinaryOperator("IsFunctionStateSignal", false);
				typeFilter |= new BinaryOperator("IsModuleSignal", true);
				typeFilter |= new BinaryOperator("IsModuleSignal", false);
			}
			else {
				if (tgDiagnostic.IsChecked.GetValueOrDefault())
					typeFilter |= new BinaryOperator("IsDiagnosticSignal", true);

				if (tgSignals.IsChecked.GetValueOrDefault())
					typeFilter |= new BinaryOperator("IsModuleSignal", true);

				if (tgFunction.IsChecked.GetValueOrDefault())
					typeFilter |= new BinaryOperator("IsFunctionStateSignal", true);
			}

			// ANDed onto everything else; when result is still null, the type filter becomes the
			// whole filter.
			result &= typeFilter;

			return result;
		}

		/// <summary>
		/// Counts the selected candidates and, if that exceeds MaxNumOfSignals, unchecks the
		/// focused row and warns. A null MaxNumOfSignals makes the comparison false, so no limit
		/// applies. E.g. max 3 with a fourth row checked: 3 &lt; 4, so the focused row is cleared.
		/// </summary>
		private void CheckBox_Checked(object sender, RoutedEventArgs e)
		{
			var numberOfSelected = Candidates.AsEnumerable().Where(p => p.IsSelected).ToList().Count();
			if (_criteria.MaxNumOfSignals < numberOfSelected) {
				var v = grdControlSignals.GetFocusedRow() as DataRowView;
				if (v == null) return;

				// Ce need to uncheck the item the user tries to add even if we're already at max capacity
				((DsFinder.TCandidateRow)v.Row).IsSelected = false;

				ConfigurationModel.Dialog.ShowDialogWarning((string)Configuration.UserMessages.Warnings.Signal.MaxNumberReached);
			}
		}

		/// <summary>
		/// Click logic: toggles the focused row, then enforces MaxNumOfSignals. Rows failing
		/// IsEnabledCheck are ignored, and isClickEnabled is off while a top-level group row has
		/// focus.
		/// </summary>
		private void VerifyNumberOfSelectedSignals()
		{
			if (!isClickEnabled) {
				return;
			}

			var v = grdControlSignals.GetFocusedRow() as DataRowView;
			if (v == null)
				return;
			var rowSignal = (DsFinder.TCandidateRow)v.Row;
			if (!rowSignal.IsEnabledCheck) {
				return;
			}
			if (rowSignal.IsEnabledByNetoworkLoad) //Signals de bases seront toujours pris.  Si c'est des signaux venant d'un carton, il faudra verifier la charge reseau
			{
				// Toggles first and checks afterwards, so the count below already includes this
				// click.
				rowSignal.IsSelected = !rowSignal.IsSelected;
				var selected = Candidates.AsEnumerable().Where(p => p.IsSelected).ToList();
				var numberOfSelected = selected.Count();
				//Dans ce cas on swtich la slection d'un master signal a un autre, donc on deselectionne les anciens et ont set la valeur a 1
				if (_criteria.MaxNumOfSignals == 1 && numberOfSelected == 2) {
					// E.g. max 1 with row A selected: clicking B gives 2 selected, so both are
					// cleared and B is reselected, moving the single selection from A to B.
					foreach (var c in selected) {
						c.IsSelected = false;
					}
					rowSignal.IsSelected = true;
				}
				else if (_criteria.MaxNumOfSignals != null) {
					// Over the limit, the toggle is reverted and a warning shown. E.g. max 5 with
					// 5 selected: clicking a sixth gives 6 > 5, and it is unselected again.
					if (numberOfSelected > _criteria.MaxNumOfSignals) {
						rowSignal.IsSelected = !rowSignal.IsSelected;
						ConfigurationModel.Dialog.ShowDialogWarning((string)Configuration.UserMessages.Warnings.Signal.MaxNumberReached);
					}
				}
			}
		}

		private void viewFunction_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			VerifyNumberOfSelectedSignals();
		}


		private void tgGroup_Checked(object sender, RoutedEventArgs e)
		{
			// Unchecks the subnet toggle so that only one grouping is active.
			tgGroupBySubnet.IsChecked = false;

			if (tgGroupByOwner.IsChecked.Value) {
				grdControlSignals.Columns["SignalOwnerId"].GroupIndex = 0;
				grdControlSignals.Columns["Subnet"].GroupIndex = -1;
				grdControlSignals.AutoExpandAllGroups = true;
			}
			else if (tgGroupBySubnet.IsChecked.Value) {
				grdControlSignals.Columns["Subnet"].GroupIndex = 0;
				grdControlSignals.Columns["SignalOwnerId"].GroupIndex = -1;
				grdControlSignals.AutoExpandAllGroups = true;
			}
		}

		private void tgGroupBySubnet_Checked(object sender, RoutedEventArgs e)
		{
			// Clears the owner toggle first, so the subnet branch below is the one that applies.
			tgGroupByOwner.IsChecked = false;

			if (tgGroupByOwner.IsChecked.Value) {
				grdControlSignals.Columns["SignalOwnerId"].GroupIndex = 0;
				grdControlSignals.Columns["Subnet"].GroupIndex = -1;
				grdControlSignals.AutoExpandAllGroups = true;
			}
			else if (tgGroupBySubnet.IsChecked.Value) {
				grdControlSignals.Columns["Subnet"].GroupIndex = 0;
				grdControlSignals.Columns["SignalOwnerId"].GroupIndex = -1;
				grdControlSignals.AutoExpandAllGroups = true;
			}
		}

		private void rbOrderByWheight_Unchecked(object sender, RoutedEventArgs e)
		{
			UnSetSorting();
		}

		private void rbOrderByWheight_Checked(object sender, RoutedEventArgs e)
		{
			SetSorting();
		}

		private void UnSetSorting()
		{
			// Releases the forced order: clears the RelevanceWeightA sort and lets the user sort
			// the main columns again.
			grdControlSignals.Columns["RelevanceWeightA"].SortOrder = ColumnSortOrder.None;
			grdControlSignals.Columns["Subnet"].AllowSorting = DefaultBoolean.True;
			grdControlSignals.Columns["LocationName"].AllowSorting = DefaultBoolean.True;
			grdControlSignals.Columns["SignalName"].AllowSorting = DefaultBoolean.True;
			grdControlSignals.Columns["WorkModeImagePath"].AllowSorting = DefaultBoolean.True;
			grdControlSignals.Columns["IsSelected"].AllowSorting = DefaultBoolean.True;

		}

		private void SetSorting()
		{
			// Forces ascending RelevanceWeightA order and locks sorting on the main columns so
			// users can't override it.
			grdControlSignals.Columns["RelevanceWeightA"].SortOrder = ColumnSortOrder.Ascending;
			grdControlSignals.Columns["Subnet"].AllowSorting = DefaultBoolean.False;
			grdControlSignals.Columns["LocationName"].AllowSorting = DefaultBoolean.False;
			grdControlSignals.Columns["SignalName"].AllowSorting = DefaultBoolean.False;
			grdControlSignals.Columns["WorkModeImagePath"].AllowSorting = DefaultBoolean.False;
			grdControlSignals.Columns["IsSelected"].AllowSorting = DefaultBoolean.False;
		}

		private void windowSignalFinder_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Saves the current filter options, so the next finder window opens with them.
			UpdateFilterOptions();
		}

		private void UpdateFilterOptions()
		{
			// Writes every filter control to FilterFinderSignalHelper. The item count is stored
			// with the index so SetupUserFilters can tell whether the location list changed.
			// IsChecked.Value throws if a toggle is in the null (indeterminate) state.
			FilterFinderSignalHelper.SearchText = txtSearch.Text;
			FilterFinderSignalHelper.IsShowSignals = tgSignals.IsChecked.Value;
			FilterFinderSignalHelper.IsShowFunctionStates = tgFunction.IsChecked.Value;
			FilterFinderSignalHelper.IsShowDiagnostic = tgDiagnostic.IsChecked.Value;
			FilterFinderSignalHelper.IsGroupByOwner = tgGroupByOwner.IsChecked.Value;
			FilterFinderSignalHelper.IsGroupBySubnet = tgGroupBySubnet.IsChecked.Value;
			FilterFinderSignalHelper.LocationMaxIndex = cmbLocation.Items.Count;
			FilterFinderSignalHelper.LocationIndex = cmbLocation.SelectedIndex;
			FilterFinderSignalHelper.ShowNotUsedSignals = tgShowNotUsedSignals.IsChecked.Value;
		}

		private void SetupUserFilters()
		{
			// Reverse of UpdateFilterOptions.
			tgShowNotUsedSignals.IsChecked = FilterFinderSignalHelper.ShowNotUsedSignals;
			txtSearch.Text = FilterFinderSignalHelper.SearchText;
			tgSignals.IsChecked = FilterFinderSignalHelper.IsShowSignals;
			tgFunction.IsChecked = FilterFinderSignalHelper.IsShowFunctionStates;
			tgDiagnostic.IsChecked = FilterFinderSignalHelper.IsShowDiagnostic;
			tgGroupByOwner.IsChecked = FilterFinderSignalHelper.IsGroupByOwner;
			tgGroupBySubnet.IsChecked = FilterFinderSignalHelper.IsGroupBySubnet;

			// E.g. saved count 5 and index 3: with five items now, item 3 is selected; with four
			// items, index 0 from the constructor stays.
			if (cmbLocation.Items.Count == FilterFinderSignalHelper.LocationMaxIndex) {
				cmbLocation.SelectedIndex = FilterFinderSignalHelper.LocationIndex;
			}
		}

		private void viewFunction_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
		{
			// With grouping on, a level-0 row turns off click toggling and stops here. Otherwise
			// clicks are re-enabled and the focused signal's module usage is shown in four labels:
			// inputs, outputs, address and consumption.
			if (e.RowData.Level == 0) {
				if (tgGroupByOwner.IsChecked.GetValueOrDefault() || tgGroupBySubnet.IsChecked.GetValueOrDefault()) {
					isClickEnabled = false;
					return;
				}
			}

			isClickEnabled = true;

			var v = grdControlSignals.GetFocusedRow() as DataRowView;
			if (v == null)
				return;
			var rowSignal = v.Row as DsFinder.TCandidateRow;
			if (rowSignal == null)
				return;
			// Looks the candidate up among installed objects by Uid; if it isn't an installed
			// ISignal, the labels keep their previous text.
			var signal = CurrentInstallation.GetInstalled(rowSignal.Uid) as ISignal;
			if (signal != null) {
				var ma = signal.Provider as IModule;
				if (ma != null) {
					var net = ma.GetNetwork();
					if (net != null) { // If the net is NULL, it means we are MZC
						// For FTC and DFTC networks, all four labels show "---".
						if ((net.NetworkType == NetworkTypes.FTC) || (net.NetworkType == NetworkTypes.DFTC)) {
							//DispositivSanSE, on saffiche rien
							var v1 = "---";
							{
								// Sets inputUsedNet, outputUsedNet, addressNet and ConsNet to
								// "---", reusing withBlock for three of them.
								var withBlock = outputUsedNet;
								inputUsedNet.Content = v1;
								withBlock.Content = v1;
								withBlock = addressNet;
								ConsNet.Content = v1;
								withBlock.Content = v1;
								withBlock = ConsNet;
								withBlock.Content = v1;
							}
						}
						else {
							//Est-ce que le module a une limite d'entree / sortie ?
							var rInfo = net.GetAddressManagerInfo();
							// Without address-manager info, the four labels also read "---".
							if (rInfo != null) {
								// Limits and usage default to 0. A missing PowerConsumption or
								// InfoModuleAddress leaves both its limit and its usage at 0, so
								// that label stays black and shows an empty string.
								var NetworkLimitPowerConsumption = 0.0;
								var NetworkLimitInputChannels = 0;
								var NetworkLimitOutputChannels = 0;
								var NetworkLimitAddress = 0;
								var ModuleUsedInputChannels = 0;
								var ModuleUsedOutputChannels = 0;
								var ModuleUsedPowerConsumption = 0.0;
								var ModuleUsedAddress = 0;

								if (net.PowerConsumption != null)
									NetworkLimitPowerConsumption = net.PowerConsumption.ValueMax;

								NetworkLimitInputChannels = (int)rInfo.InfoInputChannels.ValueMax;
								NetworkLimitOutputChannels = (int)rInfo.InfoOutputChannels.ValueMax;

								if (rInfo.InfoModuleAddress != null)
									NetworkLimitAddress = (int)rInfo.InfoModuleAddress.ValueMax;

								ModuleUsedInputChannels = (int)rInfo.InfoInputChannels.ValueCurrent;
								ModuleUsedOutputChannels = (int)rInfo.InfoOutputChannels.ValueCurrent;

								if (net.PowerConsumption != null)
									ModuleUsedPowerConsumption = net.PowerConsumption.ValueCurrent;

								if (rInfo.InfoModuleAddress != null)
									ModuleUsedAddress = (int)rInfo.InfoModuleAddress.ValueCurrent;

								//En Input channels
								{
									var withBlock = inputUsedNet;
									// Red means usage exceeds the limit, while equal usage stays
									// black. E.g. 9 inputs used of 8 turns red; 8 of 8 stays
									// black.
									withBlock.Foreground = (ModuleUsedInputChannels > NetworkLimitInputChannels) ?
											System.Windows.Media.Brushes.Red :
											System.Windows.Media.Brushes.Black;

									withBlock.Content = rInfo.InfoInputChannels.GetAsString;
								}

								// En per output channels
								{
									var withBlock = outputUsedNet;

									withBlock.Foreground = (ModuleUsedOutputChannels > NetworkLimitOutputChannels) ?
										System.Windows.Media.Brushes.Red :
										System.Windows.Media.Brushes.Black;

									withBlock.Content = rInfo.InfoOutputChannels.GetAsString;
								}

								//En per Adress
								{
									var withBlock = addressNet;


									withBlock.Foreground = (ModuleUsedAddress > NetworkLimitAddress) ?
										System.Windows.Media.Brushes.Red :
										System.Windows.Media.Brushes.Black;

									withBlock.Content = rInfo.InfoModuleAddress == null ? string.Empty : rInfo.InfoModuleAddress.GetAsString;
								}

								//En per Power consumption
								{
									var withBlock = ConsNet;

									withBlock.Foreground = (ModuleUsedPowerConsumption > NetworkLimitPowerConsumption) ?
										System.Windows.Media.Brushes.Red :
										System.Windows.Media.Brushes.Black;

									withBlock.Content = net.PowerConsumption == null ?
										string.Empty :
										net.PowerConsumption.GetAsString;
								}
							}
							else {
								//Aucun Dispositif
								var v1 = "---";
								{
									var withBlock = outputUsedNet;
									inputUsedNet.Content = v1;
									withBlock.Content = v1;
									withBlock = addressNet;
									ConsNet.Content = v1;
									withBlock.Content = v1;
									withBlock = ConsNet;
									withBlock.Content = v1;
								}
							}
						}
					}
				}
				else {
					//Aucun Dispositif
					var v1 = "---";
					{
						// Reached when the signal's provider isn't an IModule; the labels show
						// "---".
						var withBlock = outputUsedNet;
						inputUsedNet.Content = v1;
						withBlock.Content = v1;
						withBlock = addressNet;
						ConsNet.Content = v1;
						withBlock.Content = v1;
						withBlock = ConsNet;
						withBlock.Content = v1;
					}
				}
			}
		}

		/// <summary>
		/// Cleared while a top-level row is focused under grouping, so
		/// VerifyNumberOfSelectedSignals ignores clicks there.
		/// </summary>
		private bool isClickEnabled = true;
		/// <summary>
		/// Search rules and MaxNumOfSignals from the creator of the window; null until the main
		/// constructor assigns it.
		/// </summary>
		private SignalsSearchCriteria _criteria;
		/// <summary>
		/// True while a handler edits many IsSelected values; Candidates_ColumnChanged returns at
		/// once while it is set. Each return in the bulk handlers resets it to false.
		/// </summary>
		private bool _isUpdateInProgress;



		/// <summary>
		/// Selects every signal of the focused row's owner. Off a group row, it sets all such rows
		/// passing IsEnabledCheck, with no limit check. On an expanded group row, it adds only rows
		/// now visible in the grid and checks MaxNumOfSignals first.
		/// </summary>
		private void ckAllSignal_Checked(object sender, RoutedEventArgs e)
		{
			// Set first so the ColumnChanged rules are skipped for every row changed here.
			_isUpdateInProgress = true;
			var v = grdControlSignals.GetFocusedRow() as DataRowView;
			var isGroupRow = false;
			try {
				// Any failure here, such as having no selected row handles, leaves isGroupRow
				// false and takes the single-owner path.
				isGroupRow = grdControlSignals.IsGroupRowExpanded(grdControlSignals.GetSelectedRowHandles()[0]);
			}
			catch { }

			if (!isGroupRow) {
				// Returning here resets _isUpdateInProgress, so later selection rules still apply.
				if (v == null) {
					_isUpdateInProgress = false;
					return;
				}
				var rowSignal = (DsFinder.TCandidateRow)v.Row;
				var linesToSelect = Candidates.AsEnumerable().Where(p => p.SignalOwnerId == rowSignal.SignalOwnerId).ToList();
				foreach (var l in linesToSelect) {
					if (l.IsEnabledCheck) {
						l.IsSelected = true;
					}
				}
			}


			else {
				if (v == null) {
					_isUpdateInProgress = false;
					return;
				}
				var newSelectedRow = (DsFinder.TCandidateRow)v.Row;

				// Visible rows are collected once each by Uid, and nbSignalOwnerWanted counts the
				// unselected, enabled rows of the same owner.
				var listIds = new List<int>();
				var nbSignalOwnerWanted = 0;
				for (var i = 0; i < grdControlSignals.VisibleRowCount; i++) {
					var r = ((grdControlSignals.GetRow(grdControlSignals.GetRowHandleByVisibleIndex(i)) as DataRowView)?.Row as DsFinder.TCandidateRow);
					if (r == null)
						continue;
					if (!listIds.Contains(r.Uid)) {
						listIds.Add(r.Uid);
						// Reading a typed column that holds DBNull throws; the catch then skips
						// counting that row.
						try {
							if (r.SignalOwnerId == newSelectedRow.SignalOwnerId) {
								if (!r.IsSelected) {
									if (r.IsEnabled)
										nbSignalOwnerWanted++;
								}
							}
						}
						catch (Exception) {
						}
					}
				}



				// Rows to add: same owner, not yet selected and enabled by network load; below,
				// only visible ones that pass IsEnabledCheck are set.
				var linesToSelect = Candidates.AsEnumerable().Where(p => p.SignalOwnerId == newSelectedRow.SignalOwnerId
					&& !p.IsSelected && p.IsEnabledByNetoworkLoad).ToList();
				var nbSelected = Candidates.AsEnumerable().Where(p => p.IsSelected).ToList().Count();
				if (_criteria.MaxNumOfSignals == 1 && nbSelected == 2) //Dans ce cas on swtich la slection d'un master signal a un autre, donc on deselectionne les anciens et ont set la valeur a 1
                {
					foreach (var signal in linesToSelect) {
						if (listIds.Contains(signal.Uid)) {
							signal.IsSelected = false;
						}
					}
					if (newSelectedRow.IsEnabledCheck) {
						newSelectedRow.IsSelected = true;
					}
				}
				else {
					if (_criteria.MaxNumOfSignals != null) {
						// E.g. max 10 with 7 selected and 4 wanted: 11 > 10, so a warning is shown
						// and nothing changes.
						if (nbSignalOwnerWanted + nbSelected > _criteria.MaxNumOfSignals) {
							ConfigurationModel.Dialog.ShowDialogWarning((string)Configuration.UserMessages.Warnings.Signal.MaxNumberReached);
							_isUpdateInProgress = false;

							return;
						}
					}



					foreach (var c in linesToSelect) {
						if (listIds.Contains(c.Uid) && c.IsEnabledCheck) {
							c.IsSelected = true;
						}
					}
				}


			}

			_isUpdateInProgress = false;
		}

		/// <summary>
		/// Clears IsSelected on every row of the focused row's owner. On an expanded group row, it
		/// clears only those now visible in the grid; no limit applies to clearing.
		/// </summary>
		private void ckAllSignal_Unchecked(object sender, RoutedEventArgs e)
		{
			_isUpdateInProgress = true;
			var v = grdControlSignals.GetFocusedRow() as DataRowView;
			var isGroupRow = false;
			try {
				isGroupRow = grdControlSignals.IsGroupRowExpanded(grdControlSignals.GetSelectedRowHandles()[0]);
			}
			catch { }

			if (!isGroupRow) {
				if (v == null) {
					_isUpdateInProgress = false;
					return;
				}
				var newSelectedRow = (DsFinder.TCandidateRow)v.Row;
				var linesToSelect = Candidates.AsEnumerable().Where(p =>
					p.SignalOwnerId == newSelectedRow.SignalOwnerId).ToList();
				foreach (var c in linesToSelect) {
					c.IsSelected = false;
				}

			}
			else {
				if (v == null) {
					_isUpdateInProgress = false;
					return;
				}
				var newSelectedRow = (DsFinder.TCandidateRow)v.Row;

				// The Uids of the visible rows bound the clearing to what the user can see.
				var listIds = new List<int>();
				for (var i = 0; i < grdControlSignals.VisibleRowCount; i++) {
					var r = ((grdControlSignals.GetRow(grdControlSignals.GetRowHandleByVisibleIndex(i)) as DataRowView)?.Row as DsFinder.TCandidateRow);
					if (r == null)
						continue;
					if (!listIds.Contains(r.Uid))
						listIds.Add(r.Uid);
				}

				var linesToSelect = Candidates.AsEnumerable().Where(p =>
					p.SignalOwnerId == newSelectedRow.SignalOwnerId).ToList();

				foreach (var c in linesToSelect)
					if (listIds.Contains(c.Uid))
						c.IsSelected = false;

			}
			_isUpdateInProgress = false;
		}

		/// <summary>
		/// Selects a whole subnet. Off a group row, it takes rows sharing the focused row's
		/// non-null SubnetId; if there are none, e.g. when the focused row has no SubnetId, it
		/// falls back to every function-state signal. Rows must pass IsEnabledCheck, and the limit
		/// isn't checked.
		/// </summary>
		private void ckAllSignalForSubnet_Checked(object sender, RoutedEventArgs e)
		{
			_isUpdateInProgress = true;
			var v = grdControlSignals.GetFocusedRow() as DataRowView;
			var isGroupRow = false;
			try {
				isGroupRow = grdControlSignals.IsGroupRowExpanded(grdControlSignals.GetSelectedRowHandles()[0]);
			}
			catch { }

			if (!isGroupRow) {
				if (v == null) {
					_isUpdateInProgress = false;
					return;
				}
				var newSelectedRow = (DsFinder.TCandidateRow)v.Row;


				var candidateToBeSelected = Candidates.AsEnumerable().Where(p =>
					!p.IsSubnetIdNull() &&
					!newSelectedRow.IsSubnetIdNull() &&
					p.SubnetId == newSelectedRow.SubnetId).ToList();

				var functionSateCandidateToBeSelected = Candidates.AsEnumerable().Where(p => p.IsFunctionStateSignal).ToList();
				if (!candidateToBeSelected.Any())
					candidateToBeSelected.AddRange(functionSateCandidateToBeSelected);

				foreach (var r in candidateToBeSelected)
					if (r.IsEnabledCheck) {
						r.IsSelected = true;
					}
			}
			else {
				if (v == null) {
					_isUpdateInProgress = false;
					return;
				}
				var newSelectedRow = (DsFinder.TCandidateRow)v.Row;

				var listIds = new List<int>();
				// For a function-state focused row, this counts the unselected, enabled
				// function-state rows. Otherwise it counts the unselected, enabled
				// non-function-state rows with the same SubnetId.
				var nbSignalWanted = 0;
				for (var i = 0; i < grdControlSignals.VisibleRowCount; i++) {
					var r = ((grdControlSignals.GetRow(grdControlSignals.GetRowHandleByVisibleIndex(i)) as DataRowView)?.Row as DsFinder.TCandidateRow);
					if (r == null)
						continue;
					if (!listIds.Contains(r.Uid)) {
						listIds.Add(r.Uid);
						try {
							if (newSelectedRow.IsFunctionStateSignal) {
								if (!r.IsSelected) {
									if (r.IsEnabled && r.IsFunctionStateSignal) {
										nbSignalWanted++;
									}
								}
							}
							else {
								if (r.IsFunctionStateSignal == false && r.SubnetId == newSelectedRow.SubnetId) {
									if (!r.IsSelected) {
										if (r.IsEnabled)
											nbSignalWanted++;
									}
								}
							}

						}
						catch (Exception) {
						}
					}
				}



				//Permettre de selectionner tous les signaux de la function state:
				var linesToSelect = Candidates.AsEnumerable().Where(p => p.Subnet == newSelectedRow.Subnet
				&& !p.IsSelected && p.IsEnabledByNetoworkLoad && p.IsEnabled).ToList();

				// Rows to add were matched on Subnet, not SubnetId, and must be unselected and
				// enabled both generally and by network load. The count here includes every
				// selected row, in any subnet.
				var functionSateCandidate = Candidates.AsEnumerable().Where(p => p.IsSelected).ToList();
				var numberOfSelected = functionSateCandidate.Count();

				if (_criteria.MaxNumOfSignals == 1 && numberOfSelected == 2) //Dans ce cas on swtich la slection d'un master signal a un autre, donc on deselectionne les anciens et ont set la valeur a 1
                {
					foreach (var signal in linesToSelect) {
						if (listIds.Contains(signal.Uid)) {
							signal.IsSelected = false;
						}
					}
					if (newSelectedRow.IsEnabledCheck) {
						newSelectedRow.IsSelected = true;
					}
				}
				else {
					if (_criteria.MaxNumOfSignals != null) {
						// E.g. max 8 with 6 selected and 3 wanted: 9 > 8 raises the warning and
						// returns with nothing added.
						if (nbSignalWanted + numberOfSelected > _criteria.MaxNumOfSignals) {
							ConfigurationModel.Dialog.ShowDialogWarning((string)Configuration.UserMessages.Warnings.Signal.MaxNumberReached);
							_isUpdateInProgress = false;

							return;
						}
					}



					foreach (var c in linesToSelect) {
						if (listIds.Contains(c.Uid) && c.IsEnabledCheck) {
							c.IsSelected = true;
						}
					}
				}
			}
			_isUpdateInProgress = false;
		}

		/// <summary>
		/// Clears a subnet: rows sharing the focused row's non-null SubnetId, or every
		/// function-state signal when none match. On an expanded group row, it clears only visible
		/// rows whose Subnet equals the focused row's.
		/// </summary>
		private void ckAllSignalForSubnet_Unchecked(object sender, RoutedEventArgs e)
		{
			_isUpdateInProgress = true;
			var v = grdControlSignals.GetFocusedRow() as DataRowView;
			var isGroupRow = false;
			try {
				isGroupRow = grdControlSignals.IsGroupRowExpanded(grdControlSignals.GetSelectedRowHandles()[0]);
			}
			catch { }

			if (!isGroupRow) {
				if (v == null) {
					_isUpdateInProgress = false;
					return;
				}

				var newSelectedRow = (DsFinder.TCandidateRow)v.Row;
				var candidateToBeUnchecked = Candidates.AsEnumerable()
					.Where(p => !p.IsSubnetIdNull() && !newSelectedRow.IsSubnetIdNull() && p.SubnetId == newSelectedRow.SubnetId)
					.ToList();

				var functionSateCandidateToUncheck = Candidates.AsEnumerable().Where(p => p.IsFunctionStateSignal).ToList();
				if (!candidateToBeUnchecked.Any())
					candidateToBeUnchecked.AddRange(functionSateCandidateToUncheck);

				foreach (var r in candidateToBeUnchecked) {
					r.IsSelected = false;
				}
			}
			else {
				if (v == null) {
					_isUpdateInProgress = false;
					return;
				}
				var newSelectedRow = (DsFinder.TCandidateRow)v.Row;

				var listIds = new List<int>();
				for (var i = 0; i < grdControlSignals.VisibleRowCount; i++) {
					var r = ((grdControlSignals.GetRow(grdControlSignals.GetRowHandleByVisibleIndex(i)) as DataRowView)?.Row as DsFinder.TCandidateRow);
					if (r == null)
						continue;
					if (!listIds.Contains(r.Uid))
						listIds.Add(r.Uid);
				}

				var linesToSelect = Candidates.AsEnumerable().Where(p => p.Subnet == newSelectedRow.Subnet).ToList();

				foreach (var c in linesToSelect)
					if (listIds.Contains(c.Uid))
						c.IsSelected = false;

			}
			_isUpdateInProgress = false;
		}

		private void tgShowNotUsedSignals_Checked(object sender, RoutedEventArgs e)
		{
			// Refilters at once, so rows that are used or show the warning image drop out of the
			// grid.
			UpdateFilter();
		}

		#endregion
	}
}
