/*
 * WPF user control code-behind whose only logic is the constructor, which loads the control's
 * XAML-defined content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Commands
{
    /// <summary>
    /// Logica di interazione per CommandsUc.xaml
    /// </summary>
    public partial class CommandsUc : UserControl
    {
        #region Properties
        #endregion

        #region Member functions

        public CommandsUc()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
