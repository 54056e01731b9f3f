using System.Collections.Generic;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;

namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands
{
	/// <summary>
	/// The smart Dupline commands of one block as they are sent (published in debug mode).
	/// </summary>
	public class SmartDuplineCommandRequestEventModel : RemoteSmartCommandEventModel
	{
		public new static string Name = "Model.Tasks.V2.DimmerDaliType8ManagerCommands.SmartDuplineCommandRequestEventModel";

		public SmartDuplineCommandRequestEventModel(List<CommandItem> request) : base(Name)
		{
			Request = request;
		}

		public List<CommandItem> Request { get; private set; }
	}
}
