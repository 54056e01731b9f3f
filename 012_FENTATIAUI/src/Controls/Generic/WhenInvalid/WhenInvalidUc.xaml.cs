using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Generic.WhenInvalid;

/// <summary>
/// Interaction logic for WhenInvalidUc.xaml
/// </summary>
public partial class WhenInvalidUc : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="WhenInvalidUc"/> class.
    /// </summary>
    public WhenInvalidUc()
    {
        // Loads the XAML, whose combo box binds to WhenInvalid, WhenInvalidList and
        // TooltipWhenInvalid on the inherited DataContext.
        InitializeComponent();
    }
}
