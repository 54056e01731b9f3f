using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.Localization;
using FENTATIA.ObjectModel;


namespace FENTATIA.UI.Controls.FunctionOptionLive.FunctionOptionLiveSmartLightAction
{
    /// <summary>
    /// Smart light live action user control
    /// </summary>
    public partial class UcFunctionOptionLiveSmartLightAction : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// SmartLight ParameterID Property
        /// </summary>
        public static readonly DependencyProperty ParameterIdProperty = DependencyProperty.Register("ParameterId", typeof(int), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(0, OnParameterIdPropertyChanged));

        /// <summary>
        /// SmartLight Work Mode Property
        /// </summary>
        public static readonly DependencyProperty WorkModeProperty = DependencyProperty.Register("WorkMode", typeof(SmartLightWorkModes), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(SmartLightWorkModes.EditDisableAutomations, OnWorkModePropertyChanged));

        /// <summary>
        /// SmartLight Action Type Property
        /// </summary>
        public static readonly DependencyProperty ActionTypeProperty = DependencyProperty.Register("ActionType", typeof(SmartLightActionTypes), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(SmartLightActionTypes.Scene, OnActionTypePropertyChanged));

        /// <summary>
        /// SmartLight Level Current Value Property
        /// </summary>
        public static readonly DependencyProperty LevelCurrentValueProperty = DependencyProperty.Register("LevelCurrentValue", typeof(int), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(-1, OnLevelCurrentValuePropertyChanged));

        /// <summary>
        /// SmartLight Action Label Property
        /// </summary>
        public static readonly DependencyProperty SmartLightActionLabelProperty = DependencyProperty.Register("SmartLightActionLabel", typeof(string), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(string.Empty, OnSmartLightActionLabelPropertyChanged));

        /// <summary>
        /// SmartLight Level Min Property
        /// </summary>
        public static readonly DependencyProperty LevelMinProperty = DependencyProperty.Register("LevelMin", typeof(int), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(0, OnLevelMinPropertyChanged));

        /// <summary>
        /// SmartLight Level Max Property
        /// </summary>
        public static readonly DependencyProperty LevelMaxProperty = DependencyProperty.Register("LevelMax", typeof(int), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(0, OnLevelMaxPropertyChanged));

        /// <summary>
        /// SmartLight Colour Current Value Property
        /// </summary>
        public static readonly DependencyProperty ColourCurrentValueProperty = DependencyProperty.Register("ColourCurrentValue", typeof(int), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(-1, OnColourCurrentValuePropertyChanged));

        /// <summary>
        /// SmartLight Colour Min Property
        /// </summary>
        public static readonly DependencyProperty ColourMinProperty = DependencyProperty.Register("ColourMin", typeof(int), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(0, OnColourMinPropertyChanged));

        /// <summary>
        /// SmartLight Colour Valid Min Property
        /// </summary>
        public static readonly DependencyProperty ColourValidMinProperty = DependencyProperty.Register("ColourValidMin", typeof(int), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(0, OnColourValidMinPropertyChanged));

        /// <summary>
        /// SmartLight Colour Max Property
        /// </summary>
        public static readonly DependencyProperty ColourMaxProperty = DependencyProperty.Register("ColourMax", typeof(int), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(0, OnColourMaxPropertyChanged));

        /// <summary>
        /// SmartLight Colour Valid Max Property
        /// </summary>
        public static readonly DependencyProperty ColourValidMaxProperty = DependencyProperty.Register("ColourValidMax", typeof(int), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(0, OnColourValidMaxPropertyChanged));

        /// <summary>
        /// SmartLight OptionSet Selected Property
        /// </summary>
        public static readonly DependencyProperty OptionSetSelectedProperty = DependencyProperty.Register("OptionSetSelected", typeof(SmartLightOptionSet), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(SmartLightOptionSet.None, OnOptionSetSelectedPropertyChanged));

