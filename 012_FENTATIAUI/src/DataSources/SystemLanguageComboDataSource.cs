/*
 * Builds the language choices as fixed string values, each paired with a localized label key. The
 * first entry, "Default", is preselected; the nineteen entries after it follow a fixed order that
 * is not alphabetical. Like the other combo sources here, InitComboDataSource replaces _dataSource
 * on every call.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common.ComboBoxes;


using LocalizedStrings = FENTATIA.Localization.OldKeys.UI.Wizard.SystemLanguageComboDataSource;
using FENTATIA.Localization;

namespace FENTATIA.UI.DataSources
{
    /// <summary>
    /// Datasource for the system language combobox
    /// used in wizards and in the settings window's system page
    /// </summary>
    public class SystemLanguageComboDataSource : ComboBoxDataSource<string>
    {
        public override void InitComboDataSource()
        {
            _dataSource = new List<ComboBoxItem<string>>();

            // "Default" is the only entry whose value and label key names differ; its label comes
            // from the SystemLanguage key.
            SelectedItem = GetComboBoxItem("Default", LocalizedStrings.SystemLanguage);
            _dataSource.Add(SelectedItem);
            // The values mix native-language names such as Deutsch and Italiano with English names
            // such as Greek and Polish, and spell Francais and Espanol without accents, so code
            // that compares against them must use these exact strings.
            _dataSource.Add(GetComboBoxItem("English", LocalizedStrings.English));
            _dataSource.Add(GetComboBoxItem("Deutsch", LocalizedStrings.Deutsch));
            _dataSource.Add(GetComboBoxItem("Italiano", LocalizedStrings.Italiano));
            _dataSource.Add(GetComboBoxItem("Francais", LocalizedStrings.Francais));
            _dataSource.Add(GetComboBoxItem("Nederlands", LocalizedStrings.Nederlands));
            _dataSource.Add(GetComboBoxItem("Espanol", LocalizedStrings.Espanol));
            _dataSource.Add(GetComboBoxItem("Dansk", LocalizedStrings.Dansk));
            _dataSource.Add(GetComboBoxItem("Svensk", LocalizedStrings.Svensk));
            _dataSource.Add(GetComboBoxItem("Suomi", LocalizedStrings.Suomi));
            _dataSource.Add(GetComboBoxItem("Norsk", LocalizedStrings.Norsk));
            _dataSource.Add(GetComboBoxItem("Greek", LocalizedStrings.Greek));
            _dataSource.Add(GetComboBoxItem("Polish", LocalizedStrings.Polish));
            _dataSource.Add(GetComboBoxItem("Dutch", LocalizedStrings.Dutch));
            _dataSource.Add(GetComboBoxItem("Persian", LocalizedStrings.Persian));
            _dataSource.Add(GetComboBoxItem("TraditionalChinese", LocalizedStrings.TraditionalChinese));
            _dataSource.Add(GetComboBoxItem("SimplifiedChinese", LocalizedStrings.SimplifiedChinese));
            _dataSource.Add(GetComboBoxItem("Portuguese", LocalizedStrings.Portuguese));
            _dataSource.Add(GetComboBoxItem("Slovak", LocalizedStrings.Slovak));
            _dataSource.Add(GetComboBoxItem("Czech", LocalizedStrings.Czech));
        }
    }
}
