/*
 * Offers the Modbus stop bit counts "1" and "2" as strings; "1" is the default, set as
 * SelectedItem and added as the first list entry.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common.ComboBoxes;


using FENTATIA.Localization;

namespace FENTATIA.UI.DataSources
{
    public class ModbusStopBitComboDataSource : ComboBoxDataSource<string>
    {
        public override void InitComboDataSource()
        {
            _dataSource = new List<ComboBoxItem<string>>();

            SelectedItem = GetComboBoxItem("1");
            _dataSource.Add(SelectedItem);
            _dataSource.Add(GetComboBoxItem("2"));
        }
    }
}
