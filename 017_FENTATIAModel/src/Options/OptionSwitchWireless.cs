using System;
using System.Linq;
using System.Reflection;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Base of the settings of the wireless (WiDupline) modules. Each module kind records, in a
    /// nullable field named "_default_" + the setting, the first value given to a setting; Reset
    /// gives every recorded setting that value back. The settings travel in their own section of
    /// the saved installation, so the option has no tag of its own.
    /// </summary>
    [Serializable]
    public abstract class OptionSwitchWireless : Option
    {
        private const string DefaultPrefix = "_default_";

        protected OptionSwitchWireless(OptionFamilies family) : base(family) { }

        public override void Reset()
        {
            var type = GetType();
            var fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                             .Where(f => f.Name.StartsWith(DefaultPrefix, StringComparison.Ordinal)
                                         && Nullable.GetUnderlyingType(f.FieldType) != null);

            foreach (var field in fields)
            {
                var recorded = field.GetValue(this);
                if (recorded == null)
                    continue;

                var property = FindSetting(type, field.Name);
                if (property != null && property.CanWrite)
                    property.SetValue(this, recorded);
            }
        }

        public override string GetAsTag()
        {
            return string.Empty;
        }

        /// <summary>
        /// "_default_startAddressForFastOutput" (or "_default_default_inputSleepTime") names the
        /// setting StartAddressForFastOutput (InputSleepTime).
        /// </summary>
        private static PropertyInfo FindSetting(Type type, string fieldName)
        {
            string name = fieldName;
            while (name.StartsWith(DefaultPrefix, StringComparison.Ordinal))
                name = name.Substring(DefaultPrefix.Length);
            while (name.StartsWith("default_", StringComparison.Ordinal))
                name = name.Substring("default_".Length);

            string key = name.Replace("_", string.Empty);
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                       .FirstOrDefault(p => string.Equals(p.Name, key, StringComparison.OrdinalIgnoreCase));
        }
    }
}
