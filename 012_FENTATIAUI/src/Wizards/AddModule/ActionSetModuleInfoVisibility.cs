/*
 * Wizard custom-action arguments that carry a show-or-hide flag for the action-link message part,
 * with an empty target name.
 */
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddModule
{
    public class ActionSetModuleInfoVisibility : WizardCustomActionArgs
    {
        public ActionSetModuleInfoVisibility( bool isVisible)
        {
            TargetDestination = WizardParts.ActionLinkMessage;
            TargetName = string.Empty;
            IsVisible = isVisible;
        }

        public bool IsVisible { get; set; }
    }
}
