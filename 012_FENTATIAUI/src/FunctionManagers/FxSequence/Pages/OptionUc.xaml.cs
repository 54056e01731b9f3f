/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using FENTATIA.Extensions;

namespace FENTATIA.UI.FunctionManagers.FxSequence.Pages;
public partial class OptionUc : UserControl
{
    public OptionUc()
    {
        InitializeComponent();
    }
}
