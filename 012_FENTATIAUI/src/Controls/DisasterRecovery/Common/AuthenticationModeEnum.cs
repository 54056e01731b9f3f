/*
 * Two authentication modes; UserPassword is zero, so an unset value means UserPassword.
 */
namespace FENTATIA.UI.Controls.DisasterRecovery.Common {
    public enum AuthenticationModeEnum { UserPassword, UserPreSharedKey }
}
