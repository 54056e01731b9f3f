/*
 * Value converters for the SmartLight wizard grids turn a signal id, signal, function or
 * placeholder element into image paths or tooltip text. They read shared model state through the
 * Installation singleton and helper classes, and none of them write to it. Each converter catches
 * null or unmatched input and returns a neutral value, usually an empty string, rather than
 * throwing. ConvertBack passes the value through unchanged, so these bindings are display-only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages {
    /// <summary>
    /// Resolves a signal id to the image file of the module installed under that id.
    /// </summary>
    public class FunctionEditCellConverter : IValueConverter {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture ) {

            int nIdSignal;
            // The value's string form is parsed as an int, so a boxed 42 and the string "42" both
            // give id 42. Null or text such as "abc" gives an empty string before any lookup.
            if ( value == null || !int.TryParse( value.ToString(), out nIdSignal ) ) return string.Empty;

            // The installed item must be an IModule. Any other item type, or no item at all, falls
            // through to the empty string.
            var module = Installation.GetInstance().GetInstalled( nIdSignal ) as IModule;
            if ( module != null ) return module.Informations.ImageFileInfo.FullName;

            return string.Empty;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) {
            return value;
        }
    }

    public class ImageIsButtonImageEnableConverter : IValueConverter {

        public object Convert( object value, Type targetType, object parameter, CultureInfo culture ) {

            try {
                if ( value == null ) return true;

                var sg = value as ISignal;
                if ( sg != null ) {
                    var clients = FunctionSignalUseHelper.GetFunctionThatConsumeSignal( sg );
                    if ( clients.Count > 0 ) return true;
                    return true;
                }
                return true;
            }
            catch {
                return true;
            }
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) {
            return value;
        }
    }
    public class FunctionEditImageCellConverter : IValueConverter {

        public object Convert( object value, Type targetType, object parameter, CultureInfo culture ) {

            // Any exception from the model or the image helper is swallowed and the cell shows no
            // image.
            try {
                if ( value == null ) return string.Empty;

                // The checks run in a fixed order: ISignal, then IFunction, then DummyElement. An
                // object matching more than one of these gets the first match.
                var sg = value as ISignal;
                if ( sg != null ) {
                    // A hidden signal shows the disable icon and any other visibility shows the
                    // enable icon. The click handler on the signal status page sets the same two
                    // URIs.
                    if ( sg.Visibility == Visibilities.Hidden ) return "pack://application:,,,/UWP.UI;component/Resources/disable.png";
                    return "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                }

                var fx = value as IFunction;
                if ( fx != null ) return ImageLoaderHelper.GetImageFileInfo( fx, false );

                var dm = value as DummyElement;
                if ( dm != null ) {
                    // A placeholder element of the State family gets the state icon, and every
                    // other family falls back to the diagnostic icon.
                    if ( dm.Family == ElementFamilies.State ) return "pack://application:,,,/UWP.UI;component/Resources/state.png";
                    return "pack://application:,,,/UWP.UI;component/Resources/diagnostic.png";
                }
                return string.Empty;
            }
            catch {
                return string.Empty;
            }
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) {
            return value;
        }
    }

    public class FunctionStateToolTipConverter : IValueConverter {

        public object Convert( object value, Type targetType, object parameter, CultureInfo culture ) {

            try {
                if ( value == null ) return string.Empty;

                var sg = value as ISignal;
                if ( sg != null ) {
                    // A signal's tooltip is the localized Hidden or Visible label. A function's
                    // tooltip is its localized family name.
                    if ( sg.Visibility == Visibilities.Hidden ) return UILabels.Hidden.Localize();
                    return UILabels.Visible.Localize();
                }

                var fx = value as IFunction;
                if ( fx != null ) return fx.Family.Localize();
                return string.Empty;
            }
            catch {
                return string.Empty;
            }
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) {
            return value;
        }
    }

    /// <summary>
    /// Pairs a device type with the text shown for it in a selection list.
    /// </summary>
    public class SmartLightDeviceTypeItem {
        public SmartLightDeviceTypes DeviceType { get; set; }
        public string DisplayName { get; set; }
    }
}
