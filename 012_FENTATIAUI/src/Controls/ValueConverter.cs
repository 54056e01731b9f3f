/*
 * Value converters for temperature bindings. DisplayNameTempConverter appends a unit suffix chosen
 * from the installation document's temperature unit, which it reads again on every conversion. The
 * value, min and max converters pass values through unchanged in both directions.
 */
using System;
using System.Windows.Data;
using FENTATIA.Common;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.Controls
{
    public class DisplayNameTempConverter : IValueConverter
    {
        /// <summary>
        /// Returns a string only for Celsius or Fahrenheit: a value of 21 becomes "21 (°C)" or "21
        /// (°F)". Null, or any other unit, returns the original object untouched rather than its
        /// text.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                string valueText = value.ToString();
                if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Cels)
                {
                    return valueText + " (°C)";
                }
                else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahr)
                {
                    return valueText + " (°F)";
                }
                else
                {
                    return value;
                }
            }

            return value;
        }

        /// <summary>
        /// Returns the value as given whatever the unit, so the suffix added by Convert is not
        /// stripped off here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Cels)
            {
                return value;
            }
            else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahr)
            {
                return value;
            }
            else
            {
                return value;
            }
        }
    }

    /// <summary>
    /// Identity in both directions; no conversion between Celsius and Fahrenheit happens here.
    /// </summary>
    public class ValueTempConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Returns the value unchanged in both directions, like ValueTempConverter.
    /// </summary>
    public class MinValueTempConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Returns the value unchanged in both directions, like ValueTempConverter.
    /// </summary>
    public class MaxValueTempConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
