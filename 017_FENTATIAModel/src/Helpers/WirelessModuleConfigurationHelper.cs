namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Shared helper of the wireless module and generator editors; one instance for the program.
    /// </summary>
    public class WirelessModuleConfigurationHelper
    {
        private static readonly WirelessModuleConfigurationHelper _instance = new WirelessModuleConfigurationHelper();

        public static WirelessModuleConfigurationHelper GetInstance()
        {
            return _instance;
        }
    }
}
