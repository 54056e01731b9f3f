using System.Windows.Controls;

namespace FENTATIA.UI.Core
{
    /// <summary>
    /// The project's button; it looks and works as the WPF one.
    /// </summary>
    public class UWPButton : Button
    {
    }
}
