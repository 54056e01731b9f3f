/*
 * Provides the three Modbus parity choices, None, Even and Odd, each a fixed string value paired
 * with a localized label key, so the value does not vary with the language. None is the default
 * and first entry.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common.ComboBoxes;


using LocalizedStrings = FENTATIA.Localization.OldKeys.UI.Wizard.ModbusParityComboDataSource;
using FENTATIA.Localization;

namespace FENTATIA.UI.DataSources
{
    public class ModbusParityComboDataSource : ComboBoxDataSource<string>
    {
        public override void InitComboDataSource()
        {
            _dataSource = new List<ComboBoxItem<string>>();
            SelectedItem = GetComboBoxItem("None", LocalizedStrings.None);
            _dataSource.Add(SelectedItem);
            _dataSource.Add(GetComboBoxItem("Even", LocalizedStrings.Even));
            _dataSource.Add(GetComboBoxItem("Odd", LocalizedStrings.Odd));
        }
    }
}
