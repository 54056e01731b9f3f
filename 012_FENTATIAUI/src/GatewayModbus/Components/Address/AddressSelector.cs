/*
 * Picks the address cell template for each grid row from the row's node type. Root and provider
 * rows get the provider editor, object rows get the register editor, and every other node type
 * gets the blank template.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using NodeType = FENTATIA.Model.GatewayModbus.RegEnum.NodeType;

namespace FENTATIA.UI.GatewayModbus.Components.Address
{
    public class AddressSelector : DataTemplateSelector
    {
        public DataTemplate AddressProvider { get; set; }
        public DataTemplate AddressRegister { get; set; }
        public DataTemplate AddressEmpty { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            RowData row = (item as EditGridCellData)?.RowData;
            // Returns null when the item is not a grid cell or when its row is not a gateway row
            // view model.
            if (row?.Row is not GatewayModbusRowViewModel rvm) return null;

            NodeType nodeType = rvm.NodeType;
            if (nodeType == NodeType.Root || nodeType == NodeType.Provider)
            {
                return AddressProvider;
            }
            if (nodeType == NodeType.Object)
            {
                return AddressRegister;
            }
            return AddressEmpty;
        }
    }
}
