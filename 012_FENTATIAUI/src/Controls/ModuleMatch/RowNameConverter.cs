/*
 * Builds display text for drag-and-drop rows in the module match view and chooses what to show
 * from the binding parameter. A single model gives its name. A sequence gives one line for each
 * recognised item, joined with newlines, with the final newline removed. SOURCE lists discovered
 * items, TARGET and TARGETMATCH list location modules by name, and SOURCEMATCH lists location
 * modules that are either given directly or wrapped in grid tree nodes. Anything that matches none
 * of these, including a null value, ends as an empty string.
 */
namespace FENTATIA.UI.Controls.ModuleMatch
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Data;
    using FENTATIA.Model.Extensions;
    using FENTATIA.UI.Controls.ModuleDiscovery;
    using FENTATIA.UI.Extensions;

    public class RowNameConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            // This is reached only for non-null values. The parameter must be non-null here
            // because Equals is called on it. Matching is exact, so "source" in lower case falls
            // through to the empty result.
            if (parameter.Equals("SOURCE"))
            {
                if (value is DiscoveredItemViewModel)
                {
                    return (value as DiscoveredItemViewModel).Name;
                }
                else if (value is IEnumerable)
                {
                    // The cast to IEnumerable<object> works for sequences of reference types.
                    // Items that are not DiscoveredItemViewModel add nothing to the label.
                    List<object> items = new List<object>((IEnumerable<object>)value);
                    string label = string.Empty;
                    foreach (object item in items)
                    {
                        DiscoveredItemViewModel discoveredModule = item as DiscoveredItemViewModel;
                        if (discoveredModule != null)
                        {

                            // An entry whose Sin text is empty shows the name alone. Otherwise the
                            // line reads "Sin , Name", so a Sin of 12 with the name Pump gives "12
                            // , Pump".
                            if (string.IsNullOrEmpty(discoveredModule.Sin.ToString()))
                            {
                                label = label + discoveredModule.Name + Environment.NewLine;
                            }
                            else
                            {
                                label = label + discoveredModule.Sin?.ToString() + " , " + discoveredModule.Name + Environment.NewLine;
                            }
                        }
                    }

                    // Removes the trailing newline. For names A and B with a two-character
                    // newline, the label is "A\r\nB\r\n", the last newline sits at index 4, and
                    // Substring(0, 4) gives "A\r\nB". An empty label gives -1, and an index of 0
                    // leaves the label unchanged.
                    int index = label.LastIndexOf(Environment.NewLine, StringComparison.Ordinal);
                    if (index <= 0)
                    {
                        return label;
                    }
                    else
                    {
                        return label.Substring(0, index);
                    }
                }
            }
            else if (parameter.Equals("TARGET"))
            {
                if (value is LocationsModulesViewModel)
                {
                    return (value as LocationsModulesViewModel).Name;
                }
                else if (value is IEnumerable)
                {
                    // Joins lines the same way as SOURCE, but only LocationsModulesViewModel items
                    // count, and each line is just the name.
                    List<object> items = new List<object>((IEnumerable<object>)value);
                    string label = string.Empty;
                    foreach (object item in items)
                    {
                        LocationsModulesViewModel locationModule = item as LocationsModulesViewModel;
                        if (locationModule != null)
                        {
                            label = label + locationModule.Name + Environment.NewLine;
                        }
                    }

                    int index = label.LastIndexOf(Environment.NewLine, StringComparison.Ordinal);
                    if (index <= 0)
                    {
                        return label;
                    }
                    else
                    {
                        return label.Substring(0, index);
                    }
                }
            }
            else
            {
                if (parameter.Equals("SOURCEMATCH"))
                {
                    if (value is LocationsModulesViewModel)
                    {
                        return (value as LocationsModulesViewModel).Name;
                    }
                    else if (value is IEnumerable)
                    {
                        List<object> items = new List<object>((IEnumerable<object>)value);
                        string label = string.Empty;
                        foreach (object source in items)
                        {
                            // A location module given directly shows its SinAddress and PartNumber
                            // separated by " , ", whether or not the address is empty.
                            if (source is LocationsModulesViewModel)
                            {
                                LocationsModulesViewModel sourceLoationMod = source as LocationsModulesViewModel;
                                label = label +
                                              sourceLoationMod.SinAddress + " , " + sourceLoationMod.PartNumber + Environment.NewLine;
                            }
                            else if (source is DevExpress.Xpf.Grid.TreeListNode)
                            {
                                // Grid tree nodes are unwrapped through Content, and a node
                                // holding anything other than a location module adds nothing. An
                                // empty SinAddress shows the name alone instead of "SinAddress ,
                                // Name".
                                var node = source as DevExpress.Xpf.Grid.TreeListNode;
                                LocationsModulesViewModel sourceLoationMod = node.Content as LocationsModulesViewModel;

                                if (sourceLoationMod != null)
                                {
                                    if (string.IsNullOrEmpty(sourceLoationMod.SinAddress))
                                    {
                                        label = label + sourceLoationMod.Name + Environment.NewLine;
                                    }
                                    else
                                    {
                                        label = label + sourceLoationMod.SinAddress + " , " + sourceLoationMod.Name + Environment.NewLine;
                                    }
                                }
                            }
                        }

                        // Trims the trailing newline exactly as the SOURCE branch does.
                        int index = label.LastIndexOf(Environment.NewLine, StringComparison.Ordinal);
                        if (index <= 0)
                        {
                            return label;
                        }
                        else
                        {
                            return label.Substring(0, index);
                        }
                    }
                }
                else if (parameter.Equals("TARGETMATCH"))
                {
                    if (value is LocationsModulesViewModel)
                    {
                        LocationsModulesViewModel locationModule = value as LocationsModulesViewModel;
                        // A single target gets the localized destination-location label and ": "
                        // in front of it, whereas TARGET shows the bare name.
                        return Common.UILabels.DestinationLocation.Localize() + ": " + locationModule.Name;
                    }
                    else if (value is IEnumerable)
                    {
                        // A list of targets gets no prefix and is joined the same way as the
                        // TARGET branch.
                        List<object> items = new List<object>((IEnumerable<object>)value);
                        string label = string.Empty;
                        foreach (object item in items)
                        {
                            LocationsModulesViewModel locationModule = item as LocationsModulesViewModel;
                            if (locationModule != null)
                            {
                                label = label + locationModule.Name + Environment.NewLine;
                            }
                        }

                        int index = label.LastIndexOf(Environment.NewLine, StringComparison.Ordinal);
                        if (index <= 0)
                        {
                            return label;
                        }
                        else
                        {
                            return label.Substring(0, index);
                        }
                    }
                }
            }

            // Reached for unknown parameters and for values that are neither the expected model
            // nor a sequence.
            return string.Empty;
        }

        /// <summary>
        /// Works one way only and returns an empty string.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }

        #endregion
    }
}
