/*
 * Base for settings models: builds the identifier from the id and name, then has the subclass
 * register its assets persistently.
 */
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.ConfigurationSettings
{
    public abstract class BaseSettingsModel : AssetsAggregator
    {
        public BaseSettingsModel(int id, string sysName)
            : base(new ConfigurationSettingsIdentifier(id, sysName))
        {
            // This runs the override before the subclass constructor body, so InitAssets must not
            // depend on state that body sets.
            InitAssets(true);
        }
        protected abstract void InitAssets(bool isPersistent);

        public ConfigurationSettingsIdentifier Identifier => base.Identifier as ConfigurationSettingsIdentifier;
    }
}
