/*
 * Four work modes with None last, so the zero default is Counter, not None.
 */
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    public enum CpAvailableWorkMode { Counter, Lane, AboveCar, None }
}
