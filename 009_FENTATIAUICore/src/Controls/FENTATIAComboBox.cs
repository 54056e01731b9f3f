using System.Windows.Controls;

namespace FENTATIA.UI.Core
{
    /// <summary>
    /// The project's combo box; it looks and works as the WPF one.
    /// </summary>
    public class FENTATIAComboBox : ComboBox
    {
    }
}
