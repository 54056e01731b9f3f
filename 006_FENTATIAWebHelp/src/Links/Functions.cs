/*
 * Groups resource keys by function type, one nested static class for each. Most groups hold only
 * an Intro key; Comparator and SmartLight carry extra keys. Keys like these are what the
 * WebHelpLink(Key) constructor localizes into a help Path.
 */
using ResourceLoader.Keys;

namespace FENTATIA.WebHelp.Links
{
	/// <summary>
	/// Nearly every nested class declares a field wrapping the identical text "Intro". The wrapped
	/// string alone does not tell the groups apart, so any distinction between them rests on Key
	/// and the resources it is looked up in, not on these values.
	/// </summary>
	public static class Functions
	{
		/// <summary>
		/// The fields are static readonly, so each Key is created once for its class before first
		/// use and cannot be reassigned afterwards.
		/// </summary>
		public static class TimerDelay
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class TimerInterval
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class TimerRecycle
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class Switch
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class Alarm
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class Counter
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class HourCounting
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		/// <summary>
		/// Comparator and SmartLight are the only groups with keys beyond Intro. Each extra key
		/// again wraps text identical to its field name.
		/// </summary>
		public static class Comparator
		{
			public static readonly Key Intro				= (Key)"Intro";
			public static readonly Key HigherThanHysteresis	= (Key)"HigherThanHysteresis";
			public static readonly Key HigherThanHysteresisIsLowThreshold	= (Key)"HigherThanHysteresisIsLowThreshold";
			public static readonly Key LowerThanHysteresis	= (Key)"LowerThanHysteresis";
			public static readonly Key LowerThanHysteresisIsHighThreshold	= (Key)"LowerThanHysteresisIsHighThreshold";
			public static readonly Key Inside				= (Key)"Inside";
			public static readonly Key Outside				= (Key)"Outside";
		}

		public static class AstronomicalClock
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class Siren
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class IntruderZone
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class IntruderMain
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class Sequence
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class TemperatureZone
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class CarHeating
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class TemperatureSystem
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class SmsMail
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class Multigate
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class Calendar
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class FxMath
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class SmartCalendar
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class AnalogOutput10V
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class Motor
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class SmartLight
		{
			public static readonly Key Intro				= (Key)"Intro";
			/// <summary>
			/// Calibration follows the same pattern as Intro: a second key in the same group whose
			/// text is its own field name.
			/// </summary>
			public static readonly Key Calibration			= (Key)"Calibration";
		}

		public static class DctOutput
		{
			public static readonly Key Intro				= (Key)"Intro";
		}

		public static class Dali2
		{
			public static readonly Key Intro				= (Key)"Intro";
		}
	}
}
