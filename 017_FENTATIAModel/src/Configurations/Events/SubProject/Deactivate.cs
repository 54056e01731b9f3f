/*
 * Sub-project deactivation event forwarding its fixed name, the sub-project index and the state to
 * the base.
 */
namespace FENTATIA.Model.Configurations.Events.SubProject
{
    public class Deactivate : SubProjectEventBase
    {
        public const string Name = "UWP.Model.Configurations.Events.SubProject.Deactivate";

        public Deactivate(int idSubProject, States state) : base(Configurations.Events.SubProject.Deactivate .Name, idSubProject, state)
        {
        }
    }
}
