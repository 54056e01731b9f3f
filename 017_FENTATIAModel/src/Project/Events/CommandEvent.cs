/*
 * Event with no payload; subscribers recognize it only by its Name string.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Project.Events
{
    public class CommandEvent : BaseEventModel
    {
        public CommandEvent() : base(Name)
        {
        }

        public static string Name = "Model.Project.Events.CommandEvent";
    }
}
