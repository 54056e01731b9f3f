/*
 * WPF user control that hands its data context, cast to UcStdSwitchPushButtonViewModel, to callers
 * through IGlobalEditorPanel.
 */
using System;
using FENTATIA.Model.Common;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcStdSwitchPushButton : UserControl, IGlobalEditorPanel
    {
        /// <summary>
        /// Null when DataContext is missing or of another type; GetViewModel passes that null on to
        /// callers.
        /// </summary>
        private UcStdSwitchPushButtonViewModel ViewModel
        {
            get
            {
                return DataContext as UcStdSwitchPushButtonViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        public UcStdSwitchPushButton()
        {
            InitializeComponent();
        }

    }
}
