/*
 * Requests the configurations available for one extension type. The reply, if it carries data
 * after the header, gives the name of the active configuration and a list of info file names.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;

namespace FENTATIA.IO.RemoteCommands.Configuration
{
    [Serializable]
    public class Configuration_GetAvailable : ConfigurationBase
    {
        private List<string> m_infoFileList;

        public BaseCommand.ConfigurationExtensionTypes ConfigurationToSearch { get; private set; }
        public string ActualConfiguration { get; private set; }

        public List<string> XmlInfoFileList
        {
            get
            {
                return this.m_infoFileList;
            }
        }

        public Configuration_GetAvailable()
            : base(BaseCommand.ConfiguratorCommands.Configuration_GetAvailable)
        {
            m_infoFileList = new List<string>();
            this.ActualConfiguration = string.Empty;
            // With no type given, the search covers All.
            this.ConfigurationToSearch = BaseCommand.ConfigurationExtensionTypes.All;
        }
        public Configuration_GetAvailable(BaseCommand.ConfigurationExtensionTypes configurationType)
            : this()
        {
            this.ConfigurationToSearch = configurationType;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            formatter.WriteObjectAs<int>((int)this.ConfigurationToSearch);
        }

        protected override void DeserializeOptionalParams(IDataFormatter formatter)
        {
            // When nothing follows the header, ActualConfiguration stays empty and the list stays
            // empty.
            if (!formatter.MoreInputDataAvailable())
                return;

            this.ActualConfiguration = formatter.ReadObjectAs<string>();
            // Hands the list created in the constructor to ReadCollectionOf to fill.
            formatter.ReadCollectionOf(m_infoFileList);
        }
    }
}
