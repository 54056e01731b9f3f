namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// What the installation holds beyond a new configuration's own elements.
    /// </summary>
    public static class InstalledElementsHelper
    {
        /// <summary>
        /// True while the installation holds only what a new configuration starts with (the default location and
        /// the system function): nothing the user could lose by not saving.
        /// </summary>
        public static bool OnlyDefaultElements()
        {
            var installation = Installation.Installation.GetInstance();
            return installation.AllModules.Count == 0 && installation.AllLocations.Count <= 1 && installation.AllFunctions.Count <= 1;
        }
    }
}
