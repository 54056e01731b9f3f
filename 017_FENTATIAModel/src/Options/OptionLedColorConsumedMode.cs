/*
 * Carries two independent LED colour flags for a signal; each setter raises PropertyChanged only
 * when the value actually changes. Both flags can be true, or both false, at the same time, since
 * nothing here makes them exclusive.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
	[Serializable]
	public class OptionLedColorConsumedMode : Option
	{
		/// <summary>
		/// Both flags start false, and neither constructor changes them.
		/// </summary>
		private bool _ledColorWhite;

		private bool _ledColorBlue;

		public OptionLedColorConsumedMode()
			: base(OptionFamilies.Signal_Led_Color_Options)
		{
		}

		public OptionLedColorConsumedMode(IElement owner) : base(OptionFamilies.Signal_Led_Color_Options, owner)
		{
		}

		public bool LedColorWhite
		{
			get
			{
				return this._ledColorWhite;
			}
			set
			{
				if (this._ledColorWhite != value)
				{
					this._ledColorWhite = value;
					base.OnPropertyChanged("LedColorWhite", null);
				}
			}
		}

		public bool LedColorBlue
		{
			get
			{
				return this._ledColorBlue;
			}
			set
			{
				if (this._ledColorBlue != value)
				{
					this._ledColorBlue = value;
					base.OnPropertyChanged("LedColorBlue", null);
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
