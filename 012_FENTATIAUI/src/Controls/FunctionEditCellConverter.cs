/*
 * Two one-way WPF value converters turn a bound element id into an image path for grid cells. Each
 * one parses the bound value's string form as an int and looks it up with GetInstalled on the
 * Installation singleton. It returns string.Empty when parsing fails or when the element is not
 * the interface that converter expects. ConvertBack throws NotSupportedException, so any binding
 * that uses these must be one-way.
 */
using System;
using System.Windows.Data;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Controls
{
    public class FunctionEditCellConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int id = 0;
            // Parsing goes through ToString(), so a bound 12 and a bound "12" both give id 12,
            // while "12a" or null gives an empty string.
            if (value == null || !int.TryParse(value.ToString(), out id))
            {
                return string.Empty;
            }

            IModule element = Installation.GetInstance().GetInstalled(id) as IModule;

            if (element != null)
            {
                return element.Informations.ImageFileInfo.FullName;
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }


    public class FunctionEditImageCellConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int id = 0;
            if (value == null || !int.TryParse(value.ToString(), out id))
            {
                return string.Empty;
            }

            // Unlike the module converter, the path comes from ImageLoaderHelper rather than from
            // the element's own image file info.
            IFunction element = Installation.GetInstance().GetInstalled(id) as IFunction;

            if (element != null)
            {
                return FENTATIA.UI.Helpers.ImageLoaderHelper.GetImageFileInfo(element, false);
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
