/*
 * Builds the bindable state for a dimmer's command panel from a function id. The constructor looks
 * that id up in the installation singleton and converts the entry to an FnLight004. It then walks
 * the function's available live commands and, for each command it recognises, fills one button's
 * tooltip, image path and Commands value. It also gives the dimming slider its bounds and starting
 * value, and it creates SendData last, passing the view model in. Every property setter compares
 * the new value with the stored one and raises a change notification only when they differ. An id
 * that does not resolve to an FnLight004 leaves every property at its default and SendData null.
 */
using System.Collections.Generic;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DimmerFunction
{
	using Commands = FENTATIA.Model.LiveCommands.Commands;

	/// <summary>
	/// Most properties come in sets of three per button (Tooltip, ImagePath, Parameter), and the
	/// constructor fills them. A button whose command the function does not offer keeps null
	/// strings and the enum's default value.
	/// </summary>
	public class UcDimmerCommandViewModel : CommandViewModel
	{
		#region Constructor

		/// <summary>
		/// fxId indexes the installation singleton. Nothing here checks whether it exists, so the
		/// indexer's own handling of an unknown id applies.
		/// </summary>
		public UcDimmerCommandViewModel(int fxId)
		{
			// FxId is stored before any lookup, so it holds the requested id even when the
			// constructor returns early below.
			this.FxId = fxId;
			// Both casts use "as". An entry that is not an IFunction reaches the helper as null,
			// and a result that is not an FnLight004 becomes null here instead of throwing.
			FnLight004 fnLight004 = PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as IFunction) as FnLight004;

			// Returning here skips the command loop and the SendData creation, so for such ids
			// SendData stays null and CurrentFunction is never assigned.
			if (fnLight004 is null)
				return;

			// Assigning through the property raises a CurrentFunction change notification, because
			// the field is still null at this point.
			this.CurrentFunction = fnLight004;

			// This is reached only with a non-null function, since the null case returned above.
			if (!(CurrentFunction is null))
			{
				// Each entry pairs a Commands key with the LiveCommand it describes. The value
				// feeds only the label lookup, and the key alone picks the button. Keys without a
				// case below are skipped silently. If the same key came up twice, the later
				// entry's values would overwrite the earlier ones through the setters.
				foreach (KeyValuePair<Commands, LiveCommand> liveCommand in CurrentFunction.RawFunction.AvailableLiveCommands)
						{
							// Every case follows one pattern. The tooltip is the label that
							// StateLabel gives for the LiveCommand, and the image path comes from
							// GetImagePath with the command and the function's part number. The
							// Parameter property stores the command key itself, so whatever reads
							// that property gets back the exact Commands member that matched.
							switch (liveCommand.Key)
							{
								// Command01 to Command05 map in order onto the S1 to S5 button
								// triples.
								case Commands.Command01:
									this.S1Tooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.S1ImagePath = GetImagePath(Commands.Command01, this.CurrentFunction.RawFunction.PartNumber);
									this.S1Parameter = Commands.Command01;
									break;

								case Commands.Command02:
									this.S2Tooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.S2ImagePath = GetImagePath(Commands.Command02, this.CurrentFunction.RawFunction.PartNumber);
									this.S2Parameter = Commands.Command02;
									break;

								case Commands.Command03:
									this.S3Tooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.S3ImagePath = GetImagePath(Commands.Command03, this.CurrentFunction.RawFunction.PartNumber);
									this.S3Parameter = Commands.Command03;
									break;

								case Commands.Command04:
									this.S4Tooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.S4ImagePath = GetImagePath(Commands.Command04, this.CurrentFunction.RawFunction.PartNumber);
									this.S4Parameter = Commands.Command04;
									break;

								case Commands.Command05:
									this.S5Tooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.S5ImagePath = GetImagePath(Commands.Command05, this.CurrentFunction.RawFunction.PartNumber);
									this.S5Parameter = Commands.Command05;
									break;

								// Off fills the TurnOff triple in the same way as the numbered
								// commands.
								case Commands.Off:
									this.TurnOffTooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.TurnOffImagePath = GetImagePath(Commands.Off, this.CurrentFunction.RawFunction.PartNumber);
									this.TurnOffParameter = Commands.Off;
									break;

								// DimmingValue is the only case that also sets slider numbers. For
								// a new instance the sequence is min 0 to 10, max 0 to 100, then
								// current 0 to 50, and each step differs from the stored value, so
								// each raises a notification. If the function has no DimmingValue,
								// all three stay 0.
								case Commands.DimmingValue:
									this.LuxTooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.LuxImagePath = GetImagePath(Commands.DimmingValue, this.CurrentFunction.RawFunction.PartNumber);
									this.LuxParameter = Commands.DimmingValue;
									// The bounds and starting value are fixed here and do not
									// depend on the LiveCommand or the part number.
									this.LuxMinValue = 10;
									this.LuxMaxValue = 100;
									this.LuxCurrentValue = 50;
									break;

								// The two sequence commands each fill their own triple (A or B)
								// and nothing else.
								case Commands.DimmingSequenceA:
									this.SequenceATooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.SequenceAImagePath = GetImagePath(Commands.DimmingSequenceA, this.CurrentFunction.RawFunction.PartNumber);
									this.SequenceAParameter = Commands.DimmingSequenceA;
									break;
								case Commands.DimmingSequenceB:
									this.SequenceBTooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.SequenceBImagePath = GetImagePath(Commands.DimmingSequenceB, this.CurrentFunction.RawFunction.PartNumber);
									this.SequenceBParameter = Commands.DimmingSequenceB;
									break;

								// Enabling and disabling automation are separate commands, each
								// with its own button triple, not one toggle.
								case Commands.EnableAutomation:
									this.EnableAutomationTooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.EnableAutomationImagePath = GetImagePath(Commands.EnableAutomation, this.CurrentFunction.RawFunction.PartNumber);
									this.EnableAutomationParameter = Commands.EnableAutomation;
									break;
								case Commands.DisableAutomation:
									this.DisableAutomationTooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.DisableAutomationImagePath = GetImagePath(Commands.DisableAutomation, this.CurrentFunction.RawFunction.PartNumber);
									this.DisableAutomationParameter = Commands.DisableAutomation;
									break;
								// StartMaster and StopMaster likewise fill two independent
								// triples.
								case Commands.StartMaster:
									this.StartMasterTooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.StartMasterImagePath = GetImagePath(Commands.StartMaster, this.CurrentFunction.RawFunction.PartNumber);
									this.StartMasterParameter = Commands.StartMaster;
									break;

								case Commands.StopMaster:
									this.StopMasterTooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
									this.StopMasterImagePath = GetImagePath(Commands.StopMaster, this.CurrentFunction.RawFunction.PartNumber);
									this.StopMasterParameter = Commands.StopMaster;
									break;
							}
						}
			}
			// SendData is created last, so when it receives this view model every button property
			// the loop could set is already filled.
			this.SendData = new SendDataCommand(this);
		}

		#endregion Constructor

		#region Properties

		#region SendDataCommand Commands

		/// <summary>
		/// This backing field stays null until the constructor reaches its last step, and it stays
		/// null for good when the early return is taken.
		/// </summary>
		private SendDataCommand _sendData;
		public SendDataCommand SendData
		{
			get => _sendData;
			set
			{
				// The static object.Equals is true when both are null or when the instances
				// compare equal. In that case no notification is raised.
				if (Equals(_sendData, value))
					return;
				_sendData = value;
				OnPropertyChanged(nameof(SendData));
			}
		}

		#endregion SendDataCommand Commands

		#region IFunction Properties

		/// <summary>
		/// This holds the function found for FxId. The constructor's loop reads RawFunction through
		/// it for every label, image path and part number.
		/// </summary>
		private FnLight004 _currentFunction;

		/// <summary>
		/// Current selected function - <see cref="FnLight004"/>.
		/// </summary>
		public FnLight004 CurrentFunction
		{
			get => this._currentFunction;
			set
			{
				// Reference comparison means that assigning a different instance raises a
				// notification even if that instance compares equal by value.
				if (!ReferenceEquals(this._currentFunction, value))
				{
					this._currentFunction = value;
					OnPropertyChanged(nameof(this.CurrentFunction));
				}
			}
		}

		#endregion IFunction Properties

		#region Button Tooltips

		/// <summary>
		/// The tooltip setters below all compare ordinally, so a change in case alone ("Off" to
		/// "off") counts as a change and notifies.
		/// </summary>
		private string _s1Tooltip;
		public string S1Tooltip
		{
			get => this._s1Tooltip;
			set
			{
				// Null compared with null is equal here, so setting a tooltip to null on a new
				// instance raises nothing.
				if (string.Equals(this._s1Tooltip, value, System.StringComparison.Ordinal))
					return;
				this._s1Tooltip = value;
				OnPropertyChanged(nameof(this.S1Tooltip));
			}
		}

		private string _s2Tooltip;
		public string S2Tooltip
		{
			get => this._s2Tooltip;
			set
			{
				if (string.Equals(this._s2Tooltip, value, System.StringComparison.Ordinal))
					return;
				this._s2Tooltip = value;
				OnPropertyChanged(nameof(this.S2Tooltip));
			}
		}

		private string _s3Tooltip;
		public string S3Tooltip
		{
			get => this._s3Tooltip;
			set
			{
				if (string.Equals(this._s3Tooltip, value, System.StringComparison.Ordinal))
					return;
				this._s3Tooltip = value;
				OnPropertyChanged(nameof(this.S3Tooltip));
			}
		}

		private string _s4Tooltip;
		public string S4Tooltip
		{
			get => this._s4Tooltip;
			set
			{
				if (string.Equals(this._s4Tooltip, value, System.StringComparison.Ordinal))
					return;
				this._s4Tooltip = value;
				OnPropertyChanged(nameof(this.S4Tooltip));
			}
		}

		private string _s5Tooltip;
		public string S5Tooltip
		{
			get => this._s5Tooltip;
			set
			{
				if (string.Equals(this._s5Tooltip, value, System.StringComparison.Ordinal))
					return;
				this._s5Tooltip = value;
				OnPropertyChanged(nameof(this.S5Tooltip));
			}
		}

		private string _turnOffTooltip;
		public string TurnOffTooltip
		{
			get => this._turnOffTooltip;
			set
			{
				if (string.Equals(this._turnOffTooltip, value, System.StringComparison.Ordinal))
					return;
				this._turnOffTooltip = value;
				OnPropertyChanged(nameof(this.TurnOffTooltip));
			}
		}

		/// <summary>
		/// This is the slider's tooltip, filled only in the DimmingValue case.
		/// </summary>
		private string _luxTooltip;
		public string LuxTooltip
		{
			get => this._luxTooltip;
			set
			{
				if (string.Equals(this._luxTooltip, value, System.StringComparison.Ordinal))
					return;
				this._luxTooltip = value;
				OnPropertyChanged(nameof(this.LuxTooltip));
			}
		}

		private string _sequenceATooltip;
		public string SequenceATooltip
		{
			get => this._sequenceATooltip;
			set
			{
				if (string.Equals(this._sequenceATooltip, value, System.StringComparison.Ordinal))
					return;
				this._sequenceATooltip = value;
				OnPropertyChanged(nameof(this.SequenceATooltip));
			}
		}

		private string _sequenceBTooltip;
		public string SequenceBTooltip
		{
			get => this._sequenceBTooltip;
			set
			{
				if (string.Equals(this._sequenceBTooltip, value, System.StringComparison.Ordinal))
					return;
				this._sequenceBTooltip = value;
				OnPropertyChanged(nameof(this.SequenceBTooltip));
			}
		}

		private string _enableAutomationTooltip;
		public string EnableAutomationTooltip
		{
			get => this._enableAutomationTooltip;
			set
			{
				if (string.Equals(this._enableAutomationTooltip, value, System.StringComparison.Ordinal))
					return;
				this._enableAutomationTooltip = value;
				OnPropertyChanged(nameof(this.EnableAutomationTooltip));
			}
		}

		private string _disableAutomationTooltip;
		public string DisableAutomationTooltip
		{
			get => this._disableAutomationTooltip;
			set
			{
				if (string.Equals(this._disableAutomationTooltip, value, System.StringComparison.Ordinal))
					return;
				this._disableAutomationTooltip = value;
				OnPropertyChanged(nameof(this.DisableAutomationTooltip));
			}
		}

		private string _startMasterTooltip;
		public string StartMasterTooltip
		{
			get => this._startMasterTooltip;
			set
			{
				if (string.Equals(this._startMasterTooltip, value, System.StringComparison.Ordinal))
					return;
				this._startMasterTooltip = value;
				OnPropertyChanged(nameof(this.StartMasterTooltip));
			}
		}

		private string _stopMasterTooltip;
		public string StopMasterTooltip
		{
			get => this._stopMasterTooltip;
			set
			{
				if (string.Equals(this._stopMasterTooltip, value, System.StringComparison.Ordinal))
					return;
				this._stopMasterTooltip = value;
				OnPropertyChanged(nameof(this.StopMasterTooltip));
			}
		}

		#endregion Button Tooltips

		#region Button ImagePaths

		/// <summary>
		/// The image path setters repeat the tooltip pattern: ordinal comparison, and an early
		/// return when the value is unchanged or when null meets null.
		/// </summary>
		private string _s1ImagePath;
		public string S1ImagePath
		{
			get => this._s1ImagePath;
			set
			{
				// Two differently spelled strings that name the same file still differ ordinally
				// and therefore notify.
				if (string.Equals(this._s1ImagePath, value, System.StringComparison.Ordinal))
					return;
				this._s1ImagePath = value;
				OnPropertyChanged(nameof(this.S1ImagePath));
			}
		}

		private string _s2ImagePath;
		public string S2ImagePath
		{
			get => this._s2ImagePath;
			set
			{
				if (string.Equals(this._s2ImagePath, value, System.StringComparison.Ordinal))
					return;
				this._s2ImagePath = value;
				OnPropertyChanged(nameof(this.S2ImagePath));
			}
		}

		private string _s3ImagePath;
		public string S3ImagePath
		{
			get => this._s3ImagePath;
			set
			{
				if (string.Equals(this._s3ImagePath, value, System.StringComparison.Ordinal))
					return;
				this._s3ImagePath = value;
				OnPropertyChanged(nameof(this.S3ImagePath));
			}
		}

		private string _s4ImagePath;
		public string S4ImagePath
		{
			get => this._s4ImagePath;
			set
			{
				if (string.Equals(this._s4ImagePath, value, System.StringComparison.Ordinal))
					return;
				this._s4ImagePath = value;
				OnPropertyChanged(nameof(this.S4ImagePath));
			}
		}

		private string _s5ImagePath;
		public string S5ImagePath
		{
			get => this._s5ImagePath;
			set
			{
				if (string.Equals(this._s5ImagePath, value, System.StringComparison.Ordinal))
					return;
				this._s5ImagePath = value;
				OnPropertyChanged(nameof(this.S5ImagePath));
			}
		}

		private string _turnOffImagePath;
		public string TurnOffImagePath
		{
			get => this._turnOffImagePath;
			set
			{
				if (string.Equals(this._turnOffImagePath, value, System.StringComparison.Ordinal))
					return;
				this._turnOffImagePath = value;
				OnPropertyChanged(nameof(this.TurnOffImagePath));
			}
		}

		/// <summary>
		/// This is the slider's image, which GetImagePath resolves with DimmingValue and the part
		/// number.
		/// </summary>
		private string _luxImagePath;
		public string LuxImagePath
		{
			get => this._luxImagePath;
			set
			{
				if (string.Equals(this._luxImagePath, value, System.StringComparison.Ordinal))
					return;
				this._luxImagePath = value;
				OnPropertyChanged(nameof(this.LuxImagePath));
			}
		}

		private string _sequenceAImagePath;
		public string SequenceAImagePath
		{
			get => this._sequenceAImagePath;
			set
			{
				if (string.Equals(this._sequenceAImagePath, value, System.StringComparison.Ordinal))
					return;
				this._sequenceAImagePath = value;
				OnPropertyChanged(nameof(this.SequenceAImagePath));
			}
		}

		private string _sequenceBImagePath;
		public string SequenceBImagePath
		{
			get => this._sequenceBImagePath;
			set
			{
				if (string.Equals(this._sequenceBImagePath, value, System.StringComparison.Ordinal))
					return;
				this._sequenceBImagePath = value;
				OnPropertyChanged(nameof(this.SequenceBImagePath));
			}
		}

		private string _enableAutomationImagePath;
		public string EnableAutomationImagePath
		{
			get => this._enableAutomationImagePath;
			set
			{
				if (string.Equals(this._enableAutomationImagePath, value, System.StringComparison.Ordinal))
					return;
				this._enableAutomationImagePath = value;
				OnPropertyChanged(nameof(this.EnableAutomationImagePath));
			}
		}

		private string _disableAutomationImagePath;
		public string DisableAutomationImagePath
		{
			get => this._disableAutomationImagePath;
			set
			{
				if (string.Equals(this._disableAutomationImagePath, value, System.StringComparison.Ordinal))
					return;
				this._disableAutomationImagePath = value;
				OnPropertyChanged(nameof(this.DisableAutomationImagePath));
			}
		}

		private string _startMasterImagePath;
		public string StartMasterImagePath
		{
			get => this._startMasterImagePath;
			set
			{
				if (string.Equals(this._startMasterImagePath, value, System.StringComparison.Ordinal))
					return;
				this._startMasterImagePath = value;
				OnPropertyChanged(nameof(this.StartMasterImagePath));
			}
		}

		private string _stopMasterImagePath;
		public string StopMasterImagePath
		{
			get => this._stopMasterImagePath;
			set
			{
				if (string.Equals(this._stopMasterImagePath, value, System.StringComparison.Ordinal))
					return;
				this._stopMasterImagePath = value;
				OnPropertyChanged(nameof(this.StopMasterImagePath));
			}
		}

		#endregion Button ImagePaths

		#region Button Parameters

		/// <summary>
		/// The parameter setters compare enum values with ==. Assigning the enum's default value to
		/// a new instance therefore raises no notification, because the field already holds that
		/// value.
		/// </summary>
		private Commands _s1Parameter;
		public Commands S1Parameter
		{
			get => this._s1Parameter;
			set
			{
				// The comparison is on the underlying enum value, so two members that share a
				// numeric value count as equal here.
				if (this._s1Parameter == value)
					return;
				this._s1Parameter = value;
				OnPropertyChanged(nameof(this.S1Parameter));
			}
		}

		private Commands _s2Parameter;
		public Commands S2Parameter
		{
			get => this._s2Parameter;
			set
			{
				if (this._s2Parameter == value)
					return;
				this._s2Parameter = value;
				OnPropertyChanged(nameof(this.S2Parameter));
			}
		}

		private Commands _s3Parameter;
		public Commands S3Parameter
		{
			get => this._s3Parameter;
			set
			{
				if (this._s3Parameter == value)
					return;
				this._s3Parameter = value;
				OnPropertyChanged(nameof(this.S3Parameter));
			}
		}

		private Commands _s4Parameter;
		public Commands S4Parameter
		{
			get => this._s4Parameter;
			set
			{
				if (this._s4Parameter == value)
					return;
				this._s4Parameter = value;
				OnPropertyChanged(nameof(this.S4Parameter));
			}
		}

		private Commands _s5Parameter;
		public Commands S5Parameter
		{
			get => this._s5Parameter;
			set
			{
				if (this._s5Parameter == value)
					return;
				this._s5Parameter = value;
				OnPropertyChanged(nameof(this.S5Parameter));
			}
		}

		private Commands _turnOffParameter;
		public Commands TurnOffParameter
		{
			get => this._turnOffParameter;
			set
			{
				if (this._turnOffParameter == value)
					return;
				this._turnOffParameter = value;
				OnPropertyChanged(nameof(this.TurnOffParameter));
			}
		}

		/// <summary>
		/// This is set to DimmingValue only when the function offers that command. Otherwise it
		/// keeps the enum's default.
		/// </summary>
		private Commands _luxParameter;
		public Commands LuxParameter
		{
			get => this._luxParameter;
			set
			{
				if (this._luxParameter == value)
					return;
				this._luxParameter = value;
				OnPropertyChanged(nameof(this.LuxParameter));
			}
		}

		private Commands _sequenceAParameter;
		public Commands SequenceAParameter
		{
			get => this._sequenceAParameter;
			set
			{
				if (this._sequenceAParameter == value)
					return;
				this._sequenceAParameter = value;
				OnPropertyChanged(nameof(this.SequenceAParameter));
			}
		}

		private Commands _sequenceBParameter;
		public Commands SequenceBParameter
		{
			get => this._sequenceBParameter;
			set
			{
				if (this._sequenceBParameter == value)
					return;
				this._sequenceBParameter = value;
				OnPropertyChanged(nameof(this.SequenceBParameter));
			}
		}

		private Commands _enableAutomationParameter;
		public Commands EnableAutomationParameter
		{
			get => this._enableAutomationParameter;
			set
			{
				if (this._enableAutomationParameter == value)
					return;
				this._enableAutomationParameter = value;
				OnPropertyChanged(nameof(this.EnableAutomationParameter));
			}
		}

		private Commands _disableAutomationParameter;
		public Commands DisableAutomationParameter
		{
			get => this._disableAutomationParameter;
			set
			{
				if (this._disableAutomationParameter == value)
					return;
				this._disableAutomationParameter = value;
				OnPropertyChanged(nameof(this.DisableAutomationParameter));
			}
		}

		private Commands _startMasterParameter;
		public Commands StartMasterParameter
		{
			get => this._startMasterParameter;
			set
			{
				if (this._startMasterParameter == value)
					return;
				this._startMasterParameter = value;
				OnPropertyChanged(nameof(this.StartMasterParameter));
			}
		}

		private Commands _stopMasterParameter;
		public Commands StopMasterParameter
		{
			get => this._stopMasterParameter;
			set
			{
				if (this._stopMasterParameter == value)
					return;
				this._stopMasterParameter = value;
				OnPropertyChanged(nameof(this.StopMasterParameter));
			}
		}

		/// <summary>
		/// The slider's lower bound, 10 when DimmingValue is available. The setter does not check
		/// it against LuxMaxValue.
		/// </summary>
		private int _luxMinValue;
		public int LuxMinValue
		{
			get => this._luxMinValue;
			set
			{
				if (this._luxMinValue == value)
					return;
				this._luxMinValue = value;
				OnPropertyChanged(nameof(this.LuxMinValue));
			}
		}

		/// <summary>
		/// The slider's upper bound, 100 when DimmingValue is available. Like the lower bound, it
		/// is stored as given, without validation.
		/// </summary>
		private int _luxMaxValue;
		public int LuxMaxValue
		{
			get => this._luxMaxValue;
			set
			{
				if (this._luxMaxValue == value)
					return;
				this._luxMaxValue = value;
				OnPropertyChanged(nameof(this.LuxMaxValue));
			}
		}

		/// <summary>
		/// The slider's starting value, 50 when DimmingValue is available. The setter does not
		/// clamp to LuxMinValue and LuxMaxValue, so a value of 5 or 150 is stored and reported
		/// unchanged.
		/// </summary>
		private int _luxCurrentValue;
		public int LuxCurrentValue
		{
			get => this._luxCurrentValue;
			set
			{
				// An unchanged value returns early, so repeated writes of the same slider position
				// raise only one notification.
				if (this._luxCurrentValue == value)
					return;
				this._luxCurrentValue = value;
				OnPropertyChanged(nameof(this.LuxCurrentValue));
			}
		}

		#endregion Button Parameters

		#endregion Properties
	}
}
