/*
 * Code-behind that forwards each IDetailSignalUc call to the DetailSignalViewModel held in
 * DataContext. When DataContext is not that type, every call does nothing and GetSignalId returns
 * -1. Reload always passes false to the view model.
 */
using System.Windows.Controls;
using FENTATIA;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.DetailSignal
{
    public partial class DetailSignalUc : UserControl, IDetailSignalUc
    {
        public DetailSignalUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Looked up on every access, so a DataContext assigned after construction is picked up.
        /// </summary>
        public DetailSignalViewModel ViewModel => DataContext as DetailSignalViewModel;

        public void Bind(ItemRow row, MainPanelViewModel mpvm)
        {
            ViewModel?.Bind(row, mpvm);
        }

        public void Unbind()
        {
            ViewModel?.Unbind();
        }

        public void Save()
        {
            ViewModel?.Save();
        }
        
        public void Reload()
        {
            ViewModel?.Reload(false);
        }

        public void UpdateLive()
        {
            ViewModel?.UpdateLive();
        }

        public int GetSignalId()
        {
            return ViewModel?.GetSignalId() ?? -1;
        }
    }
}
