using FENTATIA.Events;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Events
{
    /// <summary>
    /// Published when the sensor list has been rebuilt: the view expands every location node.
    /// </summary>
    public class ExpandAllNodesEventModel : BaseEventModel
    {
        public static string Name = "UI.Controls.CarParkDiagnosticManager.Events.ExpandAllNodesEventModel";

        public ExpandAllNodesEventModel()
            : base(Name)
        {
        }
    }
}
