/*
 * Opens the car park user manual PDF from the Help folder beside the running process, trying three
 * files in order and showing the first that exists. If none exists, nothing happens.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;

namespace SxTOOL.Commands
{
    internal class HelpCarParkCommand : MainViewCommand
    {
        public HelpCarParkCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            var currentProcessPath = DescriptiveInformationHelper.GetCurrentProcessPath();
            var fileLetters = CultureInfo.CurrentCulture.ThreeLetterISOLanguageName;
            var manualHelperName = ToolVersionHelper.ManualCarParkPrefix;
            // The current culture's three-letter ISO language name picks the file: under an
            // English culture it is "eng", giving "\Help\" + prefix + "eng.pdf".
            var searchPathFileName = "\\Help\\" + manualHelperName + fileLetters + ".pdf";
            if (File.Exists(currentProcessPath + searchPathFileName))
            {
                DescriptiveInformations.ShowDataSheet(new FileInfo(currentProcessPath + searchPathFileName));
            }
            else if(File.Exists(currentProcessPath + "\\Help\\" + manualHelperName + "_eng.pdf"))
            {
                DescriptiveInformations.ShowDataSheet(new FileInfo(currentProcessPath + "\\Help\\" + manualHelperName + "_eng.pdf"));
            }
            else if (File.Exists(currentProcessPath + "\\Help\\DownloadInstructionUserManualCarPark.pdf"))
            {
                DescriptiveInformations.ShowDataSheet(new FileInfo(currentProcessPath + "\\Help\\DownloadInstructionUserManualCarPark.pdf"));
            }
        }
    }
}
