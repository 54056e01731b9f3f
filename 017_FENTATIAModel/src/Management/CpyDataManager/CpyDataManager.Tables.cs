/*
 * Constants holding the database's table and column names, so queries can refer to them by name
 * instead of repeating string literals. Each CP-prefixed table name is followed by the column
 * names listed with it, and a column constant such as name or guid is defined once even where
 * several tables may use it. Being const, the values are copied into calling code at compile time,
 * so changing one needs the callers rebuilt.
 */
namespace FENTATIA.Model.Management.CpyDataManager
{
    /// <summary>
    /// Definisce i nomi delle tabelle del database 
    /// mantenendo separati i nomi delle tabelle e i nomi 
    /// delle colonne
    /// </summary>
    public class CpyTableConstants
    {
        /// <summary>
        /// This is a table name, and the constants below it up to CPbays are its columns.
        /// </summary>
        public const string CpSxweb = "CPSxweb";
        /// <summary>
        /// ID univoco
        /// </summary>
        public const string Idsxweb = "idsxweb";
        /// <summary>
        /// Codice indirizzo 1
        /// </summary>
        public const string Mac = "mac";
        /// <summary>
        /// Nome della periferica
        /// </summary>
        public const string Name = "name";
        public const string Ipaddress = "ipaddress";
        public const string Port = "port";
        public const string Guid = "guid";

        /// <summary>
        /// Written with a lowercase b, unlike the other table names, and the string must match the
        /// database's own spelling wherever names are case-sensitive.
        /// </summary>
        public const string CPbays = "CPbays";
        public const string Idbay = "idbay";

        public const string CpSensors = "CPSensors";
        /// <summary>
        /// Identificatore univoco
        /// </summary>
        public const string Idsensor = "idsensor";
        public const string Sinaddr = "sinaddr";
        public const string Idnetwork = "idnetwork";
        public const string Lanenum = "lanenum";
        public const string Linenum = "linenum";
        public const string Positionnum = "positionnum";

        public const string CpFunctions = "CPFunctions";
        public const string Idfunction = "idfunction";
        public const string Partnumber = "partnum";
        public const string Cmdtype = "cmdtype";
        public const string Cmdvalue = "cmdvalue";

        public const string CpGroups = "CPGroups";
        public const string CpGroupsComposition = "CPGroupsComposition";
        public const string Type = "type";
        public const string Cp2Maxnum = "cp2maxnum";
        /// <summary>
        /// Identificatore univoco del gruppo
        /// </summary>
        public const string IdGroup = "idgroup";
        public const string Idparent = "idparent";

        public const string CpDisplays = "CPDisplays";
        public const string IdDisplay = "iddisplay";
        public const string LeftIcon = "lefticon";
        public const string RightIcon = "righticon";
        public const string DisplayHwType = "displayhwtype";
        public const string Brightness = "brightness";


        /// <summary>
        /// Placed ahead of the CPTotems table constant rather than after it.
        /// </summary>
        public const string IdTotem = "idtotem";

        public const string IdZoneCounter = "idzonecounter";
        public const string IdIndicator = "idindicator";

        /// <summary>
        /// The column names that follow are language codes, and both Chinese entries use an
        /// underscore, as zh_cn and zh_hk.
        /// </summary>
        public const string CpKnownError = "CPKnownError";
        public const string IdError = "iderror";
        public const string It = "it";
        public const string En = "en";
        public const string De = "de";
        public const string Es = "es";
        public const string Fr = "fr";
        public const string ZhCn = "zh_cn";
        public const string ZhHk = "zh_hk";

        public const string CpTotems = "CPTotems";
        /// <summary>
        /// Capitalised, unlike every other column name here.
        /// </summary>
        public const string Layout = "Layout";

        public const string CpZoneCounters = "CPZoneCounters";
        public const string TotalSpaces = "totalspaces";

        /// <summary>
        /// Stands after the last table group with no table of its own.
        /// </summary>
        public const string DomainName = "domainname";
    }
}
