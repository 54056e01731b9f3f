/*
 * WPF converter from an owner id to an icon path. It parses the value as an int, looks up the
 * installed item in the Installation singleton, and returns a module's image file path or, for a
 * function, what ImageLoaderHelper gives; otherwise it returns an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Finder
{
    public class OwnerIdToImagePathConverter : IValueConverter
    {
    
   
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

           
            // Null or any value whose ToString is not an integer returns an empty string: "12"
            // parses to 12, but "abc" does not.
            if (!int.TryParse(value?.ToString(), out int intValue))
            {
                
                return string.Empty;
            }

            var module = Installation.GetInstance().GetInstalled(intValue) as IModule;
            if (module != null)
            {
           
                return module.Informations.ImageFileInfo.FullName; // path of icon
            }

            // The lookup runs a second time here, because the id was not a module.
            var function = Installation.GetInstance().GetInstalled(intValue) as IFunction;
            if (function != null)
            {
                return ImageLoaderHelper.GetImageFileInfo(function);
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
