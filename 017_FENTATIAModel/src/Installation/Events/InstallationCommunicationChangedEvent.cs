/*
 * Named manager event describing a controller communication change: one constructor carries the
 * controller's IP and MAC, the other password-protection state, flags and an action value. The
 * caller passes the TypeEnum value separately, and values the chosen constructor does not set keep
 * their defaults.
 */
using FENTATIA.Model.Management;

namespace FENTATIA.Model.Installation.Events
{
    public class InstallationCommunicationChangedEvent : ManagerEventModel
    {
        public const string Name = "UWP.Model.Installation.Events.InstallationCommunicationChangedEvent";

        public enum TypeEnum

        {
            GetEthAddress,
            Protection
        }

        public TypeEnum Type { get; }
        public string Ip { get; }
        public string Mac { get; }
        public bool WrongPassword { get; set; }
        public bool ProtectedWithPassword { get; set; }
        public int ProtectionFlags { get; set; }
        public int Action { get; set; }

        /// <summary>
        /// Protection values stay false and zero here.
        /// </summary>
        public InstallationCommunicationChangedEvent(TypeEnum type, string controllerIp, string controllerMacAddress):base(Name)
        {
            Type = type;
            Ip = controllerIp;
            Mac = controllerMacAddress;
        }

        /// <summary>
        /// Ip and Mac have no setter, so they stay null on this path.
        /// </summary>
        public InstallationCommunicationChangedEvent(TypeEnum type,bool wrongPassword,bool protectedWithPassword,int protectionFlags, int action) : base(Name)
        {
            Type = type;
            WrongPassword = wrongPassword;
            ProtectedWithPassword=protectedWithPassword;
            ProtectionFlags=protectionFlags;
            Action = action;
        }

    }
}
