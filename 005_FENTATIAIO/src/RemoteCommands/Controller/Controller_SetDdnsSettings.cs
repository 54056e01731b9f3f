/*
 * Carries a DDNS configuration to the controller: an enable flag, provider, user, password and
 * domain, plus an optional list of extra strings written last.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    /// <summary>
    /// DDNS settings
    /// </summary>
    [Serializable]
    public class Controller_SetDdnsSettings : ControllerBase
    {
        /// <summary>
        /// Flag for enable/disable DDNS
        /// </summary>
        public bool DdnsActive;

        /// <summary>
        /// Provider
        /// </summary>
        public string DdnsProvider;

        /// <summary>
        /// Account
        /// </summary>
        public string DdnsUser;

        /// <summary>
        /// Password
        /// </summary>
        public string DdnsPassword;

        /// <summary>
        /// Domain name
        /// </summary>
        public string DdnsDomain;

        /// <summary>
        /// Extra strings sent after the domain; the constructor creates the list empty, and it is
        /// skipped entirely if a caller sets it to null.
        /// </summary>
        public List<string> DdnsStrings;

        public Controller_SetDdnsSettings() : base(ConfiguratorCommands.Controller_SetDdnsSettings)
        {
            DdnsActive = false;
            DdnsStrings = new List<string>();
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {            
            // The five fields go out in this fixed order. String fields left unset are passed to
            // the formatter as null, because the constructor initialises only DdnsActive and
            // DdnsStrings.
            formatter.WriteObjectAs<bool>(DdnsActive);
            formatter.WriteObjectAs<string>(DdnsProvider);
            formatter.WriteObjectAs<string>(DdnsUser);
            formatter.WriteObjectAs<string>(DdnsPassword);
            formatter.WriteObjectAs<string>(DdnsDomain);
            if (DdnsStrings != null)
            {
                formatter.WriteCollectionOf(DdnsStrings);
            }
        }
    }
}