        /// <summary>
        /// SmartLight EnableAutomation Selected Property
        /// </summary>
        public static readonly DependencyProperty EnableAutomationSetSelectedProperty = DependencyProperty.Register("EnableAutomationSetSelected", typeof(SmartLightEnableAutomationSet), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(SmartLightEnableAutomationSet.None, OnEnableAutomationSetSelectedPropertyChanged));

        /// <summary>
        /// SmartLight Level ValueProperty
        /// </summary>
        public static readonly DependencyProperty LevelUserEditValueProperty = DependencyProperty.Register("LevelUserEditValue", typeof(int), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(0, OnLevelUserEditValuePropertyChanged));

        /// <summary>
        /// SmartLight Colour Value Property
        /// </summary>
        public static readonly DependencyProperty ColourUserEditValueProperty = DependencyProperty.Register("ColourUserEditValue", typeof(int), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(0, OnColourUserEditValuePropertyChanged));

        /// <summary>
        /// SmartLight OptionSet UserEdit Property
        /// </summary>
        public static readonly DependencyProperty OptionSetSelectedUserEditProperty = DependencyProperty.Register("OptionSetSelectedUserEdit", typeof(SmartLightOptionSet), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(SmartLightOptionSet.None, OnOptionSetSelectedUserEditPropertyChanged));

        /// <summary>
        /// SmartLight EnableAutomation UserEdit Property
        /// </summary>
        public static readonly DependencyProperty EnableAutomationSetSelectedUserEditProperty = DependencyProperty.Register("EnableAutomationSetSelectedUserEdit", typeof(SmartLightEnableAutomationSet), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(SmartLightEnableAutomationSet.None, OnEnableAutomationSetSelectedUserEditPropertyChanged));

        /// <summary>
        /// SmartLight SharedColumnLabel Property
        /// </summary>
        public static readonly DependencyProperty SharedColumnLabelProperty = DependencyProperty.Register("SharedColumnLabel", typeof(string), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(string.Empty, OnSharedColumnLabelPropertyChanged));

        /// <summary>
        /// SmartLight SharedColumnValue Property
        /// </summary>
        public static readonly DependencyProperty SharedColumnValueProperty = DependencyProperty.Register("SharedColumnValue", typeof(string), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(string.Empty, OnSharedColumnValuePropertyChanged));

        /// <summary>
        /// SmartLight SharedColumnUnit Property
        /// </summary>
        public static readonly DependencyProperty SharedColumnUnitProperty = DependencyProperty.Register("SharedColumnUnit", typeof(string), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(string.Empty, OnSharedColumnUnitPropertyChanged));

        /// <summary>
        /// SmartLight SharedColumnButton Property
        /// </summary>
        public static readonly DependencyProperty SharedColumnButtonProperty = DependencyProperty.Register("SharedColumnButton", typeof(string), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(string.Empty, OnSharedColumnButtonPropertyChanged));

        /// <summary>
        /// SmartLight SharedColumnButtonB Property
        /// </summary>
        public static readonly DependencyProperty SharedColumnButtonBProperty = DependencyProperty.Register("SharedColumnButtonB", typeof(string), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(string.Empty, OnSharedColumnButtonBPropertyChanged));

        /// <summary>
        /// SmartLight SharedColumnButtonC Property
        /// </summary>
        public static readonly DependencyProperty SharedColumnButtonCProperty = DependencyProperty.Register("SharedColumnButtonC", typeof(string), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(string.Empty, OnSharedColumnButtonCPropertyChanged));

        /// <summary>
        /// SmartLight SharedColumnLabel2 Property
        /// </summary>
        public static readonly DependencyProperty SharedColumnLabel2Property = DependencyProperty.Register("SharedColumnLabel2", typeof(string), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(string.Empty, OnSharedColumnLabel2PropertyChanged));

        /// <summary>
        /// SmartLight SharedColumnValue2 Property
        /// </summary>
        public static readonly DependencyProperty SharedColumnValue2Property = DependencyProperty.Register("SharedColumnValue2", typeof(string), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(string.Empty, OnSharedColumnValue2PropertyChanged));

