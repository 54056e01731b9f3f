/*
 * Holds an intruder siren's time, a boolean type flag, on and off times, and a range policy. It is
 * a function item built with the base's false flag and the IgnoreError error behavior. Each value
 * setter records the first value it receives as that property's default, and raises a
 * property-change notification only when the stored value actually differs. Error checking and
 * updating from another item add nothing of their own here.
 */
using System;

using FENTATIA.Model;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Functions
{
	[Serializable]
	public class FunctionItemIntruderSirenOptions : FunctionItem
	{
		private int _sirenTime;
		private bool _sirenType;
		private int _tOn;
		private int _tOff;

		public FunctionItemIntruderSirenOptions(Interfaces.IFunction fun, int ordinalCounter, string name) :
			base(fun, ordinalCounter, name, false, OnErrorsBehavior.IgnoreError)
		{

		}

		/// <summary>
		/// With this empty override, none of this class's fields are copied when updating from
		/// another item.
		/// </summary>
		override protected void OnUpdateFrom(FunctionItem fi)
		{
		}
		
		public override void UpdateErrors()
		{
		}

		public enum RangePolicy
		{
			Inside,
			Outside
		}
		
		/// <summary>
		/// Policy is an auto-property, so assigning it raises no notification and records no
		/// default.
		/// </summary>
		public RangePolicy Policy { get; set; }

		private int? _default_sirenTime;
		private bool? _default_sirenType;
		private int? _default_tOn;
		private int? _default_tOff;
		public int SirenTime
		{
			get
			{
				return _sirenTime;
			}
			set
			{

				// The default is captured only on the first assignment, so a later set never
				// changes the remembered value.
				if (_default_sirenTime == null)
				{
					_default_sirenTime = value;
				}

				if (_sirenTime != value)
				{
					_sirenTime = value;
					OnPropertyChanged("SirenTime");
				}
			}
		}
		public bool SirenType
		{
			get
			{
				return _sirenType;
			}
			set
			{

				if (_default_sirenType == null)
				{
					_default_sirenType = value;
				}

				if (_sirenType != value)
				{
					_sirenType = value;
					OnPropertyChanged("SirenType");
				}
			}
		}
		public int TOn
		{
			get
			{
				return _tOn;
			}
			set
			{

				if (_default_tOn == null)
				{
					_default_tOn = value;
				}

				if (_tOn != value)
				{
					_tOn = value;
					OnPropertyChanged("TOn");
				}
			}
		}

		public int TOff
		{
			get
			{
				return _tOff;
			}
			set
			{

				if (_default_tOff == null)
				{
					_default_tOff = value;
				}

				if (_tOff != value)
				{
					_tOff = value;
					OnPropertyChanged("TOff");
				}
			}
		}
	}
}
