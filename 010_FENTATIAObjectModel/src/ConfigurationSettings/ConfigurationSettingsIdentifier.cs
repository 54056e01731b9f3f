/*
 * Identifies a settings model by its numeric Id together with its SystemName. Equals, == and the
 * hash all compare both values, so identifiers built separately from the same pair match.
 */
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.ConfigurationSettings
{
    public class ConfigurationSettingsIdentifier : IAssetsAggregatorIdentifier
    {
        public ConfigurationSettingsIdentifier(int id, string sysName)
        {
            Id = id;
            SystemName = sysName;
        }

        /// <summary>
        /// The parameterless form yields the template identity: Id -1 and an empty name.
        /// </summary>
        public ConfigurationSettingsIdentifier()
            : this(ConfigurationSettingsModel.TemplateSettingsId, "")
        {
        }

        public string SystemName { get; set; }
        public int Id { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var o = obj as ConfigurationSettingsIdentifier;

            return (o != null && Id == o.Id && SystemName == o.SystemName);
        }
        /// <summary>
        /// Both properties are settable and feed the hash, so changing them while the identifier is
        /// a dictionary key makes that entry unreachable.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode() * 10 + SystemName.GetHashCode() * 11;

        public static bool operator ==(ConfigurationSettingsIdentifier a, ConfigurationSettingsIdentifier b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;

            return (a.Id == b.Id && a.SystemName == b.SystemName);
        }

        public static bool operator !=(ConfigurationSettingsIdentifier obj1, ConfigurationSettingsIdentifier obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
