/*
 * Abstract event base. Its parameterless constructor hands the static Name to BaseEventModel,
 * while subclasses can pass their own system name instead.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands
{
	public abstract class RemoteSmartCommandEventModel : BaseEventModel
    {
		public static string Name = "Model.Tasks.V2.DimmerDaliType8ManagerCommands.RemoteSmartCommandEventModel";



        public RemoteSmartCommandEventModel() : base(Name)
        {
        }

	    public RemoteSmartCommandEventModel(string sysName) : base(sysName)
	    {
	    }
    }
}
