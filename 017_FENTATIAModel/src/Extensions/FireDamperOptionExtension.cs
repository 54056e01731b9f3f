/*
 * Looks up the one fire damper option object among a module's available options, returning null
 * for a null module or no match.
 */
using System.Linq;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.OptionModels.FireDamper;

namespace FENTATIA.Model.Extensions
{
    public static class FireDamperOptionExtension
    {
        public static FireDamperModuleOptions GetFireDamperModuleOptions(this IModule module)
        {
            return module?.AvailableOptions.SingleOrDefault(o => o is FireDamperModuleOptions) as FireDamperModuleOptions;
        }
    }
}
