using System.Collections.Generic;

namespace FENTATIA.Model.Core
{
    /// <summary>
    /// Stand-in. The EEPROM (2A) tables of a module revision are built by the configurators of the
    /// older XML configuration (Serializations/ModuleConfiguration, Generate2AEepromTableCommand),
    /// which is another version and stays out of the build; until it is built no table is made,
    /// and Module.EEPromTable holds an empty table list.
    /// </summary>
    internal static class EEPromTables
    {
        internal static IEnumerable<string> Generate2AEEPromTableCommand(string revision, Module module)
        {
            return new List<string>();
        }
    }
}
