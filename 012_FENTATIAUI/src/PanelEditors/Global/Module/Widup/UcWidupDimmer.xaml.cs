/*
 * WPF user control that hands its data context, cast to UcWidupDimmerViewModel, to callers through
 * the IGlobalEditorPanel contract.
 */
using System;
using FENTATIA.Model.Common;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    public partial class UcWidupDimmer : UserControl, IGlobalEditorPanel
    {
        /// <summary>
        /// Null when DataContext is unset or of another type; GetViewModel then returns null as
        /// well.
        /// </summary>
        private UcWidupDimmerViewModel ViewModel
        {
            get
            {
                return DataContext as UcWidupDimmerViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        public UcWidupDimmer()
        {
            InitializeComponent();
        }
    }
}
