/*
 * Holds the names of the database tables used by the driver editor as string constants, and
 * GetTables gathers all fifteen of them into one array.
 */
namespace FENTATIA.DataAccess.DriverEditorEngine.Data;

public static class DbTablesName
{
    public const string EwDriverList            = "EWdriverlist";
    public const string EwDriverConfigs         = "EWdriverconfigs";
    public const string EwDriverOptions         = "EWdriveroptions";
    public const string EwDriverAddr            = "EWdriveraddr";
    public const string EwDriverSuperFrames     = "EWdriversuperframes";
    public const string EwDriverGroups          = "EWdrivergroups";
    public const string EwDriverDependences     = "EWdriverdependences";
    public const string EwDriverLabel           = "EWdriverlabel";
    public const string EwDriverVars            = "EWdrivervars";
    public const string EwDriverFrames          = "EWdriverframes";
    public const string EwDriverCfgValues       = "EWdrivercfgvalues";
    public const string EwDriverTrends          = "EWdrivertrends";
    /// <summary>
    /// The string reads "trendsvars" though the constant's name says TrendVars, and code using the
    /// constant gets the string as written.
    /// </summary>
    public const string EwDriverTrendVars       = "EWdrivertrendsvars";
    public const string EwdriverDigitWarns      = "EWdriverdigitwarns";
    public const string Ewdriverbitmode         = "EWdriverbitmode";

    /// <summary>
    /// Builds a new array from the collection expression on each call, in declaration order, so a
    /// caller that changes its copy does not affect later calls.
    /// </summary>
    public static string[] GetTables() { return [ EwDriverList, EwDriverConfigs, EwDriverOptions, EwDriverAddr, EwDriverSuperFrames,
        EwDriverGroups,
        EwDriverDependences,
        EwDriverLabel,
        EwDriverVars,
        EwDriverFrames,
        EwDriverCfgValues,
        EwDriverTrends,
        EwDriverTrendVars,
        EwdriverDigitWarns,
        Ewdriverbitmode
    ];}
}
