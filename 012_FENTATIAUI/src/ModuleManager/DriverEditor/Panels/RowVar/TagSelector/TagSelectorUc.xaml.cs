/*
 * Code-behind for the tag selector control: it exposes TagContent as a dependency property and
 * keeps it in step with the TagContent of the TagSelectorViewModel that is grdMain's DataContext.
 * A value bound from outside flows into the view model through OnTagContentChanged, and a change
 * announced by the view model flows back through OnViewModelPropertyChanged.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.TagSelector
{
    /// <summary>
    /// Logica di interazione per TagSelectorUc.xaml
    /// </summary>
    public partial class TagSelectorUc : UserControl
    {
        #region [ Declaration ]

        /// <summary>
        /// Proprietà di bind per l'oggetto View model 
        /// </summary>
        public static readonly DependencyProperty TagContentProperty =
            DependencyProperty.Register(
                "TagContent",
                typeof(TagSelectorContent),
                typeof(TagSelectorUc),
                new PropertyMetadata(null, OnTagContentChanged)
            );

        #endregion [ Declaration ]

        #region [ Constructor ]
        /// <summary>
        /// Costruttore senza argomenti
        /// </summary>
        public TagSelectorUc()
        {
            // InitializeComponent has to run first because it creates grdMain and its DataContext;
            // before that ViewModel is null and the subscription below would fail.
            InitializeComponent();
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }
        #endregion [ Constructor ]

        #region [ Properties ]

        protected TagSelectorViewModel ViewModel
        {
            get
            {
                return grdMain.DataContext as TagSelectorViewModel;
            }
        }
        #endregion [ Properties ]

        /// <summary>  
        ///  OnViewModelPropertyChanged
        /// </summary>  
        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "TagContent":
                    // Copies the view model's value back into the dependency property; WPF does
                    // not raise the changed callback when the same value is set again, so the
                    // round trip ends here.
                    TagContent = ViewModel.TagContent;
                    break;
                default:
                    break;
            }
        }

        /// <summary>  
        ///  TagContent
        /// </summary>  
        public TagSelectorContent TagContent
        {
            get { return (TagSelectorContent)GetValue(TagContentProperty); }
            set { SetValue(TagContentProperty, value); }
        }

        /// <summary>
        /// Runs for each new TagContent, including null; the cast of d relies on the property being
        /// registered only for TagSelectorUc.
        /// </summary>
        private static void OnTagContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as TagSelectorUc).ViewModel.TagContent = (TagSelectorContent)e.NewValue;
        }
    }
}