        /// <summary>
        /// SmartLight SharedColumnUnit2 Property
        /// </summary>
        public static readonly DependencyProperty SharedColumnUnit2Property = DependencyProperty.Register("SharedColumnUnit2", typeof(string), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(string.Empty, OnSharedColumnUnit2PropertyChanged));

        /// <summary>
        /// SmartLight SharedColumnButton2 Property
        /// </summary>
        public static readonly DependencyProperty SharedColumnButton2Property = DependencyProperty.Register("SharedColumnButton2", typeof(string), typeof(UcFunctionOptionLiveSmartLightAction),
            new PropertyMetadata(string.Empty, OnSharedColumnButton2PropertyChanged));


        #endregion


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public UcFunctionOptionLiveSmartLightAction()
        {
            // InitializeComponent must run first. It builds rootGridDetail and the view model
            // declared as its DataContext in the XAML, so reading DataContext before this call
            // would find nothing.
            InitializeComponent();

            // Get access to GridViewModel
            GridViewModel = rootGridDetail.DataContext as UcFunctionOptionLiveSmartLightActionViewModel;

            // Connect event handler for property changed
            GridViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// GridViewModel
        /// </summary>
        protected UcFunctionOptionLiveSmartLightActionViewModel GridViewModel { get; set; }

        /// <summary>
        /// Property Changed event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data</param>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Values flow both ways. A view model change sets the dependency property here, and
            // the property's changed callback writes the value back to the view model. The loop
            // stops after one round because WPF raises the changed callback only when the new
            // value differs from the stored one. The case labels must match the names the view
            // model raises, letter for letter. Any name not listed is ignored.
            // SmartLightActionLabel has no case, so it flows only from this control to the view
            // model.
            switch (e.PropertyName)
            {
                // Every case copies one view model property into the dependency property of the
                // same name. Adding a new mirrored value needs a case here as well as its own
                // registration and callback.
                case "ParameterId":
                    ParameterId = GridViewModel.ParameterId;
                    break;

                case "LevelCurrentValue":
                    LevelCurrentValue = GridViewModel.LevelCurrentValue;
                    break;

                case "LevelUserEditValue":
                    LevelUserEditValue = GridViewModel.LevelUserEditValue;
                    break;

                case "LevelMin":
                    LevelMin = GridViewModel.LevelMin;
                    break;

                case "LevelMax":
                    LevelMax = GridViewModel.LevelMax;
                    break;

                case "ColourCurrentValue":
                    ColourCurrentValue = GridViewModel.ColourCurrentValue;
                    break;

                case "ColourUserEditValue":
                    ColourUserEditValue = GridViewModel.ColourUserEditValue;
                    break;

                case "ColourMin":
                    ColourMin = GridViewModel.ColourMin;
                    break;

                case "ColourValidMin":
                    ColourValidMin = GridViewModel.ColourValidMin;
                    break;

                case "ColourMax":
                    ColourMax = GridViewModel.ColourMax;
                    break;

                case "ColourValidMax":
                    ColourValidMax = GridViewModel.ColourValidMax;
                    break;

                case "OptionSetSelected":
                    OptionSetSelected = GridViewModel.OptionSetSelected;
                    break;

                case "OptionSetSelectedUserEdit":
                    OptionSetSelectedUserEdit = GridViewModel.OptionSetSelectedUserEdit;
                    break;

                case "EnableAutomationSetSelected":
                    EnableAutomationSetSelected = GridViewModel.EnableAutomationSetSelected;
                    break;

                case "EnableAutomationSetSelectedUserEdit":
                    EnableAutomationSetSelectedUserEdit = GridViewModel.EnableAutomationSetSelectedUserEdit;
                    break;

                // WorkMode defaults to EditDisableAutomations on the control. That default is not
                // pushed to the view model at construction, because no change callback fires for a
                // default value.
                case "WorkMode":
                    WorkMode = GridViewModel.WorkMode;
                    break;

                case "ActionType":
                    ActionType = GridViewModel.ActionType;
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

                case "SharedColumnLabel2":
                    SharedColumnLabel2 = GridViewModel.SharedColumnLabel2;
                    break;

                case "SharedColumnValue2":
                    SharedColumnValue2 = GridViewModel.SharedColumnValue2;
                    break;

                case "SharedColumnUnit2":
                    SharedColumnUnit2 = GridViewModel.SharedColumnUnit2;
                    break;

                case "SharedColumnButton2":
                    SharedColumnButton2 = GridViewModel.SharedColumnButton2;
                    break;
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// SmartLight ParameterId
        /// </summary>
        public int ParameterId
        {
            get { return (int)GetValue(ParameterIdProperty); }
            // Setting ParameterId runs OnParameterIdPropertyChanged, which writes the value into
            // the view model through Convert.ToInt32. Binding sources reach the view model by this
            // route.
            set { SetValue(ParameterIdProperty, value); }
        }

        /// <summary>
        /// SmartLight ParameterId Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnParameterIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).ParameterId = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// SmartLight WorkMode
        /// </summary>
        public SmartLightWorkModes WorkMode
        {
            get { return (SmartLightWorkModes)GetValue(WorkModeProperty); }
            // The changed callback turns the new value into a string and back with Enum.Parse. A
            // named member round-trips by name. An undefined numeric value becomes a digit string,
            // which Enum.Parse still accepts.
            set { SetValue(WorkModeProperty, value); }
        }

        /// <summary>
        /// SmartLight WorkMode Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnWorkModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).WorkMode = (SmartLightWorkModes)Enum.Parse(typeof(SmartLightWorkModes), e.NewValue.ToString());
        }

        /// <summary>
        /// SmartLight ActionType
        /// </summary>
        public SmartLightActionTypes ActionType
        {
            get { return (SmartLightActionTypes)GetValue(ActionTypeProperty); }
            // The same Enum.Parse round trip applies here. The Scene default stays local until a
            // different value is set.
            set { SetValue(ActionTypeProperty, value); }
        }

        /// <summary>
        /// SmartLight ActionType Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnActionTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).ActionType = (SmartLightActionTypes)Enum.Parse(typeof(SmartLightActionTypes), e.NewValue.ToString());
        }

