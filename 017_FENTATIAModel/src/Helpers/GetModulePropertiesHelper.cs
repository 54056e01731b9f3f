using System.Collections.Generic;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// The module properties the module match lists as numbers beside each module: every property
    /// of the module holding one whole number, named by its option family.
    /// </summary>
    public static class GetModulePropertiesHelper
    {
        public static List<ModulePropertyValue> GetModuleProperties(IModule module)
        {
            var result = new List<ModulePropertyValue>();
            if (module?.Properties == null)
                return result;

            foreach (var property in module.Properties)
            {
                if (property.Value is OptionSingleValued<int> option)
                    result.Add(new ModulePropertyValue { PropertyName = property.Key.ToString(), Value = option.CurrentValue });
            }
            return result;
        }
    }

    public class ModulePropertyValue
    {
        public string PropertyName { get; set; }

        public int Value { get; set; }
    }
}
