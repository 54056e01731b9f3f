/*
 * Declares an editor control whose only logic hands the UcPeopleCounterViewModel found in its
 * DataContext to callers of GetViewModel.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using FENTATIA.Model.Common;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Modules.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Counter
{
    /// <summary>
    /// UcPeopleCounter.xaml 的交互逻辑
    /// </summary>
    public partial class UcPeopleCounter : UserControl, IGlobalEditorPanel
    {
        public UcPeopleCounter()
        {
            InitializeComponent();
        }        
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }
        /// <summary>
        /// Yields null when DataContext is unset or holds another type, so GetViewModel can return
        /// null.
        /// </summary>
        private UcPeopleCounterViewModel ViewModel { get { return DataContext as UcPeopleCounterViewModel; } }
        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
