/*
 * Keeps a WPF user control's bindable properties and the view model on its root grid's DataContext
 * in step, in both directions. When a dependency property changes, its static callback finds the
 * owning control and writes the new value into the view model, parsing enum values from their text
 * or converting to int. When the view model raises PropertyChanged for a matching name, the
 * handler copies that value back into the dependency property. The constructor subscribes once,
 * after InitializeComponent, so the XAML must already have set the grid's DataContext to the view
 * model.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.UI.Controls.SmartLightActionV1
{
    public partial class UcSmartLightActionV1View : UserControl
    {
        #region Constructor

        public UcSmartLightActionV1View()
        {
            InitializeComponent();
            // GridViewModel must be non-null here; if the grid's DataContext is not a
            // UcSmartLightActionV1ViewModel, the as-cast yields null and this subscription throws
            // NullReferenceException.
            GridViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        #endregion

        #region GridViewModel
        /// <summary>
        /// Read from the grid on every access rather than cached, so it always reflects the grid's
        /// current DataContext, and is null when that DataContext is of another type.
        /// </summary>
        protected UcSmartLightActionV1ViewModel GridViewModel { get { return rootGridDetail.DataContext as UcSmartLightActionV1ViewModel; } }
        #endregion

        #region ModuleViewModel's property changed handle

        /// <summary>
        /// Routes a view model change to the dependency property of the same name; any other
        /// property name is ignored. WPF calls a property's change callback only when the new value
        /// differs from the current one. So if the control already holds the view model's value,
        /// nothing more happens; otherwise the callback writes that same value back to the view
        /// model.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "LevelCurrentValue":
                    LevelCurrentValue = GridViewModel.LevelCurrentValue;
                    break;
                case "ColourCurrentValue":
                    ColourCurrentValue = GridViewModel.ColourCurrentValue;
                    break;
                case "OptionSetSelected":
                    OptionSetSelected = GridViewModel.OptionSetSelected;
                    break;
                case "EnableAutomationSetSelected":
                    EnableAutomationSetSelected = GridViewModel.EnableAutomationSetSelected;
                    break;
                case "WorkMode":
                    WorkMode = GridViewModel.WorkMode;
                    break;
                case "ActionType":
                    ActionType = GridViewModel.ActionType;
                    break;
                case "ParameterId":
                    ParameterId = GridViewModel.ParameterId;
                    break;
            }
        }
        /// <summary>
        /// Converts by round-tripping through the member name: SmartLightWorkModes.ModeOption
        /// becomes "ModeOption" and is parsed back into the enum. A value from another enum with
        /// the same member name would also parse.
        /// </summary>
        private static void OnWorkModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionV1View).GridViewModel.WorkMode = (SmartLightWorkModes)Enum.Parse(typeof(SmartLightWorkModes), e.NewValue.ToString());
        }
        private static void OnActionTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionV1View).GridViewModel.ActionType = (SmartLightActionTypes)Enum.Parse(typeof(SmartLightActionTypes), e.NewValue.ToString());
        }
        /// <summary>
        /// Convert.ToInt32 accepts any convertible boxed value, so a bound string "5" arrives in
        /// the view model as 5.
        /// </summary>
        private static void OnLevelCurrentValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionV1View).GridViewModel.LevelCurrentValue = Convert.ToInt32(e.NewValue);
        }
        private static void OnColourCurrentValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionV1View).GridViewModel.ColourCurrentValue = Convert.ToInt32(e.NewValue);
        }
        /// <summary>
        /// Uses the same name round trip as the work mode callback, e.g. SetLight to "SetLight" and
        /// back.
        /// </summary>
        private static void OnOptionSetSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionV1View).GridViewModel.OptionSetSelected = (SmartLightOptionSet)Enum.Parse(typeof(SmartLightOptionSet), e.NewValue.ToString());
        }
        private static void OnEnableAutomationSetSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionV1View).GridViewModel.EnableAutomationSetSelected = (SmartLightEnableAutomationSet)Enum.Parse(typeof(SmartLightEnableAutomationSet), e.NewValue.ToString());
        }
        private static void OnParameterIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UcSmartLightActionV1View).GridViewModel.ParameterId = Convert.ToInt32(e.NewValue);
        }
        #endregion

        #region Dependency Properties

        /// <summary>
        /// Defaults to ModeOption. The callback runs only on a change, so this default is never
        /// pushed into the view model at construction.
        /// </summary>
        public SmartLightWorkModes WorkMode { get { return (SmartLightWorkModes)GetValue(WorkModeProperty); } set { SetValue(WorkModeProperty, value); } }
        public static readonly DependencyProperty WorkModeProperty = DependencyProperty.Register("WorkMode", typeof(SmartLightWorkModes), typeof(UcSmartLightActionV1View), new PropertyMetadata(SmartLightWorkModes.ModeOption, OnWorkModePropertyChanged));

        public SmartLightActionTypes ActionType { get { return (SmartLightActionTypes)GetValue(ActionTypeProperty); } set { SetValue(ActionTypeProperty, value); } }
        /// <summary>
        /// Defaults to Artificial; as with WorkMode, the view model keeps its own value until this
        /// property changes.
        /// </summary>
        public static readonly DependencyProperty ActionTypeProperty = DependencyProperty.Register("ActionType", typeof(SmartLightActionTypes), typeof(UcSmartLightActionV1View), new PropertyMetadata(SmartLightActionTypes.Artificial, OnActionTypePropertyChanged));

        public int LevelCurrentValue { get { return (int)GetValue(LevelCurrentValueProperty); } set { SetValue(LevelCurrentValueProperty, value); } }
        /// <summary>
        /// Defaults to -1. Setting -1 later from either side fires no callback, because the value
        /// is unchanged.
        /// </summary>
        public static readonly DependencyProperty LevelCurrentValueProperty = DependencyProperty.Register("LevelCurrentValue", typeof(int), typeof(UcSmartLightActionV1View), new PropertyMetadata(-1, OnLevelCurrentValuePropertyChanged));

        public int ColourCurrentValue { get { return (int)GetValue(ColourCurrentValueProperty); } set { SetValue(ColourCurrentValueProperty, value); } }
        /// <summary>
        /// Shares the -1 default and the int conversion with LevelCurrentValue.
        /// </summary>
        public static readonly DependencyProperty ColourCurrentValueProperty = DependencyProperty.Register("ColourCurrentValue", typeof(int), typeof(UcSmartLightActionV1View), new PropertyMetadata(-1, OnColourCurrentValuePropertyChanged));
        
        public SmartLightOptionSet OptionSetSelected { get { return (SmartLightOptionSet)GetValue(OptionSetSelectedProperty); } set { SetValue(OptionSetSelectedProperty, value); } }
        public static readonly DependencyProperty OptionSetSelectedProperty = DependencyProperty.Register("OptionSetSelected", typeof(SmartLightOptionSet), typeof(UcSmartLightActionV1View), new PropertyMetadata(SmartLightOptionSet.SetLight, OnOptionSetSelectedPropertyChanged));


        public SmartLightEnableAutomationSet EnableAutomationSetSelected { get { return (SmartLightEnableAutomationSet)GetValue(EnableAutomationSetSelectedProperty); } set { SetValue(EnableAutomationSetSelectedProperty, value); } }
        /// <summary>
        /// Defaults to SetAuto and is parsed by name like the other enum properties.
        /// </summary>
        public static readonly DependencyProperty EnableAutomationSetSelectedProperty = DependencyProperty.Register("EnableAutomationSetSelected", typeof(SmartLightEnableAutomationSet), typeof(UcSmartLightActionV1View), new PropertyMetadata(SmartLightEnableAutomationSet.SetAuto, OnEnableAutomationSetSelectedPropertyChanged));

        public int ParameterId { get { return (int)GetValue(ParameterIdProperty); } set { SetValue(ParameterIdProperty, value); } }
        /// <summary>
        /// Defaults to 0, unlike the two value properties, which default to -1.
        /// </summary>
        public static readonly DependencyProperty ParameterIdProperty = DependencyProperty.Register("ParameterId", typeof(int), typeof(UcSmartLightActionV1View), new PropertyMetadata(0, OnParameterIdPropertyChanged));
        #endregion
    }
}
