/*
 * Entry point for importing a .uwp3 file. It checks the path, has Uwp3Reader parse the archive
 * into an intermediate source, and hands that source together with a shared report to
 * Uwp3Importer. It then saves and logs the report in every case. Exceptions from reading or
 * importing become the report's fatal error, so the caller gets a report back instead of an
 * exception.
 */
using System;
using System.IO;
using System.IO.Compression;
using NLog;
using FENTATIA.Extensions;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.ImportUwp3
{
    public static class Uwp3ImportService
    {
        public const string FileExtension = "uwp3";

        public const string FileDialogFilter = "Configurazione UWP3 (*.uwp3)|*.uwp3";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Importa un file .uwp3 (v2) nella configurazione corrente: ubicazioni,
        /// moduli, funzioni e nomi dei segnali. Viene importato solo il primo
        /// controllore contenuto nel file.
        /// </summary>
        public static Uwp3ImportReport ImportFromFile(string filePath)
        {
            Uwp3ImportReport report = new Uwp3ImportReport();
            try
            {
                if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                {
                    report.FatalError = "File not found.";
                }
                else
                {
                    Uwp3Source source = Uwp3Reader.Read(filePath);
                    report.ControllerName = source.ControllerName;
                    report.ControllersInFile = source.ControllersInFile;

                    new Uwp3Importer().Import(source, report);
                    // Success is set only here. The file-not-found branch leaves it at its default
                    // false, and a fatal error recorded by the importer in the shared report also
                    // makes it false.
                    report.Success = string.IsNullOrEmpty(report.FatalError);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "ImportUwp3: import failed");
                report.FatalError = ex.Message;
                report.Success = false;
            }

            // Saving runs before logging so that SavedReportPath is already set when the summary
            // is logged. The file is written before the path is assigned, so it lacks its own
            // 'Report saved to' line.
            SaveReportToFile(filePath, report);
            LogReport(report);
            return report;
        }

        private static void LogReport(Uwp3ImportReport report)
        {
            try
            {
                if (!string.IsNullOrEmpty(report.FatalError))
                {
                    Logger.AddError("UWP3 import failed: " + report.FatalError, new[] { "Load" });
                    return;
                }
                // AppendLine may end lines with \r\n, so the text is split on \n and each piece is
                // trimmed of \r. Blank pieces, such as the one after the final newline, are
                // skipped, and each remaining line is logged as a warning tagged 'Load'.
                string[] lines = report.BuildSummary().Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i].TrimEnd('\r');
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        Logger.AddWarn(line, new[] { "Load" });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "ImportUwp3: error writing report to log");
            }
        }

        private static void SaveReportToFile(string sourceFile, Uwp3ImportReport report)
        {
            try
            {
                // With an empty path the name falls back to the extension constant, giving
                // 'uwp3_ImportReport.txt', and the empty folder sends the file to the temp
                // directory.
                string? configName = Path.GetFileNameWithoutExtension(sourceFile);
                if (string.IsNullOrEmpty(configName))
                {
                    configName = FileExtension;
                }
                string reportFileName = configName + "_ImportReport.txt";

                string reportPath;
                try
                {
                    string? folder = Path.GetDirectoryName(sourceFile);
                    reportPath = string.IsNullOrEmpty(folder)
                        ? Path.Combine(Path.GetTempPath(), reportFileName)
                        : Path.Combine(folder, reportFileName);
                    File.WriteAllText(reportPath, report.BuildSummary());
                }
                catch
                {
                    // If writing next to the source file throws, the report goes to the temp
                    // directory instead. If that also fails, the outer catch logs the error and
                    // SavedReportPath stays unset.
                    reportPath = Path.Combine(Path.GetTempPath(), reportFileName);
                    File.WriteAllText(reportPath, report.BuildSummary());
                }
                report.SavedReportPath = reportPath;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "ImportUwp3: cannot save report to file");
            }
        }
    }
}
