/*
 * Decodes a controller reply that lists the subnets it knows and the modules found on each. After
 * the base controller info, the reply carries a subnet count, then for each subnet its SIN
 * address, a module count and six fields per module. DeserializeOptionalParams reads them in that
 * exact order into SubnetInfo and ModuleInfo objects gathered in SubnetInfoList.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.RemoteCommands.Configuration
{
    [Serializable]
    public class Configuration_GetModuleDetails : NotifyBase
    {
        [Serializable]
        public class SubnetInfo
        {
            #region fields
            public string SinAddress;
            public List<ModuleInfo> ModuleInfoList;
            #endregion

            /// <summary>
            /// Starts with an empty module list so the decoder can add modules to it straight away.
            /// </summary>
            public SubnetInfo()
            {
                ModuleInfoList = new List<ModuleInfo>();
            }
        }


        [Serializable]
        public class ModuleInfo
        {
            /// <summary>
            /// Setters are internal, so only code in this assembly, such as the reply decoder
            /// below, fills these values.
            /// </summary>
            public int UniqueId { get; internal set; }
            public string SinAddress { get; internal set; }
            public int Family { get; internal set; }
            public int SubFamily { get; internal set; }
            public int FirmwareRevision { get; internal set; }
            public int ModuleAddress { get; internal set; }

            public ModuleInfo()
            {
                UniqueId = 0;
                SinAddress = string.Empty;
                Family = 0;
                SubFamily = 0;
                FirmwareRevision = 0;
                ModuleAddress = 0;
            }
        }



        public List<SubnetInfo> SubnetInfoList { get; private set; }

        public Configuration_GetModuleDetails() : base(ConfiguratorCommands.Configuration_GetModuleDetails)
        {
            SubnetInfoList = new List<SubnetInfo>();
        }

        protected override void DeserializeOptionalParams(IDataFormatter formatter)
        {
            // Controller info comes first in the stream, so it must be read before the subnet
            // count.
            ReadControllerInfo(formatter);

            //acquisisce il numero di sottoreti
            int subnetCount = formatter.ReadObjectAs<int>();

            // Clearing first keeps a second decode of the same instance from appending to the
            // earlier result.
            SubnetInfoList.Clear();
            for (int subnetIndex = 0; subnetIndex < subnetCount; ++subnetIndex)
            {
                //inizializza la info sulla singola sottorete
                SubnetInfo si = new SubnetInfo();
                SubnetInfoList.Add(si);

                //l'indirizzo SIN della sottorete
                si.SinAddress = formatter.ReadObjectAs<string>();

                // Example: with 2 subnets holding 1 and 3 modules, 29 values follow the controller
                // info: the subnet count, then 2 + 6 values for the first subnet and 2 + 18 for
                // the second.
                int moduleCount = formatter.ReadObjectAs<int>();

                //legge i dati dei dispositivi appartenenti alla sottorete
                for (int i = 0; i < moduleCount; i++)
                {
                    //inizializza le info relative al singolo modulo
                    ModuleInfo mi = new ModuleInfo();
                    si.ModuleInfoList.Add(mi);

                    // These six reads form the per-module layout of the reply and must stay in
                    // this order.
                    mi.UniqueId = formatter.ReadObjectAs<int>();
                    mi.SinAddress = formatter.ReadObjectAs<string>();
                    mi.Family = formatter.ReadObjectAs<int>();
                    mi.SubFamily = formatter.ReadObjectAs<int>();
                    mi.FirmwareRevision = formatter.ReadObjectAs<int>();
                    mi.ModuleAddress = formatter.ReadObjectAs<int>();
                }
            }
        }
    }
}
