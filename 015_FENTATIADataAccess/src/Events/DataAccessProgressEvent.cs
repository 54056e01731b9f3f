using FENTATIA.Events;

namespace FENTATIA.DataAccess.Events;

public class DataAccessProgressEvent : BaseEventModel
{

	public const string Name = "UWP.DataAccess.Events.DataAccessProgressEvent";
	/// <summary>
	/// Step, total and done are stored as given; nothing here checks that done stays within total.
	/// </summary>
	public DataAccessProgressEvent(int step, int total, int done) : base(Name) {
		this.Step = step;
		this.Total = total;
		this.Done = done;
	}

	public int Step { get; internal set; }
	public int Total { get; internal set; }
	public int Done { get; internal set; }

	/// <summary>
	/// The steps a progress event reports (the file monitor shows them on its rows of the same names).
	/// </summary>
	public enum StepEnum { S46_FindItems, S48_CreateItems, S49_PrepareData }
}

/// <summary>
/// The step of the options repository's progress: saving is reported as PrepareData, loading as CreateItems.
/// </summary>
public static class EnumDataAccessEventType
{
	public const int Save = (int)DataAccessProgressEvent.StepEnum.S49_PrepareData;
	public const int Load = (int)DataAccessProgressEvent.StepEnum.S48_CreateItems;
}
