/*
 * Keeps the AddressInt dependency property of the address editor control in step, both ways, with
 * the AddressInt of the view model found in grdMain's DataContext. A new value set on the control,
 * for example through its two-way-by-default binding, is pushed into the view model in
 * OnAddressIntChanged. A change raised by the view model is copied back onto the property. The
 * round trip stops because the view model setter ignores equal values, and WPF raises no change
 * callback when a dependency property receives its current value.
 */
using System.Windows;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.AddressEditor
{
    public partial class AddressEditorUc
    {
        public AddressEditorUc()
        {
            InitializeComponent();
            // grdMain's DataContext must already be an AddressEditorViewModel once
            // InitializeComponent has run; otherwise ViewModel is null and this subscription
            // throws.
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        protected AddressEditorViewModel ViewModel { get { return grdMain.DataContext as AddressEditorViewModel; } }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AddressInt")
            {
                AddressInt = ViewModel.AddressInt;
            }
        }

        #region AddressInt

        /// <summary>
        /// "AddressInt" DependencyProperty Parameter for get/set Dependency Property
        /// </summary>
        public int AddressInt
        {
            get { return (int)GetValue(AddressIntProperty); }
            set { SetValue(AddressIntProperty, value); }
        }

        /// <summary>
        /// DependencyProperty description string for binding
        /// </summary>
        public static readonly DependencyProperty AddressIntProperty = DependencyProperty.Register(
            "AddressInt", typeof(int), typeof(AddressEditorUc),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnAddressIntChanged, OnCoerceAddressInt));

        /// <summary>
        /// OnAddressIntChanged event description after the change dependency property
        /// </summary>
        private static void OnAddressIntChanged(System.Windows.DependencyObject d,
            System.Windows.DependencyPropertyChangedEventArgs e)
        {
            (d as AddressEditorUc).ViewModel.AddressInt = (int)e.NewValue;
        }

        /// <summary>
        /// Returns every value as given, so any int, including a negative one, reaches
        /// OnAddressIntChanged unchanged.
        /// </summary>
        private static object OnCoerceAddressInt(System.Windows.DependencyObject d, object baseValue)
        {
            return baseValue;
        }
        #endregion
    }
}
