/*
 * Code-behind for the Dpo command view; its constructor only builds the XAML-defined layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DpoFunction
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// CommandView for Dpo
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class UcDpoCommand : UserControl
    {
        public UcDpoCommand()
        {
            InitializeComponent();
        }
    }
}
