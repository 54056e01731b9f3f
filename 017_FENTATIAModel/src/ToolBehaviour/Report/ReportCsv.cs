/*
 * Writes CSV reports of the object type catalogue's tables. Each report class turns its items or
 * dictionary entries into rows through ReportCsv.Row and hands them to ReportCsv.Write, which
 * makes the report folder under the system temp path and writes the header, then the rows. Cells
 * are joined by ';', so a ';' inside a cell becomes ',' and a null cell is left empty. The three
 * dictionary reports split one dictionary by its flags: functions, then modules and submasters,
 * then every other entry as signals, with one row per work mode.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FENTATIA.EngUnit;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.Tags;
using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Model.ToolBehaviour.Report
{
    /// <summary>
    /// The CSV reports ObjectTypeManager.Init writes of what it loaded: one file per table, a
    /// header line, then one ';'-separated line per entry. They go to the folder Folder names (no
    /// file gives a place for them: the tool's temporary folder is chosen).
    /// </summary>
    public static class ReportCsv
    {
        /// <summary>
        /// Recomputed on each read: the temp path plus two fixed subfolders.
        /// </summary>
        public static string Folder => Path.Combine(Path.GetTempPath(), "IxritorUWP", "Report");

        public static void Write(string fileName, string header, IEnumerable<string> lines)
        {
            // Does nothing when the folder already exists, so every report can call it first.
            Directory.CreateDirectory(Folder);
            // The header is put in front with Concat, so an empty lines sequence still gives a
            // file with only the header; a file of the same name from an earlier run is replaced.
            File.WriteAllLines(Path.Combine(Folder, fileName), new[] { header }.Concat(lines));
        }

        /// <summary>
        /// Example: Row(3, null, "a;b") gives "3;;a,b"; turning ';' into ',' keeps the cell count
        /// equal to the header's.
        /// </summary>
        internal static string Row(params object[] cells) => string.Join(";", cells.Select(c => (c?.ToString() ?? string.Empty).Replace(";", ",")));

        /// <summary>
        /// Each ObjectSignalInfo in ObjecModes gives one row, and its position in the list is
        /// written as the work mode, so the first mode is 0; a null list gives no rows.
        /// </summary>
        internal static IEnumerable<string> Signals(ObjEnum obj, ObjectTypeInfo info) =>
            (info.ObjecModes ?? new List<ObjectSignalInfo>()).Select((m, wm) => Row(obj, info.ProviderObj, wm, m.sigProp.SignalVarName, m.sigProp.SignalVarType,
                m.sigProp.SignalVarIndex, m.sigProp.SigClass, (long)m.sigProp.TypeFlag, m.sigProp.Modality, m.DefaultName));
    }

    public static class ReportLabelUnitCsv
    {
        public static void CreateReportLabelUnitCsv(IList<EngUnitItem> items)
        {
            ReportCsv.Write("LabelUnit.csv", "Index;Group;Key", items.Select(i => ReportCsv.Row(i.Index, i.Group, i.Key)));
        }
    }

    public static class ReportVarNameCsv
    {
        public static void CreateReportVarNameCsv(IList<VarNameItem> items)
        {
            ReportCsv.Write("VarName.csv", "Key;Group;Name", items.Select(i => ReportCsv.Row(i.Key, i.Group, i.Name)));
        }
    }

    public static class ReportVarTypeCsv
    {
        public static void CreateReportVarTypeCsv(IList<VarTypeItem> items)
        {
            ReportCsv.Write("VarType.csv", "Key;Group;Name", items.Select(i => ReportCsv.Row(i.Key, i.Group, i.Name)));
        }
    }

    public static class ReportLocationCsv
    {
        public static void CreateReportLocationCsv(IDictionary<ObjEnum, ObjectTypeInfo> dic)
        {
            // With no Location entry, or a null Locations list, only the header is written; Index
            // is the position in the list, starting at 0.
            var locations = dic.TryGetValue(ObjEnum.Location, out var info) && info.Locations != null ? info.Locations : new List<ObjectTypeLocMode>();
            ReportCsv.Write("Location.csv", "Index;DefaultName;Description;Icon", locations.Select((l, i) => ReportCsv.Row(i, l.DefaultName, l.Description, l.IconPath)));
        }
    }

    public static class ReportFunctionCsv
    {
        public static void CreateReportFunctionCsv(IDictionary<ObjEnum, ObjectTypeInfo> dic)
        {
            ReportCsv.Write("Function.csv", "Object;PartNumber;DefaultName;Description",
                dic.Where(o => o.Value.IsFunction).Select(o => ReportCsv.Row(o.Key, o.Value.PartNumber, o.Value.DefaultName, o.Value.Description)));
        }
    }

    public static class ReportModuleCsv
    {
        public static void CreateReportModuleCsv(IDictionary<ObjEnum, ObjectTypeInfo> dic)
        {
            // An entry that is both a module and a submaster appears once.
            ReportCsv.Write("Module.csv", "Object;PartNumber;Tag1;Tag2;DefaultName;Description",
                dic.Where(o => o.Value.IsModule || o.Value.IsSubmaster).Select(o => ReportCsv.Row(o.Key, o.Value.PartNumber, o.Value.Tag1, o.Value.Tag2, o.Value.DefaultName, o.Value.Description)));
        }
    }

    public static class ReportSignalCsv
    {
        public static void CreateReportSignalCsv(IDictionary<ObjEnum, ObjectTypeInfo> dic)
        {
            // Takes exactly the entries the function and module reports leave out; rows follow the
            // dictionary's enumeration order, then the work mode order within each entry.
            ReportCsv.Write("Signal.csv", "Object;Provider;WorkMode;VarName;VarType;VarIndex;SigClass;TypeFlag;Modality;DefaultName",
                dic.Where(o => !o.Value.IsModule && !o.Value.IsSubmaster && !o.Value.IsFunction).SelectMany(o => ReportCsv.Signals(o.Key, o.Value)));
        }
    }
}
