/*
 * Imports a file through the SxWeb import task, gated by ExecuteGenericCommand. A string parameter
 * names the file directly; otherwise an open-file dialog does. Its filter comes from
 * FileFilterString and MergeFileFilters: the first builds one description and pattern pair, the
 * second joins several pairs.
 */
using System;
using System.IO;
using Microsoft.Win32;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.ImportSxWeb;

namespace SxTOOL.Commands
{
    internal class ImportSxWebFileCommand : MainViewExecuteGenericCommand
    {
        public ImportSxWebFileCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        /// <summary>
        /// Imports the file given as parameter (the command line's sxfile=), else the one the user picks, as the
        /// current configuration through the SxWeb import task.
        /// </summary>
        public override void Execute(Object parameter)
        {
            // A non-string parameter, null or an empty string falls through to the dialog.
            var fileName = parameter as String;
            if (String.IsNullOrEmpty(fileName))
            {
                var dialog = new OpenFileDialog { Filter = MergeFileFilters(FileFilterString("SxWeb", ToolVersionHelper.Instance.GetFileExtensionFilter())) };
                // ShowDialog returns a nullable bool, so both cancel (false) and null end the
                // command.
                if (dialog.ShowDialog() != true)
                {
                    return;
                }
                fileName = dialog.FileName;
            }

            // Init is called on the new task before Start, which receives the file wrapped in a
            // FileInfo.
            var task = TaskFactory.GetImportSxWebTask();
            task.Init();
            task.Start(TaskParameterFactory.GetImportSxWebStartParameters(new FileInfo(fileName)));
        }

        /// <summary>
        /// This skips null or empty extensions, prefixes each with "*." and joins them with ';'.
        /// Example: ("Docs", "txt", "log") gives "Docs (*.txt;*.log)|*.txt;*.log".
        /// </summary>
        private String FileFilterString(String filterDescription, String extension1, String extension2 = null, String extension3 = null)
        {
            var filterExtension = String.Empty;
            var separator = String.Empty;
            var extensions = new[] { extension1, extension2, extension3 };
            foreach (var extension in extensions)
            {
                if (String.IsNullOrEmpty(extension))
                {
                    continue;
                }

                filterExtension = filterExtension + separator + "*." + extension;
                separator = ";";
            }

            // When every extension is empty the result is empty, so MergeFileFilters then leaves
            // this entry out.
            if (String.IsNullOrEmpty(filterExtension))
            {
                return String.Empty;
            }

            var filterString = filterDescription + " (" + filterExtension + ")|" + filterExtension;
            return filterString;
        }

        /// <summary>
        /// This joins the non-empty filter strings with '|', which separates entries in a file
        /// dialog filter. Example: "A (*.a)|*.a" and "B (*.b)|*.b" become "A (*.a)|*.a|B
        /// (*.b)|*.b"; if all are empty the result is empty.
        /// </summary>
        private String MergeFileFilters(String filterString1, String filterString2 = null, String filterString3 = null, String filterString4 = null)
        {
            var finalFilterString = String.Empty;
            var separator = String.Empty;
            var filterStrings = new[] { filterString1, filterString2, filterString3, filterString4 };
            foreach (var filterString in filterStrings)
            {
                if (String.IsNullOrEmpty(filterString))
                {
                    continue;
                }

                finalFilterString = finalFilterString + separator + filterString;
                separator = "|";
            }

            return finalFilterString;
        }
    }
}
