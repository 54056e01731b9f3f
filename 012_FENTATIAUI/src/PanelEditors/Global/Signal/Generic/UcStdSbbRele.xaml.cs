/*
 * WPF user control that hands its data context, cast to UcStdSbbReleViewModel, to callers through
 * IGlobalEditorPanel.
 */
using System;
using FENTATIA.Model.Common;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcStdSbbRele : UserControl, IGlobalEditorPanel
    {
        /// <summary>
        /// Null when DataContext is unset or of another type, and GetViewModel returns that null
        /// unchanged.
        /// </summary>
        private UcStdSbbReleViewModel ViewModel
        {
            get
            {
                return DataContext as UcStdSbbReleViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        public UcStdSbbRele()
        {
            InitializeComponent();
        }
    }
}
