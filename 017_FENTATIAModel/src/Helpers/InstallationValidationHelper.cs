namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// The limits the installation's checks hold against. The row converters of the wireless
    /// routing tree paint a row red past the deepest routing level. There is one, reached with
    /// GetInstance.
    /// </summary>
    public class InstallationValidationHelper
    {
        private static readonly InstallationValidationHelper _instance = new InstallationValidationHelper();

        private InstallationValidationHelper()
        {
        }

        public static InstallationValidationHelper GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// The deepest routing level a wireless module may sit at (the converters' own example: 3).
        /// </summary>
        public int MAXDEPTFORWIRELESSROUTING => 3;
    }
}
