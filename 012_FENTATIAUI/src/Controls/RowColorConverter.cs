/*
 * Turns a routing row into a colour name for a binding. It returns "Green" when the row's part
 * number passes IsWirelessModuleRoutable and "Red" in every other case. The row can be given as
 * the view model itself, or as a sequence whose only element is a tree-list node holding that view
 * model.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Wizards.AddModule.MasterGenerator;

namespace FENTATIA.UI.Controls
{
    public class RowColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is null)
            {
                return "Red";
            }

            if (value is MasterGeneratorWirelessRoutingViewModel) {
                if (!((MasterGeneratorWirelessRoutingViewModel)value).PartNumberEnum.IsWirelessModuleRoutable()) {
                    return "Red";
                }
                return "Green";
            }

            // The value is copied so it can be counted. A selection of zero nodes or of several
            // nodes falls through to "Red".
            var elems = new List<object>((IEnumerable<object>)value);
            if (elems.Count == 1 && elems.FirstOrDefault() is DevExpress.Xpf.Grid.TreeListNode selectedNode)
            {
                if (selectedNode.Content is MasterGeneratorWirelessRoutingViewModel routingModuleVM)
                {
                    if (!routingModuleVM.PartNumberEnum.IsWirelessModuleRoutable())
                    {
                        return "Red";
                    }
                    return "Green";
                }
            }

            return "Red";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
