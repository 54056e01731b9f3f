/*
 * WPF user control that hands its data context, cast to UcStdSwitchViewModel, to callers through
 * IGlobalEditorPanel.
 */
using System;
using FENTATIA.Model.Common;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcStdSwitch : UserControl, IGlobalEditorPanel
    {
        /// <summary>
        /// Null when DataContext is unset or of another type, which GetViewModel returns unchanged.
        /// </summary>
        private UcStdSwitchViewModel ViewModel
        {
            get
            {
                return DataContext as UcStdSwitchViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        public UcStdSwitch()
        {
            InitializeComponent();
        }
    }
}
