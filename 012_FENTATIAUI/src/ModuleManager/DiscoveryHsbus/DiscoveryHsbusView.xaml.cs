/*
 * Hosts the discovery grid and creates its own view model, built on the shared
 * ModuleManagerViewModel instance, as its DataContext. It also exposes a ShowSearchPanelMode
 * dependency property that defaults to Default.
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DiscoveryHsbus
{
    /// <summary>
    /// Interaction logic for DiscoveryHsbusView.xaml
    /// </summary>
    public partial class DiscoveryHsbusView : UserControl
    {
        public static readonly DependencyProperty ShowSearchPanelModeProperty = DependencyProperty.Register("ShowSearchPanelMode", typeof(ShowSearchPanelMode), typeof(DiscoveryHsbusView), new PropertyMetadata(ShowSearchPanelMode.Default, OnShowSearchPanelModePropertyChanged));
        private static void OnShowSearchPanelModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }
        #region Properties
        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.EnumConverter))]
        [System.ComponentModel.DefaultValue(ShowSearchPanelMode.Default)]
        public ShowSearchPanelMode ShowSearchPanelMode
        {
            get { return (ShowSearchPanelMode)GetValue(ShowSearchPanelModeProperty); }
            set { SetValue(ShowSearchPanelModeProperty, value); }
        }
        #endregion

        public DiscoveryHsbusView()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so XAML bindings resolve against this view model
            // once it is set. Each view instance gets a new view model, and that view model
            // subscribes to events in its constructor.
            DataContext = new DiscoveryHsbusViewModel(ModuleManagerViewModel.Instance);
        }
    }
}
