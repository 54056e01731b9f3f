/*
 * Turns a bound image path string into the image returned by ObjectTypeManager.Instance.LoadImage,
 * for one-way bindings only.
 */
using System.Globalization;
using System.Windows.Data;

namespace FENTATIA.UI.FunctionManagers.Location;

/// <summary>
/// Convertitore per path di immagini a ImageSource.
/// </summary>
public class ImagePathToImageSourceConverter : IValueConverter {

    /// <summary>
    /// A null value, or any value that is not a string, converts to null.
    /// </summary>
    public object Convert( object value, System.Type targetType, object parameter, CultureInfo culture ) {
        return value is string imagePath
            ? ObjectTypeManager.Instance.LoadImage( imagePath )
            : null;
    }

    public object ConvertBack( object value, System.Type targetType, object parameter, CultureInfo culture ) {
        throw new System.NotSupportedException();
    }

}
