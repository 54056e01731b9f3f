using System.Windows;

namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// Steps' event used to indicate the step menu item clicked event.
    /// </summary>
    public class StepMenuItemClickedRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Only the step id is required. SubStepId stays null until it is assigned.
        /// </summary>
        public StepMenuItemClickedRoutedEventArgs(int stepId)
        {
            StepId = stepId;
            SubStepId = null;
        }

        public int StepId { get; set; }

        public int? SubStepId { get; set; }
    }
}