        /// <summary>
        /// SmartLight Level CurrentValue
        /// </summary>
        public int LevelCurrentValue
        {
            get { return (int)GetValue(LevelCurrentValueProperty); }
            // The default is -1, and the user-edit value defaults to 0. Neither default reaches
            // the view model until the value actually changes.
            set { SetValue(LevelCurrentValueProperty, value); }
        }

        /// <summary>
        /// SmartLight Level CurrentValue Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnLevelCurrentValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).LevelCurrentValue = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// SmartLight ActionLabel
        /// </summary>
        public string SmartLightActionLabel
        {
            get { return (string)GetValue(SmartLightActionLabelProperty); }
            // Convert.ToString returns an empty string for null. Setting this property to null
            // therefore stores null here but gives the view model an empty string. The view model
            // never pushes this label back, because the switch above has no case for it.
            set { SetValue(SmartLightActionLabelProperty, value); }
        }

        /// <summary>
        /// SmartLight ActionLabel Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnSmartLightActionLabelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).SmartLightActionLabel = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// SmartLight Level Min
        /// </summary>
        public int LevelMin
        {
            get { return (int)GetValue(LevelMinProperty); }
            // Min and max are mirrored separately, and nothing here checks that LevelMin is at
            // most LevelMax. During an update the view model can briefly hold a new min alongside
            // the old max, for example a new min of 50 with the old max of 10.
            set { SetValue(LevelMinProperty, value); }
        }

        /// <summary>
        /// SmartLight Level Min Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnLevelMinPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).LevelMin = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// SmartLight Level Max
        /// </summary>
        public int LevelMax
        {
            get { return (int)GetValue(LevelMaxProperty); }
            // The max is set on its own, like the min, with no ordering check against LevelMin.
            set { SetValue(LevelMaxProperty, value); }
        }

