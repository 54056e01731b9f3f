/*
 * Code-behind for the relay timeout panel. GetViewModel exposes the DataContext as a
 * ReleTimeoutViewModel, the object the editor uses for the timeout's undo, default, copy and save.
 */
using System;
using System.Windows.Controls;

using FENTATIA.Model.Common;
using FENTATIA.Localization;
using FENTATIA.EngUnit;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelReleTimeout
{
    /// <summary>
    /// Interaction logic for ReleTimeout.xaml
    /// </summary>
    public partial class ReleTimeoutUc : UserControl, IGlobalEditorPanel
    {
        public ReleTimeoutUc()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private ReleTimeoutViewModel ViewModel
        {
            get
            {
                // Returns null when DataContext is unset or not a ReleTimeoutViewModel, and
                // GetViewModel passes that on.
                return DataContext as ReleTimeoutViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
