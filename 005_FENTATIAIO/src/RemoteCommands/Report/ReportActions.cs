/*
 * Report request codes: actions, tables, filter types and file formats, each with its own small
 * numbering.
 */
namespace FENTATIA.IO.RemoteCommands.Report
{

    public enum ReportActions
    {
        None = 0x00,
        Create = 0x01,
        DeleteData = 0x02,
        ResetDatabase = 0x03,
        GetLogs = 0x04,
        ConnectionTest = 0x05,
        CountData = 0x05
    }

    /// <summary>
    /// Table values are bits, and All 0xFF sets both Events 0x1 and VarHistory 0x2 plus unassigned
    /// bits.
    /// </summary>
    public enum ReportTables
    {
        Events = 0x1,
        VarHistory = 0x2,
        All = 0xFF
    }

    public enum ReportFilterTypes
    {
        NoFilter = 0x0,
        BeforeDatetime = 0x1,
        SinceDatetime = 0x2,
        TimeInterval = 0x3,
        LastConfigReload = 0x4,
        BeforeConfigReload = 0x5,
        AfterConfigReload = 0x6,
        ConfigReloadInterval = 0x7
    }

    public enum ReportFileFormats
    {
        CSV = 0x0,
        XML = 0x1,
        XLSX = 0x2
    }
}
