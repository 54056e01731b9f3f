/*
 * One-way WPF converter that turns an installed-item index into the full path of that module's
 * image file, or into an empty string. The index is any value whose ToString parses as an int.
 */
using System;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    public class FunctionEditCellConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int index = 0;

            // A non-numeric value gives an empty string; a null value throws here, since ToString
            // is called on it.
            if (!int.TryParse(value.ToString(), out index))
            {
                return string.Empty;
            }
            else
            {
                // For example "3" looks up installed item 3; anything there that is not an IModule
                // gives an empty string.
                IModule module = Installation.GetInstance().GetInstalled(index) as IModule;

                if (module != null)
                {
                    return module.Informations.ImageFileInfo.FullName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
