/*
 * Code-behind for the push-button editor panel: it builds the XAML content and returns its
 * DataContext as a UcStdPushButtonViewModel, or null when it is unset or of another type.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcStdPushButton : UserControl, IGlobalEditorPanel
    {
        public UcStdPushButton()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        #region Private properties
        private UcStdPushButtonViewModel ViewModel
        {
            get { return DataContext as UcStdPushButtonViewModel; }
        }
        #endregion

        #region IGlobalEditorPanel Members

        /// <summary>
        /// Declared to satisfy the IGlobalEditorPanel interface.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion
    }
}
