/*
 * Requests a named configuration file from the remote side. The name is sent after the header, and
 * the reply's file bytes are collected into ConfigurationLoaded.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;

namespace FENTATIA.IO.RemoteCommands.Configuration
{
    [Serializable]
    public class Configuration_Upload : ConfigurationBase
    {
        /// <summary>
        /// Null when the parameterless constructor is used.
        /// </summary>
        public string ConfigurationToLoad { get; private set; }

        public List<byte> ConfigurationLoaded { get; private set; }

        /// <summary>
        /// With this constructor ConfigurationLoaded starts as an empty list, ready to receive the
        /// bytes of a reply.
        /// </summary>
        public Configuration_Upload()
            : base(BaseCommand.ConfiguratorCommands.Configuration_Upload)
        {
            this.ConfigurationLoaded = new List<byte>();
        }

        public Configuration_Upload(string fileName)
            : base(BaseCommand.ConfiguratorCommands.Configuration_Upload)
        {
            this.ConfigurationToLoad = fileName;
            this.ConfigurationLoaded = new List<byte>();
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            formatter.WriteObjectAs<string>(this.ConfigurationToLoad);
        }

        protected override void DeserializeOptionalParams(IDataFormatter formatter)
        {
            // A reply with nothing after the header leaves ConfigurationLoaded empty instead of
            // failing.
            if (formatter.MoreInputDataAvailable())
                formatter.ReadCollectionOf(this.ConfigurationLoaded);
        }
    }
}
