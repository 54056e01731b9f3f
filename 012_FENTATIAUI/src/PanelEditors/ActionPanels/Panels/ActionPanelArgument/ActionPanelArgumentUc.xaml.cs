/*
 * Code-behind for the argument action panel. The constructor loads the XAML, and Vm reads the
 * DataContext as an ActionBaseViewModel, returning null when the DataContext is unset or of
 * another type.
 */
#region Using

using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

#endregion


namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelArgument
{
    /// <summary>
    /// Interaction logic for ActionPanelArgumentUc.xaml
    /// </summary>
    public partial class ActionPanelArgumentUc : UserControl, IActionPanel
    {
        #region Ctr

        public ActionPanelArgumentUc()
        {
            InitializeComponent();
        }

        #endregion

        public ActionBaseViewModel Vm => DataContext as ActionBaseViewModel;
    }
}
