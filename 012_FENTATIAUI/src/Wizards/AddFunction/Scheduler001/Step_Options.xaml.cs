/*
 * Wizard page for picking a calendar variant (level, roller-only or standard) on a
 * FunctionItemValuedCalendarV2. Showing binds the radio buttons and labels to the item, and it
 * allows the choice only while the item has no activities. Hiding unbinds them and then calls
 * UpdateCalendarSignalStatus on the item.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.Wizards.AddFunction.Scheduler001
{
  ///<summary>
  /// Interaction logic for Step_Options.xaml
  ///</summary>
  public partial class Step_Options : Core.Wizards.WizardStepPage
  {
    #region Constructors

    public Step_Options(Model.Core.Functions.FunctionItemValuedCalendarV2 fiCalOption, BaseKey header = null)
    {
      InitializeComponent();
      // Without a header, the step name falls back to the fixed string key "Calendar Options".
      UIStepName = header ?? new BaseStringKey("Calendar Options", null);
      this.FiCalOption = fiCalOption;
      AddFunctionItem(this.FiCalOption);
      IsCollapsable = true;
    }

    #endregion Constructors
    #region Properties
    protected override void OnBeforeHide()
    {
      fentatiaHeader.DataContext = rbLevelCalendar.DataContext = 
        rbOnlyForRoller.DataContext = rbStandardCalendar.DataContext =
        lblLevelCalendar.DataContext = lblOnlyForRoller.DataContext = 
        lblStandardCalendar.DataContext = null;

      FiCalOption.UpdateCalendarSignalStatus();
    }
    private FunctionItemValuedCalendarV2 FiCalOption { get; set; }

    #endregion Properties
    #region Methods
    protected override void OnBeforeShow()
    {
      fentatiaHeader.DataContext = IWizardViewModel;

      rbLevelCalendar.DataContext = rbOnlyForRoller.DataContext = rbStandardCalendar.DataContext = 
        lblLevelCalendar.DataContext = lblOnlyForRoller.DataContext = 
        lblStandardCalendar.DataContext = FiCalOption;

      // Once any activity exists, for example with Activities.Count at 1, all three radio buttons
      // are disabled, so the variant can only be changed while the calendar is empty.
      rbLevelCalendar.IsEnabled = rbOnlyForRoller.IsEnabled = rbStandardCalendar.IsEnabled = FiCalOption.Activities.Count == 0;
    }

    protected override void OnLocalizePage()
    {
    }

        #endregion Methods

        public override void OnBeforeAdvancedHide()
        {
            FiCalOption.Reset();
        }
    }
}
