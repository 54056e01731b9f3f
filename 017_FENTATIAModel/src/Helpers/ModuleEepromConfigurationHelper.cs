using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ModulesEEprom;
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Response;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// The configuration a car-park module is given, as the diagnostic manager copies it beside its
    /// charts: the module's table 1 RAM input that the compile stored in the EEPROM manager, one
    /// entry per table.
    /// </summary>
    public class ModuleEepromConfigurationHelper
    {
        private static readonly ModuleEepromConfigurationHelper Instance = new ModuleEepromConfigurationHelper();

        public static ModuleEepromConfigurationHelper GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Empty for a module the compile stored no table 1 RAM input for.
        /// </summary>
        public List<string> GetCpModuleTable1RamInput(IModule module)
        {
            var response = ModuleEepromManager.Instance.ProcessToken(TokenFactory.GetModuleTable1RamInputTokenRequest(module.UId)) as GetModuleTable1RamInputTokenResponse;
            if (response?.ResponseList == null)
            {
                return new List<string>();
            }

            return response.ResponseList.Values.Select(e => e.Eeprom).ToList();
        }
    }
}
