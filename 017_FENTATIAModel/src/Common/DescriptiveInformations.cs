using System.Diagnostics;
using System.IO;

namespace FENTATIA.Model.Common
{
    /// <summary>
    /// What the tool shows about a product: its description, its picture and its datasheet, read
    /// from the product's folder of the product database (see DescriptiveInformationHelper).
    /// </summary>
    public class DescriptiveInformations
    {
        public string Description { get; set; }

        public FileInfo ImageFileInfo { get; set; }

        public FileInfo DatasheetFileInfo { get; set; }

        /// <summary>
        /// Opens the product's datasheet with the viewer the system has for it.
        /// </summary>
        public void ShowDataSheet()
        {
            ShowDataSheet(DatasheetFileInfo);
        }

        /// <summary>
        /// Opens a datasheet with the viewer the system has for it; a missing file opens nothing.
        /// </summary>
        public static void ShowDataSheet(FileInfo datasheet)
        {
            if (datasheet == null || !datasheet.Exists)
                return;

            Process.Start(new ProcessStartInfo(datasheet.FullName) { UseShellExecute = true });
        }
    }
}
