/*
 * Code-behind for the guide-light editor panel; GetViewModel returns its DataContext as a
 * UcStdGuideLightViewModel, or null when the DataContext has another type or is unset.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcStdGuideLight : UserControl, IGlobalEditorPanel
    {
        public GlobalPanelBaseViewModel GetViewModel() => ViewModel;
        public UcStdGuideLight()
        {
            InitializeComponent();
        }
        private UcStdGuideLightViewModel ViewModel => DataContext as UcStdGuideLightViewModel;

        public event System.EventHandler<StateChangedEventArgs> StateChanged;
    }
}
