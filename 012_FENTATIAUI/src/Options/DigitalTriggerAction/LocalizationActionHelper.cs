namespace FENTATIA.UI.Options.DigitalTriggerAction
{
    /// <summary>
    /// The text of an action check box. The keys hold no texts for the actions of a trigger, so
    /// the action shows its system name, as the trigger toggles show theirs.
    /// </summary>
    public static class LocalizationActionHelper
    {
        public static string GetActionLocalization(string ownerPartNumber, string sysName)
        {
            return sysName;
        }
    }
}
