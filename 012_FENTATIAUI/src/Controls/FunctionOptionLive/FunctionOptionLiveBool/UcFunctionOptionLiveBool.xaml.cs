/*
 * Code-behind for a user control that shows one boolean option value and lets the user edit and
 * confirm it. Each public dependency property forwards its new value into the view model read from
 * rootGridDetail's DataContext. The view model's PropertyChanged events are copied back into the
 * dependency property of the same name, so values flow both ways between the host's bindings and
 * the view model. The copying stops because WPF skips the change callback when a property is set
 * to its current value, and the view model setters compare before raising. The click handlers pass
 * the edit, confirm and cancel actions to the view model.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.FunctionOptionLive.FunctionOptionLiveBool
{
    public partial class UcFunctionOptionLiveBool : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first so that rootGridDetail exists and its DataContext can
        /// be read. If that DataContext is not a UcFunctionOptionLiveBoolViewModel, the as-cast
        /// gives null and the subscription below throws a NullReferenceException.
        /// </summary>
        public UcFunctionOptionLiveBool()
        {
            InitializeComponent();

            // Give control access to data context
            this.GridViewModel = rootGridDetail.DataContext as UcFunctionOptionLiveBoolViewModel;
            // Subscribe to changes in the view model
            this.GridViewModel.PropertyChanged += new PropertyChangedEventHandler(OnViewModelPropertyChanged);
        }

        /// <summary>
        /// The view model shared by all the static property callbacks and the click handlers. It is
        /// assigned once in the constructor, and every callback dereferences it without a null
        /// check.
        /// </summary>
        protected UcFunctionOptionLiveBoolViewModel GridViewModel { get; set; }

        /// <summary>
        /// Copies a view model property back into the matching dependency property, so that
        /// bindings on the control see changes made inside the view model, such as UserEditData set
        /// by SwitchToEditMode or LiveData set on confirm. Names are matched as literal strings, so
        /// renaming a view model property means renaming its case here too. Names not listed, such
        /// as LiveDataVisibility and CheckBoxVisibility, fall to default and are not copied.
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
                default:
                    break;
            }
        }

        private void btnSend_Click(object sender, RoutedEventArgs e)
        {

        }

        // Using a DependencyProperty as the backing store for ParameterId.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ParameterIdProperty =
            DependencyProperty.Register("ParameterId", typeof(int), typeof(UcFunctionOptionLiveBool), new PropertyMetadata(0, OnParameterIdPropertyChanged));


        /// <summary>
        /// Identifies the option that a confirmed edit is written to and sent for. It defaults to 0
        /// until the host sets it.
        /// </summary>
        public int ParameterId
        {
            get { return (int)GetValue(ParameterIdProperty); }
            set { SetValue(ParameterIdProperty, value); }
        }

        /// <summary>
        /// d is the control whose value changed. WPF calls this only on a real change, which ends
        /// the echo: the host sets 5, this sets the view model to 5, the view model raises
        /// ParameterId, and the handler sets the property to 5 again. Since the value is already 5,
        /// no second callback runs.
        /// </summary>
        private static void OnParameterIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveBool).GridViewModel.ParameterId = Convert.ToInt32(e.NewValue);
        }



        // Using a DependencyProperty as the backing store for Label.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(UcFunctionOptionLiveBool), new PropertyMetadata("", OnLabelPropertyChanged));


        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Convert.ToString turns a null label into an empty string before it reaches the view
        /// model, so the view model never receives null through this path.
        /// </summary>
        private static void OnLabelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveBool).GridViewModel.Label = Convert.ToString(e.NewValue);
        }



        // Using a DependencyProperty as the backing store for LiveData.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LiveDataProperty =
            DependencyProperty.Register("LiveData", typeof(bool), typeof(UcFunctionOptionLiveBool), new PropertyMetadata(false, OnLiveDataPropertyChanged));


        /// <summary>
        /// The value shown in read mode. The view model also overwrites it when an edit is
        /// confirmed, so a two-way binding on it receives the committed value.
        /// </summary>
        public bool LiveData
        {
            get { return (bool)GetValue(LiveDataProperty); }
            set { SetValue(LiveDataProperty, value); }
        }

        /// <summary>
        /// Convert.ToBoolean unboxes e.NewValue, which is always a bool because the property is
        /// registered with type bool.
        /// </summary>
        private static void OnLiveDataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveBool).GridViewModel.LiveData = Convert.ToBoolean(e.NewValue);
        }




        // Using a DependencyProperty as the backing store for UserEditData.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty UserEditDataProperty =
            DependencyProperty.Register("UserEditData", typeof(bool), typeof(UcFunctionOptionLiveBool), new PropertyMetadata(false, OnUserEditDataPropertyChanged));


        /// <summary>
        /// The value being edited through the check box. The view model seeds it from LiveData each
        /// time edit mode starts, and that change is copied back out to this property.
        /// </summary>
        public bool UserEditData
        {
            get { return (bool)GetValue(UserEditDataProperty); }
            set { SetValue(UserEditDataProperty, value); }
        }

        private static void OnUserEditDataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveBool).GridViewModel.UserEditData = Convert.ToBoolean(e.NewValue);
        }


        // Using a DependencyProperty as the backing store for SharedColumnLabel.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SharedColumnLabelProperty =
            DependencyProperty.Register("SharedColumnLabel", typeof(string), typeof(UcFunctionOptionLiveBool), new PropertyMetadata("", OnSharedColumnLabelPropertyChanged));


        /// <summary>
        /// The SharedColumn strings are only passed on to the view model; nothing else in this
        /// class reads them.
        /// </summary>
        public string SharedColumnLabel
        {
            get { return (string)GetValue(SharedColumnLabelProperty); }
            set { SetValue(SharedColumnLabelProperty, value); }
        }

        /// <summary>
        /// Same forwarding pattern as Label: a null value arrives in the view model as an empty
        /// string.
        /// </summary>
        private static void OnSharedColumnLabelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveBool).GridViewModel.SharedColumnLabel = Convert.ToString(e.NewValue);
        }



        // Using a DependencyProperty as the backing store for SharedColumnValue.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SharedColumnValueProperty =
            DependencyProperty.Register("SharedColumnValue", typeof(string), typeof(UcFunctionOptionLiveBool), new PropertyMetadata("", OnSharedColumnValuePropertyChanged));


        public string SharedColumnValue
        {
            get { return (string)GetValue(SharedColumnValueProperty); }
            set { SetValue(SharedColumnValueProperty, value); }
        }

        private static void OnSharedColumnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveBool).GridViewModel.SharedColumnValue = Convert.ToString(e.NewValue);
        }


        // Using a DependencyProperty as the backing store for SharedColumnUnit.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SharedColumnUnitProperty =
            DependencyProperty.Register("SharedColumnUnit", typeof(string), typeof(UcFunctionOptionLiveBool), new PropertyMetadata("", OnSharedColumnUnitPropertyChanged));


        public string SharedColumnUnit
        {
            get { return (string)GetValue(SharedColumnUnitProperty); }
            set { SetValue(SharedColumnUnitProperty, value); }
        }

        private static void OnSharedColumnUnitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveBool).GridViewModel.SharedColumnUnit = Convert.ToString(e.NewValue);
        }



        // Using a DependencyProperty as the backing store for SharedColumnButton.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SharedColumnButtonProperty =
            DependencyProperty.Register("SharedColumnButton", typeof(string), typeof(UcFunctionOptionLiveBool), new PropertyMetadata("", OnSharedColumnButtonPropertyChanged));


        public string SharedColumnButton
        {
            get { return (string)GetValue(SharedColumnButtonProperty); }
            set { SetValue(SharedColumnButtonProperty, value); }
        }

        private static void OnSharedColumnButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveBool).GridViewModel.SharedColumnButton = Convert.ToString(e.NewValue);
        }



        // Using a DependencyProperty as the backing store for SharedColumnButtonB.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SharedColumnButtonBProperty =
            DependencyProperty.Register("SharedColumnButtonB", typeof(string), typeof(UcFunctionOptionLiveBool), new PropertyMetadata("", OnSharedColumnButtonBPropertyChanged));


        public string SharedColumnButtonB
        {
            get { return (string)GetValue(SharedColumnButtonBProperty); }
            set { SetValue(SharedColumnButtonBProperty, value); }
        }

        private static void OnSharedColumnButtonBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveBool).GridViewModel.SharedColumnButtonB = Convert.ToString(e.NewValue);
        }



        // Using a DependencyProperty as the backing store for SharedColumnButtonC.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SharedColumnButtonCProperty =
            DependencyProperty.Register("SharedColumnButtonC", typeof(string), typeof(UcFunctionOptionLiveBool), new PropertyMetadata("", OnSharedColumnButtonCPropertyChanged));


        public string SharedColumnButtonC
        {
            get { return (string)GetValue(SharedColumnButtonCProperty); }
            set { SetValue(SharedColumnButtonCProperty, value); }
        }

        private static void OnSharedColumnButtonCPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcFunctionOptionLiveBool).GridViewModel.SharedColumnButtonC = Convert.ToString(e.NewValue);
        }



        /// <summary>
        /// Shows the check box, hides the live value, and resets the edit value to the current
        /// LiveData.
        /// </summary>
        private void EnterToEditMode(object sender, RoutedEventArgs e)
        {
            this.GridViewModel.SwitchToEditMode();
        }

        /// <summary>
        /// Returns to read mode and commits UserEditData. It becomes LiveData and is also sent to
        /// the controller through OptionManager.
        /// </summary>
        private void ConfirmCommand(object sender, RoutedEventArgs e)
        {
            this.GridViewModel.SwitchToReadMode(true);
        }

        /// <summary>
        /// Returns to read mode without committing. LiveData keeps its old value, and the discarded
        /// edit stays in UserEditData until the next SwitchToEditMode overwrites it.
        /// </summary>
        private void EscCommand(object sender, RoutedEventArgs e)
        {
            this.GridViewModel.SwitchToReadMode(false);
        }
    }
}