        /// <summary>
        /// SmartLight Level Max Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnLevelMaxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).LevelMax = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// SmartLight Colour CurrentValue
        /// </summary>
        public int ColourCurrentValue
        {
            get { return (int)GetValue(ColourCurrentValueProperty); }
            // The default is -1, which matches the level current value. It stays on the control
            // until a different value is set.
            set { SetValue(ColourCurrentValueProperty, value); }
        }

        /// <summary>
        /// SmartLight Colour CurrentValue Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnColourCurrentValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).ColourCurrentValue = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// SmartLight Colour Min
        /// </summary>
        public int ColourMin
        {
            get { return (int)GetValue(ColourMinProperty); }
            // ColourMin and ColourValidMin are separate properties, and each travels to the view
            // model on its own. Nothing here relates the valid range to the full range.
            set { SetValue(ColourMinProperty, value); }
        }

        /// <summary>
        /// SmartLight Colour Min Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnColourMinPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).ColourMin = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// SmartLight Colour ValidMin
        /// </summary>
        public int ColourValidMin
        {
            get { return (int)GetValue(ColourValidMinProperty); }
            // No ordering against ColourMin or ColourValidMax is enforced here.
            set { SetValue(ColourValidMinProperty, value); }
        }

        /// <summary>
        /// SmartLight Colour ValidMin Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnColourValidMinPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).ColourValidMin = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// SmartLight Colour Max
        /// </summary>
        public int ColourMax
        {
            get { return (int)GetValue(ColourMaxProperty); }
            // The max is mirrored independently, with no check against ColourMin.
            set { SetValue(ColourMaxProperty, value); }
        }

        /// <summary>
        /// SmartLight Colour Max Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnColourMaxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).ColourMax = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// SmartLight Colour ValidMax
        /// </summary>
        public int ColourValidMax
        {
            get { return (int)GetValue(ColourValidMaxProperty); }
            // The valid max is mirrored independently, with no check against ColourValidMin.
            set { SetValue(ColourValidMaxProperty, value); }
        }

        /// <summary>
        /// SmartLight Colour Valid Max Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnColourValidMaxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).ColourValidMax = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// SmartLight OptionSet Selected
        /// </summary>
        public SmartLightOptionSet OptionSetSelected
        {
            get { return (SmartLightOptionSet)GetValue(OptionSetSelectedProperty); }
            // The view model receives the value through the Enum.Parse round trip. A flags
            // combination appears as a comma-separated name list, which Enum.Parse also accepts.
            set { SetValue(OptionSetSelectedProperty, value); }
        }

