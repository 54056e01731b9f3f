/*
 * Data-free manager event identified only by the Name passed to its base constructor.
 */
using FENTATIA.Model.Management;

namespace FENTATIA.Model.Installation.Events
{
    public class CommandEvent : ManagerEventModel
    {
        public static string Name = "Model.Installation.Events.CommandEvent";

        public CommandEvent() : base(Name)
        {
        }
    }
}
