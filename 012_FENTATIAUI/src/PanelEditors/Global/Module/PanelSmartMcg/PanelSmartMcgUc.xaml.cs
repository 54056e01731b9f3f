/*
 * Makes this WPF control an IGlobalEditorPanel for the SmartMcg resources panel, letting callers
 * reach its view model through GetViewModel, which reads the control's DataContext.
 * InitializeComponent builds the XAML content, and the DataContext is not assigned in this class.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.WebHelp;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelSmartMcg
{
    public partial class PanelSmartMcgUc : UserControl, IGlobalEditorPanel
    {
        #region Constructors
        #region PanelSmartMcgUc()
        public PanelSmartMcgUc()
        {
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
        private PanelSmartMcgViewModel ViewModel
        {
            #region Get
            get
            {
                // 'as' gives null instead of throwing when the DataContext is unset or holds
                // another type, and GetViewModel passes that null on.
                return DataContext as PanelSmartMcgViewModel;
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
