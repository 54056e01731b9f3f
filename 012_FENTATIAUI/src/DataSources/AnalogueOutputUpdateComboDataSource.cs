/*
 * Fills the analogue output update combo with string values: "Off", then ascending numbers from 1
 * to 30. InitComboDataSource replaces _dataSource with a new list on each call, so earlier items
 * are dropped.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common.ComboBoxes;


using FENTATIA.Localization;

namespace FENTATIA.UI.DataSources
{
    /// <summary>
    /// Datasource for the analogue output update timers
    /// </summary>
    public class AnalogueOutputUpdateComboDataSource : ComboBoxDataSource<string>
    {
        public override void InitComboDataSource()
        {
            _dataSource = new List<ComboBoxItem<string>>();

            // The default is the same object added first to the list, so "Off" is both the initial
            // choice and the top entry.
            SelectedItem = GetComboBoxItem("Off");
            _dataSource.Add(SelectedItem);
            _dataSource.Add(GetComboBoxItem("1"));
            _dataSource.Add(GetComboBoxItem("2"));
            _dataSource.Add(GetComboBoxItem("3"));
            _dataSource.Add(GetComboBoxItem("5"));
            _dataSource.Add(GetComboBoxItem("6"));
            _dataSource.Add(GetComboBoxItem("10"));
            _dataSource.Add(GetComboBoxItem("12"));
            _dataSource.Add(GetComboBoxItem("15"));
            _dataSource.Add(GetComboBoxItem("20"));
            _dataSource.Add(GetComboBoxItem("30"));
        }
    }
}
