using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.FunctionOptionLive.FunctionOptionLiveTimer
{
    /// <summary>
    /// User interface representing a FunctionOptionLiveTimer option, that can be used to list parameters.
    /// </summary>
    public partial class UcFunctionOptionLiveTimer : UserControl
    {
        /// <summary>
        /// Dependency property for the ParameterId property.
        /// </summary>
        public static readonly DependencyProperty ParameterIdProperty = DependencyProperty.Register(nameof(ParameterId), typeof(int), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata(0, OnParameterIdPropertyChanged));

        /// <summary>
        /// Dependency property for the LabelProperty property.
        /// </summary>
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(nameof(Label), typeof(string), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata("", OnLabelPropertyChanged));

        /// <summary>
        /// Dependency property for the LiveDataProperty property.
        /// </summary>
        public static readonly DependencyProperty LiveDataProperty = DependencyProperty.Register(nameof(LiveData), typeof(int), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata(0, OnLiveDataPropertyChanged));

        /// <summary>
        /// The edit value and its limits mirror the view model properties of the same names. A
        /// change here is copied into the view model by the changed callbacks below, and a view
        /// model change is copied back in OnViewModelPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty UserEditDataProperty = DependencyProperty.Register(nameof(UserEditData), typeof(int), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata(0, OnUserEditDataPropertyChanged));

        public static readonly DependencyProperty UserEditDataMinProperty = DependencyProperty.Register(nameof(UserEditDataMin), typeof(int), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata(0, OnUserEditDataMinPropertyChanged));

        public static readonly DependencyProperty UserEditDataMaxProperty = DependencyProperty.Register(nameof(UserEditDataMax), typeof(int), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata(0, OnUserEditDataMaxPropertyChanged));

        /// <summary>
        /// First column.
        /// </summary>
        public static readonly DependencyProperty SharedColumnLabelProperty = DependencyProperty.Register(nameof(SharedColumnLabel), typeof(string), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata("", OnSharedColumnLabelPropertyChanged));

        /// <summary>
        /// Second column.
        /// </summary>
        public static readonly DependencyProperty SharedColumnValueProperty = DependencyProperty.Register(nameof(SharedColumnValue), typeof(string), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata("", OnSharedColumnValuePropertyChanged));

        /// <summary>
        /// Third column.
        /// </summary>
        public static readonly DependencyProperty SharedColumnUnitProperty = DependencyProperty.Register(nameof(SharedColumnUnit), typeof(string), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata("", OnSharedColumnUnitPropertyChanged));

        /// <summary>
        /// Fourth column.
        /// </summary>
        public static readonly DependencyProperty SharedColumnButtonProperty = DependencyProperty.Register(nameof(SharedColumnButton), typeof(string), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata("", OnSharedColumnButtonPropertyChanged));

        /// <summary>
        /// Fifth column.
        /// </summary>
        public static readonly DependencyProperty SharedColumnButtonBProperty = DependencyProperty.Register(nameof(SharedColumnButtonB), typeof(string), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata("", OnSharedColumnButtonBPropertyChanged));

        /// <summary>
        /// Sixth column.
        /// </summary>
        public static readonly DependencyProperty SharedColumnButtonCProperty = DependencyProperty.Register(nameof(SharedColumnButtonC), typeof(string), typeof(UcFunctionOptionLiveTimer), new PropertyMetadata("", OnSharedColumnButtonCPropertyChanged));

        /// <summary>
        /// ViewModel.
        /// </summary>
        protected UcFunctionOptionLiveTimerViewModel GridViewModel { get; set; }

        /// <summary>
        /// Event handler for property changed on the view mode.
        /// We want to notify the view is there are change because controls on view handle the visibility of 
        /// the control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event argument.</param>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copies a view model change into the matching dependency property, so bindings on the
            // control see it. This cannot loop: writing the same value back into a dependency
            // property does not raise its changed callback again, and the view model setters
            // ignore equal values. LiveDataLabel and the two visibility properties have no case,
            // since only bindings inside the grid read them.
            switch (e.PropertyName)
            {
                case nameof(UcFunctionOptionLiveTimerViewModel.ParameterId):
                    this.ParameterId = GridViewModel.ParameterId;
                    break;

                case nameof(UcFunctionOptionLiveTimerViewModel.Label):
                    this.Label = GridViewModel.Label;
                    break;

                case nameof(UcFunctionOptionLiveTimerViewModel.LiveData):
                    // Reached after a confirmed edit, when SwitchToReadMode assigns LiveData, as
                    // well as for values pushed in from outside.
                    this.LiveData = GridViewModel.LiveData;
                    break;

                case nameof(UcFunctionOptionLiveTimerViewModel.UserEditData):
                    // Follows every change in the spin edit, since its binding updates the source
                    // on each property change.
                    this.UserEditData = GridViewModel.UserEditData;
                    break;

                case nameof(UcFunctionOptionLiveTimerViewModel.UserEditDataMin):
                    this.UserEditDataMin = GridViewModel.UserEditDataMin;
                    break;

                case nameof(UcFunctionOptionLiveTimerViewModel.UserEditDataMax):
                    this.UserEditDataMax = GridViewModel.UserEditDataMax;
                    break;

                case nameof(UcFunctionOptionLiveTimerViewModel.SharedColumnLabel):
                    this.SharedColumnLabel = GridViewModel.SharedColumnLabel;
                    break;

                case nameof(UcFunctionOptionLiveTimerViewModel.SharedColumnValue):
                    this.SharedColumnValue = GridViewModel.SharedColumnValue;
                    break;

                case nameof(UcFunctionOptionLiveTimerViewModel.SharedColumnUnit):
                    this.SharedColumnUnit = GridViewModel.SharedColumnUnit;
                    break;

                case nameof(UcFunctionOptionLiveTimerViewModel.SharedColumnButton):
                    this.SharedColumnButton = GridViewModel.SharedColumnButton;
                    break;

                case nameof(UcFunctionOptionLiveTimerViewModel.SharedColumnButtonB):
                    this.SharedColumnButtonB = GridViewModel.SharedColumnButtonB;
                    break;

                case nameof(UcFunctionOptionLiveTimerViewModel.SharedColumnButtonC):
                    this.SharedColumnButtonC = GridViewModel.SharedColumnButtonC;
                    break;
            }
        }

        /// <summary>
        /// The parameter identifier.
        /// </summary>
        public int ParameterId
        {
            // WPF bindings call SetValue directly rather than these accessors, so any work done on
            // a change belongs in the changed callbacks, not here.
            get { return (int)GetValue(ParameterIdProperty); }
            set { SetValue(ParameterIdProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "ParameterIdProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnParameterIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.ParameterId = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// The view model's Label setter is internal, so code outside this assembly sets the label
        /// through this property.
        /// </summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "LabelProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnLabelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.Label = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// Value in seconds; the view model turns it into the hh:mm:ss text of the live value
        /// button.
        /// </summary>
        public int LiveData
        {
            get { return (int)GetValue(LiveDataProperty); }
            set { SetValue(LiveDataProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "LiveDataProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnLiveDataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.LiveData = Convert.ToInt32(e.NewValue);
        }

        public int UserEditData
        {
            get { return (int)GetValue(UserEditDataProperty); }
            set { SetValue(UserEditDataProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "UserEditDataProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnUserEditDataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.UserEditData = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// Lower limit of the spin edit. Its dependency property default is 0, the same as the
        /// upper limit's.
        /// </summary>
        public int UserEditDataMin
        {
            get { return (int)GetValue(UserEditDataMinProperty); }
            set { SetValue(UserEditDataMinProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "UserEditDataMinProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnUserEditDataMinPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.UserEditDataMin = Convert.ToInt32(e.NewValue);
        }

        public int UserEditDataMax
        {
            get { return (int)GetValue(UserEditDataMaxProperty); }
            set { SetValue(UserEditDataMaxProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "UserEditDataMaxProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnUserEditDataMaxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.UserEditDataMax = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// The shared column values are only relayed to and from the view model. Nothing in this
        /// control's markup binds to them.
        /// </summary>
        public string SharedColumnLabel
        {
            get { return (string)GetValue(SharedColumnLabelProperty); }
            set { SetValue(SharedColumnLabelProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "SharedColumnLabelProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnSharedColumnLabelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.SharedColumnLabel = Convert.ToString(e.NewValue);
        }

        public string SharedColumnValue
        {
            get { return (string)GetValue(SharedColumnValueProperty); }
            set { SetValue(SharedColumnValueProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "SharedColumnValueProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnSharedColumnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.SharedColumnValue = Convert.ToString(e.NewValue);
        }

        public string SharedColumnUnit
        {
            get { return (string)GetValue(SharedColumnUnitProperty); }
            set { SetValue(SharedColumnUnitProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "SharedColumnUnitProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnSharedColumnUnitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.SharedColumnUnit = Convert.ToString(e.NewValue);
        }

        public string SharedColumnButton
        {
            get { return (string)GetValue(SharedColumnButtonProperty); }
            set { SetValue(SharedColumnButtonProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "SharedColumnButtonProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnSharedColumnButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.SharedColumnButton = Convert.ToString(e.NewValue);
        }

        public string SharedColumnButtonB
        {
            get { return (string)GetValue(SharedColumnButtonBProperty); }
            set { SetValue(SharedColumnButtonBProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "SharedColumnButtonBProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnSharedColumnButtonBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.SharedColumnButtonB = Convert.ToString(e.NewValue);
        }

        public string SharedColumnButtonC
        {
            get { return (string)GetValue(SharedColumnButtonCProperty); }
            set { SetValue(SharedColumnButtonCProperty, value); }
        }

        /// <summary>
        /// Event handler for the Dependency property "SharedColumnButtonCProperty".
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">Event data for the event.</param>
        private static void OnSharedColumnButtonCPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveTimer).GridViewModel.SharedColumnButtonC = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public UcFunctionOptionLiveTimer()
        {
            // InitializeComponent creates rootGridDetail and the view model declared as its
            // DataContext in XAML. It must run before the next line reads them.
            this.InitializeComponent();
            this.GridViewModel = rootGridDetail.DataContext as UcFunctionOptionLiveTimerViewModel;
            // Subscribing only after the view model is built means changes made in its constructor
            // are not copied to the dependency properties, which keep their own defaults.
            this.GridViewModel.PropertyChanged += new PropertyChangedEventHandler(OnViewModelPropertyChanged);
        }

        /// <summary>
        /// Click on the live value button opens the editor.
        /// </summary>
        private void EnterToEditMode(object sender, RoutedEventArgs e)
        {
            GridViewModel.SwitchToEditMode();
        }

        /// <summary>
        /// OK keeps the edited value and sends it to the controller.
        /// </summary>
        private void ConfirmCommand(object sender, RoutedEventArgs e)
        {
            GridViewModel.SwitchToReadMode(true);
        }

        /// <summary>
        /// Esc returns to read mode without applying UserEditData. The abandoned value stays in the
        /// view model until the next edit overwrites it.
        /// </summary>
        private void EscCommand(object sender, RoutedEventArgs e)
        {
            GridViewModel.SwitchToReadMode(false);
        }
    }
}
