/*
 * Code-behind of the UcRangeInput20mA panel: GetViewModel returns its DataContext as
 * UcRangeInput20mAViewModel, or null when the DataContext is unset or of another type.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcRangeInput20mA : IGlobalEditorPanel
    {
        public UcRangeInput20mA()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
            => ViewModel;

        private UcRangeInput20mAViewModel ViewModel => DataContext as UcRangeInput20mAViewModel;

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
