namespace FENTATIA.DataAccess
{
    /// <summary>
    /// Codes of the configuration data the signals carry.
    /// </summary>
    public static class CfgDataAccess
    {
        /// <summary>
        /// Signal classes (SigClass): 4 is the function signals' class, as the function
        /// catalogues write it and SignalProperty.SignalClassEnum.Function has it.
        /// </summary>
        public enum TypeSignalEnum
        {
            Function = 4,
        }
    }
}
