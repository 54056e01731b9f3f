/*
 * WPF panel for an SHG dimmer input signal. GetViewModel returns its DataContext as a
 * UcSHGDimmerInputViewModel, or null when the DataContext is of another type, because the as-cast
 * does not throw.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.SHG {
    /// <summary>
    /// Interaction logic for UcSHGDimmerInput.xaml
    /// </summary>
    public partial class UcSHGDimmerInput : UserControl, IGlobalEditorPanel {
        public UcSHGDimmerInput() {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel() {
            return ViewModel;
        }

        private UcSHGDimmerInputViewModel ViewModel { get { return DataContext as UcSHGDimmerInputViewModel; } }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

}
