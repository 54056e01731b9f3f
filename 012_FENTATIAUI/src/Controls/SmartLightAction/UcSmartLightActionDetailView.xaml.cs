/*
 * Exposes a smart-light action's settings as dependency properties that a host view can bind, and
 * keeps each of them in step with the view model that the XAML sets as the DataContext of
 * rootGridDetail. When a dependency property is set, its static change callback writes the new
 * value into the matching view-model property. The view model's PropertyChanged events flow the
 * other way through OnViewModelPropertyChanged, which copies the value back onto the dependency
 * property. WPF runs a change callback only when the effective value really changes, so copying
 * back an equal value ends the round trip instead of looping. A routed click is re-raised to the
 * host as SendToControllerClicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.UI.Controls.SmartLightAction
{
    /// <summary>
    /// Interaction logic for UcSmartLightActionDetailView.xaml
    /// </summary>
    public partial class UcSmartLightActionDetailView : UserControl
    {
        #region Public Events

        /// <summary>
        /// Raised by SendToControllerClick with this control as sender and empty event args. Having
        /// no subscribers is allowed.
        /// </summary>
        public event EventHandler SendToControllerClicked;

        #endregion

        #region Constructors

        /// <summary>
        /// Requires the XAML to give rootGridDetail a DataContext of type
        /// UcSmartLightActionDetailViewModel. If it doesn't, GridViewModel is null and the
        /// subscription below cannot be made.
        /// </summary>
        public UcSmartLightActionDetailView()
        {
            // Must run first because it creates rootGridDetail and its DataContext, which
            // GridViewModel reads.
            InitializeComponent();
            // Subscribes once, to the view-model instance present now. GridViewModel is read again
            // on every access, so if the grid's DataContext is replaced later, the change
            // callbacks write to the new instance while these notifications still come from this
            // one.
            GridViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Re-evaluated on each use rather than cached. The `as` cast gives null instead of
        /// throwing when the DataContext is some other type.
        /// </summary>
        protected UcSmartLightActionDetailViewModel GridViewModel => rootGridDetail.DataContext as UcSmartLightActionDetailViewModel;

        #endregion

        #region Event handling

        /// <summary>
        /// View-model to control direction: for each known property name, copies the view model's
        /// current value onto the dependency property of the same meaning. The dependency
        /// property's callback then writes the value back to the view model only if it differs from
        /// what the dependency property already held.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // nameof is resolved at compile time, so these case labels do not read GridViewModel.
            // Each label is just the property name string, for example "LevelMin".
            switch (e.PropertyName)
            {
                // The dependency-property names match the view-model names in most cases. The
                // exceptions are the two marked below.
                case nameof(GridViewModel.LevelCurrentValue):
                    LevelCurrentValue = GridViewModel.LevelCurrentValue;
                    break;
                case nameof(GridViewModel.LevelMin):
                    LevelMin = GridViewModel.LevelMin;
                    break;
                case nameof(GridViewModel.LevelMax):
                    LevelMax = GridViewModel.LevelMax;
                    break;
                case nameof(GridViewModel.ColourCurrentValue):
                    ColourCurrentValue = GridViewModel.ColourCurrentValue;
                    break;
                case nameof(GridViewModel.ColourMin):
                    ColourMin = GridViewModel.ColourMin;
                    break;
                case nameof(GridViewModel.ColourValidMin):
                    ColourValidMin = GridViewModel.ColourValidMin;
                    break;
                case nameof(GridViewModel.ColourMax):
                    ColourMax = GridViewModel.ColourMax;
                    break;
                case nameof(GridViewModel.ColourValidMax):
                    ColourValidMax = GridViewModel.ColourValidMax;
                    break;
                case nameof(GridViewModel.OptionSetSelected):
                    OptionSetSelected = GridViewModel.OptionSetSelected;
                    break;
                case nameof(GridViewModel.EnableAutomationSetSelected):
                    EnableAutomationSetSelected = GridViewModel.EnableAutomationSetSelected;
                    break;
                case nameof(GridViewModel.WorkMode):
                    WorkMode = GridViewModel.WorkMode;
                    break;
                case nameof(GridViewModel.ActionType):
                    ActionType = GridViewModel.ActionType;
                    break;
                // The view model's IsApplyButtonVisibile feeds the control's
                // IsApplyCommandVisibile. OnIsApplyCommandVisibilePropertyChanged writes the
                // reverse direction.
                case nameof(GridViewModel.IsApplyButtonVisibile):
                    IsApplyCommandVisibile = GridViewModel.IsApplyButtonVisibile;
                    break;
                case nameof(GridViewModel.ShowWithinExpander):
                    ShowWithinExpander = GridViewModel.ShowWithinExpander;
                    break;
                case nameof(GridViewModel.IsExpanded):
                    IsExpanded = GridViewModel.IsExpanded;
                    break;
                // The view model's ExpanderHeaderText maps onto the control's ExpanderHeader.
                case nameof(GridViewModel.ExpanderHeaderText):
                    ExpanderHeader = GridViewModel.ExpanderHeaderText;
                    break;
                case nameof(GridViewModel.IsEditEnabled):
                    IsEditEnabled = GridViewModel.IsEditEnabled;
                    break;
                case nameof(GridViewModel.ParameterId):
                    ParameterId = GridViewModel.ParameterId;
                    break;
               // Notifications for any other view-model property, or with a null or empty name,
               // are ignored here and change no dependency property.
               default:
                  break;
            }
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Defaults to SmartLightWorkModes.Invalid. A default value does not invoke the change
        /// callback, so the view model keeps its own WorkMode until this property is set or the
        /// view model reports a change.
        /// </summary>
        public static readonly DependencyProperty WorkModeProperty = DependencyProperty.Register(nameof(WorkMode), typeof(SmartLightWorkModes), typeof(UcSmartLightActionDetailView), new PropertyMetadata(SmartLightWorkModes.Invalid, OnWorkModePropertyChanged));
        public SmartLightWorkModes WorkMode
        {
            get => (SmartLightWorkModes) GetValue(WorkModeProperty);
            set => SetValue(WorkModeProperty, value);
        }

        /// <summary>
        /// The new value is already a SmartLightWorkModes. Enum.Parse converts it through its name
        /// string back to the same enum value. For an undefined numeric value, ToString gives
        /// digits, and Enum.Parse accepts those as well.
        /// </summary>
        private static void OnWorkModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.WorkMode = (SmartLightWorkModes)Enum.Parse(typeof(SmartLightWorkModes), e.NewValue.ToString());
        }

        /// <summary>
        /// Defaults to SmartLightActionTypes.Level. That default reaches the view model only if the
        /// property is later set to a different value.
        /// </summary>
        public static readonly DependencyProperty ActionTypeProperty = DependencyProperty.Register(nameof(ActionType), typeof(SmartLightActionTypes), typeof(UcSmartLightActionDetailView), new PropertyMetadata(SmartLightActionTypes.Level, OnActionTypePropertyChanged));
        public SmartLightActionTypes ActionType
        {
            get => (SmartLightActionTypes) GetValue(ActionTypeProperty);
            set => SetValue(ActionTypeProperty, value);
        }

        /// <summary>
        /// Converts the value through the same name-string round trip as OnWorkModePropertyChanged
        /// and writes it into the view model's ActionType.
        /// </summary>
        private static void OnActionTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.ActionType = (SmartLightActionTypes)Enum.Parse(typeof(SmartLightActionTypes), e.NewValue.ToString());
        }

        /// <summary>
        /// Defaults to -1, unlike the range bounds, which default to 0. As with every property
        /// here, the default is not pushed into the view model.
        /// </summary>
        public static readonly DependencyProperty LevelCurrentValueProperty = DependencyProperty.Register(nameof(LevelCurrentValue), typeof(int), typeof(UcSmartLightActionDetailView), new PropertyMetadata(-1, OnLevelCurrentValuePropertyChanged));
        public int LevelCurrentValue
        {
            get => (int) GetValue(LevelCurrentValueProperty);
            set => SetValue(LevelCurrentValueProperty, value);
        }

        /// <summary>
        /// e.NewValue is a boxed int, so Convert.ToInt32 returns it unchanged. No range check
        /// against LevelMin or LevelMax is made here.
        /// </summary>
        private static void OnLevelCurrentValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.LevelCurrentValue =  Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// Lower bound of the level range, default 0. It is passed straight to the view model's
        /// LevelMin.
        /// </summary>
        public static readonly DependencyProperty LevelMinProperty = DependencyProperty.Register(nameof(LevelMin), typeof(int), typeof(UcSmartLightActionDetailView), new PropertyMetadata(0, OnLevelMinPropertyChanged));
        public int LevelMin
        {
            get => (int) GetValue(LevelMinProperty);
            set => SetValue(LevelMinProperty, value);
        }

        private static void OnLevelMinPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.LevelMin =  Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// Upper bound of the level range, also default 0. No ordering against LevelMin is enforced
        /// in this control.
        /// </summary>
        public static readonly DependencyProperty LevelMaxProperty = DependencyProperty.Register(nameof(LevelMax), typeof(int), typeof(UcSmartLightActionDetailView), new PropertyMetadata(0, OnLevelMaxPropertyChanged));
        public int LevelMax
        {
            get => (int) GetValue(LevelMaxProperty);
            set => SetValue(LevelMaxProperty, value);
        }

        private static void OnLevelMaxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.LevelMax =  Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// Defaults to -1, matching LevelCurrentValue. Changes are mirrored into the view model's
        /// ColourCurrentValue.
        /// </summary>
        public static readonly DependencyProperty ColourCurrentValueProperty = DependencyProperty.Register(nameof(ColourCurrentValue), typeof(int), typeof(UcSmartLightActionDetailView), new PropertyMetadata(-1, OnColourCurrentValuePropertyChanged));
        public int ColourCurrentValue
        {
            get => (int) GetValue(ColourCurrentValueProperty);
            set => SetValue(ColourCurrentValueProperty, value);
        }

        private static void OnColourCurrentValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.ColourCurrentValue =  Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// ColourMin and ColourMax are kept separately from ColourValidMin and ColourValidMax. The
        /// view model receives all four unchanged, and any relation between them is left to it.
        /// </summary>
        public static readonly DependencyProperty ColourMinProperty = DependencyProperty.Register(nameof(ColourMin), typeof(int), typeof(UcSmartLightActionDetailView), new PropertyMetadata(0, OnColourMinPropertyChanged));
        public int ColourMin
        {
            get => (int) GetValue(ColourMinProperty);
            set => SetValue(ColourMinProperty, value);
        }

        private static void OnColourMinPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.ColourMin = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// Lower valid colour value, default 0, mirrored into the view model's ColourValidMin.
        /// </summary>
        public static readonly DependencyProperty ColourValidMinProperty = DependencyProperty.Register(nameof(ColourValidMin), typeof(int), typeof(UcSmartLightActionDetailView), new PropertyMetadata(0, OnColourValidMinPropertyChanged));
        public int ColourValidMin
        {
            get => (int)GetValue(ColourValidMinProperty);
            set => SetValue(ColourValidMinProperty, value);
        }

        private static void OnColourValidMinPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.ColourValidMin = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// Colour range upper bound, default 0, mirrored into the view model's ColourMax.
        /// </summary>
        public static readonly DependencyProperty ColourMaxProperty = DependencyProperty.Register(nameof(ColourMax), typeof(int), typeof(UcSmartLightActionDetailView), new PropertyMetadata(0, OnColourMaxPropertyChanged));
        public int ColourMax
        {
            get => (int) GetValue(ColourMaxProperty);
            set => SetValue(ColourMaxProperty, value);
        }

        private static void OnColourMaxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.ColourMax =  Convert.ToInt32(e.NewValue);
        }
        /// <summary>
        /// Upper valid colour value, default 0, mirrored into the view model's ColourValidMax.
        /// </summary>
        public static readonly DependencyProperty ColourValidMaxProperty = DependencyProperty.Register(nameof(ColourValidMax), typeof(int), typeof(UcSmartLightActionDetailView), new PropertyMetadata(0, OnColourValidMaxPropertyChanged));
        public int ColourValidMax
        {
            get => (int)GetValue(ColourValidMaxProperty);
            set => SetValue(ColourValidMaxProperty, value);
        }

        private static void OnColourValidMaxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.ColourValidMax = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// Defaults to SmartLightOptionSet.TemporaryFunctions.
        /// </summary>
        public static readonly DependencyProperty OptionSetSelectedProperty = DependencyProperty.Register(nameof(OptionSetSelected), typeof(SmartLightOptionSet), typeof(UcSmartLightActionDetailView), new PropertyMetadata(SmartLightOptionSet.TemporaryFunctions, OnOptionSetSelectedPropertyChanged));
        public SmartLightOptionSet OptionSetSelected
        {
            get => (SmartLightOptionSet) GetValue(OptionSetSelectedProperty);
            set => SetValue(OptionSetSelectedProperty, value);
        }

        /// <summary>
        /// Writes the value into OptionSetSelected using the same enum name-string conversion as
        /// the other enum callbacks.
        /// </summary>
        private static void OnOptionSetSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.OptionSetSelected = (SmartLightOptionSet)Enum.Parse(typeof(SmartLightOptionSet), e.NewValue.ToString());
        }

        /// <summary>
        /// Defaults to SmartLightEnableAutomationSet.EnableAutomationBrightness and is mirrored
        /// into the view model's EnableAutomationSetSelected.
        /// </summary>
        public static readonly DependencyProperty EnableAutomationSetSelectedProperty = DependencyProperty.Register(nameof(EnableAutomationSetSelected), typeof(SmartLightEnableAutomationSet), typeof(UcSmartLightActionDetailView), new PropertyMetadata(SmartLightEnableAutomationSet.EnableAutomationBrightness, OnEnableAutomationSetSelectedPropertyChanged));
        public SmartLightEnableAutomationSet EnableAutomationSetSelected
        {
            get => (SmartLightEnableAutomationSet) GetValue(EnableAutomationSetSelectedProperty);
            set => SetValue(EnableAutomationSetSelectedProperty, value);
        }

        private static void OnEnableAutomationSetSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.EnableAutomationSetSelected = (SmartLightEnableAutomationSet)Enum.Parse(typeof(SmartLightEnableAutomationSet), e.NewValue.ToString());
        }



        /// <summary>
        /// Bound under the name IsApplyCommandVisibile, but stored in the view model as
        /// IsApplyButtonVisibile. The default is false.
        /// </summary>
        public static readonly DependencyProperty IsApplyCommandVisibileProperty = DependencyProperty.Register(nameof(IsApplyCommandVisibile), typeof(bool), typeof(UcSmartLightActionDetailView), new PropertyMetadata(false, OnIsApplyCommandVisibilePropertyChanged));
        public bool IsApplyCommandVisibile
        {
            get => (bool)GetValue(IsApplyCommandVisibileProperty);
            set => SetValue(IsApplyCommandVisibileProperty, value);
        }


        /// <summary>
        /// Convert.ToBoolean on the boxed bool returns it unchanged before it is assigned to
        /// IsApplyButtonVisibile.
        /// </summary>
        private static void OnIsApplyCommandVisibilePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.IsApplyButtonVisibile = Convert.ToBoolean(e.NewValue);
        }

        /// <summary>
        /// Default false. Changes are passed to the view model's ShowWithinExpander.
        /// </summary>
        public static readonly DependencyProperty ShowWithinExpanderProperty = DependencyProperty.Register(nameof(ShowWithinExpander), typeof(bool), typeof(UcSmartLightActionDetailView), new PropertyMetadata(false, OnShowWithinExpanderPropertyChanged));
        public bool ShowWithinExpander
        {
            get => (bool) GetValue(ShowWithinExpanderProperty);
            set => SetValue(ShowWithinExpanderProperty, value);
        }

        private static void OnShowWithinExpanderPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.ShowWithinExpander = Convert.ToBoolean(e.NewValue);
        }

        /// <summary>
        /// Default false. A change made in the view model comes back here through
        /// OnViewModelPropertyChanged, so the host's binding sees it.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(nameof(IsExpanded), typeof(bool), typeof(UcSmartLightActionDetailView), new PropertyMetadata(false, OnIsExpandedPropertyChanged));
        public bool IsExpanded
        {
            get => (bool) GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        private static void OnIsExpandedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.IsExpanded = Convert.ToBoolean(e.NewValue);
        }

        /// <summary>
        /// Defaults to string.Empty. A string set here reaches the view model as
        /// ExpanderHeaderText.
        /// </summary>
        public static readonly DependencyProperty ExpanderHeaderProperty = DependencyProperty.Register(nameof(ExpanderHeader), typeof(string), typeof(UcSmartLightActionDetailView), new PropertyMetadata(string.Empty, OnExpanderHeaderPropertyChanged));
        public string ExpanderHeader
        {
            get => (string) GetValue(ExpanderHeaderProperty);
            set => SetValue(ExpanderHeaderProperty, value);
        }

        /// <summary>
        /// Convert.ToString turns a null value into an empty string, so the view model receives ""
        /// rather than null when the header is cleared.
        /// </summary>
        private static void OnExpanderHeaderPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.ExpanderHeaderText = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// Default false. It is mirrored into the view model's IsEditEnabled.
        /// </summary>
        public static readonly DependencyProperty IsEditEnabledProperty = DependencyProperty.Register(nameof(IsEditEnabled), typeof(bool), typeof(UcSmartLightActionDetailView), new PropertyMetadata(false, OnIsEditEnabledPropertyChanged));
        public bool IsEditEnabled
        {
            get => (bool) GetValue(IsEditEnabledProperty);
            set => SetValue(IsEditEnabledProperty, value);
        }

        private static void OnIsEditEnabledPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.IsEditEnabled = Convert.ToBoolean(e.NewValue);
        }

        /// <summary>
        /// Default 0. It is passed unchanged to the view model's ParameterId.
        /// </summary>
        public static readonly DependencyProperty ParameterIdProperty = DependencyProperty.Register(nameof(ParameterId), typeof(int), typeof(UcSmartLightActionDetailView), new PropertyMetadata(0, OnParameterIdPropertyChanged));
        public int ParameterId
        {
            get => (int) GetValue(ParameterIdProperty);
            set => SetValue(ParameterIdProperty, value);
        }

        /// <summary>
        /// Same pattern as the other int callbacks: the boxed int is unboxed and assigned to the
        /// view model.
        /// </summary>
        private static void OnParameterIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionDetailView).GridViewModel.ParameterId = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// Routed-event handler. It drops the routed sender and args and re-raises a plain event
        /// with this control as sender.
        /// </summary>
        private void SendToControllerClick(object sender, RoutedEventArgs e)
        {
            // The null-conditional call skips raising when nobody has subscribed.
            SendToControllerClicked?.Invoke(this, new EventArgs());
        }


        #endregion
    }
}
