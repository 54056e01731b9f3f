namespace FENTATIA.UI.Common
{
    /// <summary>
    /// The Tag names the views give their controls, so that one control can be found by name
    /// whatever its text in the current language.
    /// </summary>
    public static class ConstantData
    {
        public const string LabelOldPassword = "LabelOldPassword";
        public const string PasswordBoxOldPassword = "PasswordBoxOldPassword";
        public const string TgbOldPassword = "TgbOldPassword";
        public const string LabelNewPassword = "LabelNewPassword";
        public const string PasswordBoxNewPassword = "PasswordBoxNewPassword";
        public const string TgbEyePassword = "TgbEyePassword";
        public const string LabelConfirmPassword = "LabelConfirmPassword";
        public const string PasswordBoxConfirmPassword = "PasswordBoxConfirmPassword";
        public const string TgbConfirmPassword = "TgbConfirmPassword";
    }
}
