/*
 * Lists the modem types as fixed string values with localized labels, with NO_MODEM as the default
 * first entry. The value and the label key share a name in every entry but one.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common.ComboBoxes;


using LocalizedStrings = FENTATIA.Localization.OldKeys.UI.Wizard.ModemTypeComboDataSource;
using FENTATIA.Localization;

namespace FENTATIA.UI.DataSources
{
    public class ModemTypeComboDataSource : ComboBoxDataSource<string>
    {
        public override void InitComboDataSource()
        {
            _dataSource = new List<ComboBoxItem<string>>();
            SelectedItem = GetComboBoxItem("NO_MODEM", LocalizedStrings.NO_MODEM);
            _dataSource.Add(SelectedItem);
            _dataSource.Add(GetComboBoxItem("USB_ROUTER", LocalizedStrings.USB_ROUTER));
            // The value "USB" is paired with the SH2DSP24 label key, so here the value and the
            // label name differ.
            _dataSource.Add(GetComboBoxItem("USB", LocalizedStrings.SH2DSP24));
            _dataSource.Add(GetComboBoxItem("SH2UMMF124", LocalizedStrings.SH2UMMF124));
        }
    }
}
