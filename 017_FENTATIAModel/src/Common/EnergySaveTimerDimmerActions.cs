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
		SetLux
	}
}
