/*
 * Four schedule kinds; Daily has value zero, so it is the default.
 */
namespace FENTATIA.UI.Controls.DisasterRecovery.Common {
    public enum ScheduleTypeEnum { Daily, Weekly, Monthly, Planned }
}
