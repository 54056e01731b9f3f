/*
 * Code-behind for the group editor panel. It builds the XAML layout and exposes the
 * UcGroupViewModel held in its DataContext through the IGlobalEditorPanel interface.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using FENTATIA.ObjectModel;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Group
{
    /// <summary>
    /// Interaction logic for UcGroup.xaml
    /// </summary>
    public partial class UcGroup : UserControl, IGlobalEditorPanel
    {

        public UcGroup() : base()
        {
            InitializeComponent();
        }


        public GlobalPanelBaseViewModel GetViewModel() => ViewModel;

        /// <summary>
        /// This is null whenever DataContext is missing or is not a UcGroupViewModel, and
        /// GetViewModel passes that null on.
        /// </summary>
        private UcGroupViewModel ViewModel => DataContext as UcGroupViewModel;

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
