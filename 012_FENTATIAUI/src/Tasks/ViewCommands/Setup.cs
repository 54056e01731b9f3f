/*
 * View command carrying a Title on top of the base command data.
 */
namespace FENTATIA.UI.Tasks.ViewCommands
{
    public class Setup : BaseTaskViewCommand
    {
        public string Title { get; set; }

        public Setup() : base()
        {
        }
    }
}
