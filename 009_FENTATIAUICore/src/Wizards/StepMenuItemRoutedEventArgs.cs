using System.Windows;

namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// Steps' event used to indicate the step menu item clicked event.
    /// </summary>
    public class StepMenuItemRoutedEventArgs : RoutedEventArgs
    {
        public int StepId { get; set; }

        /// <summary>
        /// Nullable. It stays null unless a sub-step id is assigned.
        /// </summary>
        public int? SubStepId { get; set; }
    }
}
