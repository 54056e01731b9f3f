/*
 * Sub-project removal event forwarding its fixed name, the sub-project index and the given state
 * to the base.
 */
namespace FENTATIA.Model.Configurations.Events.SubProject
{
    public class Remove : SubProjectEventBase
    {

        public const string Name = "UWP.Model.Configurations.Events.SubProject.Remove";
        /// <param name="idSubProject"></param>
        public Remove(int idSubProject, States state) : base(Configurations.Events.SubProject.Remove.Name, idSubProject, state)
        {
        }
    }
}
