/*
 * One-way WPF converter that picks the icon for a row of the signal status tree from the row's
 * element. A signal maps to an enable or disable pack URI by its visibility, and a function maps
 * to whatever ImageLoaderHelper.GetImageFileInfo returns. A DummyElement maps to a state or
 * diagnostic icon. Null, any other type and any exception all give an empty string.
 */
using System;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    public class FunctionEditImageCellConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return string.Empty;
                }
                else
                {
                    // The signal test runs first, so an object that is both an ISignal and an
                    // IFunction gets the visibility icon.
                    Model.Interfaces.ISignal signal = value as  Model.Interfaces.ISignal;

                    if (signal != null)
                    {
                        // Only Hide gives disable.png; every other visibility value gives
                        // enable.png, the same paths the visibility button in FunctionSignalStatus
                        // sets directly.
                        if (signal.Visibility == Model.Common.Visibilities.Hide)
                        {
                            return "pack://application:,,,/UWP.UI;component/Resources/disable.png";
                        }
                        else
                        {
                            return "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                        }
                    }

                    Model.Interfaces.IFunction function = value as  Model.Interfaces.IFunction;

                    if (function != null)
                    {
                        return UI.Helpers. ImageLoaderHelper.GetImageFileInfo(function,false);
                    }

                    Model.Common.DummyElement dummyElement = value as  Model.Common.DummyElement;

                    if (dummyElement != null)
                    {
                        // The header row built by FunctionSignalStatus has family State
                        // and gets state.png. Any other dummy element gets diagnostic.png.
                        if (dummyElement.Family == Model.Common.ElementFamilies.State)
                        {
                            return "pack://application:,,,/UWP.UI;component/Resources/state.png";
                        }
                        else 
                        {
                            return "pack://application:,,,/UWP.UI;component/Resources/diagnostic.png";
                        }
                    }

                    return string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Only one-way bindings work; any write back throws NotImplementedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