        /// <summary>
        /// SmartLight OptionSet Selected Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnOptionSetSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).OptionSetSelected = (SmartLightOptionSet)Enum.Parse(typeof(SmartLightOptionSet), e.NewValue.ToString());
        }

        /// <summary>
        /// SmartLight EnableAutomation Selected
        /// </summary>
        public SmartLightEnableAutomationSet EnableAutomationSetSelected
        {
            get { return (SmartLightEnableAutomationSet)GetValue(EnableAutomationSetSelectedProperty); }
            // This uses the same Enum.Parse round trip as the other enum properties. The None
            // default is not sent to the view model at construction.
            set { SetValue(EnableAutomationSetSelectedProperty, value); }
        }

        /// <summary>
        /// SmartLight EnableAutomationSet Selected Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnEnableAutomationSetSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).EnableAutomationSetSelected = (SmartLightEnableAutomationSet)Enum.Parse(typeof(SmartLightEnableAutomationSet), e.NewValue.ToString());
        }

        /// <summary>
        /// SmartLight Level UserEditValue
        /// </summary>
        public int LevelUserEditValue
        {
            get { return (int)GetValue(LevelUserEditValueProperty); }
            // This holds the edit copy of the level, kept apart from LevelCurrentValue. Confirm
            // and cancel in the view model decide what happens to it.
            set { SetValue(LevelUserEditValueProperty, value); }
        }


        /// <summary>
        /// SmartLight Level UserEdit Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnLevelUserEditValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).LevelUserEditValue = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// SmartLight Colour UserEditValue
        /// </summary>
        public int ColourUserEditValue
        {
            get { return (int)GetValue(ColourUserEditValueProperty); }
            // This holds the edit copy of the colour, kept apart from ColourCurrentValue.
            set { SetValue(ColourUserEditValueProperty, value); }
        }

        /// <summary>
        /// SmartLight Colour UserEdit Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnColourUserEditValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).ColourUserEditValue = Convert.ToInt32(e.NewValue);
        }


        /// <summary>
        /// SmartLight OptionSetUserEdit
        /// </summary>
        public SmartLightOptionSet OptionSetSelectedUserEdit
        {
            get { return (SmartLightOptionSet)GetValue(OptionSetSelectedUserEditProperty); }
            // This holds the edit copy of the option set, converted with the same Enum.Parse round
            // trip.
            set { SetValue(OptionSetSelectedUserEditProperty, value); }
        }

        /// <summary>
        /// SmartLight OptionSet UserEdit Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnOptionSetSelectedUserEditPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).OptionSetSelectedUserEdit = (SmartLightOptionSet)Enum.Parse(typeof(SmartLightOptionSet), e.NewValue.ToString());
        }

        /// <summary>
        /// SmartLight EnableAutomation UserEdit
        /// </summary>
        public SmartLightEnableAutomationSet EnableAutomationSetSelectedUserEdit
        {
            get { return (SmartLightEnableAutomationSet)GetValue(EnableAutomationSetSelectedUserEditProperty); }
            // This holds the edit copy of the automation choice, converted with the same
            // Enum.Parse round trip.
            set { SetValue(EnableAutomationSetSelectedUserEditProperty, value); }
        }

        /// <summary>
        /// SmartLight EnableAutomationSet UserEdit Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnEnableAutomationSetSelectedUserEditPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).EnableAutomationSetSelectedUserEdit = (SmartLightEnableAutomationSet)Enum.Parse(typeof(SmartLightEnableAutomationSet), e.NewValue.ToString());
        }

        /// <summary>
        /// SmartLight SharedColumnLabel
        /// </summary>
        public string SharedColumnLabel
        {
            get { return (string)GetValue(SharedColumnLabelProperty); }
            // A null value reaches the view model as an empty string through Convert.ToString.
            // This applies to every shared column text property below as well.
            set { SetValue(SharedColumnLabelProperty, value); }
        }

        /// <summary>
        /// SmartLight SharedColumnLabel Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnSharedColumnLabelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).SharedColumnLabel = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// SmartLight SharedColumnValue
        /// </summary>
        public string SharedColumnValue
        {
            get { return (string)GetValue(SharedColumnValueProperty); }
            set { SetValue(SharedColumnValueProperty, value); }
        }

        /// <summary>
        /// SmartLight SharedColumnValue Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnSharedColumnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).SharedColumnValue = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// SmartLight SharedColumnUnit
        /// </summary>
        public string SharedColumnUnit
        {
            get { return (string)GetValue(SharedColumnUnitProperty); }
            set { SetValue(SharedColumnUnitProperty, value); }
        }

        /// <summary>
        /// SmartLight SharedColumnUnit Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnSharedColumnUnitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).SharedColumnUnit = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// SmartLight SharedColumnButton
        /// </summary>
        public string SharedColumnButton
        {
            get { return (string)GetValue(SharedColumnButtonProperty); }
            set { SetValue(SharedColumnButtonProperty, value); }
        }

        /// <summary>
        /// SmartLight SharedColumnButton Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnSharedColumnButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).SharedColumnButton = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// SmartLight SharedColumnButtonB
        /// </summary>
        public string SharedColumnButtonB
        {
            get { return (string)GetValue(SharedColumnButtonBProperty); }
            set { SetValue(SharedColumnButtonBProperty, value); }
        }

        /// <summary>
        /// SmartLight SharedColumnButtonB Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnSharedColumnButtonBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).SharedColumnButtonB = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// SmartLight SharedColumnButtonC
        /// </summary>
        public string SharedColumnButtonC
        {
            get { return (string)GetValue(SharedColumnButtonCProperty); }
            set { SetValue(SharedColumnButtonCProperty, value); }
        }

        /// <summary>
        /// SmartLight SharedColumnButtonC Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnSharedColumnButtonCPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).SharedColumnButtonC = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// SmartLight SharedColumnLabel2
        /// </summary>
        public string SharedColumnLabel2
        {
            get { return (string)GetValue(SharedColumnLabel2Property); }
            set { SetValue(SharedColumnLabel2Property, value); }
        }

        /// <summary>
        /// SmartLight SharedColumnLabel2 Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnSharedColumnLabel2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).SharedColumnLabel2 = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// SmartLight SharedColumnValue2
        /// </summary>
        public string SharedColumnValue2
        {
            get { return (string)GetValue(SharedColumnValue2Property); }
            set { SetValue(SharedColumnValue2Property, value); }
        }

        /// <summary>
        /// SmartLight SharedColumnValue2 Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnSharedColumnValue2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).SharedColumnValue2 = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// SmartLight SharedColumnUnit2
        /// </summary>
        public string SharedColumnUnit2
        {
            get { return (string)GetValue(SharedColumnUnit2Property); }
            set { SetValue(SharedColumnUnit2Property, value); }
        }

        /// <summary>
        /// SmartLight SharedColumnUnit2 Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnSharedColumnUnit2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).SharedColumnUnit2 = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// SmartLight SharedColumnButton2
        /// </summary>
        public string SharedColumnButton2
        {
            get { return (string)GetValue(SharedColumnButton2Property); }
            set { SetValue(SharedColumnButton2Property, value); }
        }

        /// <summary>
        /// SmartLight SharedColumnButton2 Property Changed
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">dependency property changed args</param>
        private static void OnSharedColumnButton2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as UcFunctionOptionLiveSmartLightAction).GridViewModel).SharedColumnButton2 = Convert.ToString(e.NewValue);
        }
        #endregion


        #region RoutedEventHandlers

        /// <summary>
        /// Handler for Enter Command
        /// </summary>
        /// <param name="sender">Event Data</param>
        /// <param name="e">Event Data</param>
        private void ConfirmCommand(object sender, RoutedEventArgs e)
        {
            // Passing true leaves edit mode as a confirm. The view model receives the flag and
            // decides what is kept.
            GridViewModel.SwitchToReadMode(true);
        }

        /// <summary>
        /// Handler for Esc Command
        /// </summary>
        /// <param name="sender">Event Data</param>
        /// <param name="e">Event Data</param>
        private void EscCommand(object sender, RoutedEventArgs e)
        {
            // Passing false leaves edit mode as a cancel. It calls the same method as confirm,
            // with only the flag changed.
            GridViewModel.SwitchToReadMode(false);
        }

        /// <summary>
        /// Handler for Reset Command
        /// </summary>
        /// <param name="sender">Event Data</param>
        /// <param name="e">Event Data</param>
        private void ResetCommand(object sender, RoutedEventArgs e)
        {
            // The reset is done entirely in the view model. Any values it changes come back to
            // this control through OnViewModelPropertyChanged.
            GridViewModel.ResetAction();
        }

        /// <summary>
        /// EnterToEditMode routed event
        /// </summary>
        /// <param name="sender">Event Data</param>
        /// <param name="e">Event Data</param>
        private void EnterToEditMode(object sender, RoutedEventArgs e)
        {
            // Entering edit mode is handed to the view model. The control's mirrored values update
            // only when the view model raises PropertyChanged.
            GridViewModel.SwitchToEditMode();
        }


        #endregion
    }
}
