/*
 * Carries a module as wizard custom-action arguments aimed at the action-link message part, with
 * an empty target name.
 */
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Wizards.AddModule
{
    public class ActionSetModuleInfo : WizardCustomActionArgs
    {
        public ActionSetModuleInfo(IModule iModule)
        {
            TargetDestination = WizardParts.ActionLinkMessage;
            TargetName = string.Empty;
            Module = iModule;
        }

        public IModule Module { get; private set; }
    }
}
