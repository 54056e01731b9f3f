namespace FENTATIA.Model.Common
{
	/// <summary>
	/// NoAction is explicitly -1, so EventOff is 0 and default(EnergySaveTimerDimmerActions) is
	/// EventOff, not NoAction.
	/// </summary>
	public enum EnergySaveTimerDimmerActions
	{
		NoAction = -1,
		EventOff,
		StartSequenceA,
		StartSequenceB,
		SetPercentage,
		SetLux,

		// The names the energy-save action pickers of the dimmer wizards (Light004, Light005) give
		// the same choices: off/-1, on/0, the two fixed levels, and the value typed in the spin.
		NewRealTimeControlOff = NoAction,
		NewRealTimeControlOn = EventOff,
		EnergySaveTimer = StartSequenceA,
		EnergySaveTimerAlwaysOff = StartSequenceB,
		NewAndOldEnergySaveTimer = SetPercentage,
		ExternalFunction = NoAction,
		No = EventOff,
		Min = StartSequenceA,
		Max = StartSequenceB,
		Step = SetLux
	}
}
