/*
 * Code-behind for the presence editor panel: it builds the XAML content and returns its
 * DataContext as a UcStdPirPresenceViewModel, or null when it is unset or of another type.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcStdPirPresence : UserControl, IGlobalEditorPanel
    {
        public UcStdPirPresence()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        #region Private properties
        private UcStdPirPresenceViewModel ViewModel
        {
            get { return DataContext as UcStdPirPresenceViewModel; }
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
