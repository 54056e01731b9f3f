/*
 * Turns a DevExpress grid DropTargetType, or text naming one, into a short label for the drag UI.
 * Input that cannot be parsed, and values with no mapped label, give an empty string.
 */
namespace FENTATIA.UI.Controls.ModuleMatch
{
    using System;
    using DevExpress.Xpf.Grid;
    using System.Windows.Data;

    public class TargetTypeConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DropTargetType dropTargetType;
            // The value is turned into text and parsed by member name, so it must not be null.
            // Numeric text also parses, and a number with no named member falls to the default
            // case.
            if (!Enum.TryParse(value.ToString(), out dropTargetType))
            {
                return string.Empty;
            }

            switch (dropTargetType)
            {
                case DropTargetType.DataArea:
                    return "DATAAREA";
                case DropTargetType.InsertRowsAfter:
                    return "After";
                case DropTargetType.InsertRowsBefore:
                    return "Before";
                case DropTargetType.InsertRowsIntoGroup:
                    return "GROUP";
                case DropTargetType.InsertRowsIntoNode:
                    return "INTO NODE";
                case DropTargetType.None:
                    return "NONE";
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }

        #endregion

    }
}
