/*
 * A WPF editor panel whose view model is its DataContext; a constructor flag decides whether the
 * view model shows its icons.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Temdis
{
    public partial class UcTemdisLs2 : UserControl, IGlobalEditorPanel
    {
        public UcTemdisLs2(bool isTemdisu = false)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the view model has to be in
            // DataContext by then.
            ViewModel.HideIconsVisiblity = isTemdisu ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

        }

        public GlobalPanelBaseViewModel GetViewModel() => ViewModel;

        /// <summary>
        /// The as cast gives null when DataContext holds any other type.
        /// </summary>
        UcTemdisLs2ViewModel ViewModel => DataContext as UcTemdisLs2ViewModel;

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
