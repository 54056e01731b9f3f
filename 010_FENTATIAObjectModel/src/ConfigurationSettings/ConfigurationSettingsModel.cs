/*
 * Holds one template settings model, one master project settings model and a list of sub-project
 * settings, using fixed ids: -1 for the template, 0 for the master and 1 to 10 for sub-projects. A
 * static constructor builds the shared Instance, and the public constructor still allows separate
 * instances.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.ObjectModel.ConfigurationSettings
{
    public class ConfigurationSettingsModel
    {
        public const int TemplateSettingsId = -1;
        public const int MasterProjectSettingsId = 0;

        public const int SubProject01SettingsId = 1;
        public const int SubProject02SettingsId = 2;
        public const int SubProject03SettingsId = 3;
        public const int SubProject04SettingsId = 4;
        public const int SubProject05SettingsId = 5;
        public const int SubProject06SettingsId = 6;
        public const int SubProject07SettingsId = 7;
        public const int SubProject08SettingsId = 8;
        public const int SubProject09SettingsId = 9;
        public const int SubProject10SettingsId = 10;

        private static readonly ConfigurationSettingsModel _configModel;
        public static ConfigurationSettingsModel Instance => _configModel;

        static ConfigurationSettingsModel()
        {
            if (_configModel == null)
                _configModel = new ConfigurationSettingsModel();
        }

        public ConfigurationSettingsModel()
        {
            TemplateSettings = new TemplateSettingsModel(TemplateSettingsId, Constants.TEMPLATESETTINGS);
            MasterProjectSettings = new MasterProjectSettingsModel(MasterProjectSettingsId, Constants.MASTERPROJECTSETTINGS);
            // The list starts empty; callers fill or replace it through the public setter.
            SubProjectSettings = new List<SubProjectSettingsModel>();
        }

        public TemplateSettingsModel TemplateSettings { get; private set; }

        public MasterProjectSettingsModel MasterProjectSettings { get; private set; }

        public IList<SubProjectSettingsModel> SubProjectSettings { get; set; }

        /// <summary>
        /// Returns the first sub-project whose IsActive.Value is true, or null when none is active
        /// or the list is empty. When several are active, list order decides which one is returned.
        /// </summary>
        public SubProjectSettingsModel CurrentSubProjectSettings => SubProjectSettings.FirstOrDefault(sp => sp.IsActive.Value);
    }
}
