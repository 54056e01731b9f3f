/*
 * Keeps an IconItem4 dependency property in step, both ways, with the IconItem of a
 * FlagIcon4ViewModel taken from the DataContext of the element named main. A property change,
 * direct or through its two-way binding, goes to the view model in OnIconItemChange. A view-model
 * change notification copies the value back. Unchanged values stop the round trip on both sides.
 * All instances that never set a value share the single default IconItem4 created in the metadata.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.FlagIcon4
{
    using System.Windows;

    public partial class FlagIcon4
    {
        public FlagIcon4()
        {
            InitializeComponent();
            // The subscription needs main and its DataContext, so it must follow
            // InitializeComponent.
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// This is null when main.DataContext is of another type.
        /// </summary>
        protected FlagIcon4ViewModel ViewModel => main.DataContext as FlagIcon4ViewModel;

        void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(IconItem))
            {
                IconItem = ViewModel.IconItem;
            }
        }

 
        public IconItem4 IconItem
        {
             get => (IconItem4)GetValue(FlagIconProperty);
             set { SetValue(FlagIconProperty, value);}
        }

        // Using a DependencyProperty as the backing store for IconItem.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FlagIconProperty =
            DependencyProperty.Register(
                nameof(IconItem),
                typeof(IconItem4),
                typeof(FlagIcon4),
                new FrameworkPropertyMetadata(new IconItem4(),
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OnIconItemChange));

        /// <summary>
        /// Forwards each new property value, including values from binding, into the view model.
        /// </summary>
        private static void OnIconItemChange(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as FlagIcon4)!).ViewModel.IconItem = (IconItem4)e.NewValue;
        }
    }


  
}
