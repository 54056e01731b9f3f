namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands
{
	/// <summary>
	/// The controller started (true) or finished (false) working through the queued smart Dupline
	/// commands.
	/// </summary>
	public class ControllerIsWorkingEventModel : RemoteSmartCommandEventModel
	{
		public new static string Name = "Model.Tasks.V2.DimmerDaliType8ManagerCommands.ControllerIsWorkingEventModel";

		public ControllerIsWorkingEventModel(bool isControllerWorking) : base(Name)
		{
			IsControllerWorking = isControllerWorking;
		}

		public bool IsControllerWorking { get; private set; }
	}
}
