/*
 * Builds the view model behind a UserControl for a DPO function: a tooltip, image path, command
 * key and min, max and current value for each of three counter-overwrite live commands. The
 * constructor resolves the function by its ID and fills these properties only for the commands
 * that function offers. It creates the SendData command last. Every property setter returns early
 * when the value is unchanged and otherwise raises PropertyChanged under the property's own name,
 * so bindings refresh only on real changes.
 */
using System;
using System.Linq;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DpoFunction {
	/// <summary>
	/// Provides the view model for representing a DPO-function on the UI.
	/// </summary>
	public class UcDpoCommandViewModel : CommandViewModel {
		/// <summary>
		/// Backing field of SendData; stays null when the constructor returns early because the ID
		/// does not resolve to an FnDpo001.
		/// </summary>
		private SendDataCommand dpn;
		private FnDpo001 _currentFunction;
		/// <summary>
		/// dpo to dpq hold the tooltips and dpr to dpt the image paths, each in the order
		/// entry-exit, entry, exit.
		/// </summary>
		private string dpo;
		private string dpp;
		private string dpq;
		private string dpr;
		private string dps;
		private string dpt;
		/// <summary>
		/// Backing fields of the three Parameter properties, in the same entry-exit, entry, exit
		/// order.
		/// </summary>
		private FENTATIA.Model.LiveCommands.Commands dpu;
		private FENTATIA.Model.LiveCommands.Commands dpv;
		private FENTATIA.Model.LiveCommands.Commands dpw;
		/// <summary>
		/// Min, max and current values come in groups of three: dpx to dpz for entry-exit, dqa to
		/// dqc for entry, dqd to dqf for exit.
		/// </summary>
		private long dpx;
		private long dpy;
		private long dpz;
		private long dqa;
		private long dqb;
		private long dqc;
		private long dqd;
		private long dqe;
		private long dqf;
		/// <summary>
		/// Instantiates a new instance of type <see cref="UcDpoCommandViewModel"/>
		/// setting the function id.
		/// </summary>
		/// <param name="fxId">An ID-integer representing an instance of <see cref="IFunction"/>.</param>
		public UcDpoCommandViewModel(int fxId) {
			// FxId is stored before anything else, so it is set even when the lookup below fails.
			this.FxId = fxId;
			var unknown = Installation.GetInstance()[fxId] as IFunction;
			// The installation entry is cast to IFunction and then converted to a predefined
			// function; either step can yield null, and the cast to FnDpo001 also yields null for
			// any other function type.
			var fn = PredefinedFunctionHelper.GetAsPredefinedFunction(unknown) as FnDpo001;
			if (fn == null) {
				// This early return leaves CurrentFunction, SendData and every display property at
				// their defaults.
				return;
			}

			this.CurrentFunction = fn;
			// The return above already guarantees a non-null function, so this check never skips
			// the loop.
			if (this.CurrentFunction != null) {
				foreach (var oc in
					this.CurrentFunction.RawFunction.AvailableLiveCommands) {
					// Keys other than the three overwrite commands pass through without effect;
					// properties for an overwrite command the function lacks keep null strings,
					// the default enum value and zero.
					switch (oc.Key) {
						case FENTATIA.Model.LiveCommands.Commands.OverwriteEntryExitCounter:
							this.OverwriteEntryExitCounterTooltip
								= this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(oc.Value);
							this.OverwriteEntryExitCounterImagePath = this
								.GetImagePath(FENTATIA.Model.LiveCommands.Commands.OverwriteEntryExitCounter
									, this.CurrentFunction.RawFunction.PartNumber);

							this.OverwriteEntryExitCounterParameter
								= FENTATIA.Model.LiveCommands.Commands.OverwriteEntryExitCounter;
							// The combined counter's range reaches down to Int32.MinValue, while
							// the single entry and exit counters start their range at zero.
							this.OverwriteEntryExitCounterMinValue = Int32.MinValue;
							// 2147483648 is one more than Int32.MaxValue, a value the long-typed
							// property can hold but an int could not.
							this.OverwriteEntryExitCounterMaxValue = 2147483648L;
							this.OverwriteEntryExitCounterCurrentValue = 0;
							break;
						case FENTATIA.Model.LiveCommands.Commands.OverwriteEntryCounter:
							this.OverwriteEntryCounterTooltip
								= this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(oc.Value);
							this.OverwriteEntryCounterImagePath
								= this.GetImagePath(FENTATIA.Model.LiveCommands.Commands.OverwriteEntryCounter
									, this.CurrentFunction.RawFunction.PartNumber);

							this.OverwriteEntryCounterParameter
								= FENTATIA.Model.LiveCommands.Commands.OverwriteEntryCounter;
							this.OverwriteEntryCounterMinValue = 0;
							this.OverwriteEntryCounterMaxValue = 2147483648L;
							this.OverwriteEntryCounterCurrentValue = 0;
							break;
						case FENTATIA.Model.LiveCommands.Commands.OverwriteExitCounter:
							this.OverwriteExitCounterTooltip
								= this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(oc.Value);
							this.OverwriteExitCounterImagePath
								= this.GetImagePath(FENTATIA.Model.LiveCommands.Commands.OverwriteExitCounter
									, this.CurrentFunction.RawFunction.PartNumber);

							this.OverwriteExitCounterParameter = FENTATIA.Model.LiveCommands.Commands.OverwriteExitCounter;
							this.OverwriteExitCounterMinValue = 0;
							this.OverwriteExitCounterMaxValue = 2147483648L;
							this.OverwriteExitCounterCurrentValue = 0;
							break;
					}
				}
			}

			// Created after all properties are filled, so the command is handed a fully
			// initialized view model.
			this.SendData = new SendDataCommand(this);
		}
		/// <summary>
		/// Gets or sets a <see cref="ICommand"/> that triggers to apply the 
		/// input values from the UI of this UserControl.
		/// </summary>
		public SendDataCommand SendData {
			get { return this.dpn; }
			set {
				// object.Equals handles null on either side, so assigning null while the field is
				// already null raises no event.
				if (object.Equals(this.dpn, value)) {
					return;
				}
				this.dpn = value;
				this.OnPropertyChanged("SendData");
			}
		}
		public FnDpo001 CurrentFunction {
			get { return this._currentFunction; }
			set {
				// Uses the != operator, which compares references unless the type defines its own
				// operator.
				if (this._currentFunction != value) {
					this._currentFunction = value;
					this.OnPropertyChanged("CurrentFunction");
				}
			}
		}

		public string OverwriteEntryExitCounterTooltip {
			get { return this.dpo; }
			set {
				// Ordinal comparison is case-sensitive, so a tooltip that differs only in letter
				// case counts as a change and raises the event.
				if (string.Equals(this.dpo, value, StringComparison.Ordinal)) {
					return;
				}
				this.dpo = value;
				this.OnPropertyChanged("OverwriteEntryExitCounterTooltip");
			}
		}

		public string OverwriteEntryCounterTooltip {
			get { return this.dpp; }
			set {
				if (string.Equals(this.dpp, value, StringComparison.Ordinal)) {
					return;
				}
				this.dpp = value;
				this.OnPropertyChanged("OverwriteEntryCounterTooltip");
			}
		}

		public string OverwriteExitCounterTooltip {
			get { return this.dpq; }
			set {
				if (string.Equals(this.dpq, value, StringComparison.Ordinal)) {
					return;
				}
				this.dpq = value;
				this.OnPropertyChanged("OverwriteExitCounterTooltip");
			}
		}

		public string OverwriteEntryExitCounterImagePath {
			get { return this.dpr; }
			set {
				if (string.Equals(this.dpr, value, StringComparison.Ordinal)) {
					return;
				}
				this.dpr = value;
				this.OnPropertyChanged("OverwriteEntryExitCounterImagePath");
			}
		}

		public string OverwriteEntryCounterImagePath {
			get { return this.dps; }
			set {
				if (string.Equals(this.dps, value, StringComparison.Ordinal)) {
					return;
				}
				this.dps = value;
				this.OnPropertyChanged("OverwriteEntryCounterImagePath");
			}
		}

		public string OverwriteExitCounterImagePath {
			get { return this.dpt; }
			set {
				if (string.Equals(this.dpt, value, StringComparison.Ordinal)) {
					return;
				}
				this.dpt = value;
				this.OnPropertyChanged("OverwriteExitCounterImagePath");
			}
		}

		/// <summary>
		/// Holds the Commands key for this row; it gets the matching enum value only when the
		/// function offers that command.
		/// </summary>
		public FENTATIA.Model.LiveCommands.Commands OverwriteEntryExitCounterParameter {
			get { return this.dpu; }
			set {
				if (this.dpu == value) {
					return;
				}
				this.dpu = value;
				this.OnPropertyChanged("OverwriteEntryExitCounterParameter");
			}
		}

		public FENTATIA.Model.LiveCommands.Commands OverwriteEntryCounterParameter {
			get { return this.dpv; }
			set {
				if (this.dpv == value) {
					return;
				}
				this.dpv = value;
				this.OnPropertyChanged("OverwriteEntryCounterParameter");
			}
		}

		public FENTATIA.Model.LiveCommands.Commands OverwriteExitCounterParameter {
			get { return this.dpw; }
			set {
				if (this.dpw == value) {
					return;
				}
				this.dpw = value;
				this.OnPropertyChanged("OverwriteExitCounterParameter");
			}
		}

		/// <summary>
		/// Lower bound for the entry-exit value, set to Int32.MinValue by the constructor.
		/// </summary>
		public long OverwriteEntryExitCounterMinValue {
			get { return this.dpx; }
			set {
				if (this.dpx == value) {
					return;
				}
				this.dpx = value;
				this.OnPropertyChanged("OverwriteEntryExitCounterMinValue");
			}
		}

		public long OverwriteEntryExitCounterMaxValue {
			get { return this.dpy; }
			set {
				if (this.dpy == value) {
					return;
				}
				this.dpy = value;
				this.OnPropertyChanged("OverwriteEntryExitCounterMaxValue");
			}
		}

		/// <summary>
		/// Starts at zero; the setter only stores the value and does not check it against the min
		/// and max properties.
		/// </summary>
		public long OverwriteEntryExitCounterCurrentValue {
			get { return this.dpz; }
			set {
				if (this.dpz == value) {
					return;
				}
				this.dpz = value;
				this.OnPropertyChanged("OverwriteEntryExitCounterCurrentValue");
			}
		}

		public long OverwriteEntryCounterMinValue {
			get { return this.dqa; }
			set {
				if (this.dqa == value) {
					return;
				}
				this.dqa = value;
				this.OnPropertyChanged("OverwriteEntryCounterMinValue");
			}
		}

		public long OverwriteEntryCounterMaxValue {
			get { return this.dqb; }
			set {
				if (this.dqb == value) {
					return;
				}
				this.dqb = value;
				this.OnPropertyChanged("OverwriteEntryCounterMaxValue");
			}
		}

		/// <summary>
		/// Same pattern as the entry-exit value: starts at zero and is not clamped to its min and
		/// max here.
		/// </summary>
		public long OverwriteEntryCounterCurrentValue {
			get { return this.dqc; }
			set {
				if (this.dqc == value) {
					return;
				}
				this.dqc = value;
				this.OnPropertyChanged("OverwriteEntryCounterCurrentValue");
			}
		}

		public long OverwriteExitCounterMinValue {
			get { return this.dqd; }
			set {
				if (this.dqd == value) {
					return;
				}
				this.dqd = value;
				this.OnPropertyChanged("OverwriteExitCounterMinValue");
			}
		}

		public long OverwriteExitCounterMaxValue {
			get { return this.dqe; }
			set {
				if (this.dqe == value) {
					return;
				}
				this.dqe = value;
				this.OnPropertyChanged("OverwriteExitCounterMaxValue");
			}
		}

		/// <summary>
		/// Last of the nine numeric properties; like the others it raises its change event only
		/// when given a different value.
		/// </summary>
		public long OverwriteExitCounterCurrentValue {
			get { return this.dqf; }
			set {
				if (this.dqf == value) {
					return;
				}
				this.dqf = value;
				this.OnPropertyChanged("OverwriteExitCounterCurrentValue");
			}
		}
	}
}
