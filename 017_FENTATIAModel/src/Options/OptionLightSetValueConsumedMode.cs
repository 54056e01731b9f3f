using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Options
{
	/// <summary>
	/// Set values for the all-off, all-on and mixed states of a light (on/off) signal, plus a display
	/// label.
	/// </summary>
	[Serializable]
	public class OptionLightSetValueConsumedMode : Option
	{
		private int _allOffSetValue;

		private int _allOnSetValue;

		private int _mixedSetValue;

		private string _labelSetValue;

		public OptionLightSetValueConsumedMode() : base(OptionFamilies.Signal_LightSetValue)
		{
		}

		public OptionLightSetValueConsumedMode(IElement owner) : base(OptionFamilies.Signal_LightSetValue, owner)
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
		/// The label is built from AllOnSetValue alone, with the on/off light's state labels (those
		/// the group light grid shows for a light).
		/// </summary>
		private void UpdateLabel()
		{
			FnLight002SignalStateLabelGenerator fnLight002SignalStateLabelGenerator = new FnLight002SignalStateLabelGenerator();
			this.LabelSetValue = fnLight002SignalStateLabelGenerator.GetEventLabel(this.AllOnSetValue);
		}

		public string LabelSetValue
		{
			get
			{
				return this._labelSetValue;
			}
			set
			{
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
