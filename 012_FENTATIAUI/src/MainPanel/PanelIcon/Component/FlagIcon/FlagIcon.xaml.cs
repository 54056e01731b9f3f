/*
 * Keeps an IconItem dependency property in step, both ways, with the IconItem of a
 * FlagIconViewModel taken from the DataContext of the element named main. Setting the property,
 * directly or through its two-way binding, pushes the value into the view model via
 * OnIconItemChange. A view-model IconItem change notification copies the value back into the
 * property. The round trip stops because WPF skips the callback for an unchanged value and the
 * view model ignores an equal one. The default IconItem instance in the metadata is shared by
 * every FlagIcon that never sets its own value.
 */
using System.ComponentModel;
using System.Windows;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.FlagIcon
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class FlagIcon
    {
        public FlagIcon()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because main and its DataContext exist
            // only once the XAML is loaded.
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// This is null when main.DataContext is not a FlagIconViewModel.
        /// </summary>
        protected FlagIconViewModel ViewModel => main.DataContext as FlagIconViewModel;

        void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // nameof(IconItem) yields "IconItem", the same name the view model raises.
            if(e.PropertyName == nameof(IconItem))
            {
                IconItem = ViewModel.IconItem;
            }
        }

 
        public IconItem IconItem
        {
             get => (IconItem)GetValue(FlagIconProperty);
             set { SetValue(FlagIconProperty, value);}
        }

        // Using a DependencyProperty as the backing store for IconItem.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FlagIconProperty =
            DependencyProperty.Register(
                nameof(IconItem),
                typeof(IconItem),
                typeof(FlagIcon),
                new FrameworkPropertyMetadata(new IconItem("", "", "", ""),
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OnIconItemChange));

        /// <summary>
        /// Runs on every effective change of the property value, including changes from binding,
        /// and forwards the new value to the view model.
        /// </summary>
        private static void OnIconItemChange(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as FlagIcon)!).ViewModel.IconItem = (IconItem)e.NewValue;
        }
    }


  
}
