/*
 * Lists the modem activation modes Eth0Check, AlwaysActive and Eth0Backup as fixed string values
 * with localized labels. Eth0Check is preselected; because SelectedItem is the very object added
 * to the list, the initial selection matches an entry in it.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common.ComboBoxes;


using LocalizedStrings = FENTATIA.Localization.OldKeys.UI.Wizard.ModemActivationTypesComboDataSource;
using FENTATIA.Localization;

namespace FENTATIA.UI.DataSources
{
    public class ModemActivationTypesComboDataSource : ComboBoxDataSource<string>
    {
        public override void InitComboDataSource()
        {
            _dataSource = new List<ComboBoxItem<string>>();
            SelectedItem = GetComboBoxItem("Eth0Check", LocalizedStrings.Eth0Check);
            _dataSource.Add(SelectedItem);
            _dataSource.Add(GetComboBoxItem("AlwaysActive", LocalizedStrings.AlwaysActive));
            _dataSource.Add(GetComboBoxItem("Eth0Backup", LocalizedStrings.Eth0Backup));
        }
    }
}
