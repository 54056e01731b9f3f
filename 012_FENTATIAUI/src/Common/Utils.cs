using System.Windows;
using System.Windows.Media;

namespace FENTATIA.UI.Common
{
    /// <summary>
    /// Utilities, funzioni wrapper condivise in tutta la libreria.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Metodo rucorsivo per trovare il punto di una UI child, parent. Es <see cref="DataSourcePersistenceSettings"/>.
        /// </summary>
        /// <param name="child">Il child.</param>
        /// <returns>Il parent.</returns>
        public static Window GetParentWindow(DependencyObject child)
        {
            // The child itself is never returned, even when it is a Window. The search starts at
            // its visual parent and yields null when no Window ancestor exists.
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
            {
                return null;
            }

            if (parentObject is Window parent)
            {
                return parent;
            }
            return GetParentWindow(parentObject);
        }

        /// <summary>
        /// True when the text is an IP address or a well-formed host name (the controller address the
        /// connect command is given).
        /// </summary>
        public static bool CheckIfValidIpOrHostname(string ipOrHostname)
        {
            return !string.IsNullOrWhiteSpace(ipOrHostname) && System.Uri.CheckHostName(ipOrHostname.Trim()) != System.UriHostNameType.Unknown;
        }
    }
}
