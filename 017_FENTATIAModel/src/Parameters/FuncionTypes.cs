namespace FENTATIA.Model.Parameters
{
    /// <summary>
    /// Part numbers of the predefined functions whose options are the newer option models; each
    /// name is the part number itself (see PredefinedFunctionHelper).
    /// </summary>
    public enum FuncionTypes
    {
        FN__AstronomicalClock,
        FN__BusDiagnostic,
        FN__Switch,
        FN__Program
    }
}
