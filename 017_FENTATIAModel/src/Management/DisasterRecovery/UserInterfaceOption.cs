/*
 * Holds the disaster-recovery settings as plain values, along with the responses that carry them.
 * GetSettingsResponse returns a settings object and SetSettingsResponse only acknowledges. Strings
 * start empty rather than null, and ScheduleDay starts at zero.
 */
namespace FENTATIA.Model.Management.DisasterRecovery.Tokens
{
    /// <summary>
    /// The disaster-recovery settings the user edits (backup service, schedule, storage and the
    /// remote backup server); enum choices are kept by name.
    /// </summary>
    public class UserInterfaceOption
    {
        public bool IsEnabledBackupService { get; set; }
        public bool IsEnabledRemoteBackup { get; set; }
        public string StorageType { get; set; } = string.Empty;
        public string ScheduleType { get; set; } = string.Empty;
        public int ScheduleDay { get; set; }
        public string ScheduleDateTime { get; set; } = string.Empty;
        public string ServerProtocol { get; set; } = string.Empty;
        public string ServerAuthenticationMode { get; set; } = string.Empty;
        public string ServerAddress { get; set; } = string.Empty;
        public string ServerDirectory { get; set; } = string.Empty;
        public string ServerUsername { get; set; } = string.Empty;
        public string ServerPassword { get; set; } = string.Empty;
        public string ServerSharedKey { get; set; } = string.Empty;

        /// <summary>
        /// A shallow copy. Every member is a bool, an int or a string, so edits to the copy never
        /// reach the original; this lets a caller edit a clone and send it back through
        /// SetSettings.
        /// </summary>
        public UserInterfaceOption Clone()
        {
            return (UserInterfaceOption)MemberwiseClone();
        }
    }

    /// <summary>
    /// Carries the settings object it was given, not a copy of it.
    /// </summary>
    public class GetSettingsResponse : TokenResponse
    {
        public GetSettingsResponse(TokenRequest request, UserInterfaceOption settings) : base(request)
        {
            Settings = settings;
        }

        public UserInterfaceOption Settings { get; }
    }

    public class SetSettingsResponse : TokenResponse
    {
        public SetSettingsResponse(TokenRequest request) : base(request)
        {
        }
    }
}
