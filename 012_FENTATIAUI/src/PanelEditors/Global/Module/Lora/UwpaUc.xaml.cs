/*
 * Code-behind for a global editor panel whose only job is to hand the editor its data context,
 * typed as UwpaViewModel, through GetViewModel. No view-model state is kept here.
 */
using System;
using System.Windows.Controls;

using FENTATIA.Model.Common;
using FENTATIA.Localization;

namespace FENTATIA.UI.PanelEditors.Global.Module.Lora
{
    /// <summary>
    /// Interaction logic for UwpaUc.xaml
    /// </summary>
    public partial class UwpaUc : UserControl, IGlobalEditorPanel
    {
        public UwpaUc()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private UwpaViewModel ViewModel
        {
            get
            {
                // The as cast yields null when DataContext is unset or holds another type, so
                // GetViewModel can return null and callers must allow for it.
                return DataContext as UwpaViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
