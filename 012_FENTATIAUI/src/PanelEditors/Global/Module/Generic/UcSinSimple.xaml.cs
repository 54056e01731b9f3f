/*
 * Provides a panel whose view model holds no settings: each of its five overrides is empty, so
 * loading, undo, default, copy and save leave everything unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Generic
{
    /// <summary>
    /// UcSinSimple.xaml 的交互逻辑
    /// </summary>
    public partial class UcSinSimple : UserControl, IGlobalEditorPanel
    {
        public UcSinSimple()
        {
            InitializeComponent();
        }        
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }
        /// <summary>
        /// Null when DataContext is not a UcSinSimpleViewModel.
        /// </summary>
        private UcSinSimpleViewModel ViewModel { get { return DataContext as UcSinSimpleViewModel; } }
        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

    public class UcSinSimpleViewModel : GlobalPanelBaseSinViewModel
    {
        protected override void OnLoad()
        {
        }
        protected override void OnUndo()
        {
        }

        protected override void OnDefault()
        {
        }

        /// <summary>
        /// Accepts any panel, even of another type or null, since gp is never used, and copies
        /// nothing.
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
        }

        protected override void OnSave()
        {
        }
    }
}
