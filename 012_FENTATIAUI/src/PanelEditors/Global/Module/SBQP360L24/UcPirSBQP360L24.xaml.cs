/*
 * Makes this WPF control an IGlobalEditorPanel for the SBQP360L24 PIR settings panel, letting
 * callers reach its view model through GetViewModel. GetViewModel returns the DataContext cast
 * with 'as' to UcPirSBQP360L24ViewModel, so the result is null whenever the DataContext is unset
 * or holds another type.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.WebHelp;

namespace FENTATIA.UI.PanelEditors.Global.Module.SBQP360L24
{
    public partial class UcPirSBQP360L24 : UserControl, IGlobalEditorPanel
    {
        #region Constructors
        #region UcPIRSBQP360L24()
        public UcPirSBQP360L24()
        {
            // Builds the XAML-defined content; the DataContext, and so the view model, is not
            // assigned in this class.
            InitializeComponent();
        }
        #endregion
        #endregion

        #region Methods
        #region GetViewModel()
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }
        #endregion
        #endregion

        #region Properties
        #region ViewModel
        private UcPirSBQP360L24ViewModel ViewModel
        {
            #region Get
            get
            {
                return DataContext as UcPirSBQP360L24ViewModel;
            }
            #endregion
        }
        #endregion

        #endregion

        #region Events
        #region StateChanged
        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion
        #endregion
    }
}
