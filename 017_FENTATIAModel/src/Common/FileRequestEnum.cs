/*
 * Kinds of file or project request, from saving and opening through compile, download, firmware
 * upgrade and reset.
 */
namespace FENTATIA.Model.Common
{
    public enum FileRequestEnum
    {
        FileSave,
        FileSaveAs,
        FileReadFromCntrl,
        FileOpenNew,
        FileOpen,
        FileImportUwp3,
        FileChangeActiveProject,
        FileCompile,
        FileDownload,
        FirmwareUpgrade,
        Reset
    }
}
