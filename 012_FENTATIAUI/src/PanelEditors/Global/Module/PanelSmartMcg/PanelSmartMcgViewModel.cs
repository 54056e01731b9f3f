/*
 * Backs the SmartMcg resources panel with bindable labels, values and tooltip keys taken from a
 * SmartMcg option. OnLoad picks the estimated-current tooltip from the element's part number,
 * caches the option and localizes one label per field. OnUndo relies on that cached option to copy
 * the current values into the numeric properties, and does nothing before a load. Each setter
 * ignores a write of an equal value and otherwise raises PropertyChanged with its property name,
 * so bound controls refresh only on real changes. No shown method writes the values back to the
 * option.
 */
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Modules.SmartMcg;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelSmartMcg
{
    public class PanelSmartMcgViewModel : GlobalPanelBaseSinViewModel
    {
        #region Variables
        /// <summary>
        /// The loaded option cast to SmartMcg; null until OnLoad runs or when Option is another
        /// type, and both methods that read it check for null first.
        /// </summary>
        private SmartMcg _opt;

        #endregion

        #region Constructors
        #region PanelSmartMcgViewModel()
        public PanelSmartMcgViewModel()
        {
            // SaVisibility comes from the base view model; Hidden keeps the element's layout
            // space, unlike Collapsed, and it is set before any load.
            SaVisibility = Visibility.Hidden;
        }
        #endregion
        #endregion

        #region Methods
        #region OnLoad()
        protected override void OnLoad()
        {
            // With no Element, TooltipNumEstimatedA keeps its previous value, which is null on the
            // first load.
            if (Element != null)
            {
                // Exact, case-sensitive comparison: "SBP2MCG324" selects the 3w key, while any
                // other part number, including null, selects the 2w key.
                TooltipNumEstimatedA = Element.GetPartNumber() == "SBP2MCG324" ?
                    TooltipNumEstimatedA3w : TooltipNumEstimatedA2w;
            }

            // 'as' yields null rather than throwing when Option is missing or not a SmartMcg.
            _opt = Option as SmartMcg;

            // Returning here leaves every *Txt label at its earlier value (null on a fresh
            // instance); the tooltip choice above has already been made.
            if (_opt == null) return;

            // Each label is the matching option field's LocalizationKey passed through Localize();
            // the numeric values are filled by OnUndo, not here.
            NumSaTxt = _opt.NumSa.LocalizationKey.Localize();
            NumFastInputTxt = _opt.NumFastInput.LocalizationKey.Localize();
            NumFastOutputTxt = _opt.NumFastOutput.LocalizationKey.Localize();
            NumGroupDimmerTxt = _opt.NumGroupDimmer.LocalizationKey.Localize();
            NumGroupMotorTxt = _opt.NumGroupMotor.LocalizationKey.Localize();
            NumGroupLightT8Txt = _opt.NumGroupLightT8.LocalizationKey.Localize();
            NumGroupAnalogOutputTxt = _opt.NumGroupAnalogOutput.LocalizationKey.Localize();
            NumEstimatedATxt = _opt.NumEstimatedA.LocalizationKey.Localize();
            NumMinBusVoltageTxt = _opt.NumMinBusVoltage.LocalizationKey.Localize();
        }
        #endregion

        #region OnUndo()
        /// <summary>
        /// Copies each option field's current Value into its property; since every setter skips
        /// equal values, a second call in a row raises no notifications.
        /// </summary>
        protected override void OnUndo()
        {
            // Without a loaded SmartMcg the properties keep their values, which are 0 on a fresh
            // instance.
            if (_opt == null) return;

            NumSa = _opt.NumSa.Value;
            NumFastInput = _opt.NumFastInput.Value;
            NumFastOutput = _opt.NumFastOutput.Value;
            NumGroupDimmer = _opt.NumGroupDimmer.Value;
            NumGroupMotor = _opt.NumGroupMotor.Value;
            NumGroupLightT8 = _opt.NumGroupLightT8.Value;
            NumGroupAnalogOutput = _opt.NumGroupAnalogOutput.Value;
            // NumEstimatedA and NumMinBusVoltage are doubles, unlike the int counts above, so
            // these fields' Value must convert implicitly to double.
            NumEstimatedA = _opt.NumEstimatedA.Value;
            NumMinBusVoltage = _opt.NumMinBusVoltage.Value;
        }
        #endregion

        #region OnDefault()
        protected override void OnDefault()
        {

        }
        #endregion

        #region OnCopyFrom()
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {

        }
        #endregion

        #region OnSave()
        protected override void OnSave()
        {

        }
        #endregion
        #endregion

        #region Properties
        #region NumSa
        /// <summary>
        /// Count shown in the panel, filled from the option by OnUndo.
        /// </summary>
        public int NumSa
        {
            #region Get
            get
            {
                return _numSa;
            }
            #endregion

            #region Set
            set
            {
                // The guard stops a repeated assignment, for example OnUndo setting 3 over an
                // existing 3, from raising a change notification.
                if (_numSa == value) return;

                _numSa = value;
                // The string must match the property name exactly, or bindings to NumSa are not
                // refreshed.
                OnPropertyChanged("NumSa");
            }
            #endregion
        }
        /// <summary>
        /// Explicit 0, so the panel shows 0 until OnUndo copies a value in.
        /// </summary>
        private int _numSa = 0;
        #endregion

        #region NumFastInput
        /// <summary>
        /// NumFastInput, NumFastOutput and the group counts below use the same guard-then-notify
        /// setter as NumSa, each with its own property name.
        /// </summary>
        public int NumFastInput
        {
            #region Get
            get
            {
                return _numFastInput;
            }
            #endregion

            #region Set
            set
            {
                if (_numFastInput == value) return;

                _numFastInput = value;
                OnPropertyChanged("NumFastInput");
            }
            #endregion
        }
        private int _numFastInput = 0;
        #endregion

        #region NumFastOutput
        public int NumFastOutput
        {
            #region Get
            get
            {
                return _numFastOutput;
            }
            #endregion

            #region Set
            set
            {
                if (_numFastOutput == value) return;

                _numFastOutput = value;
                OnPropertyChanged("NumFastOutput");
            }
            #endregion
        }
        private int _numFastOutput = 0;
        #endregion

        #region NumGroupDimmer
        public int NumGroupDimmer
        {
            #region Get
            get
            {
                return _numGroupDimmer;
            }
            #endregion

            #region Set
            set
            {
                if (_numGroupDimmer == value) return;

                _numGroupDimmer = value;
                OnPropertyChanged("NumGroupDimmer");
            }
            #endregion
        }
        private int _numGroupDimmer = 0;
        #endregion

        #region NumGroupMotor
        public int NumGroupMotor
        {
            #region Get
            get
            {
                return _numGroupMotor;
            }
            #endregion

            #region Set
            set
            {
                if (_numGroupMotor == value) return;

                _numGroupMotor = value;
                OnPropertyChanged("NumGroupMotor");
            }
            #endregion
        }
        private int _numGroupMotor = 0;
        #endregion

        #region NumGroupLightT8
        public int NumGroupLightT8
        {
            #region Get
            get
            {
                return _numGroupLightT8;
            }
            #endregion

            #region Set
            set
            {
                if (_numGroupLightT8 == value) return;

                _numGroupLightT8 = value;
                OnPropertyChanged("NumGroupLightT8");
            }
            #endregion
        }
        private int _numGroupLightT8 = 0;
        #endregion

        #region NumGroupAnalogOutput
        public int NumGroupAnalogOutput
        {
            #region Get
            get
            {
                return _numGroupAnalogOutput;
            }
            #endregion

            #region Set
            set
            {
                if (_numGroupAnalogOutput == value) return;

                _numGroupAnalogOutput = value;
                OnPropertyChanged("NumGroupAnalogOutput");
            }
            #endregion
        }
        private int _numGroupAnalogOutput = 0;
        #endregion

        #region NumEstimatedA
        /// <summary>
        /// Held as double, so the guard compares exactly: 1.5 then 1.5 raises nothing, but 1.5 then
        /// 1.5000001 raises a notification.
        /// </summary>
        public double NumEstimatedA
        {
            #region Get
            get
            {
                return _numEstimatedA;
            }
            #endregion

            #region Set
            set
            {
                // NaN never equals itself, so assigning double.NaN raises PropertyChanged every
                // time, even when the field already holds NaN.
                if (_numEstimatedA == value) return;

                _numEstimatedA = value;
                OnPropertyChanged("NumEstimatedA");
            }
            #endregion
        }
        private double _numEstimatedA = 0;
        #endregion

        #region NumMinBusVoltage
        public double NumMinBusVoltage
        {
            #region Get
            get
            {
                return _numMinBusVoltage;
            }
            #endregion

            #region Set
            set
            {
                if (_numMinBusVoltage == value) return;

                _numMinBusVoltage = value;
                OnPropertyChanged("NumMinBusVoltage");
            }
            #endregion
        }
        private double _numMinBusVoltage = 0;
        #endregion

        #region NumSaTxt
        /// <summary>
        /// Localized caption for NumSa, set by OnLoad.
        /// </summary>
        public string NumSaTxt
        {
            #region Get
            get
            {
                return _numSaTxt;
            }
            #endregion

            #region Set
            set
            {
                // String == compares contents, so assigning an equal text again, for example on a
                // second OnLoad, raises nothing; null over null also raises nothing.
                if (_numSaTxt == value) return;

                _numSaTxt = value;
                OnPropertyChanged("NumSaTxt");
            }
            #endregion
        }
        /// <summary>
        /// No initializer, so it starts null and stays null if OnLoad returns early.
        /// </summary>
        private string _numSaTxt;
        #endregion

        #region NumFastInputTxt
        public string NumFastInputTxt
        {
            #region Get
            get
            {
                return _numFastInputTxt;
            }
            #endregion

            #region Set
            set
            {
                if (_numFastInputTxt == value) return;

                _numFastInputTxt = value;
                OnPropertyChanged("NumFastInputTxt");
            }
            #endregion
        }
        private string _numFastInputTxt;
        #endregion

        #region NumFastOutputTxt
        public string NumFastOutputTxt
        {
            #region Get
            get
            {
                return _numFastOutputTxt;
            }
            #endregion

            #region Set
            set
            {
                if (_numFastOutputTxt == value) return;

                _numFastOutputTxt = value;
                OnPropertyChanged("NumFastOutputTxt");
            }
            #endregion
        }
        private string _numFastOutputTxt;
        #endregion

        #region NumGroupDimmerTxt
        public string NumGroupDimmerTxt
        {
            #region Get
            get
            {
                return _numGroupDimmerTxt;
            }
            #endregion

            #region Set
            set
            {
                if (_numGroupDimmerTxt == value) return;

                _numGroupDimmerTxt = value;
                OnPropertyChanged("NumGroupDimmerTxt");
            }
            #endregion
        }
        private string _numGroupDimmerTxt;
        #endregion

        #region NumGroupMotorTxt
        public string NumGroupMotorTxt
        {
            #region Get
            get
            {
                return _numGroupMotorTxt;
            }
            #endregion

            #region Set
            set
            {
                if (_numGroupMotorTxt == value) return;

                _numGroupMotorTxt = value;
                OnPropertyChanged("NumGroupMotorTxt");
            }
            #endregion
        }
        private string _numGroupMotorTxt;
        #endregion

        #region NumGroupLightT8Txt
        public string NumGroupLightT8Txt
        {
            #region Get
            get
            {
                return _numGroupLightT8Txt;
            }
            #endregion

            #region Set
            set
            {
                if (_numGroupLightT8Txt == value) return;

                _numGroupLightT8Txt = value;
                OnPropertyChanged("NumGroupLightT8Txt");
            }
            #endregion
        }
        private string _numGroupLightT8Txt;
        #endregion

        #region NumGroupAnalogOutputTxt
        public string NumGroupAnalogOutputTxt
        {
            #region Get
            get
            {
                return _numGroupAnalogOutputTxt;
            }
            #endregion

            #region Set
            set
            {
                if (_numGroupAnalogOutputTxt == value) return;

                _numGroupAnalogOutputTxt = value;
                OnPropertyChanged("NumGroupAnalogOutputTxt");
            }
            #endregion
        }
        private string _numGroupAnalogOutputTxt;
        #endregion

        #region NumEstimatedATxt
        public string NumEstimatedATxt
        {
            #region Get
            get
            {
                return _numEstimatedATxt;
            }
            #endregion

            #region Set
            set
            {
                if (_numEstimatedATxt == value) return;

                _numEstimatedATxt = value;
                OnPropertyChanged("NumEstimatedATxt");
            }
            #endregion
        }
        private string _numEstimatedATxt;
        #endregion

        #region NumMinBusVoltageTxt
        public string NumMinBusVoltageTxt
        {
            #region Get
            get
            {
                return _numMinBusVoltageTxt;
            }
            #endregion

            #region Set
            set
            {
                if (_numMinBusVoltageTxt == value) return;

                _numMinBusVoltageTxt = value;
                OnPropertyChanged("NumMinBusVoltageTxt");
            }
            #endregion
        }
        private string _numMinBusVoltageTxt;
        #endregion

        #region NumResourcesTxt
        /// <summary>
        /// Returns the key entry directly; unlike the *Txt properties, no Localize() call is
        /// applied to it in this class.
        /// </summary>
        public string NumResourcesTxt
        {
            #region get
            get { return Keys.Module.Status.Resources.NumResources; }
            #endregion
        }
        #endregion

        #region TooltipNumSa
        /// <summary>
        /// The fixed tooltip properties are read-only and return constant key entries, so they
        /// never raise PropertyChanged.
        /// </summary>
        public string TooltipNumSa
        {
            #region get
            get { return Keys.Module.Status.Resources.TooltipNumSa; }
            #endregion
        }
        #endregion

        #region TooltipNumFastInput
        public string TooltipNumFastInput
        {
            #region get
            get { return Keys.Module.Status.Resources.TooltipNumFastInputs; }
            #endregion
        }
        #endregion

        #region TooltipNumFastOutput
        public string TooltipNumFastOutput
        {
            #region get
            get { return Keys.Module.Status.Resources.TooltipNumFastOutputs; }
            #endregion
        }
        #endregion

        #region TooltipNumGroupDimmer
        public string TooltipNumGroupDimmer
        {
            #region get
            get { return Keys.Module.Status.Resources.TooltipNumGroupDimmer; }
            #endregion
        }
        #endregion

        #region TooltipNumGroupMotor
        public string TooltipNumGroupMotor
        {
            #region get
            get { return Keys.Module.Status.Resources.TooltipNumGroupMotor; }
            #endregion
        }
        #endregion

        #region TooltipNumGroupLightT8
        public string TooltipNumGroupLightT8
        {
            #region get
            get { return Keys.Module.Status.Resources.TooltipNumGroupLightT8; }
            #endregion
        }
        #endregion

        #region TooltipNumGroupAnalogOutput
        public string TooltipNumGroupAnalogOutput
        {
            #region get
            get { return Keys.Module.Status.Resources.TooltipNumGroupAnalogOutput; }
            #endregion
        }
        #endregion

        #region TooltipNumEstimatedA
        /// <summary>
        /// The only tooltip with a setter, because OnLoad chooses between the 3w and 2w keys at
        /// load time.
        /// </summary>
        public string TooltipNumEstimatedA
        {
            #region get
            get { return _tooltipNumEstimatedA; }
            #endregion
            #region set
            set
            {
                // Choosing the same key again on a repeated OnLoad raises no notification.
                if (_tooltipNumEstimatedA == value) return;
                _tooltipNumEstimatedA = value;
                OnPropertyChanged("TooltipNumEstimatedA");
            }
            #endregion
        }
        /// <summary>
        /// Null until OnLoad sees a non-null Element.
        /// </summary>
        private string _tooltipNumEstimatedA = null;
        #endregion

        #region TooltipNumEstimatedA3w
        /// <summary>
        /// Value OnLoad gives TooltipNumEstimatedA when the part number is "SBP2MCG324".
        /// </summary>
        public string TooltipNumEstimatedA3w
        {
            #region get
            get { return Keys.Module.Status.Resources.TooltipNumEstimatedA3w; }
            #endregion
        }
        #endregion

        #region TooltipNumEstimatedA2w
        /// <summary>
        /// Value OnLoad gives TooltipNumEstimatedA for every other part number, including a null
        /// one.
        /// </summary>
        public string TooltipNumEstimatedA2w
        {
            #region get
            get { return Keys.Module.Status.Resources.TooltipNumEstimatedA2w; }
            #endregion
        }
        #endregion

        #region TooltipNumMinBusVoltageTxt
        /// <summary>
        /// Named with a Txt suffix, yet unlike the other *Txt properties it returns a key constant
        /// rather than a label set by OnLoad.
        /// </summary>
        public string TooltipNumMinBusVoltageTxt
        {
            #region get
            get { return Keys.Module.Status.Resources.TooltipNumMinBusVoltage; }
            #endregion
        }
        #endregion
        #endregion
    }
}
