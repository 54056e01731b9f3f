/*
 * Edits a single comparator function. The constructor takes an existing function (converted to
 * FnComparator) or creates a new one, then copies its stored options into view-model properties.
 * It builds the editor, the link pages, the calendar, the page view models and the action panel,
 * and runs NotifyCommonValues once to normalise the loaded values. While the user edits, changes
 * stay in this view model; OnSaveViewModel writes them back to FxModel and saves every sub-page.
 * NotifyCommonValues is where option changes come together: it clamps and rounds values, rebuilds
 * labels, pushes the settings into the model and reloads dependent panels. The _disableUpdate flag
 * keeps it from running during construction or re-entering itself.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnComparator;
using FENTATIA.UI.FunctionManagers.FxComparator.Editor;
using FENTATIA.UI.FunctionManagers.FxComparator.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.MainView;
using FENTATIA.UI.PanelEditors.ActionPanels;

#endregion

namespace FENTATIA.UI.FunctionManagers.FxComparator
{
	public class ComparatorViewModel : FunctionManagerBaseViewModel
	{
		/// <summary>
		/// True for the whole constructor body and while NotifyCommonValues runs. The InDef setter
		/// calls NotifyCommonValues, so when NotifyCommonValues itself clamps InDef, the nested
		/// call returns at once instead of recursing.
		/// </summary>
		private bool _disableUpdate;

		/// <summary>
		/// Assigned only in the constructor and also exposed to the base class as FxBaseModel;
		/// every load and save in this class reads or writes through it.
		/// </summary>
		public FnComparator FxModel { get; }

		/// <summary>
		/// This setter and the page and link-page setters below ignore a value equal to the current
		/// one and otherwise raise PropertyChanged for the binding.
		/// </summary>
		private FunctionManagerPageViewModel _pageOptions;
		public FunctionManagerPageViewModel PageOptions
		{
			get => _pageOptions;
			set
			{
				if (Equals(_pageOptions, value))
				{
					return;
				}
				_pageOptions = value;
				OnPropertyChanged();
			}
		}

		private FunctionManagerPageViewModel _pageInputSignals;
		public FunctionManagerPageViewModel PageInputSignals
		{
			get => _pageInputSignals;
			set
			{
				if (Equals(_pageInputSignals, value))
				{
					return;
				}
				_pageInputSignals = value;
				OnPropertyChanged();
			}
		}

		private FunctionManagerPageViewModel _pageOutputSignals;
		public FunctionManagerPageViewModel PageOutputSignals
		{
			get => _pageOutputSignals;
			set
			{
				if (Equals(_pageOutputSignals, value))
				{
					return;
				}
				_pageOutputSignals = value;
				OnPropertyChanged();
			}
		}

		private FunctionManagerPageViewModel _pageFeedbackSignals;
		public FunctionManagerPageViewModel PageFeedbackSignals
		{
			get => _pageFeedbackSignals;
			set
			{
				if (Equals(_pageFeedbackSignals, value))
				{
					return;
				}
				_pageFeedbackSignals = value;
				OnPropertyChanged();
			}
		}

		private FunctionManagerPageViewModel _pageCommandSignals;
		public FunctionManagerPageViewModel PageCommandSignals
		{
			get => _pageCommandSignals;
			set
			{
				if (Equals(_pageCommandSignals, value))
				{
					return;
				}
				_pageCommandSignals = value;
				OnPropertyChanged();
			}
		}

		private FunctionManagerPageViewModel _pageComparatorSignal;
		public FunctionManagerPageViewModel PageComparatorSignal
		{
			get => _pageComparatorSignal;
			set
			{
				if (Equals(_pageComparatorSignal, value))
				{
					return;
				}
				_pageComparatorSignal = value;
				OnPropertyChanged();
			}
		}

		private FunctionManagerPageViewModel _pageLocalCalendar;
		public FunctionManagerPageViewModel PageLocalCalendar
		{
			get => _pageLocalCalendar;
			set
			{
				if (Equals(_pageLocalCalendar, value))
				{
					return;
				}
				_pageLocalCalendar = value;
				OnPropertyChanged();
			}
		}

		private LinkPageViewModel _linkPageCommands;
		public LinkPageViewModel LinkPageCommands
		{
			get => _linkPageCommands;
			set
			{
				if (Equals(_linkPageCommands, value))
				{
					return;
				}
				_linkPageCommands = value;
				OnPropertyChanged();
			}
		}

		private LinkPageViewModel _linkPageComparator;
		public LinkPageViewModel LinkPageComparator
		{
			get => _linkPageComparator;
			set
			{
				if (Equals(_linkPageComparator, value))
				{
					return;
				}
				_linkPageComparator = value;
				OnPropertyChanged();
			}
		}

		private LinkPageViewModel _linkPageFeedbacks;
		public LinkPageViewModel LinkPageFeedbacks
		{
			get => _linkPageFeedbacks;
			set
			{
				if (Equals(_linkPageFeedbacks, value))
				{
					return;
				}
				_linkPageFeedbacks = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// A separate LinkPageViewModel type from the Pages.LinkInputs namespace, not the shared
		/// LinkPage one used by the command, comparator and feedback pages.
		/// </summary>
		private Pages.LinkInputs.LinkPageViewModel _linkPageInputs;
		public Pages.LinkInputs.LinkPageViewModel LinkPageInputs
		{
			get => _linkPageInputs;
			set
			{
				if (Equals(_linkPageInputs, value))
				{
					return;
				}
				_linkPageInputs = value;
				OnPropertyChanged();
			}
		}

		private LocalCalendarViewModel _calendarContent;
		public LocalCalendarViewModel CalendarContent
		{
			get => _calendarContent;
			set
			{
				if (Equals(_calendarContent, value))
				{
					return;
				}
				_calendarContent = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Declared as the base type, though the constructor assigns a shared LinkPageViewModel
		/// built on LocalOutputs.
		/// </summary>
		private LinkPageViewModelBase _linkPageOutputs;
		public LinkPageViewModelBase LinkPageOutputs
		{
			get => _linkPageOutputs;
			set
			{
				if (Equals(_linkPageOutputs, value))
				{
					return;
				}
				_linkPageOutputs = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Unbinds the five link pages and the calendar. The null-conditional calls let disposal
		/// run even if one of them was never created.
		/// </summary>
		protected override void OnDisposePages()
		{
			LinkPageCommands?.Unbind();
			LinkPageComparator?.Unbind();
			LinkPageFeedbacks?.Unbind();
			LinkPageInputs?.Unbind();
			CalendarContent?.Unbind();
			LinkPageOutputs?.Unbind();
		}

		/// <summary>
		/// These group titles are localised again on every read, so bindings get the current
		/// language.
		/// </summary>
		public string GroupCompFunction => Function.Group.CompFunction.Localize();
		public string GroupCompCommand => Function.Group.Command.Localize();
		public string GroupCompCalendar => Function.Group.Calendar.Localize();


		/// <summary>
		/// Offers two fixed icons and selects the one whose key matches the stored icon name. If
		/// none matches, FirstOrDefault returns a default pair whose Key is null, and
		/// OnSaveViewModel later stores that Key.
		/// </summary>
		protected override void OnLoadIcons()
		{
			IconList.Add(new KeyValuePair<string, ImageSource>("Comparator0", CustomIconHelper.GetIcon("Comparator0")));
			IconList.Add(new KeyValuePair<string, ImageSource>("Comparator1", CustomIconHelper.GetIcon("Comparator1")));
			IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
		}

		protected override void OnLoadFunctionSignals()
		{
			// Cleared first so that a repeated load does not duplicate rows. The rows are added in
			// this fixed order: main, state, custom, analog output, input, high reference, low
			// reference.
			this.SignalList.Clear();

			this.SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain));
			this.AddSignalLinks(FxModel.SigMain);

			this.SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState));
			this.AddSignalLinks(FxModel.SigState);

			// Only the custom row gets the stored custom flags and the comparator state list, so
			// it is the only row whose flags OnSaveFunctionSignals reads back.
			this.SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, FENTATIA.ObjectModel.OptionModels.Functions.FnComparator.ComparatorEnum.GetStateList()));
			this.AddSignalLinks(FxModel.SigCustom1);
			
			this.SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigAnalogOutput));
			this.AddSignalLinks(FxModel.SigAnalogOutput);

			this.SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigInput));
			this.AddSignalLinks(FxModel.SigInput);
			this.SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigRefHigh));
			this.AddSignalLinks(FxModel.SigRefHigh);
			this.SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigRefLow));
			this.AddSignalLinks(FxModel.SigRefLow);
		}

		/// <summary>
		/// Looks up the custom row by the signal's UId and stores its flags in CustomOptions. If no
		/// such row exists, CustomOptions keeps its earlier value.
		/// </summary>
		protected override void OnSaveFunctionSignals()
		{
			var state2 = this.SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
			if (state2 != null)
			{
				FxModel.CustomOptions.Content.Value = state2.GetFlags();
			}
		}

		#region OPTIONS ------------------------------------------------------------------------------------------------
		private Editor.EditorViewModel _editor;

		public Editor.EditorViewModel Editor
		{
			get => _editor;
			set
			{
				if (Equals(_editor, value))
				{
					return;
				}
				_editor = value;
				OnPropertyChanged();
			}
		}

		private Controls.LogComponents.LabelUnitSelector.LabelUnitSelectorContent _labelUnitSelector;

		public Controls.LogComponents.LabelUnitSelector.LabelUnitSelectorContent LabelUnitSelector
		{
			get => _labelUnitSelector;
			set
			{
				if (Equals(_labelUnitSelector, value))
				{
					return;
				}
				_labelUnitSelector = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// LimitMax and LimitMin are set once in the constructor to fixed bounds and are not read
		/// from or saved to the model.
		/// </summary>
		private double _limitMax;

		public double LimitMax
		{
			get => _limitMax;
			set
			{
				if (_limitMax == value)
				{
					return;
				}
				_limitMax = value;
				OnPropertyChanged();
			}
		}

		private double _limitMin;

		public double LimitMin
		{
			get => _limitMin;
			set
			{
				if (_limitMin == value)
				{
					return;
				}
				_limitMin = value;
				OnPropertyChanged();
			}
		}


		private string _labelUnit;

		public string LabelUnit
		{
			get => _labelUnit;
			set
			{
				if (string.Equals(_labelUnit, value))
				{
					return;
				}
				_labelUnit = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Maps a resolution key to its display text, filled from Resolution.GetMapResolution in
		/// the constructor.
		/// </summary>
		private IDictionary<int, string> _resolutionList;

		public IDictionary<int, string> ResolutionList
	 {
		 get => _resolutionList;
		 set
		 {
			 if (Equals(_resolutionList, value))
			 {
				 return;
			 }
			 _resolutionList = value;
			 OnPropertyChanged();
		 }
	 }

		/// <summary>
		/// NotifyCommonValues treats this as a number of decimals: 1, 2 and 3 give that many, and
		/// any other value gives whole numbers.
		/// </summary>
		private int _resolution;

		public int Resolution
		{
			get => _resolution;
			set
			{
				if (_resolution != value)
				{
					_resolution = value;
					OnPropertyChanged();
				}
			}
		}

		private double _refMax;

		public double RefMax
		{
			get => _refMax;
			set
			{
				if (_refMax != value)
				{
					_refMax = value;
					OnPropertyChanged();
				}
			}
		}

		private double _refMin;

		public double RefMin
		{
			get => _refMin;
			set
			{
				if (_refMin != value)
				{
					_refMin = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// After the change notification, this calls NotifyCommonValues so that the clamping and
		/// labels follow a new default value. That call does nothing while _disableUpdate is set.
		/// </summary>
		private double _inDef;

		public double InDef
		{
			get => _inDef;
			set
			{
				if (_inDef != value)
				{
					_inDef = value;
					OnPropertyChanged();
					NotifyCommonValues();
				}
			}
		}

		private bool _externalReferences;

		/// <summary>
		/// Also switches ExternalReferencesVisibility between Visible and Collapsed.
		/// OnSaveViewModel turns this value into the RefExt config flag.
		/// </summary>
		public bool ExternalReferences
		{
			get => _externalReferences;
			set
			{
				if (_externalReferences != value)
				{
					_externalReferences = value;
					OnPropertyChanged();
					ExternalReferencesVisibility = value ? Visibility.Visible : Visibility.Collapsed;
				}
			}
		}

		private Visibility _externalReferencesVisibility = Visibility.Collapsed;

		public Visibility ExternalReferencesVisibility
		{
			get => _externalReferencesVisibility;
			set
			{
				if (_externalReferencesVisibility == value)
				{
					return;
				}
				_externalReferencesVisibility = value;
				OnPropertyChanged();
			}
		}

		private double _increment;

		public double Increment
		{
			get => _increment;
			set
			{
				if (_increment == value)
				{
					return;
				}
				_increment = value;
				OnPropertyChanged();
			}
		}

		private ActionPanelViewModel _action;

		public ActionPanelViewModel Action
		{
			get => _action;
			set
			{
				if (Equals(_action, value))
				{
					return;
				}
				_action = value;
				OnPropertyChanged();
			}
		}


		/// <summary>
		/// These three captions are rebuilt only by NotifyCommonValues, from the localised
		/// parameter name plus the unit when there is one.
		/// </summary>
		private string _limitMaxTxt;

		public string LimitMaxTxt
		{
			get => _limitMaxTxt;
			set
			{
				if (string.Equals(_limitMaxTxt, value))
				{
					return;
				}
				_limitMaxTxt = value;
				OnPropertyChanged();
			}
		}

		private string _limitMinTxt;

		public string LimitMinTxt
		{
			get => _limitMinTxt;
			set
			{
				if (string.Equals(_limitMinTxt, value))
				{
					return;
				}
				_limitMinTxt = value;
				OnPropertyChanged();
			}
		}

		private string _inDefTxt;

		public string InDefTxt
		{
			get => _inDefTxt;
			set
			{
				if (string.Equals(_inDefTxt, value))
				{
					return;
				}
				_inDefTxt = value;
				OnPropertyChanged();
			}
		}






		/// <summary>
		/// A null iFun means a new function: a fresh FnComparator is created and NewCreated is set.
		/// Otherwise the given function is converted to its typed comparator form.
		/// </summary>
		public ComparatorViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
		{
			if (iFun != null)
			{
				FxModel = FunHelper.GetAsPredefinedTypedFunction<FnComparator>(iFun);

			}
			else
			{
				FxModel = new FnComparator();
				NewCreated = true;
			}
			FxBaseModel = FxModel;

			ResolutionList = FENTATIA.Common.Resolution.GetMapResolution();

			// Must be set before the option properties are assigned. Without it, the InDef setter
			// would run NotifyCommonValues while LabelUnitSelector is still null, and GetLabel
			// would throw.
			_disableUpdate = true;


			//Options
			UserNote = FxModel.UserNote.Content.Value;
			// Fixed bounds for the limit fields, independent of the stored function.
			LimitMax = 999999999999999;
			LimitMin = -1000000000000000;
			LabelUnit = FxModel.LabelUnit.Content.Value;
			Resolution = FxModel.Resolution.Content.Value;
			RefMax = FxModel.RefMax.Content.Value;
			RefMin = FxModel.RefMin.Content.Value;
			InDef = FxModel.InDef.Content.Value;
			// The stored integer is read as a flag set, and only the RefExt bit is checked.
			var configFlags = (ComparatorEnum.ConfigFlagEnum)FxModel.ConfigFlags.Content.Value;
			ExternalReferences = configFlags.HasFlag(ComparatorEnum.ConfigFlagEnum.RefExt);

			// LabelUnitSelector is created from the LabelUnit just loaded. NotifyCommonValues
			// later replaces LabelUnit with the selector's current label.
			Editor = new Editor.EditorViewModel(FxModel, this, 0, true);
			LabelUnitSelector = new Controls.LogComponents.LabelUnitSelector.LabelUnitSelectorContent(LabelUnit, this);


			// Each link page pairs one local group of the model with its own filter from
			// LocalGroupHelper.
			LinkPageInputs = new Pages.LinkInputs.LinkPageViewModel(this.FxModel.LocalInputs, LocalGroupHelper.GetFilterComparatorInputs(), this);
			LinkPageCommands = new LinkPageViewModel(this.FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false), this);
			LinkPageOutputs = new LinkPageViewModel(this.FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this);
			LinkPageFeedbacks = new LinkPageViewModel(this.FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this);
			LinkPageComparator = new LinkPageViewModel(this.FxModel.LocalComparator, LocalGroupHelper.GetFilterComparatorSignals(), this);
			CalendarContent = new LocalCalendarViewModel(this.FxModel.RtcLocal, FxModel);

			// Only the five link pages are registered here; the calendar is not.
			this.AddToPageLinks(this.LinkPageInputs);
			this.AddToPageLinks(this.LinkPageCommands);
			this.AddToPageLinks(this.LinkPageOutputs);
			this.AddToPageLinks(this.LinkPageFeedbacks);
			this.AddToPageLinks(this.LinkPageComparator);

			// Seven pages are built. The options and calendar pages have no link page, and the
			// options page starts selected.
			PageOptions = new FunctionManagerPageViewModel(new Pages.OptionUc(), this.GroupOptions, this);
			PageInputSignals = new FunctionManagerPageViewModel(new Pages.InputUc(), this.GroupInput, this.LinkPageInputs, this);
			PageOutputSignals = new FunctionManagerPageViewModel(new Pages.OutputUc(), this.GroupOutput, this.LinkPageOutputs, this);
			PageFeedbackSignals = new FunctionManagerPageViewModel(new Pages.FeedbackUc(), this.GroupFeedback, this.LinkPageFeedbacks, this);
			PageComparatorSignal = new FunctionManagerPageViewModel(new Pages.ComparatorUc(), this.GroupCompFunction, this.LinkPageComparator, this);
			PageCommandSignals = new FunctionManagerPageViewModel(new Pages.CommandUc(), this.GroupCompCommand, this.LinkPageCommands, this);
			PageLocalCalendar = new FunctionManagerPageViewModel(new Pages.CalendarUc(), this.GroupCompCalendar, this);

			PageOptions.IsSelected = true;

			//Action
			var act = new ActionComparator
			{
				Mode = FxModel.Action.Mode.Value,
				RefHigh = FxModel.Action.RefHigh.Value.ToString(CultureInfo.InvariantCulture),
				RefHighHysPer = FxModel.Action.RefHighHysPer.Value.ToString(CultureInfo.InvariantCulture),
				RefLow = FxModel.Action.RefLow.Value.ToString(CultureInfo.InvariantCulture),
				RefLowHysPer = FxModel.Action.RefLowHysPer.Value.ToString(CultureInfo.InvariantCulture),
				DelayOn = FxModel.Action.DelayOn.Value,
				DelayOff = FxModel.Action.DelayOff.Value
			};
			// The action values are handed to the panel as invariant-culture strings, for example
			// 12.5 becomes "12.5". OnSaveViewModel parses them back with
			// OptionHelper.DoubleFromString.
			Action = new ActionPanelViewModel(act, FxModel.RawFunction.GetPartNumber(), FxModel);

			// Updates are re-enabled only after every part exists, and NotifyCommonValues then
			// runs once so the loaded values are clamped, rounded and labelled before the view is
			// shown.
			_disableUpdate = false;
			NotifyCommonValues();
			PostLoad();
		}


		/// <summary>
		/// Copies each edited option back into FxModel, then saves the action and every sub-page,
		/// and finally refreshes the output signals' unit and resolution.
		/// </summary>
		protected override void OnSaveViewModel()
		{
			FxModel.UserNote.Content.Value = UserNote;
			FxModel.Icon.Content.Value = IconSelected.Key;
			FxModel.LabelUnit.Content.Value = LabelUnit;
			FxModel.Resolution.Content.Value = Resolution;
			FxModel.RefMax.Content.Value = RefMax;
			FxModel.RefMin.Content.Value = RefMin;
			FxModel.InDef.Content.Value = InDef;
			// The config word is rebuilt from zero, so RefExt is the only bit this method writes
			// and any other stored bit is cleared.
			int configFlags = 0;
			configFlags += (ExternalReferences ? (int)ComparatorEnum.ConfigFlagEnum.RefExt : 0);
			FxModel.ConfigFlags.Content.Value = configFlags;
			// If there is no action panel or it returns something other than an ActionComparator,
			// the model's action fields keep their earlier values.
			var act = Action?.SaveAndGetCommand() as ActionComparator;
			if (act != null)
			{
				FxModel.Action.Mode.Value = act.Mode;
				FxModel.Action.RefHigh.Value = OptionHelper.DoubleFromString(act.RefHigh);
				FxModel.Action.RefHighHysPer.Value = OptionHelper.DoubleFromString(act.RefHighHysPer);
				FxModel.Action.RefLow.Value = OptionHelper.DoubleFromString(act.RefLow);
				FxModel.Action.RefLowHysPer.Value = OptionHelper.DoubleFromString(act.RefLowHysPer);
				FxModel.Action.DelayOn.Value = act.DelayOn;
				FxModel.Action.DelayOff.Value = act.DelayOff;
			}

			Editor?.Save();
			LinkPageInputs?.Save();
			LinkPageCommands?.Save();
			LinkPageOutputs?.Save();
			LinkPageFeedbacks?.Save();
			// The comparator link page receives the inverse of ExternalReferences when it saves.
			LinkPageComparator?.Save(!ExternalReferences);
			CalendarContent?.Save();

			FxModel.UpdateOutputSignalLabelUnitAndResolution();
		}


		protected override void OnUpdateOptions()
		{
			NotifyCommonValues();
		}

		/// <summary>
		/// Runs whenever the options change (through OnUpdateOptions or the InDef setter). It
		/// returns at once while _disableUpdate is set, and it sets the flag itself so that its own
		/// property writes cannot start it again.
		/// </summary>
		public void NotifyCommonValues()
		{
			if (_disableUpdate)
			{
				return;
			}
			_disableUpdate = true;

			LabelUnit = LabelUnitSelector.GetLabel();

			// Clamps the default into the reference range, for example RefMin 0, RefMax 100 and
			// InDef -5 give InDef 0. If RefMin exceeds RefMax, the second check wins and InDef
			// ends up equal to RefMax. The clamping uses the reference values from before the
			// rounding below.
			if (InDef < RefMin)
			{
				InDef = RefMin;
			}
			if (InDef > RefMax)
			{
				InDef = RefMax;
			}
			// Sets the spin step and rounds both references to the chosen number of decimals. For
			// example, resolution 2 turns 12.347 into 12.35 with a step of 0.01. The default case
			// uses Math.Round's round-half-to-even, so 2.5 becomes 2.
			switch (Resolution)
			{
				default:
					Increment = 1;
					RefMax = Math.Round(RefMax);
					RefMin = Math.Round(RefMin);
					break;
				case 1:
					Increment = 0.1;
					RefMax = Math.Round(RefMax, 1);
					RefMin = Math.Round(RefMin, 1);
					break;
				case 2:
					Increment = 0.01;
					RefMax = Math.Round(RefMax, 2);
					RefMin = Math.Round(RefMin, 2);
					break;
				case 3:
					Increment = 0.001;
					RefMax = Math.Round(RefMax, 3);
					RefMin = Math.Round(RefMin, 3);
					break;
			}

			// With a unit such as "V", a caption reads as the localised name followed by " (V)".
			// With a null or empty unit, only the name is shown.
			if (!string.IsNullOrEmpty(LabelUnit))
			{
				LimitMaxTxt = Function.Comparator.Parameters.LimitMax.Localize() + " (" + LabelUnit + ")";
				LimitMinTxt = Function.Comparator.Parameters.LimitMin.Localize() + " (" + LabelUnit + ")";
				InDefTxt = Function.Comparator.Parameters.InDef.Localize() + " (" + LabelUnit + ")";
			}
			else
			{
				LimitMaxTxt = Function.Comparator.Parameters.LimitMax.Localize();
				LimitMinTxt = Function.Comparator.Parameters.LimitMin.Localize();
				InDefTxt = Function.Comparator.Parameters.InDef.Localize();
			}

			// The editor's live output range is used when the editor exists. The model's stored
			// values are only the fallback.
			int outMin = FxModel.OutputValueLow.Content.Value;
			int outMax = FxModel.OutputValueHigh.Content.Value;
			if (Editor != null)
			{
				outMin = Editor.OutputValueLow;
				outMax = Editor.OutputValueHigh;
			}
			// Pushes the current unit, resolution, references, output range and external-reference
			// choice into the model before its output signals are updated from them.
			FxModel.StoreDynamicSettings(LabelUnit, Resolution, RefMin, RefMax, outMin, outMax, ExternalReferences);
			FxModel.UpdateOutputSignalLabelUnitAndResolution();

			// Reloads the global panel editor only of rows whose RowId and RowParentId both equal
			// the signal's UId, and skips rows with no such panel.
			foreach (var item in FxModel.RawFunction.SignalList)
			{
				var rowId = this.SignalList.FirstOrDefault(o => o.RowId == item.Value.UId && o.RowParentId == item.Value.UId);
				rowId?.PanelEditorGlobal?.GetViewModel().Reload();
			}

			// After the model settings are stored, the command page's limits, the action panel and
			// the calendar are reloaded so they show the new values.
			LinkPageCommands?.ReloadLimits();

			Action?.Refresh();

			CalendarContent?.Reload();

			// Cleared at the end so that the next option change runs this method again.
			_disableUpdate = false;
		}
		#endregion
	}
}
