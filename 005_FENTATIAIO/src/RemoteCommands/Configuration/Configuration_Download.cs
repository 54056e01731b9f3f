/*
 * Subnet selection options and three configuration commands. Activate and Delete send only a file
 * name. Download sends the remote name, two flags, the subnet options, the full bytes of a local
 * file read at serialization time, and a list of module queries. SubnetConfigOptions turns wired
 * and wireless booleans into the matching program and option flag sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FENTATIA.IO.DataFormatter;

namespace FENTATIA.IO.RemoteCommands.Configuration
{
    [Serializable]
    public class SubnetConfigOptions
    {
        [Flags]
        public enum ProgramFlags
        {
            /// <summary>
            /// 0xFFFF sets every one of the low 16 bits, including bits that have no named subnet.
            /// </summary>
            AllSubnets = 0xFFFF,
            NoSubnets = 0x0000,
            SmartSubnet = 0x0001,
            WiDupSubnetRadio = 0x0002,
            WiDupSubnetFunctional = 0x0004,
            DuplineSubnet = 0x0008,
            CarParkSubnet = 0x0010,
        }

        [Flags]
        public enum OptionFlags
        {
            None = 0x0000,
            ForceSmart = 0x0001,
            ForceWiDupRadio = 0x0002,
            ForceCarPark = 0x0004,
            ForceDupline = 0x0008,

            ForceLiveDataRefresh = 0x0010, // The whole subnet data refreshment is mandatory for the execution of the configuration..
            /// <summary>
            /// Sits at 0x1000, apart from the Force flags in the low bits.
            /// </summary>
            OrphanizeWiDupModules = 0x1000,
        }

        /// <summary>
        /// Serialized after the two flag sets. The constructor sets it to an empty string.
        /// </summary>
        public string SubnetProgramFilter;
        public ProgramFlags SubnetToProgram { get; set; }
        public OptionFlags SubnetOptions { get; set; }

        /// <summary>
        /// Defaults to programming wired and wireless subnets without forcing any. That gives
        /// SubnetToProgram 0x001F (1|8|0x10|2|4) and SubnetOptions None.
        /// </summary>
        public SubnetConfigOptions()
            : this(true, true, false, false)
        {
        }

        /// <summary>
        /// Wired are the Smart-Dupline, Dupline and car-park subnets; wireless the WiDup ones.
        /// </summary>
        public SubnetConfigOptions(Boolean executeWiredConfig, Boolean executeWirelessConfig, Boolean forceWiredConfig, Boolean forceWirelessConfig)
        {
            SubnetProgramFilter = "";
            // Both flag properties start at zero, so each |= only adds bits. Wired alone gives
            // 0x0019 (1|8|0x10).
            if (executeWiredConfig) SubnetToProgram |= ProgramFlags.SmartSubnet | ProgramFlags.DuplineSubnet | ProgramFlags.CarParkSubnet;
            if (executeWirelessConfig) SubnetToProgram |= ProgramFlags.WiDupSubnetRadio | ProgramFlags.WiDupSubnetFunctional;
            // Forcing wired gives 0x000D (1|8|4). Forcing wireless adds only ForceWiDupRadio, with
            // no flag for the functional subnet.
            if (forceWiredConfig) SubnetOptions |= OptionFlags.ForceSmart | OptionFlags.ForceDupline | OptionFlags.ForceCarPark;
            if (forceWirelessConfig) SubnetOptions |= OptionFlags.ForceWiDupRadio;
        }
    }

    [Serializable]
    public class Configuration_Activate : ConfigurationBase
    {
        private string m_configFileName = string.Empty;

        public String ConfigurationFileName
        {
            get
            {
                return this.m_configFileName;
            }
            set
            {
                this.m_configFileName = value;
            }
        }

        public Configuration_Activate(String configFile)
            : base(BaseCommand.ConfiguratorCommands.Configuration_Activate)
        {
            this.m_configFileName = configFile;
        }

        /// <summary>
        /// After the header, only the file name follows.
        /// </summary>
        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            formatter.WriteObjectAs<String>(m_configFileName);
        }
    }

    [Serializable]
    public class Configuration_Delete : ConfigurationBase
    {
        private string m_configFileName = string.Empty;

        public string ConfigurationFileName
        {
            get
            {
                return this.m_configFileName;
            }
            set
            {
                this.m_configFileName = value;
            }
        }

        public Configuration_Delete(string configFile)
            : base(BaseCommand.ConfiguratorCommands.Configuration_Delete)
        {
            this.m_configFileName = configFile;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            formatter.WriteObjectAs<string>(m_configFileName);
        }
    }

    [Serializable]
    public class Configuration_Download : ConfigurationBase
    {
        string m_localFileName = string.Empty;
        string m_remoteFileName = string.Empty;
        bool m_overwriteExistingFile = true;
        bool m_activateConfiguration = true;
        /// <summary>
        /// Always set by the constructors, because every constructor chains to or repeats the
        /// default initialization.
        /// </summary>
        public SubnetConfigOptions SubnetConfigOption;

        /// <summary>
        /// Left null unless a caller assigns it, and serialized as it stands.
        /// </summary>
        public List<string> ModulesQuery;

        public Configuration_Download()
            : base(BaseCommand.ConfiguratorCommands.Configuration_Download)
        {
            // If we are using some parameterless constructor from WCF the properties initialization done on the property section is ignored
            // we need to initialize here too ...
            if (SubnetConfigOption == null)
                SubnetConfigOption = new SubnetConfigOptions();
        }

        /// <summary>
        /// Chaining to this() is what gives SubnetConfigOption its default value.
        /// </summary>
        public Configuration_Download(string localFileName, string remoteFileName)
            : this()
        {
            m_localFileName = localFileName;
            m_remoteFileName = remoteFileName;
        }

        public Configuration_Download(string localFileName, string remoteFileName, bool overWriteExistingFIle, bool activateConfigurtation, SubnetConfigOptions subConfigOption = null)
            : this(localFileName, remoteFileName)
        {
            m_overwriteExistingFile = overWriteExistingFIle;
            m_activateConfiguration = activateConfigurtation;

            // A null argument gives the default options described on SubnetConfigOptions().
            if (subConfigOption != null)
                SubnetConfigOption = subConfigOption;
            else
                SubnetConfigOption = new SubnetConfigOptions();
        }

        public bool OverwriteExistinFile
        {
            get
            {
                return m_overwriteExistingFile;
            }
            set
            {
                m_overwriteExistingFile = value;
            }
        }

        public bool ActivateConfiguration
        {
            get
            {
                return m_activateConfiguration;
            }
            set
            {
                m_activateConfiguration = value;
            }
        }

        /// <summary>
        /// Wire order after the header: remote name, overwrite, activate, program flags, option
        /// flags, filter, local file bytes, module queries. The local file name itself is never
        /// sent.
        /// </summary>
        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            formatter.WriteObjectAs<string>(m_remoteFileName);
            formatter.WriteObjectAs<bool>(m_overwriteExistingFile);
            formatter.WriteObjectAs<bool>(m_activateConfiguration);

            formatter.WriteObjectAs<int>((int)SubnetConfigOption.SubnetToProgram);
            formatter.WriteObjectAs<int>((int)SubnetConfigOption.SubnetOptions);
            formatter.WriteObjectAs<string>(SubnetConfigOption.SubnetProgramFilter);

            // The file is read only now. A missing file throws here, and SerializeTo catches and
            // logs the exception.
            formatter.WriteCollectionOf<byte>(File.ReadAllBytes(m_localFileName));

            // Modules
            formatter.WriteCollectionOf<string>(ModulesQuery);
        }

        /// <summary>
        /// Lists every sent field except the file bytes, and never shows the local file name.
        /// </summary>
        public override string ToString()
        {
            string result = base.ToString() + Environment.NewLine;

            result += ">> Remote file name: " + m_remoteFileName + Environment.NewLine;
            result += ">> Overwrite Existing File: " + m_overwriteExistingFile + Environment.NewLine;
            result += ">> Activate Configuration: " + m_activateConfiguration + Environment.NewLine;
            result += ">> SubnetConfigOption.SubnetToProgram: " + SubnetConfigOption.SubnetToProgram + Environment.NewLine;
            result += ">> SubnetConfigOption.SubnetOptions: " + SubnetConfigOption.SubnetOptions + Environment.NewLine;
            result += ">> SubnetConfigOption.SubnetProgramFilter: " + SubnetConfigOption.SubnetProgramFilter;

            result += ">> Modules queries ... ";
            if (ModulesQuery != null)
            {
                foreach (string q in ModulesQuery)
                {
                    result += string.Format(">> {0}", q);
                }
            }
            return result;
        }
    }
}
