/*
 * A one-way WPF converter that maps an activity's StatesEnum to the pack URI of the matching
 * status image.
 */
namespace FENTATIA.UI.Tasks
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    using FENTATIA.Model.Tasks;

    public class BaseActivityViewModelImagePathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast unboxes value, so a binding that delivers anything other than a StatesEnum
            // throws here.
            StatesEnum currStates = (StatesEnum)value;
            string path = string.Empty;

            // Error and warning are tested before the switch, so a state for which IsInError is
            // true gets the error image whatever else it holds. The warning test comes second.
            if (currStates.IsInError())
            {
                path = "pack://application:,,,/UWP.UI;component/Resources/error.png";
            }
            else if (currStates.IsInWarning())
            {
                path = "pack://application:,,,/UWP.UI;component/Resources/warning.png";
            }
            else
            {
                switch (currStates)
                {
                    // Idle and Resumed share one image, and Running and Suspended share another.
                    // Any value without a case falls through to the error image.
                    case StatesEnum.Idle:
                        path = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png";
                        break;
                    case StatesEnum.Running:
                        path = "pack://application:,,,/UWP.UI;component/Resources/progress.png";
                        break;
                    case StatesEnum.Terminated:
                        path = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                        break;
                    case StatesEnum.Suspended:
                        path = "pack://application:,,,/UWP.UI;component/Resources/progress.png";
                        break;
                    case StatesEnum.Resumed:
                        path = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png";
                        break;
                    default:
                        path = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                        break;
                }
            }

            return path;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so bindings that use this converter must be
            // one-way.
            throw new NotSupportedException();
        }
    }
}
