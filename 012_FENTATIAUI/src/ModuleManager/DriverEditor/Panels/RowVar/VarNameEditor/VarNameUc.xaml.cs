/*
 * Code-behind for the variable name control: it exposes StateContent as a dependency property and
 * keeps it in step with the StateContent of the VarNameViewModel that is grdMain's DataContext. A
 * value bound from outside reaches the view model through OnStateContentChanged, and a change
 * announced by the view model comes back through OnViewModelPropertyChanged.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.VarNameEditor
{
    /// <summary>
    /// Logica di interazione per VarNameUc.xaml
    /// </summary>
    public partial class VarNameUc : UserControl
    {
        #region [ Declaration ]

        /// <summary>
        /// Proprietà di bind per l'oggetto View model 
        /// </summary>
        public static readonly DependencyProperty StateContentProperty =
            DependencyProperty.Register(
                "StateContent",
                typeof(VarNameContent),
                typeof(VarNameUc),
                new PropertyMetadata(null, OnStateContentChanged)
            );

        #endregion [ Declaration ]

        #region [ Constructor ]
        /// <summary>
        /// Costruttore senza argomenti
        /// </summary>
        public VarNameUc()
        {
            // InitializeComponent must come first because it creates grdMain and its DataContext;
            // before it ViewModel is null and subscribing would fail.
            InitializeComponent();
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }
        #endregion [ Constructor ]

        #region [ Properties ]

        protected VarNameViewModel ViewModel
        {
            get
            {
                return grdMain.DataContext as VarNameViewModel;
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
                case "StateContent":
                    // Copies the view model's value back; WPF skips the changed callback when the
                    // same value is set again, so this does not loop.
                    StateContent = ViewModel.StateContent;
                    break;
                default:
                    break;
            }
        }

        /// <summary>  
        ///  StateContent
        /// </summary>  
        public VarNameContent StateContent
        {
            get { return (VarNameContent)GetValue(StateContentProperty); }
            set { SetValue(StateContentProperty, value); }
        }

        /// <summary>
        /// Runs for every new StateContent, including null, which VarNameViewModel ignores; the
        /// cast of d relies on the property being registered only for VarNameUc.
        /// </summary>
        private static void OnStateContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as VarNameUc).ViewModel.StateContent = (VarNameContent)e.NewValue;
        }
    }
}
