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

}
