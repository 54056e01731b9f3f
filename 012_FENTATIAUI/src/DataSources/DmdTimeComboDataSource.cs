/*
 * Offers string values from 1 to 30 for the DMD time combo, with "5" as the default. The default
 * item is created first but added after "3", so the list stays ascending; the list is rebuilt on
 * every call.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common.ComboBoxes;


using FENTATIA.Localization;

namespace FENTATIA.UI.DataSources
{
    public class DmdTimeComboDataSource : ComboBoxDataSource<string>
    {
        public override void InitComboDataSource()
        {
            _dataSource = new List<ComboBoxItem<string>>();
            SelectedItem = GetComboBoxItem("5");
            _dataSource.Add(GetComboBoxItem("1"));
            _dataSource.Add(GetComboBoxItem("2"));
            _dataSource.Add(GetComboBoxItem("3"));
            _dataSource.Add(SelectedItem);
            _dataSource.Add(GetComboBoxItem("6"));
            _dataSource.Add(GetComboBoxItem("10"));
            _dataSource.Add(GetComboBoxItem("12"));
            _dataSource.Add(GetComboBoxItem("15"));
            _dataSource.Add(GetComboBoxItem("20"));
            _dataSource.Add(GetComboBoxItem("30"));
        }
    }
}
