/*
 * Maps a numeric module action to a value for one property of a row's action button, with the
 * converter parameter choosing the property. "Visibility" yields a Visibility, "Source" a pack URI
 * string for the button image, and "ToolTip" a localized label. The bound value is turned into an
 * int and compared with the ModuleAction members cast to int, so both enum values and plain
 * integers match. A null value, or any parameter and action pair without a case, gives an empty
 * string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Tasks.ModulesDiscovery
{
    public class ActionNumberConverter : IValueConverter
    {
        /// <summary>
        /// Expects a non-null parameter naming the target property, because it is turned into a
        /// string before the value is checked for null.
        /// </summary>
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {

           var wichProp=parameter.ToString();
            if (value != null)
            {
                // System.Convert accepts a boxed enum or any numeric type. For example, a boxed
                // ModuleAction.ResetSinAddress becomes its underlying int, which is then matched
                // against the cases below.
                int action = System.Convert.ToInt32(value);
                switch (wichProp)
                {
                    // ActionClick has no mapping of its own and reaches the empty-string return at
                    // the end.
                    case "ActionClick":
                        break;
                    case "Visibility":
                        switch (action)
                        {
                            case ((int)ModuleAction.None):
                            // Only the None action hides the button. Hidden, unlike Collapsed,
                            // keeps the button's layout space.
                            return Visibility.Hidden;
                            case ((int)ModuleAction.AddSubmasterWithMatchingOnSignal):
                            return Visibility.Visible;
                            case ((int)ModuleAction.ChooseAnotherNetwork):
                            return Visibility.Visible;
                            case ((int)ModuleAction.ChooseAnotherModuleOnSignal):
                            return Visibility.Visible;
                            case ((int)ModuleAction.ResetSinAddress):
                            return Visibility.Visible;
                            case ((int)ModuleAction.ReplaceInstallationModule):
                            return Visibility.Visible;
                        }
                        // An action outside these cases leaves the switch and returns an empty
                        // string instead of a Visibility value.
                        break;
                    case "Source":
                        switch (action)
                        {
                            case ((int)ModuleAction.None):
                            return @"pack://application:,,,/UWP.UI;component/Resources/discovermodules-32x32.png";
                            case ((int)ModuleAction.AddSubmasterWithMatchingOnSignal):
                            return @"pack://application:,,,/UWP.UI;component/Resources/add.png";
                            case ((int)ModuleAction.ChooseAnotherNetwork):
                            return @"pack://application:,,,/UWP.UI;component/Resources/discovermodules-32x32.png";
                            case ((int)ModuleAction.ChooseAnotherModuleOnSignal):
                            return @"pack://application:,,,/UWP.UI;component/Resources/collegacompatibile.png";
                            case ((int)ModuleAction.ResetSinAddress):
                            return @"pack://application:,,,/UWP.UI;component/Resources/disable.png";
                            case ((int)ModuleAction.ReplaceInstallationModule):
                            return @"pack://application:,,,/UWP.UI;component/Resources/applytoall.png";
                        }
                        break;
                    case "ToolTip":
                        switch (action)
                        {
                            case ((int)ModuleAction.None):
                            return "";
                            case ((int)ModuleAction.AddSubmasterWithMatchingOnSignal):
                            return UILabels.Add.Localize();
                            case ((int)ModuleAction.ChooseAnotherNetwork):
                            return UILabels.ChooseNetworks.Localize();
                            case ((int)ModuleAction.ChooseAnotherModuleOnSignal):
                            return UILabels.ConnectCompatible.Localize();
                            case ((int)ModuleAction.ResetSinAddress):
                            return UILabels.ResetSinAddress.Localize();
                            case ((int)ModuleAction.ReplaceInstallationModule):
                            return UILabels.ReplaceModule.Localize();
                        }
                        break;
                }
            }
            // Shared result for a null value, an unknown parameter or action, and ActionClick.
            return string.Empty;
        }

        /// <summary>
        /// No reverse mapping exists, so the incoming value is handed back as it is.
        /// </summary>
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
