namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    /// <summary>
    /// The state of a sensor row's settings (ModuleData.ModuleDataStatus): as read from the
    /// installation, aligned by field, edited and not yet written, about to be written. The values
    /// of Inizialized and Modified are the view model's ModuleInizialized and ModuleModified.
    /// </summary>
    public enum ModuleDataStatusEnum
    {
        Inizialized = UcCarParkDiagnosticManagerViewModel.ModuleInizialized,
        AlignByField = 11,
        Modified = UcCarParkDiagnosticManagerViewModel.ModuleModified,
        DataIsAboutToBeWritten = 13
    }
}
