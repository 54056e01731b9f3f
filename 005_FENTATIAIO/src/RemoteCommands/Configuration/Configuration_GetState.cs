/*
 * Queries the active configuration state and sends no parameters. The reply is read in a fixed
 * order: modality, state, guid, file name.
 */
using System;
using FENTATIA.IO.DataFormatter;

namespace FENTATIA.IO.RemoteCommands.Configuration
{
    [Serializable]
    public class Configuration_GetState : ConfigurationBase
    {
        public ConfigurationStates ActualConfigurationState { get; private set; }
        public ConfigurationType ConfigurationModality { get; private set; }

        public string Guid { get; private set; }
        public string FileName { get; private set; }

        public Configuration_GetState()
            : base(BaseCommand.ConfiguratorCommands.Configuration_GetState)
        {
            // These defaults remain until a reply is read.
            ConfigurationModality = ConfigurationType.SmartDupline;
            ActualConfigurationState = ConfigurationStates.NoActiveConfiguration;
            this.Guid = string.Empty;
            this.FileName = string.Empty;
        }

        protected override void DeserializeOptionalParams(IDataFormatter formatter)
        {
            // Read with no check for remaining input, so the reply must contain all four fields in
            // this order.
            this.ConfigurationModality = (ConfigurationType)formatter.ReadObjectAs<int>();
            this.ActualConfigurationState = (ConfigurationStates)formatter.ReadObjectAs<int>();
            this.Guid = formatter.ReadObjectAs<string>();
            this.FileName = formatter.ReadObjectAs<string>();
        }
    }
}
