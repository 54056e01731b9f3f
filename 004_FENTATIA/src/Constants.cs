/*
 * Holds application-wide names, file names, patterns, connection defaults and fixed lists that
 * other code reads; it has values only and no behaviour. Most entries are compile-time constants,
 * and C# copies their values into calling code when that code is built. The static fields further
 * down are read at run time, and any code can change or reassign them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FENTATIA
{
    public static class Constants
    {
        public const string SHOWDOWNLOADINGTAB = "showdownloadingtab";
        public const string SHOWCOMPILINGTAB = "showcompilingtab";

        /// <summary>
        /// Largest 16-bit unsigned value, 65535, typed as int.
        /// </summary>
        public const int WORD = 0xffff;

        /// <summary>
        /// Largest 32-bit unsigned value, 4294967295, which fits because the type is uint.
        /// </summary>
        public const uint TWO_WORD = 0xffffffff;

        public const string VALID_REGEX_IP_STRING = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
        /// <summary>
        /// Matches a host name made of dot-separated labels that start with a letter and end with a
        /// letter or digit, with hyphens allowed only inside a label. For example ctrl-01.local
        /// matches, while 1ctrl and ctrl-.local do not.
        /// </summary>
        public const string VALID_REGEX_HOSTNAME_STRING = "^(([a-zA-Z]|[a-zA-Z][a-zA-Z0-9\\-]*[a-zA-Z0-9])\\.)*([A-Za-z]|[A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9])$";

        public const string SXWEB = @"SxWeb\";
        public const string INSTALLATION = @"\Installation\";
        public const string GLOBALZIPFILENAME = @"Global.zip";
        public const string INSTALLATIONDBSQLITE = @"InstallationDb.sqlite";
        public const string MAPFILENAME = "map.xml";
        public const string INSTALLATIONZIP = "installation.zip";
        public const string DRIVERDCT = "driverDct.zip";
        public const string GLOBALFOLDERNAME = "Global";
        public const string CONFIGURATION01 = "IXRITOR_01";
        public const string CONFIGURATION02 = "IXRITOR_02";
        public const string CONFIGURATION03 = "IXRITOR_03";
        public const string CONFIGURATION04 = "IXRITOR_04";
        public const string CONFIGURATION05 = "IXRITOR_05";
        public const string CONFIGURATION06 = "IXRITOR_06";
        public const string CONFIGURATION07 = "IXRITOR_07";
        public const string CONFIGURATION08 = "IXRITOR_08";
        public const string CONFIGURATION09 = "IXRITOR_09";
        public const string CONFIGURATION10 = "IXRITOR_10";
        /// <summary>
        /// Shared prefix of CONFIGURATION01 to CONFIGURATION10; each of those is this prefix
        /// followed by a two-digit number.
        /// </summary>
        public const string CONFIGURATIONSTARTPATH = "IXRITOR_";
       
        public const string CTRLSSHUSERNAME = @"cgcuwp";
        public const string CTRLSSHUPASSWORD = @"";
        public const string CTRLSSHUPASSWORD_OLD = @"";
        public const int CTRLSSHPORT = 52325;

        public const string FWUPDATE_USERNAME = "fwupdate";
        public const string FWUPDATE_KEYFILE = "fwupdate_id_key.ppk";

        public const string SFTP_DISK_USERNAME = "diskuser";
        public const string SFTP_MODBUS_USERNAME = "modbususer";

        public const int FWUPDATE_PORT = 52326; 

        /// <summary>
        /// These three are static strings, not const, so they can be reassigned at run time; each
        /// holds a dotted type name.
        /// </summary>
        public static string SUBPROJECTSETTINGSMODEL = "ConfigurationModel.SubProjectSettingsModel";
        public static string TEMPLATESETTINGS = "ConfigurationModel.TemplateSettings";
        public static string MASTERPROJECTSETTINGS = "ConfigurationModel.MasterProjectSettings";
        
        public static int CanadaCarparkFwRev = 4;
        
        /// <summary>
        /// Wrapping the list in ReadOnlyCollection stops callers from adding or removing entries;
        /// values enumerate in the order written.
        /// </summary>
        public static IReadOnlyCollection<double> LoraFrequencies = new ReadOnlyCollection<double>(new List<double>()
        {
            868.1, 868.3, 868.5, 869.9, 867.1, 867.3, 867.5
        });

        public static IReadOnlyCollection<double> LoraNorthAmericaFrequencies = new ReadOnlyCollection<double>(new List<double>()
        {
            903.0, 904.6, 906.2, 907.8, 909.4, 911.0, 912.6
        });

        /// <summary>
        /// The field is not readonly and the list is mutable, so both the reference and its entries
        /// can be changed by any caller.
        /// </summary>
        public static IList<string> FileListToAvoidSerialize = new List<string>() { @"installation_databasemanager.xml", @"installation_modbus.xml" };

        // The DynDNS services the controller's updater knows (the DynDNS wizard's server list).
        public static readonly IList<string> DynDnsProviders = new List<string>() { "dyndns.it", "dyndns.org", "freedns.afraid.org", "zoneedit.com", "no-ip.com", "easydns.com", "3322.org", "sitelutions.com", "dnsomatic.com", "tunnelbroker.net", "dhis.org" };
    }
}
