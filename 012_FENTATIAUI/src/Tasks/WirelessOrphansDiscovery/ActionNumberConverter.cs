/*
 * Maps an action number from 0 to 5 to a Visibility, an image pack URI or a localized tooltip for
 * WPF bindings. The converter parameter chooses which of the three is returned. A null value, an
 * unknown parameter or a number outside the mapped cases gives an empty string. ConvertBack
 * throws, so only one-way bindings work.
 */
using System;
using System.Globalization;

using System.Windows.Data;

using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    public class ActionNumberConverter : IValueConverter
    {
        public object Convert(object value,
                              Type targetType,
                              object parameter,
                              CultureInfo culture)
        {
            // The parameter must be non-null, because ToString is called on it before any other
            // check.
            string parameterName = parameter.ToString();
            if (value != null)
            {
                // System.Convert.ToInt32 accepts boxed numbers and numeric strings; for example,
                // "3" becomes 3. A non-numeric string throws a FormatException.
                int valueToConvertInIndex = System.Convert.ToInt32(value);
                switch (parameterName)
                {
                    // Numbers 1 to 4 give Visible, and 0 and 5 give Hidden. Hidden keeps the
                    // element's layout space.
                    case "Visibility":
                        switch (valueToConvertInIndex)
                            {
                                case 0:
                                    return System.Windows.Visibility.Hidden;
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                    return System.Windows.Visibility.Visible;
                                case 5:
                                    return System.Windows.Visibility.Hidden;
                                default:
                                    // For a number outside 0 to 5, this case returns an empty
                                    // string, not a Visibility value.
                                    return string.Empty;
                            }

                    // Numbers 0 and 2 map to the same image. Each result is a pack URI string that
                    // points into the UWP.UI assembly's resources.
                    case "Source":
                        switch (valueToConvertInIndex)
                            {
                                case 0:
                                    return "pack://application:,,,/UWP.UI;component/Resources/discovermodules-32x32.png";
                                case 1:
                                    return "pack://application:,,,/UWP.UI;component/Resources/add.png";
                                case 2:
                                    return "pack://application:,,,/UWP.UI;component/Resources/discovermodules-32x32.png";
                                case 3:
                                    return "pack://application:,,,/UWP.UI;component/Resources/collegacompatibile.png";
                                case 4:
                                    return "pack://application:,,,/UWP.UI;component/Resources/disable.png";
                                case 5:
                                    return "pack://application:,,,/UWP.UI;component/Resources/applytoall.png";
                                default:
                                    return string.Empty;
                            }

                    // Number 0 gives empty tooltip text. Numbers 1 to 5 give UILabels entries
                    // passed through Localize.
                    case "ToolTip":
                        switch (valueToConvertInIndex)
                            {
                                case 0:
                                    return "";
                                case 1:
                                    return UILabels.Add.Localize();
                                case 2:
                                    return UILabels.ChooseNetworks.Localize();
                                case 3:
                                    return UILabels.ConnectCompatible.Localize();
                                case 4:
                                    return UILabels.ResetSinAddress.Localize();
                                case 5:
                                    return UILabels.ReplaceModule.Localize();
                                default:
                                    return string.Empty;
                            }
                }
            }

            // Reached when the value is null or when the parameter is not one of the three names
            // above.
            return string.Empty;
        }

        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  CultureInfo culture)
        { throw new NotSupportedException(); }
    }
}
