/*
 * Supplies the value converters used by the signal-status wizard cells. They turn an
 * installed-element id, an ISignal, an IFunction or a DummyElement into an image path, a pack URI
 * or a localized tooltip. Each Convert tests the input type in a fixed order. It returns an empty
 * string, or true for the enable converter, when nothing matches or, in the try-wrapped
 * converters, when an exception occurs. Every ConvertBack hands the value back unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards.Functions.Switch.Pages
{
    public class FunctionEditCellConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int installedId;

            // The value is parsed from its ToString text, so both the int 12 and the string "12"
            // resolve id 12, while text such as "abc" yields an empty string.
            if(!int.TryParse(value.ToString(), out installedId))
                return string.Empty;

            // Because of the as-cast, elements that are not IModule fall through to the empty
            // string. So do unknown ids, if GetInstalled returns null for them.
            var installed = Model.Installation.Installation.GetInstance().GetInstalled(installedId) as IModule;

            if(installed != null)
            {
                return installed.Informations.ImageFileInfo.FullName;
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    public class ImageIsButtonImageEnableConverter : IValueConverter
    {
        /// <summary>
        /// Every branch returns true, whether the input is null, an ISignal or another type, and so
        /// does an exception.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return true;
                }

                var val = value as ISignal;
                if (val != null)
                {
                    var counter = Model.Helpers.FunctionSignalUseHelper.GetFunctionThatConsumeSignal(val).Count;
                    return true;
                }
                return true;
            }
            catch
            {
                return true;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    public class FunctionEditImageCellConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return string.Empty;
                // ISignal is tested before IFunction and DummyElement, so an object implementing
                // several of these gets the signal icon. Hidden maps to disable.png and every
                // other visibility to enable.png.
                var signal = value as ISignal;
                if (signal != null)
                {
                    if (signal.Visibility == Model.Common.Visibilities.Hidden)
                    {
                        return @"pack://application:,,,/UWP.UI;component/Resources/disable.png";
                    }
                    else
                    {
                        return @"pack://application:,,,/UWP.UI;component/Resources/enable.png";
                    }
                }

                var function = value as IFunction;
                if (function != null)
                {
                    // For functions the path comes from ImageLoaderHelper, called with false as
                    // its second argument, rather than from a fixed resource.
                    return ImageLoaderHelper.GetImageFileInfo(function, false);
                }
                var val = value as Model.Common.DummyElement;
                if (val != null)
                {
                    // Alarm-family dummy elements show state.png, and every other family shows
                    // diagnostic.png.
                    if (val.Family == Model.Common.ElementFamilies.Alarm)
                    {
                        return @"pack://application:,,,/UWP.UI;component/Resources/state.png";
                    }
                    else
                    {
                        return @"pack://application:,,,/UWP.UI;component/Resources/diagnostic.png";
                    }
                }
                return string.Empty;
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

    public class FunctionStateToolTipConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return string.Empty;
                var signal = value as ISignal;
                if (signal != null)
                {
                    if (signal.Visibility == Model.Common.Visibilities.Hidden)
                    {
                        // Signal tooltips use the UI-side localization of the Hidden or Visible
                        // label. Function tooltips use the model-side Localize on the function's
                        // Family. DummyElement and other types get an empty string.
                        return Extensions.LocalizationExtensions.Localize(UILabels.Hidden);
                    }
                    else
                    {
                        return Extensions.LocalizationExtensions.Localize(UILabels.Visible);
                    }
                }
                var function = value as IFunction;
                if(function != null)
                {
                    return Model.Extensions.LocalizationExtensions.Localize(function.Family);
                }
                return string.Empty;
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
