/*
 * Event for wizard settings changes; Name holds the string the constructor passes to the base.
 */
using FENTATIA.Events;

namespace FENTATIA.UI.Wizards.Events
{
    public class WizardSettingsChanged : BaseEventModel
    {
        public const string Name = "UWP.UI.Wizards.Events.WizardSettingsChanged";
        public WizardSettingsChanged() : base("UWP.UI.Wizards.Events.WizardSettingsChanged") { }
    }
}
