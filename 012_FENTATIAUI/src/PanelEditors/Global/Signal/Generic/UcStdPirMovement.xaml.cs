/*
 * Code-behind for the movement editor panel: it builds the XAML content and returns its
 * DataContext as a UcStdPirMovementViewModel, or null when it is unset or of another type.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcStdPirMovement : UserControl, IGlobalEditorPanel
    {
        public UcStdPirMovement()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        #region Private properties
        private UcStdPirMovementViewModel ViewModel
        {
            get { return DataContext as UcStdPirMovementViewModel; }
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
