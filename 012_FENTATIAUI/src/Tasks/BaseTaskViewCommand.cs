/*
 * Holds the view name that routes each task view command to its view.
 */
namespace FENTATIA.UI.Tasks
{
    public abstract class BaseTaskViewCommand
    {
        public string TargetViewName { get; set; }
    }
}
