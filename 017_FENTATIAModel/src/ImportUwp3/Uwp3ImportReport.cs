/*
 * Collects the outcome of one .uwp3 import: counters per imported category, names of skipped
 * modules and functions, free-text warnings, an optional fatal error and the path where the report
 * was saved. BuildSummary turns this state into the multi-line text that the import service both
 * writes to disk and sends to the log, so it should be called only once the counters are final.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FENTATIA.Model.ImportUwp3
{
    /// <summary>
    /// Esito dell'import di un file .uwp3 (v2) nel nuovo strumento MyPlant.
    /// </summary>
    public class Uwp3ImportReport
    {
        public bool Success { get; set; }

        /// <summary>Configurazione importata.</summary>
        public string? ControllerName { get; set; }

        /// <summary>Controller contenuti nel file (il nuovo tool ne gestisce uno).</summary>
        public int ControllersInFile { get; set; }

        public int LocationsImported { get; set; }
        public int ModulesImported { get; set; }
        public int FunctionsImported { get; set; }
        public int SignalsRenamed { get; set; }
        public int BacnetObjectsApplied { get; set; }
        public int ModbusRegistersApplied { get; set; }

        public List<string> ModulesSkipped { get; } = new List<string>();
        public List<string> FunctionsSkipped { get; } = new List<string>();
        public List<string> Warnings { get; } = new List<string>();

        /// <summary>Errore bloccante (file illeggibile/non valido).</summary>
        public string? FatalError { get; set; }

        public string? SavedReportPath { get; set; }

        public string BuildSummary()
        {
            StringBuilder sb = new StringBuilder();
            // Local helper that writes one line per category. Duplicates are removed first, an
            // empty list prints nothing, and at most 40 names are shown; with 45 distinct names
            // the line reads 'header (45): first 40 names ... and 5 more'.
            void AppendInlineList(string header, List<string> items)
            {
                List<string> distinct = items.Distinct().ToList();
                if (distinct.Count == 0)
                {
                    return;
                }

                string list = string.Join(", ", distinct.Take(40));
                if (distinct.Count > 40)
                {
                    list += $" ... and {distinct.Count - 40} more";
                }

                sb.AppendLine(header + " (" + distinct.Count + "): " + list);
            }

            sb.AppendLine(string.IsNullOrEmpty(ControllerName)
                ? "UWP3 import"
                : "UWP3 import - configuration '" + ControllerName + "'");
            // The multiple-controllers note is written before the fatal-error check, so it also
            // appears in a failed report.
            if (ControllersInFile > 1)
            {
                sb.AppendLine(
                    $"Note: the file contains {ControllersInFile} controllers; only the first one was imported (the new tool handles a single configuration).");
            }
            // A fatal error ends the summary right after the header lines, so no counters, lists,
            // warnings or saved path are printed.
            if (!string.IsNullOrEmpty(FatalError))
            {
                sb.AppendLine("Import failed: " + FatalError);
                return sb.ToString();
            }
            sb.AppendLine($"Locations imported: {LocationsImported}");
            sb.AppendLine($"Modules imported: {ModulesImported}");
            sb.AppendLine($"Functions imported: {FunctionsImported}");
            sb.AppendLine($"Signal names applied: {SignalsRenamed}");
            sb.AppendLine($"BACnet objects published: {BacnetObjectsApplied}");
            sb.AppendLine($"Modbus registers published: {ModbusRegistersApplied}");
            AppendInlineList("Modules not imported (part number not supported)", ModulesSkipped);
            AppendInlineList("Functions not imported (need manual settings/links)", FunctionsSkipped);
            // Repeated warnings are printed once each, in order of their first appearance.
            foreach (string warning in Warnings.Distinct())
            {
                sb.AppendLine("Warning: " + warning);
            }
            if (!string.IsNullOrEmpty(SavedReportPath))
            {
                sb.AppendLine("Report saved to: " + SavedReportPath);
            }
            return sb.ToString();
        }
    }
}
