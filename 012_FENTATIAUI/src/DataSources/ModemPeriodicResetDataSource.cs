/*
 * Fills the modem periodic reset combo with string values "0" to "24". Only "0" carries a
 * localized label, the None key, and it is the default; the other 24 items use the single-argument
 * GetComboBoxItem overload with no label key. The list is rebuilt from scratch on each
 * InitComboDataSource call.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common.ComboBoxes;


using LocalizedStrings = FENTATIA.Localization.OldKeys.UI.Wizard.ModemPeriodicResetDataSource;
using FENTATIA.Localization;

namespace FENTATIA.UI.DataSources
{
    public class ModemPeriodicResetDataSource : ComboBoxDataSource<string>
    {
        public override void InitComboDataSource()
        {
            _dataSource = new List<ComboBoxItem<string>>();

            // Value "0" is paired with the None label, so choosing no reset still gives the string
            // "0" rather than an empty value.
            SelectedItem = GetComboBoxItem("0", LocalizedStrings.None);
            _dataSource.Add(SelectedItem);
            // The entries rise in steps of one up to 24 and stay strings, because the class
            // derives from ComboBoxDataSource<string>.
            _dataSource.Add(GetComboBoxItem("1"));
            _dataSource.Add(GetComboBoxItem("2"));
            _dataSource.Add(GetComboBoxItem("3"));
            _dataSource.Add(GetComboBoxItem("4"));
            _dataSource.Add(GetComboBoxItem("5"));
            _dataSource.Add(GetComboBoxItem("6"));
            _dataSource.Add(GetComboBoxItem("7"));
            _dataSource.Add(GetComboBoxItem("8"));
            _dataSource.Add(GetComboBoxItem("9"));
            _dataSource.Add(GetComboBoxItem("10"));
            _dataSource.Add(GetComboBoxItem("11"));
            _dataSource.Add(GetComboBoxItem("12"));
            _dataSource.Add(GetComboBoxItem("13"));
            _dataSource.Add(GetComboBoxItem("14"));
            _dataSource.Add(GetComboBoxItem("15"));
            _dataSource.Add(GetComboBoxItem("16"));
            _dataSource.Add(GetComboBoxItem("17"));
            _dataSource.Add(GetComboBoxItem("18"));
            _dataSource.Add(GetComboBoxItem("19"));
            _dataSource.Add(GetComboBoxItem("20"));
            _dataSource.Add(GetComboBoxItem("21"));
            _dataSource.Add(GetComboBoxItem("22"));
            _dataSource.Add(GetComboBoxItem("23"));
            _dataSource.Add(GetComboBoxItem("24"));
        }
    }
}
