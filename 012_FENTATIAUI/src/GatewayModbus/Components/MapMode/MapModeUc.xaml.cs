/*
 * Mirrors a bindable MapMode dependency property onto the MapModeViewModel held in grdMain's
 * DataContext, and back again. A change to the dependency property is pushed into the view model
 * by OnMapModeChanged. A view-model change is copied back into the dependency property by the
 * PropertyChanged handler.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayModbus.Components.MapMode
{
    public partial class MapModeUc : UserControl
    {
        public MapModeUc()
        {
            InitializeComponent();
            // grdMain exists only after InitializeComponent, so subscribing must follow it. The
            // round trip back from the view model stops because setting an equal value changes
            // neither side.
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        protected MapModeViewModel? ViewModel => grdMain.DataContext as MapModeViewModel;

        private void OnViewModelPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(MapModeViewModel.MapMode))
                MapMode = ViewModel.MapMode;
        }

        public int MapMode
        {
            get => (int)GetValue(MapModeProperty);
            set => SetValue(MapModeProperty, value);
        }

        /// <summary>
        /// Default 0 matches the view model's initial MapMode, and WPF does not invoke the callback
        /// for the default, so nothing is pushed on construction.
        /// </summary>
        public static readonly DependencyProperty MapModeProperty = DependencyProperty.Register(nameof(MapMode), typeof(int),
                                                                                                    typeof(MapModeUc), new PropertyMetadata(0, OnMapModeChanged));

        private static void OnMapModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as MapModeUc).ViewModel.MapMode = (int)e.NewValue;
        }
    }
}
