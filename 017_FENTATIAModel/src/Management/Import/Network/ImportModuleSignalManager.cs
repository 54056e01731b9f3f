/*
 * Runs a two-step module import through the manager's token interface. An import-file request
 * resets all state, reads the sheet rows and groups them into modules, each owning the signal rows
 * that follow it. It checks every field and records whether the whole import is clean. A later
 * confirm request applies the stored modules only when that flag is set. State lives in the
 * singleton's fields and in the shared location helper, so the two requests must come in that
 * order with no reset between them. Progress events go out while rows are read and while the
 * confirm builds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExcelLibrary;
using FENTATIA.Extensions;
using FENTATIA.Model.Excel;
using FENTATIA.Model.Management.Import.Network.Events;
using FENTATIA.Model.Management.Import.Network.Helper;
using FENTATIA.Model.Management.Import.Network.Object;
using FENTATIA.Model.Management.Import.Network.Providers;
using FENTATIA.Model.Management.Import.Network.Tokens.Request;
using FENTATIA.Model.Management.Import.Network.Tokens.Response;
using ImportErrors = FENTATIA.Localization.Keys.Windows.ImportModuleSignalWindow.Errors;

namespace FENTATIA.Model.Management.Import.Network
{
    /// <summary>
    /// Imports modules, their signal names and their locations from a spreadsheet (the module
    /// template's layout: from row 2, columns 2 to 10; a row with a part number starts a module:
    /// part number, the three SIN bytes low, med, high, name, location path "Plant/Rack"; every
    /// row carries a signal: In, Out or Dia, its ordinal and its name). The file is read and
    /// checked first; the confirm then creates the locations and the modules (or renames the ones
    /// already on the sub-master's network) and names their signals. Errors go to the log with
    /// the tag ImportModuleSignal.
    /// </summary>
    public class ImportModuleSignalManager : Manager
    {
        /// <summary>
        /// Every log entry of this manager carries both tags.
        /// </summary>
        private static readonly string[] LogTags = { "Model", "ImportModuleSignal" };
        /// <summary>
        /// The first sheet row read; earlier rows are skipped. Row numbers keep the sheet's
        /// numbering, so an error naming row 5 points at sheet row 5.
        /// </summary>
        private const int FirstRow = 2;

        /// <summary>
        /// Filled by ImportFile and kept until the next reset; its count goes back in the import
        /// response, and Confirm hands it to the module builder.
        /// </summary>
        private readonly List<RowModule> _rowModules = new List<RowModule>();
        /// <summary>
        /// True only when at least one module was read and neither a module nor any of its signals
        /// has an error; Confirm applies nothing otherwise.
        /// </summary>
        private bool _isValidImport;

        private ImportModuleSignalManager()
        {
        }

        /// <summary>
        /// Single shared instance with a private constructor, so all imports share one set of rows
        /// and one validity flag.
        /// </summary>
        public static ImportModuleSignalManager Instance { get; } = new ImportModuleSignalManager();

        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case ImportFileRequest importFile:
                    ImportFile(importFile.FileToImport);
                    // The counts are taken after ImportFile returns, so they describe this file;
                    // when the file cannot be read the module count is zero and the import is
                    // invalid.
                    return new ImportFileResponse(importFile, _isValidImport, _rowModules.Count, LocationHelper.Instance.GetCountRowLocations());
                case ConfirmRequest confirm:
                    return new ConfirmResponse(confirm, Confirm(confirm));
                case GetTemplateExcelRequest template:
                    // Writes the template to the path asked for and echoes that path back.
                    ExcelManager.Instance.SaveTemplateFile(template.Path);
                    return new GetTemplateExcelResponse(template, template.Path);
                default:
                    // Requests of other types get no response.
                    return null;
            }
        }

        /// <summary>
        /// Also resets the shared location helper, whose locations were collected while modules
        /// were read.
        /// </summary>
        protected override void OnReset()
        {
            _rowModules.Clear();
            _isValidImport = false;
            LocationHelper.Instance.Reset();
        }

        private void ImportFile(FileInfo file)
        {
            // Starts from an empty state so rows, errors and locations of a previous file never
            // mix with this one; a failed read therefore also leaves the import invalid.
            OnReset();
            var rows = ReadRows(file);
            if (rows == null)
            {
                return;
            }

            var count = 0;
            RowModule current = null;
            foreach (var row in rows)
            {
                // Published before each row with the number of rows done so far, e.g. 0 of 40 for
                // the first row; the call after the loop reports 40 of 40.
                PublishProgress(count++, rows.Count);
                // A part number in the first value (sheet column 2) opens a new module; later rows
                // without one add signals to that same module.
                if (!string.IsNullOrEmpty(row.Value[0]))
                {
                    current = GetRowModule(row.Value, row.Key);
                    _rowModules.Add(current);
                }

                // Signal rows before the first module row have no module and are dropped.
                if (current != null && !string.IsNullOrEmpty(row.Value[8]))
                {
                    // The owner is passed so the signal's ordinal can be checked against the part
                    // number's signal counts and against signals already added.
                    current.RowSignaList.Add(GetRowSignal(row.Value, row.Key, current));
                }
            }

            // Modules are grouped by their padded SIN text; the first of each group passes and
            // every later one gets an error, e.g. three rows with 001.002.003 give two errors.
            foreach (var duplicate in _rowModules.GroupBy(m => m.Sin).Where(g => g.Count() > 1).SelectMany(g => g.Skip(1)))
            {
                AddError(duplicate.Errors, ImportErrors.DuplicateSin, duplicate.ExcelRow, duplicate.Sin);
            }

            PublishProgress(rows.Count, rows.Count);
            // A file with no module rows is invalid even without any error.
            _isValidImport = _rowModules.Count > 0
                && _rowModules.All(m => m.Errors.Count == 0 && m.RowSignaList.All(s => s.Errors.Count == 0));
        }

        /// <summary>
        /// The rows of the first sheet by sheet row number, up to the first blank one; null (and
        /// an error in the log) when the file cannot be read.
        /// </summary>
        private static IList<KeyValuePair<int, IList<string>>> ReadRows(FileInfo file)
        {
            // A null, missing or locked file is logged with the same locked-file message and stops
            // the import before the workbook is opened.
            if (file == null || !file.Exists || IsFileLocked(file))
            {
                _logger.AddError(string.Format(ImportErrors.LockedFile, file?.FullName), LogTags);
                return null;
            }

            var rows = new List<KeyValuePair<int, IList<string>>>();
            try
            {
                var workbook = new Workbook(new WorkbookOptions { IncludeHidden = true, LoadSheets = false });
                workbook.Open(file.FullName);
                // Only the first sheet is opened and read.
                var sheet = workbook.Sheets.First();
                sheet.Open();
                // No upper bound: reading stops at the first row whose nine cells are all blank,
                // so rows after a blank row are never read.
                for (var row = FirstRow; ; row++)
                {
                    // Takes nine cells, sheet columns 2 to 10, as trimmed text with missing cells
                    // as empty; index 0 is column 2, so index 8 comes from column 10.
                    IList<string> values = Enumerable.Range(2, 9).Select(column => (sheet.Cell(row, column)?.Value ?? string.Empty).Trim()).ToList();
                    if (values.All(string.IsNullOrEmpty))
                    {
                        break;
                    }

                    rows.Add(new KeyValuePair<int, IList<string>>(row, values));
                }
            }
            catch (Exception ex)
            {
                // Any failure opening or reading the workbook is logged with its exception and
                // gives null, so ImportFile stops with nothing read.
                _logger.AddError(string.Format(ImportErrors.LockedFile, file.FullName), LogTags, ex);
                return null;
            }

            return rows;
        }

        private static RowModule GetRowModule(IList<string> row, int rowIndex)
        {
            // ExcelRow is the row number with a D prefix, e.g. D7 for sheet row 7. Hyphens in the
            // part number become underscores before it is checked against the known part numbers.
            var rowModule = new RowModule
            {
                ExcelRow = "D" + rowIndex,
                PartNumber = row[0].Replace("-", "_"),
                Name = row[4],
                LocationPath = row[5]
            };
            if (!ImportModuleSignalHelper.IsKnownPartNumber(rowModule.PartNumber))
            {
                AddError(rowModule.Errors, ImportErrors.UnknownPartnumber, rowModule.ExcelRow, rowModule.PartNumber);
            }

            // Each SIN part must parse as a byte, 0 to 255; if one fails, none of the three is
            // stored and one error shows the raw text, e.g. 1.300.4.
            if (byte.TryParse(row[1], out var low) && byte.TryParse(row[2], out var med) && byte.TryParse(row[3], out var high))
            {
                rowModule.SinLow = low;
                rowModule.SinMed = med;
                rowModule.SinHigh = high;
            }
            else
            {
                AddError(rowModule.Errors, ImportErrors.InvalidSin, rowModule.ExcelRow, $"{row[1]}.{row[2]}.{row[3]}");
            }

            // Built even from invalid parts, each left-padded to three digits, e.g. 1, 2 and 34
            // give 001.002.034. The duplicate check compares this text, so 1 and 001 count as the
            // same.
            rowModule.Sin = row[1].PadLeft(3, '0') + "." + row[2].PadLeft(3, '0') + "." + row[3].PadLeft(3, '0');

            // An empty location gives an empty path; otherwise each '/' separates a level, e.g.
            // Plant/Rack gives two levels.
            var path = string.IsNullOrEmpty(rowModule.LocationPath) ? new string[0] : rowModule.LocationPath.Split('/');
            // An empty level, as in Plant//Rack or a trailing '/', makes the whole path invalid,
            // and the module falls back to the empty path rather than a partial one.
            if (path.Any(string.IsNullOrWhiteSpace))
            {
                AddError(rowModule.Errors, ImportErrors.InvalidLocation, rowModule.ExcelRow, rowModule.LocationPath);
                path = new string[0];
            }

            // Levels are trimmed before the location helper resolves them. The helper's locations
            // are counted for the import response and built from its root on confirm.
            rowModule.Location = LocationHelper.Instance.GetRowLocation(path.Select(p => p.Trim()).ToArray());
            return rowModule;
        }

        private static RowSignal GetRowSignal(IList<string> row, int rowIndex, RowModule owner)
        {
            var rowSignal = new RowSignal { ExcelRow = rowIndex, Name = row[8] };
            // Signal errors name the row with an S prefix, e.g. S12.
            var excelRow = "S" + rowIndex;
            int count;
            // The direction must match exactly, case included, so in or IN is rejected; the
            // direction picks which of the part number's signal counts bounds the ordinal.
            switch (row[6])
            {
                case "In":
                    rowSignal.Direction = RowSignal.KindOfSignal.In;
                    count = ImportModuleSignalHelper.GetInputSignalByPartNumber(owner.PartNumber);
                    break;
                case "Out":
                    rowSignal.Direction = RowSignal.KindOfSignal.Out;
                    count = ImportModuleSignalHelper.GetOutputSignalByPartNumber(owner.PartNumber);
                    break;
                case "Dia":
                    rowSignal.Direction = RowSignal.KindOfSignal.Dia;
                    count = ImportModuleSignalHelper.GetDiagSignalByPartNumber(owner.PartNumber);
                    break;
                default:
                    rowSignal.Direction = RowSignal.KindOfSignal.Unknown;
                    AddError(rowSignal.Errors, ImportErrors.InvalidDirection, excelRow, row[6]);
                    // With no valid direction the ordinal is not checked.
                    return rowSignal;
            }

            // Ordinals count from 1, as the modules number their signals of one direction.
            if (!int.TryParse(row[7], out var ordinal) || ordinal < 1 || ordinal > count)
            {
                AddError(rowSignal.Errors, ImportErrors.InvalidOrdinal, excelRow, row[7]);
                // Ordinal keeps its default value and the duplicate check is skipped.
                return rowSignal;
            }

            rowSignal.Ordinal = ordinal;
            // Runs before this signal joins the owner's list, so only earlier rows are compared:
            // for a second Out 3 in one module, the later row gets the error and the first does
            // not.
            if (owner.RowSignaList.Any(s => s.Direction == rowSignal.Direction && s.Ordinal == ordinal))
            {
                AddError(rowSignal.Errors, ImportErrors.MoreThanSignal, excelRow, $"{row[6]} {ordinal}");
            }

            return rowSignal;
        }

        /// <summary>
        /// Creates the locations, then the modules and their signal names; nothing is applied
        /// unless the last file read was valid.
        /// </summary>
        private bool Confirm(ConfirmRequest request)
        {
            // A failed sub-master check, or an import not validated since the last reset, returns
            // false without building anything.
            if (!_isValidImport || !ImportModuleSignalHelper.CheckSubMaster(request.SubMaster))
            {
                return false;
            }

            // Locations are built before the modules; progress counts two steps, 1 of 2 after the
            // locations and 2 of 2 after the modules.
            new BuildLocationProvider().BuildLocation(LocationHelper.Instance.GetRowLocationRoot());
            PublishProgress(1, 2);
            var isValid = new BuildModuleSignalProvider().BuildModule(_rowModules, request.SubMaster);
            PublishProgress(2, 2);
            return isValid;
        }

        private static void AddError(IList<string> errors, string format, string excelRow, string value)
        {
            // The message gets the row label and the offending value; storing it with its row
            // makes it count against validity, and it is logged as well.
            var error = string.Format(format, excelRow, value);
            errors.Add(error);
            _logger.AddError(error, LogTags);
        }

        private void PublishProgress(double actual, double max)
        {
            EvtService.Publish(new ProgressionImportEvent { ActualProgress = actual, MaxProgress = max });
        }

        /// <summary>
        /// Opens the file for reading with no sharing and closes it at once; if another process
        /// holds it open, the IOException marks it locked.
        /// </summary>
        private static bool IsFileLocked(FileInfo file)
        {
            try
            {
                using (file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }
            }
            catch (IOException)
            {
                return true;
            }

            return false;
        }
    }
}
