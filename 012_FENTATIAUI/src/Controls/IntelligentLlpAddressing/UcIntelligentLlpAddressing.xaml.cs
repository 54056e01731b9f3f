/*
 * Code-behind for the intelligent LLP addressing view. It exposes the DataContext as its view
 * model, or null for any other type. The event service and the installation are looked up afresh
 * on each access. Drops in the tree list are marked handled only when rows are inserted into a
 * node.
 */
using FENTATIA.UI.Common;

using System.Windows;
using System.Windows.Controls;
using FENTATIA.Events;
using DevExpress.Xpf.Grid.DragDrop;

namespace FENTATIA.UI.Controls.IntelligentLlpAddressing
{
    /// <summary>
    /// Interaction logic for ucIntelligentLlpAddressing.xaml
    /// </summary>
    public partial class UcIntelligentLlpAddressing : UserControl
    {

        #region Constructor(s)
        public UcIntelligentLlpAddressing()
        {
            InitializeComponent();
        }
        #endregion
        #region Properties

        protected IEventService EvtService
        {
            get { return FactoryEventService.GetEventService(); }
        }

        public UcIntelligentLlpAddressingViewModel ViewModel
        {
            get { return DataContext as UcIntelligentLlpAddressingViewModel; }
        }

        private FENTATIA.Model.Installation.Installation CurrInstallation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        private void TreeListDragDropManager_Drop(object sender, TreeListDropEventArgs e)
        {
            // Every other drop target type leaves Handled false.
            e.Handled = e.DropTargetType == DevExpress.Xpf.Grid.DropTargetType.InsertRowsIntoNode;
        }
        #endregion

    }
}
