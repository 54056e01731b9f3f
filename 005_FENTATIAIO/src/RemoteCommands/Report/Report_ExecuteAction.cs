using System;
using System.Collections.Generic;

namespace FENTATIA.IO.RemoteCommands.Report
{
    using RemoteCommands.BaseCommand;
    using FENTATIA.IO.DataFormatter;

    /// <summary>
    /// Class Report_ExecuteAction.
    /// </summary>
    [Serializable()]
    public class Report_ExecuteAction : BaseCommand
    {
        /// <summary>
        /// The csv separator
        /// </summary>
        public const char DEFAULT_CSV_SEPARATOR = ';';

        /// <summary>
        /// The csv string delimiter
        /// </summary>
        public const char DEFAULT_CSV_STRING_DELIMITER = '"';

        /// <summary>
        /// Initializes a new instance of the <see cref="Report_ExecuteAction"/> class.
        /// </summary>
        /// <param name="reportAction">The report action.</param>
        public Report_ExecuteAction(ReportActions reportAction) : this(reportAction, ReportTables.All, ReportFileFormats.CSV)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Report_ExecuteAction"/> class.
        /// </summary>
        public Report_ExecuteAction() : this(ReportActions.Create, ReportTables.Events, ReportFileFormats.CSV)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Report_ExecuteAction"/> class.
        /// </summary>
        /// <param name="reportAction">The report action.</param>
        /// <param name="reportTable">The report table.</param>
        public Report_ExecuteAction(ReportActions reportAction, ReportTables reportTable) : this(reportAction, reportTable, ReportFileFormats.CSV)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Report_ExecuteAction"/> class.
        /// </summary>
        /// <param name="reportAction">The report action.</param>
        /// <param name="reportTable">The report table.</param>
        /// <param name="fileFormat">File format.</param>
        /// <param name="filterType">Filter type.</param>
        /// <param name="fromEpochDate">From epoch date.</param>
        /// <param name="toEpochDate">To epoch date.</param>
        public Report_ExecuteAction(ReportActions reportAction, ReportTables reportTable, ReportFileFormats fileFormat, ReportFilterTypes filterType = ReportFilterTypes.NoFilter, uint? fromEpochDate = null, uint? toEpochDate = null) : base(ConfiguratorCommands.Report_ExecuteAction)
        {
            // All overloads end here. The parameterless one asks for Create on Events, and the
            // one-argument one uses All tables.
            this.ReportAction = reportAction;
            this.ReportTable = reportTable;
            this.FileFormat = fileFormat;
            this.CsvSeparator = DEFAULT_CSV_SEPARATOR;
            this.CsvStringDelimiter = DEFAULT_CSV_STRING_DELIMITER;
            this.ReportFilterType = filterType;
            // A date of 0 means the bound was not given; a null argument leaves it at 0.
            this.InitialDateTime = 0;
            this.FinalDateTime = 0;
            if (fromEpochDate != null)
            {
                this.InitialDateTime = fromEpochDate.Value;
            }

            if (toEpochDate != null)
            {
                this.FinalDateTime = toEpochDate.Value;
            }

            // A count of -1 is the default for both configuration reload bounds, and no
            // constructor sets other values.
            this.InitialCfgCount = -1;
            this.FinalCfgCount = -1;
        }

        /// <summary>
        /// Gets the report action.
        /// </summary>
        /// <value>The report action.</value>
        public ReportActions ReportAction { get; internal set; }

        /// <summary>
        /// Gets the report table.
        /// </summary>
        /// <value>The report table.</value>
        public ReportTables ReportTable { get; internal set; }

        /// <summary>
        /// Gets the file format.
        /// </summary>
        /// <value>The file format.</value>
        public ReportFileFormats FileFormat { get; private set; }

        /// <summary>
        /// Gets the CSV separator.
        /// </summary>
        /// <value>The CSV separator.</value>
        public char CsvSeparator { get; private set; }

        /// <summary>
        /// Gets the CSV string delimiter.
        /// </summary>
        /// <value>The CSV string delimiter.</value>
        public char CsvStringDelimiter { get; private set; }

        /// <summary>
        /// Gets the type of the report filter.
        /// </summary>
        /// <value>The type of the report filter.</value>
        public ReportFilterTypes ReportFilterType { get; private set; }

        /// <summary>
        /// Gets the start date time incremental.
        /// </summary>
        /// <value>The start date time incremental.</value>
        public uint InitialDateTime { get; private set; }

        /// <summary>
        /// Gets the end date time incremental.
        /// </summary>
        /// <value>The end date time incremental.</value>
        public uint FinalDateTime { get; private set; }

        /// <summary>
        /// Gets the start configuration reload count incremental.
        /// </summary>
        /// <value>The start configuration reload count incremental.</value>
        public int InitialCfgCount { get; private set; }

        /// <summary>
        /// Gets the end configuration reload count incremental.
        /// </summary>
        /// <value>The end configuration reload count incremental.</value>
        public int FinalCfgCount { get; private set; }

        /// <summary>
        /// Gets the name of the layout.
        /// </summary>
        /// <value>The name of the layout.</value>
        public string LayoutName { get; private set; }

        /// <summary>
        /// Only derived classes know about the special needed fields to serialize.
        /// </summary>
        /// <param name="formatter">The memory object where the command will be serialized.</param>
        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // Every option is sent as a string-to-string table, so numbers are written as decimal
            // text.
            var extraParameters = new Dictionary<string, string>();

            // About this command:
            // Command_Report +
            //   ReportAction +  --> report_action
            //   ReportTable    --> table_to_delete
            //   FileFormat -->  report_file_format
            //   CsvSeparator  --> csv_separator (";")
            //   CsvStringDelimiter  --> csv_string_delimiter ("\"")
            //   ReportFilterType --> filter_type + InitialDateTime, FinalDateTime, InitialCfgCount, FinalCfgCount
            extraParameters["report_action"] = ((int)this.ReportAction).ToString();
            // Any table value not listed falls back to "both".
            switch (this.ReportTable)
            {
                case ReportTables.Events:
                    extraParameters["table_to_delete"] = "events";
                    break;
                case ReportTables.VarHistory:
                    extraParameters["table_to_delete"] = "history";
                    break;
                case ReportTables.All:
                default:
                    extraParameters["table_to_delete"] = "both";
                    break;
            }

            extraParameters["report_file_format"] = ((int)this.FileFormat).ToString();
            extraParameters["csv_separator"] = this.CsvSeparator.ToString();
            extraParameters["csv_string_delimiter"] = this.CsvStringDelimiter.ToString();
            extraParameters["filter_type"] = ((int)this.ReportFilterType).ToString();
            extraParameters["initial_date_time"] = this.InitialDateTime.ToString();
            extraParameters["final_date_time"] = this.FinalDateTime.ToString();
            extraParameters["initial_cfg_reload"] = this.InitialCfgCount.ToString();
            extraParameters["final_cfg_reload"] = this.FinalCfgCount.ToString();
            // report_source is always "tool" for this command.
            extraParameters["report_source"] = "tool";
            // The layout key is added only for a single table; for All it is left out, and
            // LayoutName is never sent.
            if (this.ReportTable == ReportTables.Events)
            {
                extraParameters["report_layout"] = "default_events";
            }
            else if (this.ReportTable == ReportTables.VarHistory)
            {
                extraParameters["report_layout"] = "default_history";
            }

            // Every key and value here is a string, which satisfies the formatter's rule that all
            // keys and values share one type.
            formatter.WriteHastTableOf(extraParameters);
        }
    }
}
