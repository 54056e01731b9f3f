namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// Part numbers of predefined functions, as enum names (see PartNumbersString for the strings).
    /// </summary>
    public enum FnTypes
    {
        FN__TempSysHeat002,
    }
}
