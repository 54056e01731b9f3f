/*
 * Carries which wizard area, element name and action an ActionInvoked event targets.
 */
using System;

namespace FENTATIA.UI.Core.Wizards
{
    public class WizardCustomActionArgs: EventArgs
    {
        public WizardParts TargetDestination { get; set; }

        public string TargetName { get; set; }

        public string ActionName { get; set; }
    }
}
