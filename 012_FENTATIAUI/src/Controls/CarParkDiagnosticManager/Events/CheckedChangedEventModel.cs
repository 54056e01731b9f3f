using FENTATIA.Events;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Events
{
    /// <summary>
    /// The checked modules of the car-park diagnostic list changed: the selected count is worked out again.
    /// </summary>
    public class CheckedChangedEventModel : BaseEventModel
    {
        public static string Name = "UI.Controls.CarParkDiagnosticManager.Events.CheckedChangedEventModel";

        public CheckedChangedEventModel()
            : base(Name)
        {
        }
    }
}
