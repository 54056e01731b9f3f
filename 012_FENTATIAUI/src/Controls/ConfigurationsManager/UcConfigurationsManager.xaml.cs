/*
 * Code-behind for the configurations manager control. It reads its view model from DataContext,
 * which must already be a ConfigurationsManagerViewModel when InitializeComponent returns, because
 * the constructor subscribes to its PropertyChanged at once. When the view model's M2MVisible
 * changes, the code copies the flag into the control's own M2MVisible dependency property and
 * assigns every grid column a fixed position from 0 to 9. The file also declares the
 * wait-indicator control, which only sets its default style key.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.ConfigurationsManager
{
    public partial class UcConfigurationsManager
    {
        /// <summary>
        /// Returns null whenever DataContext is not a ConfigurationsManagerViewModel.
        /// </summary>
        public ConfigurationsManagerViewModel ViewModel
        {
            get
            {
                return DataContext as ConfigurationsManagerViewModel;
            }
        }

        public UcConfigurationsManager()
        {
            InitializeComponent();
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the M2MVisible notification triggers the column layout; all other properties
            // are ignored.
            if (e.PropertyName == "M2MVisible")
            {
                M2MVisible = ViewModel.M2MVisible;
                // Columns are looked up by name, so the grid must define all ten names listed
                // here.
                gridConfigurationsManager.Columns["ConfigurationId"].VisibleIndex = 0;
                gridConfigurationsManager.Columns["ConfigurationIndex"].VisibleIndex = 1;
                gridConfigurationsManager.Columns["ConfigurationIndexString"].VisibleIndex = 2;
                gridConfigurationsManager.Columns["CurrentProjectName"].VisibleIndex = 3;
                gridConfigurationsManager.Columns["MacAddress"].VisibleIndex = 4;
                gridConfigurationsManager.Columns["WanIpAddress"].VisibleIndex = 5;
                gridConfigurationsManager.Columns["LanIpAddress"].VisibleIndex = 6;
                gridConfigurationsManager.Columns["IsActive"].VisibleIndex = 7;
                gridConfigurationsManager.Columns["IsNecessaryCompiling"].VisibleIndex = 8;
                gridConfigurationsManager.Columns["UpdateEthAddresses"].VisibleIndex = 9;
            }
        }
        /// <summary>
        /// Registered with a default of true and a change callback.
        /// </summary>
        public static readonly DependencyProperty M2MVisibleProperty =
          DependencyProperty.Register("M2MVisible", typeof(bool), typeof(UcConfigurationsManager),
          new PropertyMetadata(true, OnM2MVisiblePropertyChanged));

        public bool M2MVisible
        {
            get
            {
                return (bool)GetValue(M2MVisibleProperty);
            }
            set
            {
                SetValue(M2MVisibleProperty, value);
            }
        }

        /// <summary>
        /// Converts the new value with Convert.ToBoolean and assigns it to M2MVisible on the same
        /// control.
        /// </summary>
        private static void OnM2MVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcConfigurationsManager).M2MVisible = System.Convert.ToBoolean(e.NewValue);
        }
    }

    public class CustomWaitIndicatorUCConfigurationsManager : Control
    {
        public CustomWaitIndicatorUCConfigurationsManager()
        {
            // Setting the default style key to this type lets the theme style that is defined for
            // this type be applied to it.
            DevExpress.Xpf.Core.DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicatorUCConfigurationsManager));
        }
    }

}
