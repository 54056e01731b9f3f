/*
 * Gets the display name of a routing row from the same kinds of input that RowColorConverter
 * accepts: the view model itself, or a sequence with exactly one tree-list node holding one. Null
 * and every other input give an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using FENTATIA.UI.Wizards.AddModule.MasterGenerator;

namespace FENTATIA.UI.Controls
{
    public class RowNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is null)
            {
                return string.Empty;
            }

            if (value is MasterGeneratorWirelessRoutingViewModel)
            {
                return ((MasterGeneratorWirelessRoutingViewModel)value).Name;
            }

            var elems = new List<object>((IEnumerable<object>)value);
            // An empty selection, a selection of several nodes, or a node with other content
            // yields an empty string rather than one of the names.
            if (elems.Count == 1 && elems.FirstOrDefault() is DevExpress.Xpf.Grid.TreeListNode selectedNode)
            {
                if (selectedNode.Content is MasterGeneratorWirelessRoutingViewModel rvmm)
                {
                    return rvmm.Name;
                }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
