/*
 * Sub-project reset event forwarding its fixed name, the sub-project index and the state to the
 * base.
 */
namespace FENTATIA.Model.Configurations.Events.SubProject
{
    public class Reset : SubProjectEventBase
    {
        public const string Name = "UWP.Model.Configurations.Events.SubProject.Reset";

        public Reset(int idSubProject, States state) : base(Configurations.Events.SubProject.Reset.Name, idSubProject, state)
        {
        }
    }
}
