/*
 * Maps wizard list items to an icon path and to tooltip text for the UI. Both converters test the
 * bound value in the same order, first as ISignal and then as IFunction, and the image converter
 * adds a DummyElement case. Null, unmatched or throwing input gives an empty string. Only Convert
 * does work; ConvertBack hands the value back unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Automation.Peers;

using FENTATIA.DataAccess;
using FENTATIA.UI.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Extensions;
using DevExpress.Xpf.PropertyGrid;

namespace FENTATIA.UI.Converters
{
    /// <summary>
    /// Image sources are returned as pack URI strings for resources in the UWP.UI assembly, except
    /// for functions, whose value comes from ImageLoaderHelper.
    /// </summary>
    public class FunctionEditImageCellConverter : System.Windows.Data.IValueConverter
    {


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return string.Empty;

                // Signals are tested first, so a value that is both an ISignal and an IFunction
                // gets the visibility icon rather than the function image.
                var functionSignal = value as ISignal;

                if (functionSignal != null)
                {
                    // Only Hidden gives the disabled icon; every other visibility value shows as
                    // enabled.
                    if (functionSignal.Visibility == Visibilities.Hidden)
                        return "pack://application:,,,/UWP.UI;component/Resources/disable.png"; 
                    else
                        return "pack://application:,,,/UWP.UI;component/Resources/enable.png";  
                }
                else
                {
                    var function = value as IFunction;

                    if (function != null)
                    {

                        return Helpers.ImageLoaderHelper.GetImageFileInfo(function);
                    }
                    else
                    {
                        var dummyElement = value as DummyElement;

                        if (dummyElement != null)
                        {
                            // A State family picks the state icon; any other family, not only
                            // diagnostics, falls to the diagnostic icon.
                            if (dummyElement.Family == ElementFamilies.State)
                                return "pack://application:,,,/UWP.UI;component/Resources/state.png";  
                            else
                                return "pack://application:,,,/UWP.UI;component/Resources/diagnostic.png";     
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                }
            }
            catch
            {
                // Any exception from the casts or lookups yields no image instead of breaking the
                // binding.
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Produces localized tooltip text for the items the image converter handles: signals are
    /// described by visibility, functions by their family, and a DummyElement gets no text.
    /// </summary>
    public class FunctionStateToolTipConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return string.Empty;

                var functionSignal = value as ISignal;

                if (functionSignal != null)
                {
                    if (functionSignal.Visibility == Visibilities.Hidden)
                        return UILabels.Hidden.Localize();
                    else
                        return UILabels.Visible.Localize();
                }
                else
                {
                    var function = value as IFunction;

                    if (function != null)
                    {
                        return function.Family.Localize();
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

}
