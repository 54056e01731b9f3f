/*
 * Instance parameters for a signal: direction, work mode, counters, list position, measure tag,
 * relationship and key. The uid-first constructor reorders its arguments into the base's
 * family-first order.
 */
namespace FENTATIA.Model.Templates
{
	using Common;

	internal class SignalInstanceParameters : InstanceParameter
	{
		public SignalInstanceParameters()
		{
		}

		public SignalInstanceParameters(int uid, ElementFamilies family, string name, Visibilities visibility) : base(family, uid, name, visibility)
		{
		}

		public SignalDirections Direction { get; set; }

		public int OrdinalCounter { get; set; }

        public int CounterByType { get; set; }

        public int ListPosition { get; set; }

		public SignalModalities CurrentWorkMode { get; set; }

		public string EnergyMeterMeasureTag { get; set; }

		public string Relationship { get; set; }

		public string SignalKey { get; set; }
	}
}
