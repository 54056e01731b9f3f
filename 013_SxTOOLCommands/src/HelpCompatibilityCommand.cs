/*
 * Opens the compatibility manual PDF from the Help folder beside the running process, in the
 * current culture's language, and falls back to the English file.
 */
using System.Globalization;
using System.IO;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;

namespace SxTOOL.Commands
{
    internal class HelpCompatibilityCommand : MainViewCommand
    {
        public HelpCompatibilityCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        public override void Execute(object parameter)
        {
            string currentProcessPath = DescriptiveInformationHelper.GetCurrentProcessPath();
            string languageName = CultureInfo.CurrentCulture.ThreeLetterISOLanguageName;

            // For an Italian culture ThreeLetterISOLanguageName is "ita", so the file sought is
            // \Help\ToolManualCompatibility_ita.pdf.
            string manualName = $@"\Help\ToolManualCompatibility_{languageName}.pdf";

            if (File.Exists(currentProcessPath + manualName))
            {
                DescriptiveInformations.ShowDataSheet(new FileInfo(currentProcessPath + manualName));
            }
            else if (File.Exists($@"{currentProcessPath}\Help\ToolManualCompatibility_eng.pdf"))
            {
                DescriptiveInformations.ShowDataSheet(new FileInfo($@"{currentProcessPath}\Help\ToolManualCompatibility_eng.pdf"));
            }
        }
    }
}
