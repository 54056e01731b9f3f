/*
 * Code-behind for the rollerblind and window command user control; it only loads the layout
 * declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.LiveCommands;
using FENTATIA.UI.Properties;
// ReSharper disable UseNameofExpression

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.RollerblindWindowFunction
{
    /// <summary>
    /// Interaction logic for UcRollerblindWindowCommand.xaml
    /// </summary>
    public partial class UcRollerblindWindowCommand : UserControl
    {
        #region Constructors
        public UcRollerblindWindowCommand()
        {
            // Builds the XAML-declared elements; named elements are null before this call.
            InitializeComponent();
        }
        #endregion
    }
}
