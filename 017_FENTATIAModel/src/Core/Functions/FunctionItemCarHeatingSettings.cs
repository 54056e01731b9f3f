/*
 * Holds two heating setpoints and two integer times for a valued function item, and raises a
 * property-change notification whenever one of them actually changes. Each setter remembers the
 * first value ever assigned to its property as that property's default. Reset runs the base reset
 * first and then writes those defaults back through the same setters, so observers are notified
 * only for values that differ. A property that was never assigned before Reset keeps its current
 * value.
 */
using System;

using FENTATIA.Model;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Functions
{
	[Serializable]
	public class FunctionItemCarHeatingSettings : FunctionItemValued
	{
		private double _setpoint1;
		private double _setpoint2;
		private int _time1;
		private int _time2;

		private double? _default_setpoint1;
		private double? _default_setpoint2;
		private int? _default_time1;
		private int? _default_time2;

		public FunctionItemCarHeatingSettings(Interfaces.IFunction fun, int ordinalCounter, string name) :
			base(fun, ordinalCounter, name)
		{

		}
		
		public override void UpdateErrors()
		{
		}

		public double Setpoint1
		{
			get => _setpoint1;
			set
			{
				// The default is captured once, from the first assignment, even when that value
				// equals the field's initial 0; later assignments never move it.
				if (_default_setpoint1 == null)
				{
					_default_setpoint1 = value;
				}

				// Notification is raised only on a real change, so assigning 0 first records a
				// default of 0 but raises no event.
				if (_setpoint1 != value)
				{
					_setpoint1 = value;
					OnPropertyChanged("Setpoint1");
				}
			}
		}

		public double Setpoint2
		{
			get => _setpoint2;
			set
			{
				if (_default_setpoint2 == null)
				{
					_default_setpoint2 = value;
				}

				if (_setpoint2 != value)
				{
					_setpoint2 = value;
					OnPropertyChanged("Setpoint2");
				}
			}
		}

		public int Time1
		{
			get => _time1;
			set
			{
				if (_default_time1 == null)
				{
					_default_time1 = value;
				}

				if (_time1 != value)
				{
					_time1 = value;
					OnPropertyChanged("Time1");
				}
			}
		}

		public int Time2
		{
			get => _time2;
			set
			{
				if (_default_time2 == null)
				{
					_default_time2 = value;
				}

				if (_time2 != value)
				{
					_time2 = value;
					OnPropertyChanged("Time2");
				}
			}
		}


		override public void Reset()
		{
			// The base reset runs before the defaults are restored, so these four values are the
			// last ones written.
			base.Reset();
			if (_default_setpoint1 != null)
				Setpoint1 = (double)_default_setpoint1;
			if (_default_setpoint2 != null)
				Setpoint2 = (double)_default_setpoint2;
			if (_default_time1 != null)
				Time1 = (int)_default_time1;
			if (_default_time2 != null)
				Time2 = (int)_default_time2;
		}

	}
}
