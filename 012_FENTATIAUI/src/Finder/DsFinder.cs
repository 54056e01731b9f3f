/*
 * Builds a typed DataSet of two tables by hand: each table declares its columns and their defaults
 * through the shared AddColumns helper, and each row class reads and writes those columns by name
 * with a cast. Rows are created through NewTLocationRow or NewTCandidateRow, which return the
 * typed row because the tables override NewRowFromBuilder. A row only becomes part of a table when
 * it is passed to the matching Add method. Column names appear twice, in the table constructor and
 * in the row properties, so a rename must change both.
 */
using System;
using System.Data;

namespace FENTATIA.UI.Finder
{
    /// <summary>
    /// The finders' data: the candidate signals a finder offers (TCandidate) and the locations they
    /// sit in (TLocation). ElementFinder fills it; the finder windows bind their grids and trees to
    /// its tables. Flags start false, numbers 0; only SubnetId may stay empty.
    /// </summary>
    public class DsFinder : DataSet
    {
        public DsFinder()
        {
            // The tables are created and added to Tables here, so the two properties and the
            // DataSet's own table list always refer to the same instances.
            DataSetName = "DsFinder";
            TLocation = new TLocationDataTable();
            TCandidate = new TCandidateDataTable();
            Tables.Add(TLocation);
            Tables.Add(TCandidate);
        }

        public TLocationDataTable TLocation { get; }

        public TCandidateDataTable TCandidate { get; }

        /// <summary>
        /// Each name gives one column of the given type and default; a name already in the table
        /// makes Columns.Add throw.
        /// </summary>
        private static void AddColumns(DataTable table, Type type, object defaultValue, params string[] names)
        {
            foreach (var name in names)
            {
                var column = table.Columns.Add(name, type);
                // A null default becomes DBNull, so new rows start with those columns empty rather
                // than holding a typed value.
                column.DefaultValue = defaultValue ?? DBNull.Value;
            }
        }

        public class TLocationDataTable : TypedTableBase<TLocationRow>
        {
            public TLocationDataTable()
            {
                TableName = "TLocation";
                // Location ids start at 0 in every new row.
                AddColumns(this, typeof(int), 0, "Uid", "LocationParentUid");
                AddColumns(this, typeof(string), null, "LocationName", "LocationTooltip", "LocationImagePath", "LocationFamily");
            }

            public int Count => Rows.Count;

            public TLocationRow this[int index] => (TLocationRow)Rows[index];

            /// <summary>
            /// NewRow fills in the column defaults but does not attach the row; the row joins the
            /// table only through AddTLocationRow.
            /// </summary>
            public TLocationRow NewTLocationRow() => (TLocationRow)NewRow();

            public void AddTLocationRow(TLocationRow row) => Rows.Add(row);

            /// <summary>
            /// DataTable's Clone and Copy go through CreateInstance, so they also produce a typed
            /// TLocationDataTable.
            /// </summary>
            protected override DataTable CreateInstance() => new TLocationDataTable();

            protected override Type GetRowType() => typeof(TLocationRow);

            /// <summary>
            /// NewRow builds its row here, which is why the casts in the indexer and in
            /// NewTLocationRow hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TLocationRow(builder);
        }

        public class TLocationRow : DataRow
        {
            internal TLocationRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// The int getters unbox directly, so a cell set to DBNull throws InvalidCastException
            /// on read.
            /// </summary>
            public int Uid { get => (int)this["Uid"]; set => this["Uid"] = value; }
            public int LocationParentUid { get => (int)this["LocationParentUid"]; set => this["LocationParentUid"] = value; }
            /// <summary>
            /// The string getters use as, so an empty (DBNull) cell reads back as null rather than
            /// throwing.
            /// </summary>
            public string LocationName { get => this["LocationName"] as string; set => this["LocationName"] = value; }
            public string LocationTooltip { get => this["LocationTooltip"] as string; set => this["LocationTooltip"] = value; }
            public string LocationImagePath { get => this["LocationImagePath"] as string; set => this["LocationImagePath"] = value; }
            public string LocationFamily { get => this["LocationFamily"] as string; set => this["LocationFamily"] = value; }
        }

        public class TCandidateDataTable : TypedTableBase<TCandidateRow>
        {
            public TCandidateDataTable()
            {
                TableName = "TCandidate";
                // The id columns and SignalUsedTimes start at 0, so an unset owner or location
                // reads as 0, not as missing.
                AddColumns(this, typeof(int), 0, "Uid", "SignalOwnerId", "LocationUId", "SignalUsedTimes");
                // SubnetId alone gets a null default, so it stays DBNull until set, and reading
                // SubnetId before then throws; call IsSubnetIdNull first.
                AddColumns(this, typeof(int), null, "SubnetId");
                AddColumns(this, typeof(double), 0d, "RelevanceWeightA", "RelevanceWeightB");
                // Flags start false, so a new candidate row is unselected and counted as not
                // enabled until a flag is set.
                AddColumns(this, typeof(bool), false, "IsSelected", "IsEnabled", "IsEnabledCheck", "IsEnabledByNetoworkLoad",
                    "IsSignalUsed", "IsFunctionStateSignal", "IsModuleSignal", "IsModuleDupline", "IsDiagnosticSignal",
                    "IsSelectAllButtonEnabled");
                // The string columns have no default, so every text field, including colours and
                // image paths, reads as null until written.
                AddColumns(this, typeof(string), null, "SignalName", "SignalOwnerName", "LocationName", "Subnet", "FullSinAddress",
                    "SignalDetails", "SignalDirection", "SignalForeColor", "WorkMode", "WorkModeImagePath", "WarningImagePath",
                    "IGlassInterface", "SimpleDuplineGroupSignal", "SinAddProvider", "SignalLogic");
            }

