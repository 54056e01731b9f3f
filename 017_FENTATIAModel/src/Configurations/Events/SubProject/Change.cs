/*
 * Sub-project change event forwarding its fixed name, the sub-project index and the state to the
 * base.
 */
namespace FENTATIA.Model.Configurations.Events.SubProject
{
    public class Change : SubProjectEventBase
    {
        public const string Name = "UWP.Model.Configurations.Events.SubProject.Change";

        public Change(int idSubProject, States state) : base(Configurations.Events.SubProject.Change.Name, idSubProject, state)
        {
        }
    }
}
