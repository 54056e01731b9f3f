using System.Collections.Generic;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;

namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands
{
	/// <summary>
	/// The commands and replies of one feedback, with the number of failed commands counted so
	/// far by the task.
	/// </summary>
	public class SmartDuplineCommandResponseEventModel : RemoteSmartCommandEventModel
	{
		public new static string Name = "Model.Tasks.V2.DimmerDaliType8ManagerCommands.SmartDuplineCommandResponseEventModel";

		public SmartDuplineCommandResponseEventModel(List<CommandItem> response, int errorsCount) : base(Name)
		{
			Response = response;
			ErrorsCount = errorsCount;
		}

		public List<CommandItem> Response { get; private set; }

		public int ErrorsCount { get; private set; }
	}
}
