/*
 * WPF user control that hands its data context, cast to UcStdReleViewModel, to callers through
 * IGlobalEditorPanel.
 */
using System;
using FENTATIA.Model.Common;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcStdRele : UserControl, IGlobalEditorPanel
    {
        /// <summary>
        /// Yields null when DataContext is missing or of another type, and GetViewModel passes that
        /// null on.
        /// </summary>
        private UcStdReleViewModel ViewModel
        {
            get
            {
                return DataContext as UcStdReleViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        public UcStdRele()
        {
            InitializeComponent();
        }
    }
}
