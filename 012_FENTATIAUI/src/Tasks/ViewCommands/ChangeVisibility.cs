/*
 * View command asking the target view to change visibility, top-most state and window state.
 * Parameterless construction gives Visible and Normal with EnableTopMost null; all three are
 * nullable so a sender can leave any of them null.
 */
using System;
using System.Windows;

namespace FENTATIA.UI.Tasks.ViewCommands
{
    public class ChangeVisibility : BaseTaskViewCommand
    {
        public ChangeVisibility()
            : this(Visibility.Visible)
        {
        }

        public ChangeVisibility(Visibility visibility, WindowState? state = WindowState.Normal)
        {
            VisiblityToSet = visibility;
            WindowStateToSet = state;
        }

        public Visibility? VisiblityToSet { get; set; }
        public Boolean? EnableTopMost { get; set; }
        public WindowState? WindowStateToSet { get; set; }
    }
}
