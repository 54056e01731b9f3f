namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    /// <summary>
    /// One entry of the work-mode filter: the mode and the text shown for it.
    /// </summary>
    public class AvailableWorkMode
    {
        public CpAvailableWorkMode AvailableWorkModeKey { get; set; }

        public string AvailableWorkModeText { get; set; }
    }
}
