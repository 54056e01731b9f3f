/*
 * Code-behind for the generic module editor panel. It builds the XAML layout and hands callers of
 * IGlobalEditorPanel the UcBaseModuleViewModel found in its DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Generic
{
    /// <summary>
    /// Interaction logic for UcBaseModule.xaml
    /// </summary>
    public partial class UcBaseModule : UserControl, IGlobalEditorPanel
    {

        public UcBaseModule(): base()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel() => ViewModel;
      
        /// <summary>
        /// The as-cast yields null when DataContext is unset or of another type, so GetViewModel
        /// returns null instead of throwing.
        /// </summary>
        private UcBaseModuleViewModel ViewModel => DataContext as UcBaseModuleViewModel;

        public event EventHandler<StateChangedEventArgs>? StateChanged;
    }
}
