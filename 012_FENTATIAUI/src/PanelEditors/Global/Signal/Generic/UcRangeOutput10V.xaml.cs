/*
 * Code-behind of the UcRangeOutput10V panel: GetViewModel returns its DataContext as
 * UcRangeOutput10VViewModel, or null when the DataContext is unset or of another type.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcRangeOutput10V : IGlobalEditorPanel
    {
        public UcRangeOutput10V()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
            => ViewModel;

        private UcRangeOutput10VViewModel ViewModel => DataContext as UcRangeOutput10VViewModel;

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
