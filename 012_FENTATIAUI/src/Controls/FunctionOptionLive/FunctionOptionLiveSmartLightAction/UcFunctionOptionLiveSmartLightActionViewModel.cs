/*
 * Backs a WPF control that shows one smart-light action's live level, colour, option set and
 * enable-automation set, and lets the user edit them. Each value is held twice: a current value
 * shown in read mode and a user-edit copy shown in edit mode. SwitchToEditMode copies the current
 * values into the edit copies. SwitchToReadMode(true) copies the edits back, writes them into the
 * OptionManager parameter named by ParameterId and sends that parameter to the controller.
 * Changing WorkMode or ActionType, or switching mode, runs UpdateVisibilityAndItemAvailability,
 * which asks FnSmartLightOptionHelper for the ranges, masks and visibility of that combination.
 * Display strings are computed on read, so each setter also raises notifications for the computed
 * properties that depend on it.
 */
using System;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.Extensions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.FunctionOptionLive.FunctionOptionLiveSmartLightAction
{
	/// <summary>
	/// Every setter returns early when the new value equals the stored one, so assigning an
	/// unchanged value raises no PropertyChanged at all.
	/// </summary>
	public class UcFunctionOptionLiveSmartLightActionViewModel
		: System.ComponentModel.INotifyPropertyChanged
	{
		private int _parameterId;
		private string _smartLightActionLabel;
		private string _ioLevelLabel;
		private int _ioLevelCurrentValue;
		private int _ioLevelUserEditValue;
		private int _ioLevelMin;
		private int _ioLevelMax;
		private Visibility _ioLevelIsVisibile;
		/// <summary>
		/// Not set by the constructor, so it holds default(Visibility), which is Visible, until
		/// UpdateVisibilityAndItemAvailability first runs.
		/// </summary>
		private Visibility _ioLevelIsVisibileEdit;
		private ILevelValueLabelGenerator _ioLevelValueLabelGenerator;

		private string _ioColourLabel;
		private int _ioColourCurrentValue;
		private IColourValueLabelGenerator _ioColourValueLabelGenerator;
		private int _ioColourUserEditValue;
		private int _ioColourMin;
		private int _ioColourValidMin;
		private int _ioColourMax;
		private int _ioColourValidMax;
		private Visibility _ioColourIsVisibile;
		/// <summary>
		/// Like _ioLevelIsVisibileEdit, it stays at default(Visibility), Visible, until the first
		/// visibility update.
		/// </summary>
		private Visibility _ioColourIsVisibileEdit;

		private string _ioOptionSetLabel;
		/// <summary>
		/// Raw selection as last assigned; the OptionSetSelected getter ANDs it with the mask on
		/// each read, so bits outside the mask are kept here and reappear if the mask widens.
		/// </summary>
		private SmartLightOptionSet _optionSetSelected;
		private SmartLightOptionSet _optionSetSelectedUserEdit;
		private SmartLightOptionSet _optionSetMask;
		private Visibility _ioOptionSetIsVisibile;

		private string _ioEnableAutomationSetLabel;
		/// <summary>
		/// Raw value, masked on read by EnableAutomationSetMask in the same way as
		/// _optionSetSelected.
		/// </summary>
		private SmartLightEnableAutomationSet _enableAutomationSetSelected;
		private SmartLightEnableAutomationSet _enableAutomationSetSelectedUserEdit;
		private SmartLightEnableAutomationSet _enableAutomationSetMask;
		private Visibility _ioEnableAutomationSetIsVisibile;

		/// <summary>
		/// Together with _actionType, picks the level label text and the ranges, masks and
		/// visibility returned by FnSmartLightOptionHelper.
		/// </summary>
		private SmartLightWorkModes _workMode;
		private SmartLightActionTypes _actionType;

		private string _ioSharedColumnLabel;
		private string _ioSharedColumnValue;
		private string _ioSharedColumnUnit;
		private string _ioSharedColumnButton;
		private string _ioSharedColumnButtonB;
		private string _ioSharedColumnButtonC;
		private string _ioSharedColumnLabel2;
		private string _ioSharedColumnValue2;
		private string _ioSharedColumnUnit2;
		private string _ioSharedColumnButton2;

		private string _ioToolTipTitle;
		private string _ioToolTipLevelCaption;
		private string _ioToolTipColourCaption;
		private string _ioToolTipOptionSetCaption;
		private string _ioToolTipEnableAutomationSetCaption;

		private Visibility _ioLiveDataVisibility;
		private Visibility _ioUserEditVisibility;
		/// <summary>
		/// Read by the WorkMode and ActionType setters, so a change to either recomputes visibility
		/// for whichever mode is active.
		/// </summary>
		private bool _editMode;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Names are plain strings, so renaming a property means renaming it in every call that
		/// notifies for it, including the dependent-property calls in other setters.
		/// </summary>
		private void OnPropertyChanged(string pName)
		{
			if (PropertyChanged != null)
				PropertyChanged(
				this,
				new System.ComponentModel.PropertyChangedEventArgs(pName));
		}
		/// <summary>
		/// Starts in read mode: live data is visible, the edit panel is collapsed and _editMode is
		/// false. Level and colour start at -1, which ColourCurrentValueKelvin renders as "null".
		/// </summary>
		public UcFunctionOptionLiveSmartLightActionViewModel()
		{
			LiveDataVisibility = Visibility.Visible;
			UserEditVisibility = Visibility.Collapsed;

			// One instance fills both generator properties, so DefaultLevelValueLabelGenerator
			// implements both ILevelValueLabelGenerator and IColourValueLabelGenerator.
			var levelColourValueLabelGeneratorDefault = new DefaultLevelValueLabelGenerator();
			LevelValueLabelGenerator = levelColourValueLabelGeneratorDefault;
			ColourValueLabelGenerator = levelColourValueLabelGeneratorDefault;

			LevelLabel = Keys.Function.Light.SmartLight.Action.Level;
			LevelMin = -1;
			LevelMax = 5018;
			LevelCurrentValue = -1;
			LevelIsVisibile = Visibility.Visible;

			ColourLabel = Keys.Function.Light.SmartLight.Action.Colour;
			ColourMin = -1;
			ColourMax = 65534;
			ColourValidMin = 1;
			ColourValidMax = 65534;
			ColourCurrentValue = -1;
			ColourIsVisibile = Visibility.Visible;

			OptionSetLabel = Keys.Function.Light.SmartLight.Action.Option;
			// Assigned while the mask is still zero, so the getter reads 0 until the mask line
			// runs. The raw 8 is stored anyway, and once the mask is 1023 the getter returns 8 &
			// 1023 = 8.
			OptionSetSelected = (SmartLightOptionSet)8;
			OptionSetMask = (SmartLightOptionSet)1023;
			OptionSetIsVisibile = Visibility.Visible;

			EnableAutomationSetLabel = Keys.Function.Light.SmartLight.Action.Enable;
			// Same order as the option set: the raw 16 is stored first, then read as 16 & 3071 =
			// 16 once the mask is set.
			EnableAutomationSetSelected = (SmartLightEnableAutomationSet)16;
			EnableAutomationSetMask = (SmartLightEnableAutomationSet)3071;
			EnableAutomationSetIsVisibile = Visibility.Visible;

			ParameterId = -1;

			ToolTipTitle = Keys.Function.Light.SmartLight.Action.ToolTipTitle;
			ToolTipLevelCaption = Keys.Function.Light.SmartLight.Action.Level;
			ToolTipColourCaption = Keys.Function.Light.SmartLight.Action.Colour;
			ToolTipOptionSetCaption = Keys.Function.Light.SmartLight.Action.Option;
			ToolTipEnableAutomationSetCaption = Keys.Function.Light.SmartLight.Action.Enable;

			// WorkMode and ActionType are not assigned here, so the ranges above stay in force
			// until either gets a different value or a Switch method runs.
			_editMode = false;
		}

		/// <summary>
		/// Names the OptionManager parameter that SwitchToReadMode(true) reads and sends. It is -1
		/// from the constructor until assigned.
		/// </summary>
		public int ParameterId
		{
			get
			{
				return _parameterId;
			}
			set
			{
				if (_parameterId == value)
					return;

				_parameterId = value;
				OnPropertyChanged("ParameterId");
			}
		}

		public string SmartLightActionLabel
		{
			get
			{
				return _smartLightActionLabel;
			}
			set
			{
				if (string.Equals(_smartLightActionLabel, value, StringComparison.Ordinal))
					return;

				_smartLightActionLabel = value;
				OnPropertyChanged("SmartLightActionLabel");
			}
		}

		public string LevelLabel
		{
			get
			{
				return _ioLevelLabel;
			}
			set
			{
				if (string.Equals(_ioLevelLabel, value, StringComparison.Ordinal))
					return;

				_ioLevelLabel = value;
				OnPropertyChanged("LevelLabel");
			}
		}

		public int LevelCurrentValue
		{
			get
			{
				return _ioLevelCurrentValue;
			}
			set
			{
				if (_ioLevelCurrentValue == value)
					return;

				_ioLevelCurrentValue = value;
				// LevelCurrentValueLabel and ToolTipLevelCurrentValue are computed from this value
				// on each read, so they are re-notified first.
				OnPropertyChanged("LevelCurrentValueLabel");
				OnPropertyChanged("ToolTipLevelCurrentValue");
				OnPropertyChanged("LevelCurrentValue");
			}
		}

		/// <summary>
		/// Edit copy. It notifies LevelUserEditValueLabel but no tooltip, since the tooltips
		/// describe only current values.
		/// </summary>
		public int LevelUserEditValue
		{
			get
			{
				return _ioLevelUserEditValue;
			}
			set
			{
				if (_ioLevelUserEditValue == value)
					return;

				_ioLevelUserEditValue = value;
				OnPropertyChanged("LevelUserEditValueLabel");
				OnPropertyChanged("LevelUserEditValue");
			}
		}

		/// <summary>
		/// Bound range value, rewritten from the action infos by
		/// UpdateVisibilityAndItemAvailability. No value in this class is clamped to it.
		/// </summary>
		public int LevelMin
		{
			get
			{
				return _ioLevelMin;
			}
			set
			{
				if (_ioLevelMin == value)
					return;

				_ioLevelMin = value;
				OnPropertyChanged("LevelMin");
			}
		}

		public int LevelMax
		{
			get
			{
				return _ioLevelMax;
			}
			set
			{
				if (_ioLevelMax == value)
					return;

				_ioLevelMax = value;
				OnPropertyChanged("LevelMax");
			}
		}

		/// <summary>
		/// Built on each read from the level generator with the current WorkMode and ActionType,
		/// and "..." when no generator is set. Its notifications come from the setters of
		/// LevelCurrentValue, WorkMode, ActionType and the generator.
		/// </summary>
		public string LevelCurrentValueLabel
		{
			get
			{
				if (LevelValueLabelGenerator != null)
					return LevelValueLabelGenerator.GetLevelLabel(WorkMode, ActionType, LevelCurrentValue);
				return "...";
			}
		}

		public string LevelUserEditValueLabel
		{
			get
			{
				if (LevelValueLabelGenerator != null)
					return LevelValueLabelGenerator.GetLevelLabel(WorkMode, ActionType, LevelUserEditValue);
				return "...";
			}
		}

		public Visibility LevelIsVisibile
		{
			get
			{
				return _ioLevelIsVisibile;
			}
			set
			{
				if (_ioLevelIsVisibile == value)
					return;

				_ioLevelIsVisibile = value;
				OnPropertyChanged("LevelIsVisibile");
			}
		}

		public Visibility LevelIsVisibileEdit
		{
			get
			{
				return _ioLevelIsVisibileEdit;
			}
			set
			{
				if (_ioLevelIsVisibileEdit == value)
					return;

				_ioLevelIsVisibileEdit = value;
				OnPropertyChanged("LevelIsVisibileEdit");
			}
		}

		/// <summary>
		/// Private and assigned in this class only by the constructor. A change re-notifies every
		/// level string derived from it.
		/// </summary>
		private ILevelValueLabelGenerator LevelValueLabelGenerator
		{
			get
			{
				return _ioLevelValueLabelGenerator;
			}
			set
			{
				if (Equals(_ioLevelValueLabelGenerator, value))
					return;

				_ioLevelValueLabelGenerator = value;
				OnPropertyChanged("LevelCurrentValueLabel");
				OnPropertyChanged("ToolTipLevelCurrentValue");
				OnPropertyChanged("LevelUserEditValueLabel");
				OnPropertyChanged("LevelValueLabelGenerator");
			}
		}

		public string ColourLabel
		{
			get
			{
				return _ioColourLabel;
			}
			set
			{
				if (string.Equals(_ioColourLabel, value, StringComparison.Ordinal))
					return;

				_ioColourLabel = value;
				OnPropertyChanged("ColourLabel");
			}
		}

		/// <summary>
		/// The Kelvin text, the label and the tooltip are all computed from this value, so each is
		/// re-notified.
		/// </summary>
		public int ColourCurrentValue
		{
			get
			{
				return _ioColourCurrentValue;
			}
			set
			{
				if (_ioColourCurrentValue == value)
					return;

				_ioColourCurrentValue = value;
				OnPropertyChanged("ColourCurrentValueKelvin");
				OnPropertyChanged("ColourCurrentValueLabel");
				OnPropertyChanged("ToolTipColourCurrentValue");
				OnPropertyChanged("ColourCurrentValue");
			}
		}

		/// <summary>
		/// Integer division of 1000000 by the current colour value, truncated: 250 gives "4000" and
		/// 65534 gives "15". Zero and the initial -1 return the literal text "null", which also
		/// avoids dividing by zero.
		/// </summary>
		public string ColourCurrentValueKelvin
		{
			get
			{
				int k = 0;
				if (ColourCurrentValue > 0)
				{
					k = 1000000 / ColourCurrentValue;
					return k.ToString();
				}
				return "null";
			}
			// Stores nothing. It compares the value with the computed text and raises the
			// notification only when they differ.
			set
			{
				if (string.Equals(ColourCurrentValueKelvin, value, StringComparison.Ordinal))
					return;

				OnPropertyChanged("ColourCurrentValueKelvin");
			}
		}

		/// <summary>
		/// Passes ColourValidMin and ColourValidMax, not ColourMin and ColourMax, to the generator.
		/// That is why the valid-bound setters re-notify the colour labels and the plain bounds do
		/// not.
		/// </summary>
		public string ColourCurrentValueLabel
		{
			get
			{
				if (ColourValueLabelGenerator != null)
					return ColourValueLabelGenerator.GetColourLabel(
						ColourValidMin,
						ColourValidMax,
						ColourValidMin,
						ColourValidMax,
						ColourCurrentValue);
				return "...";
			}
		}

		public int ColourUserEditValue
		{
			get
			{
				return _ioColourUserEditValue;
			}
			set
			{
				if (_ioColourUserEditValue == value)
					return;

				_ioColourUserEditValue = value;
				OnPropertyChanged("ColourUserEditValueLabel");
				OnPropertyChanged("ColourUserEditValue");
			}
		}

		/// <summary>
		/// Same generator call as ColourCurrentValueLabel, applied to the edit copy.
		/// </summary>
		public string ColourUserEditValueLabel
		{
			get
			{
				if (ColourValueLabelGenerator != null)
					return ColourValueLabelGenerator.GetColourLabel(
						ColourValidMin,
						ColourValidMax,
						ColourValidMin,
						ColourValidMax,
						ColourUserEditValue);
				return "...";
			}
		}

		/// <summary>
		/// Private and set in this class only by the constructor. It re-notifies all colour strings
		/// built from it.
		/// </summary>
		private IColourValueLabelGenerator ColourValueLabelGenerator
		{
			get
			{
				return _ioColourValueLabelGenerator;
			}
			set
			{
				if (Equals(_ioColourValueLabelGenerator, value))
					return;

				_ioColourValueLabelGenerator = value;
				OnPropertyChanged("ColourCurrentValueLabel");
				OnPropertyChanged("ToolTipColourCurrentValue");
				OnPropertyChanged("ColourUserEditValueLabel");
				OnPropertyChanged("ColourValueLabelGenerator");
			}
		}

		/// <summary>
		/// Like LevelMin, overwritten by UpdateVisibilityAndItemAvailability. The colour labels use
		/// the valid bounds instead.
		/// </summary>
		public int ColourMin
		{
			get
			{
				return _ioColourMin;
			}
			set
			{
				if (_ioColourMin == value)
					return;

				_ioColourMin = value;
				OnPropertyChanged("ColourMin");
			}
		}

		/// <summary>
		/// Left untouched by UpdateVisibilityAndItemAvailability, so it keeps its constructor
		/// value, 1, across work-mode and action changes.
		/// </summary>
		public int ColourValidMin
		{
			get
			{
				return _ioColourValidMin;
			}
			set
			{
				if (_ioColourValidMin == value)
					return;

				_ioColourValidMin = value;
				OnPropertyChanged("ColourCurrentValueLabel");
				OnPropertyChanged("ToolTipColourCurrentValue");
				OnPropertyChanged("ColourUserEditValueLabel");
				OnPropertyChanged("ColourValidMin");
			}
		}

		public int ColourMax
		{
			get
			{
				return _ioColourMax;
			}
			set
			{
				if (_ioColourMax == value)
					return;

				_ioColourMax = value;
				OnPropertyChanged("ColourMax");
			}
		}

		/// <summary>
		/// Same role and notifications as ColourValidMin for the upper bound, 65534 from the
		/// constructor.
		/// </summary>
		public int ColourValidMax
		{
			get
			{
				return _ioColourValidMax;
			}
			set
			{
				if (_ioColourValidMax == value)
					return;

				_ioColourValidMax = value;
				OnPropertyChanged("ColourCurrentValueLabel");
				OnPropertyChanged("ToolTipColourCurrentValue");
				OnPropertyChanged("ColourUserEditValueLabel");
				OnPropertyChanged("ColourValidMax");
			}
		}

		public Visibility ColourIsVisibile
		{
			get
			{
				return _ioColourIsVisibile;
			}
			set
			{
				if (_ioColourIsVisibile == value)
					return;

				_ioColourIsVisibile = value;
				OnPropertyChanged("ColourIsVisibile");
			}
		}

		public Visibility ColourIsVisibileEdit
		{
			get
			{
				return _ioColourIsVisibileEdit;
			}
			set
			{
				if (_ioColourIsVisibileEdit == value)
					return;

				_ioColourIsVisibileEdit = value;
				OnPropertyChanged("ColourIsVisibileEdit");
			}
		}

		public string OptionSetLabel
		{
			get
			{
				return _ioOptionSetLabel;
			}
			set
			{
				if (string.Equals(_ioOptionSetLabel, value, StringComparison.Ordinal))
					return;

				_ioOptionSetLabel = value;
				OnPropertyChanged("OptionSetLabel");
			}
		}

		/// <summary>
		/// The getter masks but the setter compares and stores the unmasked value. With mask 0x0F,
		/// setting 0x18 stores 0x18 and reads back 0x08.
		/// </summary>
		public SmartLightOptionSet OptionSetSelected
		{
			get
			{
				return _optionSetSelected & OptionSetMask;
			}
			set
			{
				if (_optionSetSelected != value)
				{
					_optionSetSelected = value;
					OnPropertyChanged("ToolTipOptionSetCurrentValue");
					OnPropertyChanged("OptionSetSelected");
				}
			}
		}

		/// <summary>
		/// Masked on read like OptionSetSelected. It raises no tooltip change, because the tooltip
		/// shows only the current selection.
		/// </summary>
		public SmartLightOptionSet OptionSetSelectedUserEdit
		{
			get
			{
				return _optionSetSelectedUserEdit & OptionSetMask;
			}
			set
			{
				if (_optionSetSelectedUserEdit != value)
				{
					_optionSetSelectedUserEdit = value;
					OnPropertyChanged("OptionSetSelectedUserEdit");
				}
			}
		}

		/// <summary>
		/// A new mask changes what both selection getters return, so it re-notifies them and the
		/// tooltip built from the current selection. UpdateVisibilityAndItemAvailability sets it
		/// from the action infos.
		/// </summary>
		public SmartLightOptionSet OptionSetMask
		{
			get
			{
				return _optionSetMask;
			}
			set
			{
				if (_optionSetMask == value)
					return;

				_optionSetMask = value;
				OnPropertyChanged("OptionSetSelected");
				OnPropertyChanged("ToolTipOptionSetCurrentValue");
				OnPropertyChanged("OptionSetSelectedUserEdit");
				OnPropertyChanged("OptionSetMask");
			}
		}

		public Visibility OptionSetIsVisibile
		{
			get
			{
				return _ioOptionSetIsVisibile;
			}
			set
			{
				if (_ioOptionSetIsVisibile == value)
					return;

				_ioOptionSetIsVisibile = value;
				OnPropertyChanged("OptionSetIsVisibile");
			}
		}

		public string EnableAutomationSetLabel
		{
			get
			{
				return _ioEnableAutomationSetLabel;
			}
			set
			{
				if (string.Equals(_ioEnableAutomationSetLabel, value, StringComparison.Ordinal))
					return;

				_ioEnableAutomationSetLabel = value;
				OnPropertyChanged("EnableAutomationSetLabel");
			}
		}

		/// <summary>
		/// Same masked-read, raw-store pattern as OptionSetSelected, against
		/// EnableAutomationSetMask.
		/// </summary>
		public SmartLightEnableAutomationSet EnableAutomationSetSelected
		{
			get
			{
				return _enableAutomationSetSelected & EnableAutomationSetMask;
			}
			set
			{
				if (_enableAutomationSetSelected != value)
				{
					_enableAutomationSetSelected = value;
					OnPropertyChanged("ToolTipEnableAutomationSetCurrentValue");
					OnPropertyChanged("EnableAutomationSetSelected");
				}
			}
		}

		public SmartLightEnableAutomationSet EnableAutomationSetSelectedUserEdit
		{
			get
			{
				return _enableAutomationSetSelectedUserEdit & EnableAutomationSetMask;
			}
			set
			{
				if (_enableAutomationSetSelectedUserEdit != value)
				{
					_enableAutomationSetSelectedUserEdit = value;
					OnPropertyChanged("EnableAutomationSetSelectedUserEdit");
				}
			}
		}

		/// <summary>
		/// Re-notifies both masked enable-automation selections and their tooltip, as OptionSetMask
		/// does for the option set.
		/// </summary>
		public SmartLightEnableAutomationSet EnableAutomationSetMask
		{
			get
			{
				return _enableAutomationSetMask;
			}
			set
			{
				if (_enableAutomationSetMask == value)
					return;

				_enableAutomationSetMask = value;
				OnPropertyChanged("EnableAutomationSetSelected");
				OnPropertyChanged("ToolTipEnableAutomationSetCurrentValue");
				OnPropertyChanged("EnableAutomationSetSelectedUserEdit");
				OnPropertyChanged("EnableAutomationSetMask");
			}
		}

		public Visibility EnableAutomationSetIsVisibile
		{
			get
			{
				return _ioEnableAutomationSetIsVisibile;
			}
			set
			{
				if (_ioEnableAutomationSetIsVisibile == value)
					return;

				_ioEnableAutomationSetIsVisibile = value;
				OnPropertyChanged("EnableAutomationSetIsVisibile");
			}
		}

		/// <summary>
		/// The mode feeds the level label generator, so the level strings are re-notified before
		/// UpdateVisibilityAndItemAvailability applies the visibility, ranges and masks for the
		/// current edit state.
		/// </summary>
		public SmartLightWorkModes WorkMode
		{
			get
			{
				return _workMode;
			}
			set
			{
				if (_workMode != value)
				{
					_workMode = value;
					OnPropertyChanged("LevelCurrentValueLabel");
					OnPropertyChanged("ToolTipLevelCurrentValue");
					OnPropertyChanged("LevelUserEditValueLabel");
					OnPropertyChanged("WorkMode");

					UpdateVisibilityAndItemAvailability(_workMode, _actionType, _editMode);
				}
			}
		}

		/// <summary>
		/// Same sequence as WorkMode. Changing both runs the update twice, the first time with the
		/// other property's old value.
		/// </summary>
		public SmartLightActionTypes ActionType
		{
			get
			{
				return _actionType;
			}
			set
			{
				if (_actionType != value)
				{
					_actionType = value;
					OnPropertyChanged("LevelCurrentValueLabel");
					OnPropertyChanged("ToolTipLevelCurrentValue");
					OnPropertyChanged("LevelUserEditValueLabel");
					OnPropertyChanged("ActionType");

					UpdateVisibilityAndItemAvailability(_workMode, _actionType, _editMode);
				}
			}
		}

		/// <summary>
		/// This and the following Shared* strings only store bound text and notify. Nothing in this
		/// class reads or assigns them.
		/// </summary>
		public string SharedColumnLabel
		{
			get
			{
				return _ioSharedColumnLabel;
			}
			set
			{
				if (string.Equals(_ioSharedColumnLabel, value, StringComparison.Ordinal))
					return;

				_ioSharedColumnLabel = value;
				OnPropertyChanged("SharedColumnLabel");
			}
		}

		public string SharedColumnValue
		{
			get
			{
				return _ioSharedColumnValue;
			}
			set
			{
				if (string.Equals(_ioSharedColumnValue, value, StringComparison.Ordinal))
					return;

				_ioSharedColumnValue = value;
				OnPropertyChanged("SharedColumnValue");
			}
		}

		public string SharedColumnUnit
		{
			get
			{
				return _ioSharedColumnUnit;
			}
			set
			{
				if (string.Equals(_ioSharedColumnUnit, value, StringComparison.Ordinal))
					return;

				_ioSharedColumnUnit = value;
				OnPropertyChanged("SharedColumnUnit");
			}
		}

		public string SharedColumnButton
		{
			get
			{
				return _ioSharedColumnButton;
			}
			set
			{
				if (string.Equals(_ioSharedColumnButton, value, StringComparison.Ordinal))
					return;

				_ioSharedColumnButton = value;
				OnPropertyChanged("SharedColumnButton");
			}
		}

		public string SharedColumnButtonB
		{
			get
			{
				return _ioSharedColumnButtonB;
			}
			set
			{
				if (string.Equals(_ioSharedColumnButtonB, value, StringComparison.Ordinal))
					return;

				_ioSharedColumnButtonB = value;
				OnPropertyChanged("SharedColumnButtonB");
			}
		}

		public string SharedColumnButtonC
		{
			get
			{
				return _ioSharedColumnButtonC;
			}
			set
			{
				if (string.Equals(_ioSharedColumnButtonC, value, StringComparison.Ordinal))
					return;

				_ioSharedColumnButtonC = value;
				OnPropertyChanged("SharedColumnButtonC");
			}
		}

		public string SharedColumnLabel2
		{
			get
			{
				return _ioSharedColumnLabel2;
			}
			set
			{
				if (string.Equals(_ioSharedColumnLabel2, value, StringComparison.Ordinal))
					return;

				_ioSharedColumnLabel2 = value;
				OnPropertyChanged("SharedColumnLabel2");
			}
		}

		public string SharedColumnValue2
		{
			get
			{
				return _ioSharedColumnValue2;
			}
			set
			{
				if (string.Equals(_ioSharedColumnValue2, value, StringComparison.Ordinal))
					return;

				_ioSharedColumnValue2 = value;
				OnPropertyChanged("SharedColumnValue2");
			}
		}

		public string SharedColumnUnit2
		{
			get
			{
				return _ioSharedColumnUnit2;
			}
			set
			{
				if (string.Equals(_ioSharedColumnUnit2, value, StringComparison.Ordinal))
					return;

				_ioSharedColumnUnit2 = value;
				OnPropertyChanged("SharedColumnUnit2");
			}
		}

		public string SharedColumnButton2
		{
			get
			{
				return _ioSharedColumnButton2;
			}
			set
			{
				if (string.Equals(_ioSharedColumnButton2, value, StringComparison.Ordinal))
					return;

				_ioSharedColumnButton2 = value;
				OnPropertyChanged("SharedColumnButton2");
			}
		}

		public string ToolTipTitle
		{
			get
			{
				return _ioToolTipTitle;
			}
			set
			{
				if (string.Equals(_ioToolTipTitle, value, StringComparison.Ordinal))
					return;

				_ioToolTipTitle = value;
				OnPropertyChanged("ToolTipTitle");
			}
		}

		public string ToolTipLevelCaption
		{
			get
			{
				return _ioToolTipLevelCaption;
			}
			set
			{
				if (string.Equals(_ioToolTipLevelCaption, value, StringComparison.Ordinal))
					return;

				_ioToolTipLevelCaption = value;
				OnPropertyChanged("ToolTipLevelCaption");
			}
		}

		/// <summary>
		/// Number, then a space, then the label. For example, value 42 with label L gives "42 L",
		/// and with no generator it would be "42 ...".
		/// </summary>
		public string ToolTipLevelCurrentValue
		{
			get
			{
				return string.Format("{0} {1}", LevelCurrentValue, LevelCurrentValueLabel);
			}
		}

		public string ToolTipColourCaption
		{
			get
			{
				return _ioToolTipColourCaption;
			}
			set
			{
				if (string.Equals(_ioToolTipColourCaption, value, StringComparison.Ordinal))
					return;

				_ioToolTipColourCaption = value;
				OnPropertyChanged("ToolTipColourCaption");
			}
		}

		/// <summary>
		/// Built like ToolTipLevelCurrentValue. It is re-notified by the colour value, the colour
		/// generator and both valid bounds.
		/// </summary>
		public string ToolTipColourCurrentValue
		{
			get
			{
				return string.Format("{0} {1}", ColourCurrentValue, ColourCurrentValueLabel);
			}
		}

		public string ToolTipOptionSetCaption
		{
			get
			{
				return _ioToolTipOptionSetCaption;
			}
			set
			{
				if (string.Equals(_ioToolTipOptionSetCaption, value, StringComparison.Ordinal))
					return;

				_ioToolTipOptionSetCaption = value;
				OnPropertyChanged("ToolTipOptionSetCaption");
			}
		}

		/// <summary>
		/// Formats the masked current option set through the LocalizeAsList extension. It is
		/// re-notified when OptionSetSelected or OptionSetMask changes.
		/// </summary>
		public string ToolTipOptionSetCurrentValue
		{
			get
			{
				return OptionSetSelected.LocalizeAsList();
			}
		}

		public string ToolTipEnableAutomationSetCaption
		{
			get
			{
				return _ioToolTipEnableAutomationSetCaption;
			}
			set
			{
				if (string.Equals(_ioToolTipEnableAutomationSetCaption, value, StringComparison.Ordinal))
					return;

				_ioToolTipEnableAutomationSetCaption = value;
				OnPropertyChanged("ToolTipEnableAutomationSetCaption");
			}
		}

		/// <summary>
		/// Formats the masked enable-automation selection the same way, re-notified by its value
		/// and mask setters.
		/// </summary>
		public string ToolTipEnableAutomationSetCurrentValue
		{
			get
			{
				return EnableAutomationSetSelected.LocalizeAsList();
			}
		}

		/// <summary>
		/// Toggled together with UserEditVisibility, always opposite to it, by the constructor and
		/// the two Switch methods.
		/// </summary>
		public Visibility LiveDataVisibility
		{
			get
			{
				return _ioLiveDataVisibility;
			}
			set
			{
				if (_ioLiveDataVisibility == value)
					return;

				_ioLiveDataVisibility = value;
				OnPropertyChanged("LiveDataVisibility");
			}
		}

		public Visibility UserEditVisibility
		{
			get
			{
				return _ioUserEditVisibility;
			}
			set
			{
				if (_ioUserEditVisibility == value)
					return;

				_ioUserEditVisibility = value;
				OnPropertyChanged("UserEditVisibility");
			}
		}

		/// <summary>
		/// Looks up the display rules for the work mode and action type and applies them. In edit
		/// mode the editable level and colour follow the rules while the read-only ones collapse.
		/// In read mode the reverse holds and both sets collapse, so the option and
		/// enable-automation sets appear only while editing.
		/// </summary>
		private void UpdateVisibilityAndItemAvailability(SmartLightWorkModes workMode, SmartLightActionTypes actionType, bool editMode)
		{
			var actionInfos = FnSmartLightOptionHelper.GetActionInfos(workMode, actionType);
			if (editMode)
			{
				LevelIsVisibileEdit = actionInfos.LevelIsVisibile ? Visibility.Visible : Visibility.Collapsed;
				ColourIsVisibileEdit = actionInfos.ColourIsVisibile ? Visibility.Visible : Visibility.Collapsed;

				LevelIsVisibile = Visibility.Collapsed;
				ColourIsVisibile = Visibility.Collapsed;

				EnableAutomationSetIsVisibile = actionInfos.EnableAutomationSetIsVisibile ? Visibility.Visible : Visibility.Collapsed;
				OptionSetIsVisibile = actionInfos.OptionSetIsVisibile ? Visibility.Visible : Visibility.Collapsed;
			}
			else
			{
				LevelIsVisibile = actionInfos.LevelIsVisibile ? Visibility.Visible : Visibility.Collapsed;
				ColourIsVisibile = actionInfos.ColourIsVisibile ? Visibility.Visible : Visibility.Collapsed;

				LevelIsVisibileEdit = Visibility.Collapsed;
				ColourIsVisibileEdit = Visibility.Collapsed;

				EnableAutomationSetIsVisibile = Visibility.Collapsed;
				OptionSetIsVisibile = Visibility.Collapsed;
			}

			// Ranges and masks are applied in both modes. Assigning the masks re-notifies the
			// masked selections and their tooltips through the mask setters, while ColourValidMin
			// and ColourValidMax stay as they are.
			LevelMin = actionInfos.LevelMin;
			LevelMax = actionInfos.LevelMax;

			ColourMax = actionInfos.ColourMax;
			ColourMin = actionInfos.ColourMin;

			OptionSetMask = actionInfos.OptionSetMask;
			EnableAutomationSetMask = actionInfos.EnableAutomationSetMask;
		}

		/// <summary>
		/// Copies each current value into its edit copy, so editing starts from the live values.
		/// The sets are copied as read through their masks, so masked-out bits are dropped in the
		/// copy.
		/// </summary>
		public void SwitchToEditMode()
		{
			// Must be set before UpdateVisibilityAndItemAvailability, which receives the flag as
			// an argument. Setting it later would apply the read-mode layout.
			_editMode = true;

			LiveDataVisibility = Visibility.Collapsed;
			UserEditVisibility = Visibility.Visible;

			LevelUserEditValue = LevelCurrentValue;
			ColourUserEditValue = ColourCurrentValue;
			OptionSetSelectedUserEdit = OptionSetSelected;
			EnableAutomationSetSelectedUserEdit = EnableAutomationSetSelected;

			UpdateVisibilityAndItemAvailability(_workMode, _actionType, _editMode);
		}

		/// <summary>
		/// Without sendToController, the current values stay unchanged and the edit copies are left
		/// as they are until the next SwitchToEditMode overwrites them.
		/// </summary>
		public void SwitchToReadMode(bool sendToController = false)
		{
			_editMode = false;

			LiveDataVisibility = Visibility.Visible;
			UserEditVisibility = Visibility.Collapsed;

			UpdateVisibilityAndItemAvailability(_workMode, _actionType, _editMode);

			if (sendToController)
			{
				var om = OptionManager.Instance;
				// ParameterId must name a parameter of type SmartLightAction. The as-cast yields
				// null for any other object, and the writes below would then throw
				// NullReferenceException.
				var action = om.Get(ParameterId) as FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightAction;

				// The view model's current values take the edits first, raising their label and
				// tooltip notifications. The same edit values then go into the model's parameter
				// fields.
				LevelCurrentValue = LevelUserEditValue;
				ColourCurrentValue = ColourUserEditValue;
				OptionSetSelected = OptionSetSelectedUserEdit;
				EnableAutomationSetSelected = EnableAutomationSetSelectedUserEdit;

				action.Level.Value = LevelUserEditValue;
				action.Colour.Value = ColourUserEditValue;
				// The sets are read through the current masks, so bits outside them are not
				// written to the model.
				action.Option.Value = OptionSetSelectedUserEdit;
				action.Enable.Value = EnableAutomationSetSelectedUserEdit;

				// Called once, after all four model fields are written.
				om.SendParameterDataToController(ParameterId);
			}
		}

		/// <summary>
		/// Clears only the edit copies: level and colour go to -1 and both sets to no flags.
		/// Current values, mode and model are untouched, and in this class the model is written
		/// only by SwitchToReadMode(true).
		/// </summary>
		internal void ResetAction()
		{
			LevelUserEditValue = -1;
			ColourUserEditValue = -1;
			OptionSetSelectedUserEdit = 0;
			EnableAutomationSetSelectedUserEdit = 0;
		}
	}
}
