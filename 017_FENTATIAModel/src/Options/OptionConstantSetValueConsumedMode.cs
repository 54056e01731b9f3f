/*
 * Holds three integer set values for a constant light signal and keeps a display label derived
 * from them. Each setter stores a changed value, raises PropertyChanged, then regenerates
 * LabelSetValue, which raises its own notification only when the text differs. Assigning a value
 * equal to the current one does nothing.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Options
{
	[Serializable]
	public class OptionConstantSetValueConsumedMode : Option
	{
		private int _allOffSetValue;

		private int _allOnSetValue;

		private int _mixedSetValue;

		private string _labelSetValue;

		public OptionConstantSetValueConsumedMode() : base(OptionFamilies.Signal_ConstantLightSetValue)
		{
		}

		public OptionConstantSetValueConsumedMode(IElement owner) : base(OptionFamilies.Signal_ConstantLightSetValue, owner)
		{
		}

		public int AllOffSetValue
		{
			get
			{
				return this._allOffSetValue;
			}
			set
			{
				if (this._allOffSetValue != value)
				{
					this._allOffSetValue = value;
					base.OnPropertyChanged("AllOffSetValue", null);
					this.UpdateLabel();
				}
			}
		}

		public int AllOnSetValue
		{
			get
			{
				return this._allOnSetValue;
			}
			set
			{
				if (this._allOnSetValue != value)
				{
					this._allOnSetValue = value;
					base.OnPropertyChanged("AllOnSetValue", null);
					this.UpdateLabel();
				}
			}
		}

		public int MixedSetValue
		{
			get
			{
				return this._mixedSetValue;
			}
			set
			{
				if (this._mixedSetValue != value)
				{
					this._mixedSetValue = value;
					base.OnPropertyChanged("MixedSetValue", null);
					this.UpdateLabel();
				}
			}
		}

		/// <summary>
		/// FnLight005SignalStateLabelGenerator builds the label from AllOffSetValue alone. A change
		/// to AllOnSetValue or MixedSetValue therefore recomputes the same text, and because
		/// LabelSetValue skips equal strings, it raises no label notification.
		/// </summary>
		private void UpdateLabel()
		{
			FnLight005SignalStateLabelGenerator fnLight005SignalStateLabelGenerator = new FnLight005SignalStateLabelGenerator();
			this.LabelSetValue = fnLight005SignalStateLabelGenerator.GetEventLabel(this.AllOffSetValue);
		}

		public string LabelSetValue
		{
			get
			{
				return this._labelSetValue;
			}
			set
			{
				// String inequality compares content ordinally, so reassigning identical text is a
				// no-op.
				if (this._labelSetValue != value)
				{
					this._labelSetValue = value;
					base.OnPropertyChanged("LabelSetValue", null);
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
