/*
 * Opens the user manual PDF from the Help folder beside the running process. It tries the current
 * culture's language first, then the English file, then a download-instruction PDF.
 */
using System.Globalization;
using System.IO;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;

namespace SxTOOL.Commands
{
    internal class HelpCommand : MainViewCommand
    {
        public HelpCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        public override void Execute(object parameter)
        {
            string currentProcessPath = DescriptiveInformationHelper.GetCurrentProcessPath();
            string languageName = CultureInfo.CurrentCulture.ThreeLetterISOLanguageName;
            string manualPrefix = ToolVersionHelper.ManualPrefix;

            // For a German culture ThreeLetterISOLanguageName is "deu", so this gives
            // \Help\{prefix}deu.pdf, which is appended to the process path.
            string manualName = $@"\Help\{manualPrefix}{languageName}.pdf";

            if (File.Exists(currentProcessPath + manualName))
            {
                DescriptiveInformations.ShowDataSheet(new FileInfo(currentProcessPath + manualName));
            }
            else if (File.Exists($@"{currentProcessPath}\Help\{manualPrefix}_eng.pdf"))
            {
                DescriptiveInformations.ShowDataSheet(new FileInfo($@"{currentProcessPath}\Help\{manualPrefix}_eng.pdf"));
            }
            else if (File.Exists($@"{currentProcessPath}\Help\DownloadInstructionUserManual.pdf"))
            {
                DescriptiveInformations.ShowDataSheet(new FileInfo($@"{currentProcessPath}\Help\DownloadInstructionUserManual.pdf"));
            }
        }
    }
}
