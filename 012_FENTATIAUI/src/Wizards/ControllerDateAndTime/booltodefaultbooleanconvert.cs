/*
 * Converts a bool to DevExpress DefaultBoolean for one-way bindings: true gives True and false
 * gives False, while ConvertBack returns null and so converts nothing.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DevExpress.Utils;

namespace FENTATIA.UI.Wizards.ControllerDateAndTime
{
	public class BoolToDefaultBooleanConvert : IValueConverter
	{
		#region Methods

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return (bool)value ? DefaultBoolean.True : DefaultBoolean.False;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}

		#endregion
	}
}
