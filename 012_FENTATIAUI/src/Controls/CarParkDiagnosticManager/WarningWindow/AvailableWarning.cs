/*
 * Three calibration choices; CalibrateOnlyEmpty has value zero and is the default.
 */
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.WarningWindow
{
    public enum AvailableWarning
    {
        CalibrateOnlyEmpty, CalibrateOnlyEmptyAndYellow, CalibrateAll
    }
}
