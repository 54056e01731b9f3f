/*
 * Sub-project activation event carrying the sub-project index and state through the base class,
 * with settable WAN and LAN controller address strings filled in after construction.
 */
namespace FENTATIA.Model.Configurations.Events.SubProject
{
    public class Activate : SubProjectEventBase
    {
        public const string Name = "UWP.Model.Configurations.Events.SubProject.Activate";

        /// <param name="idSubProject"></param>
        /// <param name="state"></param>
        public Activate(int idSubProject, States state) : base(Configurations.Events.SubProject.Activate.Name, idSubProject, state)
        {
        }

        public string ControllerWanIpAddress { get; set; }
        public string ControllerLanIpAddress { get; set; }
    }
}
