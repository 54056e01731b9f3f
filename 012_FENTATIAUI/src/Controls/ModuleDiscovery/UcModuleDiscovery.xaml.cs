/*
 * Hosts the module discovery tree list and supplies the value converters used by its drag display.
 * When a drag starts, the dragged tree nodes are swapped for the row view models they show, so
 * later readers of DraggingRows get DiscoveredItemViewModel objects instead of nodes. The
 * converters turn the dragged source rows and the target location into text, turn the drop target
 * kind into a label, and pick a colour name for the target. Each ConvertBack returns an empty
 * string, so the bindings are one-way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using DevExpress.Xpf.Core;
using FENTATIA.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Remote.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModuleMatch;
using FENTATIA.UI.Extensions;
using DevExpress.Xpf.Bars;
using System.Runtime.CompilerServices;
using FENTATIA.UI.Core;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Controls.ModuleDiscovery
{
    /// <summary>
    /// Interaction logic for UcModuleDiscovery.xaml
    /// </summary>
    public partial class UcModuleDiscovery : UserControl
    {
        /// <summary>
        /// Null whenever the DataContext is not a UcModuleDiscoveryViewModel.
        /// </summary>
        public UcModuleDiscoveryViewModel ViewModel => DataContext as UcModuleDiscoveryViewModel;

        public UcModuleDiscovery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the drag payload in place: the rows are copied into a new list first because
        /// DraggingRows is then cleared and refilled. Only nodes whose Content is a
        /// DiscoveredItemViewModel are put back, and every other entry is dropped from the drag.
        /// </summary>
        private void TreeListDragDropManager_StartDrag(object sender, DevExpress.Xpf.Grid.DragDrop.TreeListStartDragEventArgs e)
        {
            if (e.Manager.DraggingRows == null) { return; }
            // The cast requires DraggingRows to be a List<object> at runtime; any other collection
            // type throws InvalidCastException here.
            List<object> AllObjects = new List<object>((List<object>)e.Manager.DraggingRows);
            e.Manager.DraggingRows.Clear();
            foreach (object item in AllObjects)
            {
                var node = item as DevExpress.Xpf.Grid.TreeListNode;
                if (node != null)
                {
                    var modelObj = node.Content as DiscoveredItemViewModel;
                    if (modelObj != null)
                    {
                        e.Manager.DraggingRows.Add(modelObj);
                    }
                }
            }
        }
    }

    public class RowNameConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members
        /// <summary>
        /// Expects the parameter "SOURCE" or "TARGET"; any other parameter, or an unmatched value
        /// type, yields an empty string, and a null parameter throws because Equals is called on
        /// it.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) { return string.Empty; }
            if (parameter.Equals("SOURCE"))
            {
                if (value is DiscoveredItemViewModel)
                {
                    var model = value as DiscoveredItemViewModel;
                    // Matches only an id of exactly -1, whereas IsLocationAddedInInstallation
                    // treats any negative id as not added.
                    if ((model.SubMasterModel != null && model.SubMasterModel.SubMasterId == -1) ||
                        (model.ModuleModel != null && model.ModuleModel.ModuleId == -1))
                    {
                        return model.Name;
                    }
                    else
                        return string.Empty;
                }
                else if (value is System.Collections.IEnumerable)
                {
                    // The cast needs elements of a reference type, since IEnumerable<object>
                    // covariance does not cover value types.
                    var modelList = new System.Collections.Generic.List<object>((System.Collections.Generic.IEnumerable<object>)value);
                    var output = string.Empty;
                    foreach (var rowObj in modelList)
                    {
                        var model = rowObj as DiscoveredItemViewModel;
                        if (model != null)
                        {
                            if ((model.SubMasterModel != null && model.SubMasterModel.SubMasterId == -1) ||
                                (model.ModuleModel != null && model.ModuleModel.ModuleId == -1))
                            {
                                // One "Sin , PartNumber" line per matching row; a null Sin leaves
                                // the first field empty.
                                output += string.Format("{0} , {1}{2}", model.Sin?.ToString(), model.PartNumber, Environment.NewLine);
                            }
                        }
                    }

                    // Trims the trailing break: two matching rows build "S1 , P1", a break, "S2 ,
                    // P2" and a break, and cutting at the last break leaves two lines. Output with
                    // no break, or whose only break is at index 0, is returned unchanged.
                    var lastIndex = output.LastIndexOf(Environment.NewLine, StringComparison.Ordinal);
                    return lastIndex <= 0 ? output : output.Substring(0, lastIndex);
                }
            }
            else if (parameter.Equals("TARGET"))
            {
                if (value is LocationsModulesViewModel)
                {
                    return (value as LocationsModulesViewModel).Name;
                }
                else if (value is System.Collections.IEnumerable)
                {
                    var modelList = new System.Collections.Generic.List<object>((System.Collections.Generic.IEnumerable<object>)value);
                    var output = string.Empty;
                    foreach (var rowObj in modelList)
                    {
                        var model = rowObj as LocationsModulesViewModel;
                        if (model != null)
                        {
                            // One location name per line, trimmed the same way below.
                            output += string.Format("{0}{1}", model.Name, Environment.NewLine);
                        }
                    }

                    var lastIndex = output.LastIndexOf(Environment.NewLine, StringComparison.Ordinal);
                    return lastIndex <= 0 ? output : output.Substring(0, lastIndex);
                }
            }
            return string.Empty;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
        #endregion
    }

    public class RowNameHeaderConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members
        /// <summary>
        /// SOURCE and TARGET labels end in ": " so the converted row text can follow them; an
        /// unknown parameter gives an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var param = parameter.ToString();
            if (param == "HEADER")
            {
                return UILabels.Dragging.Localize();
            }
            else if (param == "SOURCE")
            {
                return UILabels.Source.Localize() + ": ";
            }
            else if (param == "TARGET")
            {
                return UILabels.DestinationLocation.Localize() + ": ";
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
        #endregion
    }

    public class TargetTypeConverter : System.Windows.Data.IValueConverter
    {

        #region IValueConverter Members
        /// <summary>
        /// The value's text is parsed as a DropTargetType name (Enum.TryParse also accepts numeric
        /// text), so "IntoNode" becomes "INTO NODE"; unparsable text gives an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DevExpress.Xpf.Grid.DropTargetType output;
            var valStr = value.ToString();
            if (!Enum.TryParse(valStr, out output))
            {
                return string.Empty;
            }
            switch (output)
            {
                case DevExpress.Xpf.Grid.DropTargetType.DataArea:
                    return "DATAAREA";
                case DevExpress.Xpf.Grid.DropTargetType.After:
                    return "After";
                case DevExpress.Xpf.Grid.DropTargetType.Before:
                    return "Before";
                case DevExpress.Xpf.Grid.DropTargetType.Group:
                    return "GROUP";
                case DevExpress.Xpf.Grid.DropTargetType.IntoNode:
                    return "INTO NODE";
                case DevExpress.Xpf.Grid.DropTargetType.None:
                    return "NONE";
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
        #endregion
    }

    public class RowColorConverter : IValueConverter
    {
        /// <summary>
        /// Returns colour names as strings: "Blue" only for a LocationsModulesViewModel whose
        /// Family passes IsLocation(), and "Red" for every other value, including null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) { return "Red"; }
            if (value is LocationsModulesViewModel)
            {
                if (!(value as LocationsModulesViewModel).Family.IsLocation())
                {
                    return "Red";
                }
                return "Blue";
            }
            return "Red";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
