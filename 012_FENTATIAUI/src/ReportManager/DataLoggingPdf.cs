/*
 * Builds a data-logging report as a PDF, listing every signal whose log setting is not Disable,
 * grouped into one table per module and then one table per function. CreateReportPdf fills a
 * rich-text document through RichEditDocumentServer, first with the first page, header and footer
 * from PdfReport and then with tables from AddModuleTable. For each signal, the log-type column
 * comes from LogTypeDescription and the delta column from GetDeltaInterval. The document is saved
 * to a temporary file next to the target, reloaded into a second server and exported to the target
 * PDF, and then the temporary file is deleted.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using static FENTATIA.Common.LogSignal;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using ModuleObjectTypes = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ReportManager;

public class DataLoggingPdf
{
    /// <summary>
    /// Resolves the current project on every access by calling Project.GetInstance();
    /// CreateReportPdf reads all modules and functions through it.
    /// </summary>
    protected static Project CurrInstallation => Project.GetInstance();
    /// <summary>
    /// Sorted module list, rebuilt by CreateReportPdf on each call before any table is written.
    /// </summary>
    private IList<IModule> ModuleList
    {
        get;
        set;
    }
    /// <summary>
    /// Functions sorted by name; their tables follow all module tables in the report.
    /// </summary>
    private IList<IFunction> FunctionList
    {
        get;
        set;
    }
    /// <summary>
    /// Returns 0 when fileToSave is null, without creating anything, and 1 once the save to the
    /// temporary file and the PDF export have both run. An exception from the project, the document
    /// server or the file system is not caught here, so it leaves the method instead of producing a
    /// return value.
    /// </summary>
    public int CreateReportPdf(FileInfo fileToSave)
    {
        int retVal = 0;
        if (fileToSave == null) return retVal;
        var allModules = CurrInstallation.GetAllModules();
        var allFunctions = CurrInstallation.GetAllFunctions();
        var allDataLoggingModulesInstance = allModules.Where(m => m.Family == ElementFamilies.DataLogging && (m.ParentMod.ObjectType == ModuleObjectTypes.DataLogging || m.ParentMod.ObjectType == ModuleObjectTypes.DataLoggingVarPer)).ToList();
        // Modules are ordered by NetFamily alone, so module tables appear grouped by network
        // family; within one family the order is the one GetAllModules returned.
        ModuleList = allModules.OrderBy(m => m.NetFamily).ToList();
        FunctionList = allFunctions.OrderBy(f => f.Name).ToList();
        WorkSpace workspace = WorkSpace.Instance;
        int failCount = 0;
        // The temporary document takes the target's path with its extension swapped. For example,
        // C:\out\log.pdf gives C:\out\log.doc, which is written in OpenXml format and removed at
        // the end.
        var tempFilePathDoc = Path.ChangeExtension(fileToSave.FullName, ".doc");
        var projectName = workspace.GetGlobalSettings().GlobalName;
        var softwareVersion = workspace.Release.FullTxt;
        PdfReport pdfR = new PdfReport();
        using (RichEditDocumentServer server = new RichEditDocumentServer())
        {
            var lstSignalName = new List<string>();
            var lstLogType = new List<string>();
            var lstSampleTime = new List<string>();
            var lstDeltaTime = new List<string>();
            var header = workspace.GetInfoSettings();
            // Project name, info-settings title, the current local time and the full release text
            // are handed in this order to the first-page setup, together with the DataLogging
            // report type.
            var replaces = new[] { projectName, header.Title, DateTime.Now.ToString(), softwareVersion };
            Document document = server.Document;
            pdfR.PdfSetupPageFirstPage(document, PdfReportType.DataLogging, replaces, null);
            pdfR.GeneratePdfHeader(document);
            pdfR.GeneratePdfFooter(document, header.Title);
            // Two empty paragraphs are appended after the header and footer setup, before the
            // first table.
            document.Paragraphs.Append();
            var count = lstSignalName.Count;
            document.Paragraphs.Append();
            // Lookup that turns a signal's LogAvgTime value into the text shown in the sample-time
            // column. A value with no entry makes the indexer fail and stops the report.
            var dclLogPeriodInfo = ObjectTypeManager.Instance.GetLogTimeList();
            
            foreach (var mod in ModuleList)
            {
                // The four lists are reused buffers: they are cleared for each module and read by
                // AddModuleTable before the next clear. They are kept as parallel columns, where
                // index k in each list describes the same signal.
                lstSignalName.Clear();
                lstLogType.Clear();
                lstSampleTime.Clear();
                lstDeltaTime.Clear();
                // Modules that are DataLogging in both NetFamily and Family are skipped entirely.
                // Every other module passes the check below, including one that is DataLogging in
                // only one of the two.
                if (mod.NetFamily == NetworkFamilies.DataLogging && mod.Family == ElementFamilies.DataLogging) continue;
                if (mod.NetFamily != NetworkFamilies.DataLogging || mod.Family != ElementFamilies.DataLogging)
                {
                    foreach (var signal in mod.SignalList)
                    {
                        // Signals left at LogSignalSettings.Disable are not logged and get no row.
                        if (signal.Value.LogSettings != LogSignalSettings.Disable)
                        {
                            // One row is added per logged signal, in the signal list's own order,
                            // by appending to all four lists together so that their lengths stay
                            // equal.
                            SignalProperty signalToAdd = signal.Value.GetSignalProperty();
                            lstSignalName.Add(signal.Value.Name.ToString());
                            lstLogType.Add(this.LogTypeDescription(signalToAdd));
                            lstSampleTime.Add(dclLogPeriodInfo[signalToAdd.LogAvgTime.Value]);
                            lstDeltaTime.Add(GetDeltaInterval(signalToAdd));
                        }
                    }

                    // Signals inside groups are appended after the module's direct signals, group
                    // by group, so they share the module's single table.
                    if (mod.GroupList.Count > 0)
                    {
                        foreach (var group in mod.GroupList)
                        {
                            if (group.Value.SignalList.Count > 0)
                            {
                                foreach (var signal in group.Value.SignalList)
                                {
                                    if (signal.Value.LogSettings != LogSignalSettings.Disable)
                                    {
                                        SignalProperty signalToAdd = signal.Value.GetSignalProperty();
                                        lstSignalName.Add(signal.Value.Name.ToString());
                                        lstLogType.Add(this.LogTypeDescription(signalToAdd));
                                        lstSampleTime.Add(dclLogPeriodInfo[signalToAdd.LogAvgTime.Value]);
                                        lstDeltaTime.Add(GetDeltaInterval(signalToAdd));
                                    }
                                }
                            }
                        }
                    }
                }

                // A module with no logged signal, directly or in its groups, gets no table and no
                // heading.
                if (lstSignalName.Count > 0)
                {
                    // The heading joins name and path, so a module named Pump at path Line1/Pump
                    // reads "Pump (-> Line1/Pump)".
                    var moduleName = mod.Name + " (-> " + mod.Path + ")";
                    AddModuleTable(document, moduleName, lstSignalName, lstLogType, lstSampleTime, lstDeltaTime);
                }
            }

            if (FunctionList.Count > 0)
            {
                // Functions are collected exactly like modules, with direct signals first and then
                // group signals, into the same reused lists.
                foreach (var function in FunctionList)
                {
                    lstSignalName.Clear();
                    lstLogType.Clear();
                    lstSampleTime.Clear();
                    lstDeltaTime.Clear();
                    foreach (var signal in function.SignalList)
                    {
                        if (signal.Value.LogSettings != LogSignalSettings.Disable)
                        {
                            SignalProperty signalToAdd = signal.Value.GetSignalProperty();
                            lstSignalName.Add(signal.Value.Name.ToString());
                            lstLogType.Add(this.LogTypeDescription(signalToAdd));
                            lstSampleTime.Add(dclLogPeriodInfo[signalToAdd.LogAvgTime.Value]);
                            lstDeltaTime.Add(GetDeltaInterval(signalToAdd));
                        }
                    }

                    if (function.GroupList.Count > 0)
                    {
                        foreach (var group in function.GroupList)
                        {
                            if (group.Value.SignalList.Count > 0)
                            {
                                foreach (var signal in group.Value.SignalList)
                                {
                                    if (signal.Value.LogSettings != LogSignalSettings.Disable)
                                    {
                                        SignalProperty signalToAdd = signal.Value.GetSignalProperty();
                                        lstSignalName.Add(signal.Value.Name.ToString());
                                        lstLogType.Add(this.LogTypeDescription(signalToAdd));
                                        lstSampleTime.Add(dclLogPeriodInfo[signalToAdd.LogAvgTime.Value]);
                                        lstDeltaTime.Add(GetDeltaInterval(signalToAdd));
                                    }
                                }
                            }
                        }
                    }
                    if (lstSignalName.Count > 0)
                    {
                        // The "[Fx] " prefix separates function headings from module headings in
                        // the same document.
                        var moduleName = "[Fx] " + function.Name + " (-> " + function.Path + ")";
                        AddModuleTable(document, moduleName, lstSignalName, lstLogType, lstSampleTime, lstDeltaTime);
                    }
                }

            }

            // The document is saved before the using block disposes the server; the export below
            // works only from this saved file.
            server.SaveDocument(tempFilePathDoc, DocumentFormat.OpenXml);
            failCount++;
        }

        // A second server loads the saved file and performs the PDF export on its own.
        RichEditDocumentServer exportServer = new RichEditDocumentServer();
        exportServer.LoadDocument(tempFilePathDoc, DocumentFormat.OpenXml);

        // The PDF author is set to FENTATIA, the output stream is left uncompressed and images are
        // exported at the highest JPEG quality.
        PdfExportOptions pdfExportOptions = new PdfExportOptions
        {
            DocumentOptions =
            {
                Author = "FENTATIA"
            },
            Compressed = false,
            ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest,
        };

        // FileMode.Create overwrites an existing PDF at the target path.
        using (FileStream pdfFileStream = new FileStream(fileToSave.FullName, FileMode.Create))
        {
            exportServer.ExportToPdf(pdfFileStream, pdfExportOptions);
            failCount++;
        }

        if (failCount > 0)
        {
            retVal = 1; // success
        }
        else
        {
            retVal = -1; //fail
        }

        // The temporary document is deleted only on this path, after the export has finished.
        if (File.Exists(tempFilePathDoc))
        {
            File.Delete(tempFilePathDoc);
        }

        return retVal;
    }

    /// <summary>
    /// Appends one section: a one-cell heading table with the section name, followed by a data
    /// table with a header row and one row per signal. Rows are read by index from the four lists,
    /// so lstLogType, lstSampleTime and lstDeltaInterval must each hold at least as many entries as
    /// lstSignal.
    /// </summary>
    private void AddModuleTable(Document doc, string sectionName, List<string> lstSignal, List<string> lstLogType, List<string> lstSampleTime, List<string> lstDeltaInterval)
    {
        Paragraph par = doc.Paragraphs.Append();
        // The heading is a 1×1 table at the end of a freshly appended paragraph. Its text is 12 pt
        // bold black, and its cell has a fixed preferred width of 123 and a light grey background.
        Table tbl = doc.Tables.Create(par.Range.End, 1, 1, AutoFitBehaviorType.AutoFitToWindow);
        var cpOld = doc.BeginUpdateCharacters(tbl.Range);
        cpOld.ForeColor = System.Drawing.Color.Black;
        cpOld.FontSize = 12;
        cpOld.Bold = true;
        doc.EndUpdateCharacters(cpOld);
        int count = 0;
        doc.InsertText(tbl[0, count].Range.Start, sectionName);
        tbl[0, count].PreferredWidthType = WidthType.Fixed;
        tbl[0, count].PreferredWidth = 123f;
        tbl[0, count].BackgroundColor = Color.FromArgb(230, 230, 230);
        tbl[0, count].VerticalAlignment = TableCellVerticalAlignment.Center;
        var pp = doc.BeginUpdateParagraphs(tbl[0, count].ContentRange);
        pp.Alignment = ParagraphAlignment.Left;
        doc.EndUpdateParagraphs(pp);
        // Three spaces are appended after the heading table at the document end.
        doc.AppendText("   ");
        int countSignal = lstSignal.Count;
        if (countSignal > 0)
        {
            // One extra row holds the column titles. Three signals give a table of 4 rows by 4
            // columns, where row 0 holds the titles and rows 1 to 3 hold the signals.
            countSignal += 1;
            Table dataTable = doc.Tables.Create(par.Range.End, countSignal, 4, AutoFitBehaviorType.AutoFitToWindow);
            // A fixed layout keeps the column widths from following the cell contents.
            dataTable.TableLayout = TableLayoutType.Fixed;
            cpOld = doc.BeginUpdateCharacters(dataTable.Range);
            cpOld.ForeColor = System.Drawing.Color.Black;
            cpOld.FontSize = 8;
            cpOld.Bold = true;
            doc.EndUpdateCharacters(cpOld);
            int i = 0;
            // The column titles are localized through the report keys for signal, log type, sample
            // time and delta interval.
            doc.InsertText(dataTable[i, 0].Range.Start,Keys.PdfReport.DataLogging.Signal.Localize());
            doc.InsertText(dataTable[i, 1].Range.Start, Keys.PdfReport.DataLogging.LogType.Localize());
            doc.InsertText(dataTable[i, 2].Range.Start, Keys.PdfReport.DataLogging.SampleTime.Localize());
            doc.InsertText(dataTable[i, 3].Range.Start, Keys.PdfReport.DataLogging.DeltaInterval.Localize());
            pp = doc.BeginUpdateParagraphs(dataTable[i, 0].ContentRange);
            pp.Style.Bold = true;
            pp.Alignment = ParagraphAlignment.Center;
            doc.EndUpdateParagraphs(pp);
            pp = doc.BeginUpdateParagraphs(dataTable[i, 1].ContentRange);
            pp.Style.Bold = true;
            pp.Alignment = ParagraphAlignment.Center;
            doc.EndUpdateParagraphs(pp);
            pp = doc.BeginUpdateParagraphs(dataTable[i, 2].ContentRange);
            pp.Style.Bold = true;
            pp.Alignment = ParagraphAlignment.Center;
            doc.EndUpdateParagraphs(pp);
            pp = doc.BeginUpdateParagraphs(dataTable[i, 3].ContentRange);
            pp.Style.Bold = true;
            pp.Alignment = ParagraphAlignment.Center;
            doc.EndUpdateParagraphs(pp);
            // The loop uses lstSignal only as a counter. The row index i runs from 1 to the signal
            // count, and entry i - 1 of each list fills row i, so signal k lands in row k + 1.
            foreach (var signal in lstSignal)
            {
                // The whole table's characters are reset to 8 pt, black and not bold before each
                // row's text is inserted.
                cpOld = doc.BeginUpdateCharacters(dataTable.Range);
                cpOld.ForeColor = System.Drawing.Color.Black;
                cpOld.FontSize = 8;
                cpOld.Bold = false;
                doc.EndUpdateCharacters(cpOld);
                i += 1;
                doc.InsertText(dataTable[i, 0].Range.Start, lstSignal[i - 1].ToString());
                doc.InsertText(dataTable[i, 1].Range.Start, lstLogType[i - 1].ToString());
                doc.InsertText(dataTable[i, 2].Range.Start, lstSampleTime[i - 1].ToString());
                doc.InsertText(dataTable[i, 3].Range.Start, lstDeltaInterval[i - 1].ToString());
            }
        }
    }

    /// <summary>
    /// Writes sValue into cell (iRow, iCol) and formats that cell. It sets black 8 pt text with the
    /// given boldness, the given background, a fixed preferred width of cellWidth, vertical
    /// centring and left paragraph alignment.
    /// </summary>
    private void SetCellStyle(Table tblT, Document doc, int iRow, int iCol, float cellWidth, string sValue, bool isBold, Color bgColor)
    {
        CharacterProperties cpOld = doc.BeginUpdateCharacters(tblT[0, 1].Range);
        doc.InsertText(tblT[iRow, iCol].Range.Start, sValue);
        cpOld = doc.BeginUpdateCharacters(tblT[iRow, iCol].Range);
        cpOld.ForeColor = System.Drawing.Color.Black;
        cpOld.FontSize = 8;
        cpOld.Bold = isBold;
        tblT[iRow, iCol].BackgroundColor = bgColor;
        tblT[iRow, iCol].PreferredWidthType = WidthType.Fixed;
        tblT[iRow, iCol].PreferredWidth = cellWidth;
        tblT[iRow, iCol].VerticalAlignment = TableCellVerticalAlignment.Center;
        var pp = doc.BeginUpdateParagraphs(tblT[iRow, iCol].ContentRange);
        pp.Alignment = ParagraphAlignment.Left;
        doc.EndUpdateParagraphs(pp);
    }
    /// <summary>
    /// Builds the log-type text from the signal's type flags and log-setting flags, joining the
    /// parts with ", ". The type groups are tested in a fixed order, so only the first matching
    /// group decides which settings are reported. A type matching none of the groups, or a setting
    /// with none of the tested flags, gives an empty string.
    /// </summary>
    public string LogTypeDescription(SignalProperty signalToCheck)
    {
        //type logSetting
        string outString = string.Empty;
        var type = signalToCheck.TypeFlag.Value;
        var setting = signalToCheck.LogSetting.Value;
        // For read, write or calibration signals, up to four parts appear in the fixed order AVG,
        // MIN, MAX, Event. For example, with EnableLogAvg, EnableLogMax and EnableEvent set, the
        // result is "AVG, MAX, Event".
        if (type.HasFlag(SignalProperty.SignalTypeEnum.Read) || type.HasFlag(SignalProperty.SignalTypeEnum.Write) || type.HasFlag(SignalProperty.SignalTypeEnum.Cal))
        {
            if (setting.HasFlag(LogSignalSettings.EnableLogAvg))
            {
                // A separator is added only when text already exists, so the first part never
                // starts with a comma.
                outString += string.IsNullOrEmpty(outString) ? "" : ", ";
                outString += "AVG";
            }
            if (setting.HasFlag(LogSignalSettings.EnableLogMin))
            {
                outString += string.IsNullOrEmpty(outString) ? "" : ", ";
                outString += "MIN";
            }
            if (setting.HasFlag(LogSignalSettings.EnableLogMax))
            {
                outString += string.IsNullOrEmpty(outString) ? "" : ", ";
                outString += "MAX";
            }
            if (setting.HasFlag(LogSignalSettings.EnableEvent))
            {
                outString += string.IsNullOrEmpty(outString) ? "" : ", ";
                outString += "Event";
            }
        }
        else if (type.HasFlag(SignalProperty.SignalTypeEnum.Equation))
        {
            if (setting.HasFlag(LogSignalSettings.EnableLogAvg))
            {
                outString += string.IsNullOrEmpty(outString) ? "" : ", ";
                outString += "MAX, DELTA";
            }
            if (setting.HasFlag(LogSignalSettings.EnableEvent))
            {
                outString += string.IsNullOrEmpty(outString) ? "" : ", ";
                outString += "Event";
            }
        }
        else if (type.HasFlag(SignalProperty.SignalTypeEnum.IOCalc) || type.HasFlag(SignalProperty.SignalTypeEnum.GM) || type.HasFlag(SignalProperty.SignalTypeEnum.PantographMixed) || type.HasFlag(SignalProperty.SignalTypeEnum.Dclcom) || type.HasFlag(SignalProperty.SignalTypeEnum.NetFunction))
        {
            if (setting.HasFlag(LogSignalSettings.EnableEvent))
            {
                outString += string.IsNullOrEmpty(outString) ? "" : ", ";
                outString += "Event";
            }
        }
        return outString;
    }
    /// <summary>
    /// Returns the event delta as text only for a read, write or calibration signal that has
    /// EnableEvent set. Every other signal gets an empty string, which leaves its delta-interval
    /// cell blank.
    /// </summary>
    public string GetDeltaInterval(SignalProperty signalToCheck)
    {
        //type logSetting
        string outString = string.Empty;
        var type = signalToCheck.TypeFlag.Value;
        var setting = signalToCheck.LogSetting.Value;
        if (type.HasFlag(SignalProperty.SignalTypeEnum.Read) || type.HasFlag(SignalProperty.SignalTypeEnum.Write) || type.HasFlag(SignalProperty.SignalTypeEnum.Cal))
        {
            if (setting.HasFlag(LogSignalSettings.EnableEvent))
            {
                outString = signalToCheck.LogEventDelta.Value.ToString();
            }
        }
        return outString;
    }
}
