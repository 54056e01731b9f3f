/*
 * Code-behind for a WPF user control that shows one numeric option either as a read-only live
 * value or as an editor. Each public dependency property is mirrored into a view model taken from
 * the DataContext of rootGridDetail. Values flow both ways: a dependency property callback writes
 * the new value into the view model, and the view model's PropertyChanged handler writes view
 * model changes back into the matching dependency property. The round trip stops because each side
 * ignores an assignment equal to its current value. Three routed event handlers switch the view
 * model between read and edit mode, and confirming an edit also pushes it to the controller.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.FunctionOptionLive.FunctionOptionLiveDouble
{
    public partial class UcFunctionOptionLiveDouble
    {
        public UcFunctionOptionLiveDouble()
        {
            // InitializeComponent loads the XAML that creates rootGridDetail, so it must run
            // before the view model is read from that element's DataContext.
            InitializeComponent();

            // Binding UI change to viewmodel
            GridViewModel = rootGridDetail.DataContext as UcFunctionOptionLiveDoubleViewModel;

            // Precondition: rootGridDetail's DataContext must be a
            // UcFunctionOptionLiveDoubleViewModel, because the as cast yields null for anything
            // else and this subscription then throws. The subscription is the only path that
            // carries view model changes back into the dependency properties.
            GridViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// View Model for this Grids
        /// </summary>
        protected UcFunctionOptionLiveDoubleViewModel GridViewModel { get; set; }

        // Synchronize view model property with Dependency Property of XAML
        // When the ViewModel changed, Call the same Dependency Property automatically
        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each case string must equal the nameof text the view model raises, or that property
            // silently falls to default and stops syncing. Example: the view model sets LiveData
            // from 0 to 4.2 and raises "LiveData". This handler sets the LiveData dependency
            // property to 4.2, and its callback writes 4.2 back. The view model's equality check
            // then ends the round trip. LiveDataVisibility and SpinEditVisibility also land in
            // default, since no dependency property matches them.
            switch (e.PropertyName)
            {
                case "ParameterId":
                    ParameterId = GridViewModel.ParameterId;
                    break;
                case "Label":
                    Label = GridViewModel.Label;
                    break;
                case "LiveData":
                    LiveData = GridViewModel.LiveData;
                    break;
                case "UserEditData":
                    UserEditData = GridViewModel.UserEditData;
                    break;
                case "UserEditDataMin":
                    UserEditDataMin = GridViewModel.UserEditDataMin;
                    break;
                case "UserEditDataMax":
                    UserEditDataMax = GridViewModel.UserEditDataMax;
                    break;
                case "LiveUnit":
                    LiveUnit = GridViewModel.LiveUnit;
                    break;
                case "UserIncrement":
                    UserIncrement = GridViewModel.UserIncrement;
                    break;
                case "UserFloat":
                    UserFloat = GridViewModel.UserFloat;
                    break;
                case "SharedColumnLabel":
                    SharedColumnLabel = GridViewModel.SharedColumnLabel;
                    break;
                case "SharedColumnValue":
                    SharedColumnValue = GridViewModel.SharedColumnValue;
                    break;
                case "SharedColumnUnit":
                    SharedColumnUnit = GridViewModel.SharedColumnUnit;
                    break;
                case "SharedColumnButton":
                    SharedColumnButton = GridViewModel.SharedColumnButton;
                    break;
                case "SharedColumnButtonB":
                    SharedColumnButtonB = GridViewModel.SharedColumnButtonB;
                    break;
                case "SharedColumnButtonC":
                    SharedColumnButtonC = GridViewModel.SharedColumnButtonC;
                    break;
                default:
                    break;
            }
        }


        #region [Dependency Property Usage]
        /// <summary>
        /// The CLR accessors only wrap GetValue and SetValue, and bindings bypass them, so any
        /// reaction to a change belongs in the registered callback, not in these setters.
        /// </summary>
        public int ParameterId
        {
            get { return (int)GetValue(ParameterIdProperty); }
            set { SetValue(ParameterIdProperty, value); }
        }

        /// <summary>
        /// WPF does not invoke the callback for the default 0, so the view model keeps its own
        /// initial value until a different value is set.
        /// </summary>
        public static readonly DependencyProperty ParameterIdProperty =
           DependencyProperty.Register("ParameterId", typeof(int), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata(0, new PropertyChangedCallback(OnParameterIdPropertyChanged)));

        /// <summary>
        /// WPF calls this only when the value actually changes. It pushes the value into the view
        /// model, which raises ParameterId. The handler above then sets this property to the same
        /// value, so no second callback follows.
        /// </summary>
        private static void OnParameterIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).ParameterId = System.Convert.ToInt32(e.NewValue);
        }


        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// The default is "" while the view model's field starts as null; the two only agree after
        /// the first change reaches the callback.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
           DependencyProperty.Register("Label", typeof(string), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata("", new PropertyChangedCallback(OnLabelPropertyChanged)));

        /// <summary>
        /// Convert.ToString turns a null new value into an empty string, so clearing Label leaves
        /// the view model with "" rather than null.
        /// </summary>
        private static void OnLabelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).Label = System.Convert.ToString(e.NewValue);
        }


        public Double LiveData
        {
            get { return (Double)GetValue(LiveDataProperty); }
            set { SetValue(LiveDataProperty, value); }
        }

        /// <summary>
        /// LiveData is the value shown in read mode. The view model also changes it itself when an
        /// edit is confirmed, and that change comes back into this property through
        /// OnViewModelPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty LiveDataProperty =
           DependencyProperty.Register("LiveData", typeof(Double), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata(0.0, new PropertyChangedCallback(OnLiveDataPropertyChanged)));

        private static void OnLiveDataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).LiveData = System.Convert.ToDouble(e.NewValue);
        }


        public Double UserEditData
        {
            get { return (Double)GetValue(UserEditDataProperty); }
            set { SetValue(UserEditDataProperty, value); }
        }

        /// <summary>
        /// UserEditData holds the editor's value, and the view model overwrites it with LiveData
        /// each time edit mode is entered. A value set here before that is therefore replaced once
        /// the user starts editing.
        /// </summary>
        public static readonly DependencyProperty UserEditDataProperty =
           DependencyProperty.Register("UserEditData", typeof(Double), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata(0.0, new PropertyChangedCallback(OnUserEditDataPropertyChanged)));

        private static void OnUserEditDataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).UserEditData = System.Convert.ToDouble(e.NewValue);
        }


        public Double UserEditDataMin
        {
            get { return (Double)GetValue(UserEditDataMinProperty); }
            set { SetValue(UserEditDataMinProperty, value); }
        }

        /// <summary>
        /// Min and Max go to the view model as given; nothing in these callbacks compares them with
        /// each other or clamps UserEditData to them.
        /// </summary>
        public static readonly DependencyProperty UserEditDataMinProperty =
           DependencyProperty.Register("UserEditDataMin", typeof(Double), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata(0.0, new PropertyChangedCallback(OnUserEditDataMinPropertyChanged)));

        private static void OnUserEditDataMinPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).UserEditDataMin = System.Convert.ToDouble(e.NewValue);
        }


        public Double UserEditDataMax
        {
            get { return (Double)GetValue(UserEditDataMaxProperty); }
            set { SetValue(UserEditDataMaxProperty, value); }
        }

        public static readonly DependencyProperty UserEditDataMaxProperty =
           DependencyProperty.Register("UserEditDataMax", typeof(Double), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata(0.0, new PropertyChangedCallback(OnUserEditDataMaxPropertyChanged)));

        private static void OnUserEditDataMaxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).UserEditDataMax = System.Convert.ToDouble(e.NewValue);
        }


        public string LiveUnit
        {
            get { return (string)GetValue(LiveUnitProperty); }
            set { SetValue(LiveUnitProperty, value); }
        }

        public static readonly DependencyProperty LiveUnitProperty =
           DependencyProperty.Register("LiveUnit", typeof(string), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata(string.Empty, new PropertyChangedCallback(OnLiveUnitPropertyChanged)));

        /// <summary>
        /// Unlike the other string properties, a null here is skipped rather than converted, so the
        /// view model keeps its previous unit and raises nothing. For example, after "mm" then
        /// null, the dependency property holds null while the view model still holds "mm".
        /// </summary>
        private static void OnLiveUnitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UcFunctionOptionLiveDoubleViewModel ucFunctionOptionLiveDoubleViewModel = (d as UcFunctionOptionLiveDouble).GridViewModel;

            if (e.NewValue != null)
            {
                ucFunctionOptionLiveDoubleViewModel.LiveUnit = e.NewValue.ToString();
            }
        }


        public Double UserIncrement
        {
            get { return (Double)GetValue(UserIncrementProperty); }
            set { SetValue(UserIncrementProperty, value); }
        }

        public static readonly DependencyProperty UserIncrementProperty =
           DependencyProperty.Register("UserIncrement", typeof(Double), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata(0.0, new PropertyChangedCallback(OnUserIncrementPropertyChanged)));

        /// <summary>
        /// The increment is passed through unchanged, including the default 0.0 and negative
        /// values.
        /// </summary>
        private static void OnUserIncrementPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).UserIncrement = System.Convert.ToDouble(e.NewValue);
        }


        public bool UserFloat
        {
            get { return (bool)GetValue(UserFloatProperty); }
            set { SetValue(UserFloatProperty, value); }
        }

        public static readonly DependencyProperty UserFloatProperty =
           DependencyProperty.Register("UserFloat", typeof(bool), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata(false, new PropertyChangedCallback(OnUserFloatPropertyChanged)));

        /// <summary>
        /// Convert.ToBoolean unboxes the new bool; the callback runs only on an actual change, so
        /// the default false never reaches the view model this way.
        /// </summary>
        private static void OnUserFloatPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).UserFloat = System.Convert.ToBoolean(e.NewValue);
        }

        public string SharedColumnLabel
        {
            get { return (string)GetValue(SharedColumnLabelProperty); }
            set { SetValue(SharedColumnLabelProperty, value); }
        }

        /// <summary>
        /// The SharedColumn string properties follow the same pattern as Label: default "", and a
        /// null arrives at the view model as an empty string.
        /// </summary>
        public static readonly DependencyProperty SharedColumnLabelProperty =
           DependencyProperty.Register("SharedColumnLabel", typeof(string), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata("", new PropertyChangedCallback(OnSharedColumnLabelPropertyChanged)));

        private static void OnSharedColumnLabelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).SharedColumnLabel = System.Convert.ToString(e.NewValue);
        }


        public string SharedColumnValue
        {
            get { return (string)GetValue(SharedColumnValueProperty); }
            set { SetValue(SharedColumnValueProperty, value); }
        }

        /// <summary>
        /// The value is a plain string here and is not parsed as a number, unlike LiveData.
        /// </summary>
        public static readonly DependencyProperty SharedColumnValueProperty =
           DependencyProperty.Register("SharedColumnValue", typeof(string), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata("", new PropertyChangedCallback(OnSharedColumnValuePropertyChanged)));

        private static void OnSharedColumnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).SharedColumnValue = System.Convert.ToString(e.NewValue);
        }


        public string SharedColumnUnit
        {
            get { return (string)GetValue(SharedColumnUnitProperty); }
            set { SetValue(SharedColumnUnitProperty, value); }
        }

        public static readonly DependencyProperty SharedColumnUnitProperty =
           DependencyProperty.Register("SharedColumnUnit", typeof(string), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata("", new PropertyChangedCallback(OnSharedColumnUnitPropertyChanged)));

        private static void OnSharedColumnUnitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).SharedColumnUnit = System.Convert.ToString(e.NewValue);
        }


        public string SharedColumnButton
        {
            get { return (string)GetValue(SharedColumnButtonProperty); }
            set { SetValue(SharedColumnButtonProperty, value); }
        }

        public static readonly DependencyProperty SharedColumnButtonProperty =
           DependencyProperty.Register("SharedColumnButton", typeof(string), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata("", new PropertyChangedCallback(OnSharedColumnButtonPropertyChanged)));

        private static void OnSharedColumnButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).SharedColumnButton = System.Convert.ToString(e.NewValue);
        }


        public string SharedColumnButtonB
        {
            get { return (string)GetValue(SharedColumnButtonBProperty); }
            set { SetValue(SharedColumnButtonBProperty, value); }
        }

        public static readonly DependencyProperty SharedColumnButtonBProperty =
           DependencyProperty.Register("SharedColumnButtonB", typeof(string), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata("", new PropertyChangedCallback(OnSharedColumnButtonBPropertyChanged)));

        private static void OnSharedColumnButtonBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).SharedColumnButtonB = System.Convert.ToString(e.NewValue);
        }


        public string SharedColumnButtonC
        {
            get { return (string)GetValue(SharedColumnButtonCProperty); }
            set { SetValue(SharedColumnButtonCProperty, value); }
        }

        public static readonly DependencyProperty SharedColumnButtonCProperty =
           DependencyProperty.Register("SharedColumnButtonC", typeof(string), typeof(UcFunctionOptionLiveDouble), new PropertyMetadata("", new PropertyChangedCallback(OnSharedColumnButtonCPropertyChanged)));

        private static void OnSharedColumnButtonCPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveDouble).GridViewModel).SharedColumnButtonC = System.Convert.ToString(e.NewValue);
        }
        #endregion

        /// <summary>
        /// Cancels an edit by restoring read mode without sending. LiveData keeps its prior value,
        /// and the edited UserEditData is not written anywhere; the next switch to edit mode
        /// overwrites it from LiveData.
        /// </summary>
        private void EscCommand(object sender, RoutedEventArgs e)
        {
            GridViewModel.SwitchToReadMode();
        }

        /// <summary>
        /// Confirms an edit: read mode with sendToController true copies UserEditData into LiveData
        /// and pushes it to the controller through the option manager.
        /// </summary>
        private void ConfirmCommand(object sender, RoutedEventArgs e)
        {
            GridViewModel.SwitchToReadMode(true);
        }

        /// <summary>
        /// Entering edit mode seeds UserEditData from LiveData, so the editor starts at the
        /// displayed value.
        /// </summary>
        private void EnterToEditMode(object sender, RoutedEventArgs e)
        {
            GridViewModel.SwitchToEditMode();
        }
    }
}