            public int Count => Rows.Count;

            public TCandidateRow this[int index] => (TCandidateRow)Rows[index];

            public TCandidateRow NewTCandidateRow() => (TCandidateRow)NewRow();

            public void AddTCandidateRow(TCandidateRow row) => Rows.Add(row);

            /// <summary>
            /// Clone and Copy produce a TCandidateDataTable for the same reason as in
            /// TLocationDataTable.
            /// </summary>
            protected override DataTable CreateInstance() => new TCandidateDataTable();

            protected override Type GetRowType() => typeof(TCandidateRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TCandidateRow(builder);
        }

        public class TCandidateRow : DataRow
        {
            internal TCandidateRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Uid { get => (int)this["Uid"]; set => this["Uid"] = value; }
            public int SignalOwnerId { get => (int)this["SignalOwnerId"]; set => this["SignalOwnerId"] = value; }
            public int LocationUId { get => (int)this["LocationUId"]; set => this["LocationUId"] = value; }
            public int SignalUsedTimes { get => (int)this["SignalUsedTimes"]; set => this["SignalUsedTimes"] = value; }
            public int SubnetId { get => (int)this["SubnetId"]; set => this["SubnetId"] = value; }
            /// <summary>
            /// This is the only IsNull helper; the string columns need none because their getters
            /// already yield null.
            /// </summary>
            public bool IsSubnetIdNull() => IsNull("SubnetId");
            /// <summary>
            /// The double columns also unbox directly, and their 0 default keeps reads working
            /// unless a cell is set to DBNull.
            /// </summary>
            public double RelevanceWeightA { get => (double)this["RelevanceWeightA"]; set => this["RelevanceWeightA"] = value; }
            public double RelevanceWeightB { get => (double)this["RelevanceWeightB"]; set => this["RelevanceWeightB"] = value; }
            /// <summary>
            /// The bool getters unbox the same way and rely on the false default.
            /// </summary>
            public bool IsSelected { get => (bool)this["IsSelected"]; set => this["IsSelected"] = value; }
            public bool IsEnabled { get => (bool)this["IsEnabled"]; set => this["IsEnabled"] = value; }
            public bool IsEnabledCheck { get => (bool)this["IsEnabledCheck"]; set => this["IsEnabledCheck"] = value; }
            public bool IsEnabledByNetoworkLoad { get => (bool)this["IsEnabledByNetoworkLoad"]; set => this["IsEnabledByNetoworkLoad"] = value; }
            public bool IsSignalUsed { get => (bool)this["IsSignalUsed"]; set => this["IsSignalUsed"] = value; }
            public bool IsFunctionStateSignal { get => (bool)this["IsFunctionStateSignal"]; set => this["IsFunctionStateSignal"] = value; }
            public bool IsModuleSignal { get => (bool)this["IsModuleSignal"]; set => this["IsModuleSignal"] = value; }
            public bool IsModuleDupline { get => (bool)this["IsModuleDupline"]; set => this["IsModuleDupline"] = value; }
            public bool IsDiagnosticSignal { get => (bool)this["IsDiagnosticSignal"]; set => this["IsDiagnosticSignal"] = value; }
            public bool IsSelectAllButtonEnabled { get => (bool)this["IsSelectAllButtonEnabled"]; set => this["IsSelectAllButtonEnabled"] = value; }
            public string SignalName { get => this["SignalName"] as string; set => this["SignalName"] = value; }
            public string SignalOwnerName { get => this["SignalOwnerName"] as string; set => this["SignalOwnerName"] = value; }
            public string LocationName { get => this["LocationName"] as string; set => this["LocationName"] = value; }
            public string Subnet { get => this["Subnet"] as string; set => this["Subnet"] = value; }
            public string FullSinAddress { get => this["FullSinAddress"] as string; set => this["FullSinAddress"] = value; }
            public string SignalDetails { get => this["SignalDetails"] as string; set => this["SignalDetails"] = value; }
            public string SignalDirection { get => this["SignalDirection"] as string; set => this["SignalDirection"] = value; }
            public string SignalForeColor { get => this["SignalForeColor"] as string; set => this["SignalForeColor"] = value; }
            public string WorkMode { get => this["WorkMode"] as string; set => this["WorkMode"] = value; }
            public string WorkModeImagePath { get => this["WorkModeImagePath"] as string; set => this["WorkModeImagePath"] = value; }
            public string WarningImagePath { get => this["WarningImagePath"] as string; set => this["WarningImagePath"] = value; }
            public string IGlassInterface { get => this["IGlassInterface"] as string; set => this["IGlassInterface"] = value; }
            /// <summary>
            /// A column name the table does not have makes the indexer throw ArgumentException.
            /// </summary>
            public string SimpleDuplineGroupSignal { get => this["SimpleDuplineGroupSignal"] as string; set => this["SimpleDuplineGroupSignal"] = value; }
        }
    }
}
