using System.IO;
using System.Xml.Serialization;
using FENTATIA.Model.Management.DisasterRecovery.Tokens;
using FENTATIA.Model.Management.Tokens;

namespace FENTATIA.Model.Management.DisasterRecovery
{
    /// <summary>
    /// Keeps the disaster-recovery settings of the installation: the window reads a copy, saves it
    /// back, and the settings are serialized as XML with the configuration.
    /// </summary>
    public class DisasterRecoveryManager : Manager
    {
        private UserInterfaceOption _settings;

        public static DisasterRecoveryManager Instance { get; private set; }

        static DisasterRecoveryManager()
        {
            if (Instance == null) { Instance = new DisasterRecoveryManager(); }
        }

        private DisasterRecoveryManager()
        {
            Reset();
        }

        /// <summary>
        /// Unknown tokens get null.
        /// </summary>
        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case GetSettingsRequest request:
                    // A copy, so edits in the window reach the manager only when they are saved.
                    return new GetSettingsResponse(request, _settings.Clone());
                case SetSettingsRequest request:
                    if (request.Settings != null)
                        _settings = request.Settings.Clone();
                    return new SetSettingsResponse(request);
                case SerializationTokenRequest request:
                    using (var writer = new StringWriter())
                    {
                        new XmlSerializer(typeof(UserInterfaceOption)).Serialize(writer, _settings);
                        return new SerializationTokenResponse(request, writer.ToString());
                    }
            }

            return null;
        }

        protected override void OnReset()
        {
            _settings = new UserInterfaceOption();
        }
    }
}
