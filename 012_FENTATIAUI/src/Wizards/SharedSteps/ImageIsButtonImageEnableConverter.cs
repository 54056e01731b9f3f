/*
 * One-way WPF converter whose result is true on every path: for null, for a signal, for any other
 * value, and when the consumer lookup throws and the exception is caught.
 */
using System;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    public class ImageIsButtonImageEnableConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return true;
                }
                else
                {
                    ISignal signal = value as ISignal;

                    if (signal != null)
                    {
                        int numberOfFunctionUsedSignal = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(signal).Count;

                        return true;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return true;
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
