/*
 * Code-behind for the RangeInputNiPt panel: loads its XAML and returns its DataContext as the
 * editor view model, or null when the cast fails.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcRangeInputNiPt : IGlobalEditorPanel
    {
         #region ctor

        public UcRangeInputNiPt()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
            => ViewModel;

        private UcRangeInputNiPtViewModel ViewModel => DataContext as UcRangeInputNiPtViewModel;

        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion
    }
}
