/*
 * Holds start, step-range, pause and stop choices for the rising and falling sides, plus live
 * IsRising and IsFalling state. The configuration setters raise PropertyChanged only on a real
 * change. The live-state setters do nothing while IsReadOnly is true and notify only when a state
 * clears. The constructor applies every default through the public setters, so each instance
 * begins with steps 1 to 1 and every flag false.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
	[Serializable]
	public class OptionSwitchSignalCommandsProgramFxConsumedMode : Option
	{
		/// <summary>
		/// IsReadOnly gates only IsRising and IsFalling; every other setter ignores it. It raises
		/// no notification itself.
		/// </summary>
		public bool IsReadOnly { get; set; }

		private bool _risingStart;
		private bool _risingStartSteps;

		private int _risingStartFromStep;
		private int _risingStartToStep;

		private bool _risingPause;
		private bool _risingStop;

		private bool _fallingStart;
		private bool _fallingStartSteps;

		private int _fallingStartFromStep;
		private int _fallingStartToStep;

		private bool _fallingPause;
		private bool _fallingStop;

		private bool _isRising;
		private bool _isFalling;

		/// <summary>
		/// Chains to the owner constructor with null, so both construction paths apply the same
		/// defaults.
		/// </summary>
		public OptionSwitchSignalCommandsProgramFxConsumedMode()
			: this(null)
		{
		}

		public OptionSwitchSignalCommandsProgramFxConsumedMode(IElement owner)
			: base(OptionFamilies.Signal_SwitchSignalCommandsProgramFx, owner)
		{
			// Defaults go through the setters. The bool fields already start false, so those
			// assignments raise nothing, while each step value moves from 0 to 1 and raises
			// PropertyChanged during construction.
			IsReadOnly = false;

			RisingStart = false;
			RisingStartSteps = false;
			// Steps start at 1, not 0. Nothing in this class keeps FromStep at or below ToStep, or
			// rejects zero or negative steps.
			RisingStartFromStep = 1;
			RisingStartToStep = 1;
			RisingPause = false;
			RisingStop = false;

			FallingStart = false;
			FallingStartSteps = false;
			FallingStartFromStep = 1;
			FallingStartToStep = 1;
			FallingPause = false;
			FallingStop = false;
		}

		public bool RisingStart
		{
			get
			{
				return _risingStart;
			}

			set
			{
				if (_risingStart != value)
				{
					_risingStart = value;
					this.OnPropertyChanged("RisingStart", null);
				}
			}
		}

		public bool RisingStartSteps
		{
			get
			{
				return _risingStartSteps;
			}

			set
			{
				if (_risingStartSteps != value)
				{
					_risingStartSteps = value;
					this.OnPropertyChanged("RisingStartSteps", null);
				}
			}
		}

		public int RisingStartFromStep
		{
			get
			{
				return _risingStartFromStep;
			}

			set
			{
				if (_risingStartFromStep != value)
				{
					_risingStartFromStep = value;
					this.OnPropertyChanged("RisingStartFromStep", null);
				}
			}
		}

		public int RisingStartToStep
		{
			get
			{
				return _risingStartToStep;
			}

			set
			{
				if (_risingStartToStep != value)
				{
					_risingStartToStep = value;
					this.OnPropertyChanged("RisingStartToStep", null);
				}
			}
		}

		public bool RisingPause
		{
			get
			{
				return _risingPause;
			}

			set
			{
				if (_risingPause != value)
				{
					_risingPause = value;
					this.OnPropertyChanged("RisingPause", null);
				}
			}
		}

		public bool RisingStop
		{
			get
			{
				return _risingStop;
			}

			set
			{
				if (_risingStop != value)
				{
					_risingStop = value;
					this.OnPropertyChanged("RisingStop", null);
				}
			}
		}

		public bool FallingStart
		{
			get
			{
				return _fallingStart;
			}

			set
			{
				if (_fallingStart != value)
				{
					_fallingStart = value;
					this.OnPropertyChanged("FallingStart", null);
				}
			}
		}

		public bool FallingStartSteps
		{
			get
			{
				return _fallingStartSteps;
			}

			set
			{
				if (_fallingStartSteps != value)
				{
					_fallingStartSteps = value;
					this.OnPropertyChanged("FallingStartSteps", null);
				}
			}
		}

		public int FallingStartFromStep
		{
			get
			{
				return _fallingStartFromStep;
			}

			set
			{
				if (_fallingStartFromStep != value)
				{
					_fallingStartFromStep = value;
					this.OnPropertyChanged("FallingStartFromStep", null);
				}
			}
		}

		public int FallingStartToStep
		{
			get
			{
				return _fallingStartToStep;
			}

			set
			{
				if (_fallingStartToStep != value)
				{
					_fallingStartToStep = value;
					this.OnPropertyChanged("FallingStartToStep", null);
				}
			}
		}

		public bool FallingPause
		{
			get
			{
				return _fallingPause;
			}

			set
			{
				if (_fallingPause != value)
				{
					_fallingPause = value;
					this.OnPropertyChanged("FallingPause", null);
				}
			}
		}

		public bool FallingStop
		{
			get
			{
				return _fallingStop;
			}

			set
			{
				if (_fallingStop != value)
				{
					_fallingStop = value;
					this.OnPropertyChanged("FallingStop", null);
				}
			}
		}

		/// <summary>
		/// Ignored entirely while IsReadOnly is true. A change to true is stored silently, and only
		/// a change back to false raises PropertyChanged. Example: false to true stores the value
		/// with no event; true to false stores it and notifies.
		/// </summary>
		public bool IsRising
		{
			get
			{
				return _isRising;
			}
			set
			{
				if (this.IsReadOnly)
				{
					return;
				}
				if (_isRising != value)
				{
					_isRising = value;
					if (!_isRising)
					{
						this.OnPropertyChanged("IsRising", null);
					}
				}
			}
		}

		/// <summary>
		/// Follows the IsRising rules: blocked while read-only, and it notifies only on the change
		/// to false.
		/// </summary>
		public bool IsFalling
		{
			get
			{
				return _isFalling;
			}
			set
			{
				if (this.IsReadOnly)
				{
					return;
				}
				if (_isFalling != value)
				{
					_isFalling = value;
					if (!_isFalling)
					{
						this.OnPropertyChanged("IsFalling", null);
					}
				}
			}
		}

		public override void Reset()
		{
		}

		/// <summary>
		/// Return string value to be stored in the ParameterEntity table
		/// </summary>
		public override string GetAsTag()
		{
			string result = string.Empty;
			return result;
		}
	}
}
