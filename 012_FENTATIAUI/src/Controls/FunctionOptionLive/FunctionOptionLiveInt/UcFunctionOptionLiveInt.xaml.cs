/*
 * Code-behind for a WPF user control that shows one integer option with a live value and an
 * editable value, and keeps its dependency properties and a view model in step in both directions.
 * Each dependency property's change callback writes the new value into the view model, and the
 * view model's PropertyChanged event writes it back into the dependency property of the same name.
 * The loop ends for two reasons: the view model setters raise an event only on a real change, and
 * WPF runs a change callback only when the effective value changes. Three routed-event handlers
 * switch the view model between reading and editing.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace FENTATIA.UI.Controls.FunctionOptionLive.FunctionOptionLiveInt
{
    /// <summary>
    /// Logica di interazione per UcFunctionOptionLiveInt.xaml
    /// </summary>
    public partial class UcFunctionOptionLiveInt
    {
        #region DependencyProperties

        /// <summary>
        /// All these properties default to 0 or string.Empty, and WPF does not run the change
        /// callback for a default value. The view model's fields therefore keep their own defaults
        /// (0 or null) until a value is actually set.
        /// </summary>
        public static readonly DependencyProperty ParameterIdProperty = DependencyProperty.Register(
            nameof(ParameterId),
            typeof(int),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(0, OnParameterIdPropertyChanged));

        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            nameof(Label),
            typeof(string),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(string.Empty, OnLabelPropertyChanged));

        public static readonly DependencyProperty LiveDataProperty = DependencyProperty.Register(
            nameof(LiveData),
            typeof(int),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(0, OnLiveDataPropertyChanged));

        public static readonly DependencyProperty UserEditDataProperty = DependencyProperty.Register(
            nameof(UserEditData),
            typeof(int),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(0, OnUserEditDataPropertyChanged));

        public static readonly DependencyProperty UserEditDataMinProperty = DependencyProperty.Register(
            nameof(UserEditDataMin),
            typeof(int),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(0, OnUserEditDataMinPropertyChanged));

        public static readonly DependencyProperty UserEditDataMaxProperty = DependencyProperty.Register(
            nameof(UserEditDataMax),
            typeof(int),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(0, OnUserEditDataMaxPropertyChanged));

        public static readonly DependencyProperty LiveUnitProperty = DependencyProperty.Register(
            nameof(LiveUnit),
            typeof(string),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(string.Empty, OnLiveUnitPropertyChanged));

        public static readonly DependencyProperty SharedColumnLabelProperty = DependencyProperty.Register(
            nameof(SharedColumnLabel),
            typeof(string),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(string.Empty, OnSharedColumnLabelPropertyChanged));

        public static readonly DependencyProperty SharedColumnValueProperty = DependencyProperty.Register(
            nameof(SharedColumnValue),
            typeof(string),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(string.Empty, OnSharedColumnValuePropertyChanged));

        public static readonly DependencyProperty SharedColumnUnitProperty = DependencyProperty.Register(
            nameof(SharedColumnUnit),
            typeof(string),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(string.Empty, OnSharedColumnUnitPropertyChanged));

        public static readonly DependencyProperty SharedColumnButtonProperty = DependencyProperty.Register(
            nameof(SharedColumnButton),
            typeof(string),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(string.Empty, OnSharedColumnButtonPropertyChanged));

        public static readonly DependencyProperty SharedColumnButtonBProperty = DependencyProperty.Register(
            nameof(SharedColumnButtonB),
            typeof(string),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(string.Empty, OnSharedColumnButtonBPropertyChanged));

        public static readonly DependencyProperty SharedColumnButtonCProperty = DependencyProperty.Register(
            nameof(SharedColumnButtonC),
            typeof(string),
            typeof(UcFunctionOptionLiveInt),
            new PropertyMetadata(string.Empty, OnSharedColumnButtonCPropertyChanged));

        #endregion DependencyProperties

        public UcFunctionOptionLiveInt()
        {
            // This must run first, because rootGridDetail and its DataContext exist only after the
            // XAML has been loaded.
            this.InitializeComponent();

            // The view model is taken from the grid's DataContext and not created here, so the
            // XAML must supply a UcFunctionOptionLiveIntViewModel. Any other object makes the
            // as-cast yield null, and the next line then throws NullReferenceException.
            this.GridViewModel = this.rootGridDetail.DataContext as UcFunctionOptionLiveIntViewModel;
            // This subscription lets changes made inside the view model, such as LiveData after a
            // confirm, reach bindings on this control's dependency properties.
            this.GridViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// Every callback and handler in this class shares this view model, and the constructor
        /// sets it once.
        /// </summary>
        protected UcFunctionOptionLiveIntViewModel GridViewModel { get; set; }

        /// <summary>
        /// Copies a changed view-model property into the dependency property of the same name.
        /// Example: ConfirmCommand leads to LiveData = UserEditData in the view model, say 42. The
        /// LiveData case sets this.LiveData to 42, and its callback writes 42 back, finds no change
        /// and raises nothing more. Names without a case, such as LiveDataVisibility and
        /// SpinEditVisibility, are ignored here.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ParameterId":
                    this.ParameterId = this.GridViewModel.ParameterId;
                    break;

                case "Label":
                    this.Label = this.GridViewModel.Label;
                    break;

                case "LiveData":
                    this.LiveData = this.GridViewModel.LiveData;
                    break;

                case "UserEditData":
                    this.UserEditData = this.GridViewModel.UserEditData;
                    break;

                case "UserEditDataMin":
                    this.UserEditDataMin = this.GridViewModel.UserEditDataMin;
                    break;

                case "UserEditDataMax":
                    this.UserEditDataMax = this.GridViewModel.UserEditDataMax;
                    break;

                case "LiveUnit":
                    this.LiveUnit = this.GridViewModel.LiveUnit;
                    break;

                case "SharedColumnLabel":
                    this.SharedColumnLabel = this.GridViewModel.SharedColumnLabel;
                    break;

                case "SharedColumnValue":
                    this.SharedColumnValue = this.GridViewModel.SharedColumnValue;
                    break;

                case "SharedColumnUnit":
                    this.SharedColumnUnit = this.GridViewModel.SharedColumnUnit;
                    break;

                case "SharedColumnButton":
                    this.SharedColumnButton = this.GridViewModel.SharedColumnButton;
                    break;

                case "SharedColumnButtonB":
                    this.SharedColumnButtonB = this.GridViewModel.SharedColumnButtonB;
                    break;

                case "SharedColumnButtonC":
                    this.SharedColumnButtonC = this.GridViewModel.SharedColumnButtonC;
                    break;
            }
        }

        #region DependencyProperties: get/set & Handler
        public int ParameterId
        {
            get { return (int)this.GetValue(ParameterIdProperty); }
            set { this.SetValue(ParameterIdProperty, value); }
        }

        /// <summary>
        /// ParameterId selects the option that SwitchToReadMode(true) writes and sends, so it must
        /// be set before the user confirms. Convert.ToInt32 only unboxes the int the property
        /// already holds.
        /// </summary>
        private static void OnParameterIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.ParameterId = Convert.ToInt32(e.NewValue);
        }

        public string Label
        {
            get { return (string)this.GetValue(LabelProperty); }
            set { this.SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Convert.ToString turns a null new value into string.Empty. Setting Label to null
        /// therefore ends with both sides holding "": the view model changes to "", raises Label,
        /// and that sets this property from null to "".
        /// </summary>
        private static void OnLabelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.Label = Convert.ToString(e.NewValue);
        }

        public int LiveData
        {
            get { return (int)this.GetValue(LiveDataProperty); }
            set { this.SetValue(LiveDataProperty, value); }
        }

        /// <summary>
        /// LiveData is also written by the view model on confirm. Setting it while the user is
        /// editing changes what reading mode will show, but not UserEditData, which was copied only
        /// when editing began.
        /// </summary>
        private static void OnLiveDataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.LiveData = Convert.ToInt32(e.NewValue);
        }

        public int UserEditData
        {
            get { return (int)this.GetValue(UserEditDataProperty); }
            set { this.SetValue(UserEditDataProperty, value); }
        }

        /// <summary>
        /// The value set here reaches the view model's UserEditData, which is the value
        /// ConfirmCommand later commits.
        /// </summary>
        private static void OnUserEditDataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.UserEditData = Convert.ToInt32(e.NewValue);
        }

        public int UserEditDataMin
        {
            get { return (int)this.GetValue(UserEditDataMinProperty); }
            set { this.SetValue(UserEditDataMinProperty, value); }
        }

        /// <summary>
        /// UserEditDataMin and UserEditDataMax are only passed on. Neither this class nor the view
        /// model limits UserEditData to them.
        /// </summary>
        private static void OnUserEditDataMinPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.UserEditDataMin = Convert.ToInt32(e.NewValue);
        }

        public int UserEditDataMax
        {
            get { return (int)this.GetValue(UserEditDataMaxProperty); }
            set { this.SetValue(UserEditDataMaxProperty, value); }
        }

        private static void OnUserEditDataMaxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.UserEditDataMax = Convert.ToInt32(e.NewValue);
        }

        public string LiveUnit
        {
            get { return (string)this.GetValue(LiveUnitProperty); }
            set { this.SetValue(LiveUnitProperty, value); }
        }

        /// <summary>
        /// Unlike the other string callbacks, this one skips a null new value. The view model keeps
        /// its previous unit while this property reads null.
        /// </summary>
        private static void OnLiveUnitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = (d as UcFunctionOptionLiveInt).GridViewModel;
            if (e.NewValue != null)
            {
                ctl.LiveUnit = e.NewValue.ToString();
            }
        }

        public string SharedColumnLabel
        {
            get { return (string)this.GetValue(SharedColumnLabelProperty); }
            set { this.SetValue(SharedColumnLabelProperty, value); }
        }

        /// <summary>
        /// The same null-to-empty conversion described for Label applies to this callback and to
        /// the shared-column callbacks that follow.
        /// </summary>
        private static void OnSharedColumnLabelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.SharedColumnLabel = Convert.ToString(e.NewValue);
        }

        public string SharedColumnValue
        {
            get { return (string)this.GetValue(SharedColumnValueProperty); }
            set { this.SetValue(SharedColumnValueProperty, value); }
        }

        private static void OnSharedColumnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.SharedColumnValue = Convert.ToString(e.NewValue);
        }

        public string SharedColumnUnit
        {
            get { return (string)this.GetValue(SharedColumnUnitProperty); }
            set { this.SetValue(SharedColumnUnitProperty, value); }
        }

        private static void OnSharedColumnUnitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.SharedColumnUnit = Convert.ToString(e.NewValue);
        }

        public string SharedColumnButton
        {
            get { return (string)this.GetValue(SharedColumnButtonProperty); }
            set { this.SetValue(SharedColumnButtonProperty, value); }
        }

        private static void OnSharedColumnButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.SharedColumnButton = Convert.ToString(e.NewValue);
        }

        public string SharedColumnButtonB
        {
            get { return (string)this.GetValue(SharedColumnButtonBProperty); }
            set { this.SetValue(SharedColumnButtonBProperty, value); }
        }

        private static void OnSharedColumnButtonBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.SharedColumnButtonB = Convert.ToString(e.NewValue);
        }

        public string SharedColumnButtonC
        {
            get { return (string)this.GetValue(SharedColumnButtonCProperty); }
            set { this.SetValue(SharedColumnButtonCProperty, value); }
        }

        private static void OnSharedColumnButtonCPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveInt).GridViewModel.SharedColumnButtonC = Convert.ToString(e.NewValue);
        }
        #endregion DependencyProperties: get/set & Handler

        #region Commands

        /// <summary>
        /// Starts editing: hides the live value, shows the editor and seeds UserEditData from the
        /// current LiveData.
        /// </summary>
        private void EnterToEditMode(object sender, RoutedEventArgs e)
        {
            this.GridViewModel.SwitchToEditMode();
        }

        /// <summary>
        /// Commits the edit through SwitchToReadMode(true). LiveData takes UserEditData, and the
        /// value is written to the option with ParameterId and sent on.
        /// </summary>
        private void ConfirmCommand(object sender, RoutedEventArgs e)
        {
            this.GridViewModel.SwitchToReadMode(true);
        }

        /// <summary>
        /// Cancels by returning only the visibilities to reading mode. LiveData is not touched and
        /// the option is not written. UserEditData keeps the abandoned value until the next
        /// EnterToEditMode overwrites it.
        /// </summary>
        private void EscCommand(object sender, RoutedEventArgs e)
        {
            this.GridViewModel.SwitchToReadMode();
        }
        #endregion
    }
}
