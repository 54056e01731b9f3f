/*
 * Sub-project add event passing its fixed name, the sub-project index and a state to
 * SubProjectEventBase.
 */
using Config = FENTATIA.Model.Configurations;

namespace FENTATIA.Model.Configurations.Events.SubProject
{
    public class Add : SubProjectEventBase
    {
        public const string Name = "UWP.Model.Configurations.Events.SubProject.Add";

        public Add(int idSubProject, States state) : base(Configurations.Events.SubProject.Add.Name, idSubProject, state)
        {
        }
    }
}
