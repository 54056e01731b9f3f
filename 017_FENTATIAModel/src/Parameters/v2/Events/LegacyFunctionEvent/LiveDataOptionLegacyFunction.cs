/*
 * Defines live-data snapshots for six kinds of legacy function, each deriving from
 * LiveDataOptionLegacyFunction. Every property has an internal setter, so only code in the same
 * assembly fills them and outside callers can only read. Nullable members report a missing reading
 * as null rather than zero. The override, automation and PIR members are plain bools that default
 * to false.
 */
namespace FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent
{
		/// <summary>
		/// Five of the six classes declare their own copies of the override, automation-disabled,
		/// PIR and disable-timer members instead of inheriting them. A change to that set must
		/// therefore be repeated in each class.
		/// </summary>
		public class LiveDataOptionLegacyFunctionAnaloguePid : LiveDataOptionLegacyFunction
	{
		public bool IsOverrideOff { get; internal set; }

		public bool IsOverrideOn { get; internal set; }

		public bool IsAutomationDisabled { get; internal set; }

		public bool IsPirActive { get; internal set; }

		public double? DisableAutomationTimer { get; internal set; }

		public double? AnaloguePidValue { get; internal set; }

		public double? AnaloguePidInputValue { get; internal set; }
	}

	public class LiveDataOptionLegacyFunctionAnalogueOutput : LiveDataOptionLegacyFunction
	{
		public bool IsOverrideOff { get; internal set; }

		public bool IsOverrideOn { get; internal set; }

		public bool IsAutomationDisabled { get; internal set; }

		public bool IsPirActive { get; internal set; }

		public double? DisableAutomationTimer { get; internal set; }

		public double? ResetInputValue { get; internal set; }
	}

	public class LiveDataOptionLegacyFunctionDimmer : LiveDataOptionLegacyFunction
	{
		public bool IsOverrideOff { get; internal set; }

		public bool IsOverrideOn { get; internal set; }

		public bool IsAutomationDisabled { get; internal set; }

		public bool IsPirActive { get; internal set; }

		public double? DisableAutomationTimer { get; internal set; }

		public double? LuxValue { get; internal set; }

		public double? DimmerPercentage { get; internal set; }

		public double? CurrentLuxOffset { get; internal set; }

		public double? AdjustmentValue { get; internal set; }

		public double? EnergySaveTimer { get; internal set; }

		/// <summary>
		/// The interval name is typed as int? here, whereas the rollerblind class uses
		/// IO.IntervalSystemNames? for its interval names.
		/// </summary>
		public int? ActiveLuxIntervalSysName { get; internal set; }
	}

	public class LiveDataOptionLegacyFunctionRollerblind : LiveDataOptionLegacyFunction
	{
		public bool IsOverrideOff { get; internal set; }

		public bool IsOverrideOn { get; internal set; }

		public bool IsAutomationDisabled { get; internal set; }

		public bool IsPirActive { get; internal set; }

		public double? DisableAutomationTimer { get; internal set; }

		public double? WindValue { get; internal set; }

		public double? LuxValue { get; internal set; }

		/// <summary>
		/// A plain bool, so an absent rain reading looks the same as false; OnUp and OnDown are
		/// nullable and can express unknown.
		/// </summary>
		public bool RainSensor { get; internal set; }

		public IO.IntervalSystemNames? ActiveWindIntervalSysName { get; internal set; }

		public double? TemperatureValue { get; internal set; }

		public IO.IntervalSystemNames? ActiveTemperatureIntervalSysName { get; internal set; }

		public double? MovementAndTiltPosition { get; internal set; }

		public double? PositionTilt { get; internal set; }

		public double? PositionMovement { get; internal set; }

		public bool? OnUp { get; internal set; }

		public bool? OnDown { get; internal set; }
	}

	/// <summary>
	/// Carries no override or automation members, only analogue values, each of which is null when
	/// not supplied.
	/// </summary>
	public class LiveDataOptionLegacyFunctionMathAnalogue : LiveDataOptionLegacyFunction
	{
		public double? MaxValue { get; internal set; }

		public double? MinValue { get; internal set; }

		public double? AvgOffsetConverted { get; internal set; }

		public double? MinConvValue { get; internal set; }

		public double? MaxConvValue { get; internal set; }

		public double? DiffABInput { get; internal set; }
	}

	public class LiveDataOptionLegacyFunctionLight : LiveDataOptionLegacyFunction
	{
		public double? LuxValue { get; internal set; }

		public double? CurrentLuxOffset { get; internal set; }

		public double? EnergySaveTimer { get; internal set; }

		/// <summary>
		/// Typed as int?, matching the dimmer class rather than the enum used by the rollerblind
		/// class.
		/// </summary>
		public int? ActiveLuxIntervalSysName { get; internal set; }

		public bool IsOverrideOff { get; internal set; }

		public bool IsOverrideOn { get; internal set; }

		public bool IsAutomationDisabled { get; internal set; }

		public bool IsPirActive { get; internal set; }

		public double? DisableAutomationTimer { get; internal set; }
	}
}
