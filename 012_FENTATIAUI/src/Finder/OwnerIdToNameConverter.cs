/*
 * WPF converter that maps an owner id to a display name. A non-integer value gives an empty
 * string, an installed module gives its Name, then a function gives its Name, and anything else
 * gives an empty string. Modules are checked first, so the lookup runs twice when the id is not a
 * module.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.Finder
{
    /// <summary>
    /// convert from Owner id to the name  
    /// </summary>
    public class OwnerIdToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!int.TryParse(value?.ToString(), out int intValue))
            {
                return string.Empty;
            }
            var module = Installation.GetInstance().GetInstalled(intValue) as IModule; 
            if (module != null)
            {
                return module.Name;
            }
            var function = Installation.GetInstance().GetInstalled(intValue) as IFunction;

            return function?.Name ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
