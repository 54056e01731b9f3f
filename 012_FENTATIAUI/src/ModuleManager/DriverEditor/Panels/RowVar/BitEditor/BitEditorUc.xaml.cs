/*
 * Links the StateContent dependency property of the bit editor control to the BitEditorViewModel
 * found in grdMain's DataContext. A value bound onto the control is handed to the view model in
 * OnStateContentChanged, and a StateContent change raised by the view model is copied back onto
 * the property. The round trip stops because the view model ignores the reference it already
 * holds. The property's default null, if passed on, is ignored there too.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.BitEditor
{
    public partial class BitEditorUc
    {

        public BitEditorUc()
        {
            InitializeComponent();
            // grdMain's DataContext must be a BitEditorViewModel once InitializeComponent has run;
            // otherwise ViewModel is null and this line throws.
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        protected BitEditorViewModel ViewModel { get { return grdMain.DataContext as BitEditorViewModel; } }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "StateContent")
            {
                this.StateContent = ViewModel.StateContent;
            }
        }

        #region StateContent

        /// <summary>
        /// "StateContent" DependencyProperty Parameter for get/set Dependency Property
        /// </summary>
        public BitEditorContent StateContent
        {
            get { return (BitEditorContent)GetValue(StateContentProperty); }
            set { SetValue(StateContentProperty, value); }
        }

        /// <summary>
        /// DependencyProperty description string for binding
        /// </summary>
        public static readonly DependencyProperty StateContentProperty = DependencyProperty.Register(
            "StateContent", typeof(BitEditorContent), typeof(BitEditorUc),
            new PropertyMetadata(null, OnStateContentChanged));

        /// <summary>
        /// OnStateContentChanged event description after the change dependency property
        /// </summary>
        private static void OnStateContentChanged(System.Windows.DependencyObject d,
            System.Windows.DependencyPropertyChangedEventArgs e)
        {
            (d as BitEditorUc).ViewModel.StateContent = (BitEditorContent)(e.NewValue);
        }
        #endregion
    }
}
