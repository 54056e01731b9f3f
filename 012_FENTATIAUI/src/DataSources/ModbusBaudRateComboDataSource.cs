/*
 * Lists the Modbus baud rates as strings from 9600 to 115200; the lowest rate, 9600, is
 * preselected and first, and InitComboDataSource rebuilds the list each time it runs.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common.ComboBoxes;


using FENTATIA.Localization;

namespace FENTATIA.UI.DataSources
{
    public class ModbusBaudRateComboDataSource : ComboBoxDataSource<string>
    {
        public override void InitComboDataSource()
        {
            _dataSource = new List<ComboBoxItem<string>>();
            SelectedItem = GetComboBoxItem("9600");
            _dataSource.Add(SelectedItem);
            _dataSource.Add(GetComboBoxItem("19200"));
            _dataSource.Add(GetComboBoxItem("38400"));
            _dataSource.Add(GetComboBoxItem("57600"));
            _dataSource.Add(GetComboBoxItem("115200"));
        }
    }
}
