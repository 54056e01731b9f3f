/*
 * Shows a dialog for adding or editing one SMS or mail rule tied to a single signal of a function.
 * An outgoing rule sends text when the signal reaches a value picked in spin edits, and an
 * incoming rule runs a live command chosen in the action combo when text arrives. The constructor
 * reads the element as an ISignalState and takes its provider IFunction, then sets spinner ranges
 * by part number. ManageComboSpinVisibility then fills the action list and restores the saved
 * values of an edited row. Event handlers recompute the confirm button and panel visibility, and
 * btnConfirm_Click writes the result into the public properties for the caller to read.
 * Throughout, -1 in any spinner means "no value chosen".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using static FENTATIA.Localization.Keys.Application;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Options;
using FENTATIA.UI.Extensions;
using Key = System.Windows.Input.Key;
namespace FENTATIA.UI.Windows.SmsSetup
{
  /// <summary>
  /// Logica di interazione per SmsSetupWindow.xaml
  /// </summary>
  public partial class SmsSetupWindow : DXWindow
  {
    #region Private Properties

    private FENTATIA.Model.Interfaces.IElement SelectedRow
    {
      get;
      set;
    }

    /// <summary>
    /// Chooses between the outgoing layout (value spinner shown, action combo hidden) and the
    /// incoming layout (action combo shown, value panel only for commands that take a value). It is
    /// read by ManageConfirmButton, ManageVisibilityForSpinEdit, LocalizeThisWindow and
    /// spinRaise_EditValueChanging, so it must be set before any of them runs.
    /// </summary>
    private bool IsOutgoingSms
    {
      get;
      set;
    }

    /// <summary>
    /// Set to true by the constructor when the element is not an ISignalState or its provider is
    /// not an IFunction. The constructor then returns at once, so the name label, spinner ranges,
    /// action list and phone selection are never set up.
    /// </summary>
    public bool IsInvalidSignal
    {
      get;
    }

    /// <summary>
    /// True when a row to edit was passed to the constructor. LocalizeThisWindow uses it only to
    /// pick the "Edit" or "Add" window title.
    /// </summary>
    private bool IsEditMode
    {
      get;
      set;
    }

    /// <summary>
    /// Provider function of the signal, taken once in the constructor. Its PartNumber drives nearly
    /// every branch in this window, so handlers rely on the constructor having reached the try
    /// block without failing.
    /// </summary>
    private IFunction CurrentFx
    {
      get;
      set;
    }


    /// <summary>
    /// Picks the label source for spinner values. When true, labels come from
    /// StateLabel.GetLiveLabel, and when false from StateLabel.GetEventLabel. This holds both for
    /// the live preview in spinRaise_EditValueChanging and for the stored text in btnConfirm_Click
    /// when no action is selected.
    /// </summary>
    private bool IsCustomSpinEditToManage
    {
      get;
      set;
    }
    /// <summary>
    /// Only meaningful for FN__Rollerblind001. When true, the two-spinner movement and tilt panel
    /// is used, and btnConfirm_Click packs both values into one word through MovementAndTiltHelper
    /// instead of reading spinAction.
    /// </summary>
    private bool IsTiltRollerCurrentPosition { get;  set; }
    #endregion

    /// <summary>
    /// The constructor copies these entries into cmbTelephoneNumbers in list order. That order
    /// matters, because index 0 is the entry btnConfirm_Click turns into "all_recipients".
    /// </summary>
    private IList<string> PhoneNumbers;

    #region PUBLIC PROPERTIES

    //Phone Number
    public string TelephoneNumber
    {
      get;
      set;
    }

    /// <summary>
    /// When true, the 160-character cap and the remaining-characters label are not used, and titles
    /// and labels take the mail wording. The flag is also passed to SmsStringParseHelper for every
    /// length check.
    /// </summary>
    public bool IsMailAddress
    {
      get;
      set;
    }

    //Action Index, used for cancel form in edit push button on main
    public int SelectedIndexAction
    {
      // Filled on confirm from cmbActions.SelectedIndex, which is -1 when no action is chosen.
      // When a row is edited, this index is put straight back into the combo, so it only points at
      // the same command if the action list is rebuilt in the same order.
      get;
      set;
    }

    //Action (as put in cmbAction)
    public string SelectedActionString
    {
      // Set on confirm to one of three things: the command name from
      // LiveCommandsHelper.GetCommandName, a numeric code for the FN__LGT004, FN__LGT005 and
      // FN__HourCounting001 commands (for example "3" for S3, or "30001" for SequenceA on
      // FN__LGT004), or a StateLabel text when no action is selected.
      get;
      set;
    }

    /// <summary>
    /// Text shown to the user for the rule. It holds the localized command name, the StateLabel
    /// text, or for a FN__Rollerblind001 in tilt mode the combined movement and tilt text.
    /// </summary>
    public string SelectedActionStringToDisplay { get; set; }

    /// <summary>
    /// Integer value of spinAction at confirm, or for a FN__Rollerblind001 in tilt mode the word
    /// packed from movement and tilt. It is read back through ManageComboSpinVisibility when the
    /// row is edited, and -1 means no value.
    /// </summary>
    public int SelectedCommandValue
    {
      get;
      set;
    }

    /// <summary>
    /// Starts as the UId of the signal state. On confirm it is replaced by the UId of the selected
    /// LiveCommand whenever an action is chosen.
    /// </summary>
    public int ParameterId
    {
      get;
      set;
    }

    /// <summary>
    /// UId of the provider function, set once in the constructor.
    /// </summary>
    public int FxId
    {
      get;
      set;
    }

    //Text
    public string MessageText
    {
      get;
      set;
    }

    /// <summary>
    /// Text of the chosen phone combo entry, including the first entry. When a row is edited, the
    /// constructor reselects the phone entry by matching this string against the combo items.
    /// </summary>
    public string TelephoneNumberToDisplay
    {
      get;
      set;
    }
    #endregion 
    
    /// <summary>
    /// Init
    /// </summary>
    /// <param name="iElement">IElement</param>
    /// <param name="phoneNumbers">List of strings</param>
    public SmsSetupWindow(IElement iElement, IList<string> phoneNumbers, bool isOutgoingSms,
      SmsConfigurationOptions selectedRowForEdit = null, bool? isMailAddress = false)
    {
      // Upper bounds for spinAction by part number. Every spinner starts at -1 with a lower bound
      // of -1, so "nothing chosen" stays representable. For example, FN__TempZone001 allows -1..3
      // and FN__IntruderMain001 allows -1..8.
      int maxValueFor_MultiGate001__MultiGate001_Zone = 7;
      int maxValueFor_IntruderMain = 8;
      int maxValueFor_TempZone = 3;
      int maxValueForZeroToOne = 1;
      int maxValueForAlarm_HourCounting = 50000000;
      int maxValueForAlarm_Counting = 100000;
      var initialzeMinValForTilt = -1;
      var initialzeMaxValForTilt = 100;

      // All controls used below are created by InitializeComponent, so it must run before any of
      // them is touched.
      InitializeComponent();
      this.IsInvalidSignal = false;
      // Hooked here so typing can be blocked once SmsStringParseHelper reports the length limit as
      // reached.
      this.txtAction.PreviewKeyDown += this.txtAction_PreviewKeyDown;
      IsTiltRollerCurrentPosition = false;
      //Init
      IsEditMode = selectedRowForEdit != null ? true : false;

      // A null isMailAddress is treated the same as false, so the window then behaves as SMS.
      if (isMailAddress != null)
      {
        IsMailAddress = isMailAddress.Value;
      }
      else
      {
        IsMailAddress = false;
      }

      // The remaining-characters label only makes sense for the 160-character SMS limit, so it is
      // hidden for mail.
      if (!IsMailAddress)
      {
        this.lblCharsRemains.Visibility = Visibility.Visible;
      }
      else
      {
        this.lblCharsRemains.Visibility = Visibility.Hidden;
      }

      if (!IsMailAddress)
      {
        // No MaxLength is set for mail, which leaves the text box limit as declared in XAML.
        this.txtAction.MaxLength = 160;
      }

      btnCancel.Content = Localization.Keys.Application.CommonEntries.Button.Cancel;
      btnConfirm.Content = CommonEntries.Button.Ok;
      lblActionValue.Content = Common.UILabels.Value.Localize();
      // Starts at 160 remaining for an empty text box. txtAction_TextChanged replaces this with
      // the helper's count as the text changes.
      lblCharsRemains.Content = Common.UILabels.CharsRemains.Localize() + ": " + 160;

      this.SelectedRow = iElement;
      this.PhoneNumbers = phoneNumbers;
      this.IsOutgoingSms = isOutgoingSms;

      // Combo items keep the list order. ManageConfirmButton requires more than one item, so a
      // list holding a single entry can never be confirmed.
      foreach (string phone in phoneNumbers)
      {
        cmbTelephoneNumbers.Items.Add(phone);
      }

      // The direct cast throws if the element is not an ISignalState. The `as` cast yields null
      // when the provider is not an IFunction, and then fx.UId throws. Either exception lands in
      // the catch, which flags the signal as invalid and leaves the rest of the setup undone.
      try
      {
        var stateOption = (ISignalState)iElement;
        var fx = (stateOption.Provider as FENTATIA.Model.Interfaces.IFunction);
        this.CurrentFx = fx;
        this.FxId = fx.UId;
        this.ParameterId = stateOption.UId;
      }
      catch (Exception)
      {
        this.IsInvalidSignal = true;
        return;
      }

      this.lblFxName.Content = iElement.Name;
      // Sets an initial button state before the spinners exist in their final form. The call at
      // the end of the constructor settles it once all values are in place.
      ManageConfirmButton();

      // Must come after IsMailAddress, IsOutgoingSms and IsEditMode are set, because those three
      // flags alone choose the title and label texts.
      this.LocalizeThisWindow();

      // For outgoing SMS, the chain picks spinner ranges by part number. The last else covers
      // incoming SMS for every part, and outgoing SMS for any part not listed, using the
      // function's own InfoEvent range. For FN__Rollerblind001 the live signal's work mode decides
      // tilt mode.
      if (this.CurrentFx.PartNumber == PartNumbersString.FN__Rollerblind001 & isOutgoingSms)
      {
        // Looks up the live signal in the Installation singleton by UId. A missing or non-ISignal
        // entry gives null and falls into the else branch. There a plain -1..7 spinAction is used
        // and IsTiltRollerCurrentPosition stays false.
        var currentReplyWork = Installation[iElement.UId] as ISignal;
        //rep 243 movement tilting
        if (currentReplyWork != null && currentReplyWork.CurrentWorkMode == SignalModalities.Status_Fx_Predefined_Analogue_Pos_Rollerblind_CurrentPositions)
        {
          IsTiltRollerCurrentPosition = true;
          IsCustomSpinEditToManage = true;
          this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
          this.spinAction.MaxValue = initialzeMaxValForTilt;    //FN Properties best or max value

          this.spinMovement.MinValue = initialzeMinValForTilt;
          this.spinMovement.MaxValue = initialzeMaxValForTilt;
          this.spinTilting.MinValue = initialzeMinValForTilt;
          this.spinTilting.MaxValue = initialzeMaxValForTilt;

          this.spinMovement.Value = -1;
          this.spinTilting.Value = -1;
          this.spinAction.Value = -1;//Clone current level
        }
        else
        {
          IsTiltRollerCurrentPosition = false;
          IsCustomSpinEditToManage = true;
          this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
          this.spinAction.MaxValue = maxValueFor_MultiGate001__MultiGate001_Zone;    //FN Properties best or max value

          this.spinMovement.MinValue = initialzeMinValForTilt;
          this.spinMovement.MaxValue = initialzeMaxValForTilt;
          this.spinTilting.MinValue = initialzeMinValForTilt;
          this.spinTilting.MaxValue = initialzeMaxValForTilt;

          this.spinMovement.Value = -1;
          this.spinTilting.Value = -1;
          this.spinAction.Value = -1;//Clone current level
        }
      }
      else
      {
        // Same work-mode lookup as FN__Rollerblind001, but tilt mode is never switched on. In
        // current-position mode IsCustomSpinEditToManage is false, so values are labeled with
        // event labels and spinAction gets -1..100.
        if (this.CurrentFx.PartNumber == PartNumbersString.FN__Rollerblind002 & isOutgoingSms)
        {
          var currentReplyWork = Installation[iElement.UId] as ISignal;
          if (currentReplyWork != null && currentReplyWork.CurrentWorkMode == SignalModalities.Status_Fx_Predefined_Analogue_Pos_Rollerblind_CurrentPositions)
          {
            this.IsCustomSpinEditToManage = false;
            this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
            this.spinAction.MaxValue = initialzeMaxValForTilt;    //FN Properties best or max value

            this.spinMovement.MinValue = initialzeMinValForTilt;
            this.spinMovement.MaxValue = initialzeMaxValForTilt;
            this.spinTilting.MinValue = initialzeMinValForTilt;
            this.spinTilting.MaxValue = initialzeMaxValForTilt;

            this.spinMovement.Value = -1;
            this.spinTilting.Value = -1;
            this.spinAction.Value = -1;//Clone current level
          }
          else
          {
            this.IsCustomSpinEditToManage = true;
            this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
            this.spinAction.MaxValue = maxValueFor_MultiGate001__MultiGate001_Zone;    //FN Properties best or max value

            this.spinMovement.MinValue = initialzeMinValForTilt;
            this.spinMovement.MaxValue = initialzeMaxValForTilt;
            this.spinTilting.MinValue = initialzeMinValForTilt;
            this.spinTilting.MaxValue = initialzeMaxValForTilt;

            this.spinMovement.Value = -1;
            this.spinTilting.Value = -1;
            this.spinAction.Value = -1;//Clone current level
          }
        }
        else
        {
          // Same pattern as the roller blinds, but it checks the window current-position work
          // mode. That mode gives -1..100 with event labels, and any other mode gives -1..7 with
          // live labels.
          if (this.CurrentFx.PartNumber == PartNumbersString.FN__WindowControl001 & isOutgoingSms)
          {
            var currentReplyWork = Installation[iElement.UId] as ISignal;
            if (currentReplyWork != null && currentReplyWork.CurrentWorkMode == SignalModalities.Status_Fx_Predefined_Analogue_Pos_Window_CurrentPositions)
            {
              this.IsCustomSpinEditToManage = false;
              this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
              this.spinAction.MaxValue = initialzeMaxValForTilt;    //FN Properties best or max value

              this.spinMovement.MinValue = initialzeMinValForTilt;
              this.spinMovement.MaxValue = initialzeMaxValForTilt;
              this.spinTilting.MinValue = initialzeMinValForTilt;
              this.spinTilting.MaxValue = initialzeMaxValForTilt;

              this.spinMovement.Value = -1;
              this.spinTilting.Value = -1;
              this.spinAction.Value = -1;//Clone current level
            }
            else
            {
              this.IsCustomSpinEditToManage = true;
              this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
              this.spinAction.MaxValue = maxValueFor_MultiGate001__MultiGate001_Zone;    //FN Properties best or max value

              this.spinMovement.MinValue = initialzeMinValForTilt;
              this.spinMovement.MaxValue = initialzeMaxValForTilt;
              this.spinTilting.MinValue = initialzeMinValForTilt;
              this.spinTilting.MaxValue = initialzeMaxValForTilt;

              this.spinMovement.Value = -1;
              this.spinTilting.Value = -1;
              this.spinAction.Value = -1;//Clone current level
            }
          }
          else
          {
            // FN__IntruderMain001 gets spinAction -1..8, and its movement and tilt spinners keep
            // -1..100.
            if (this.CurrentFx.PartNumber == PartNumbersString.FN__IntruderMain001 & isOutgoingSms)
            {
              this.IsCustomSpinEditToManage = true;
              this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
              this.spinAction.MaxValue = maxValueFor_IntruderMain;    //FN Properties best or max value

              this.spinMovement.MinValue = initialzeMinValForTilt;
              this.spinMovement.MaxValue = initialzeMaxValForTilt;
              this.spinTilting.MinValue = initialzeMinValForTilt;
              this.spinTilting.MaxValue = initialzeMaxValForTilt;

              this.spinMovement.Value = -1;
              this.spinTilting.Value = -1;
              this.spinAction.Value = -1;//Clone current level
            }
            else
            {
              if (this.CurrentFx.PartNumber == PartNumbersString.FN__IntruderSec002 & isOutgoingSms)
              {
                // FN__IntruderSec002 uses the same -1..7 spinAction range as the
                // non-current-position roller and window cases.
                this.IsCustomSpinEditToManage = true;

                this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
                this.spinAction.MaxValue = maxValueFor_MultiGate001__MultiGate001_Zone;    //FN Properties best or max value

                this.spinMovement.MinValue = initialzeMinValForTilt;
                this.spinMovement.MaxValue = initialzeMaxValForTilt;
                this.spinTilting.MinValue = initialzeMinValForTilt;
                this.spinTilting.MaxValue = initialzeMaxValForTilt;

                this.spinMovement.Value = -1;
                this.spinTilting.Value = -1;
                this.spinAction.Value = -1;//Clone current level
              }
              else if (this.CurrentFx.PartNumber == PartNumbersString.FN__TempZone001 & isOutgoingSms)
              {
                // FN__TempZone001 limits spinAction to -1..3, and unlike the other branches sets
                // its value before the movement and tilt ranges.
                this.IsCustomSpinEditToManage = true;
                this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
                this.spinAction.MaxValue = maxValueFor_TempZone;    //FN Properties best or max value

                this.spinAction.Value = -1;//Clone current level

                this.spinMovement.MinValue = initialzeMinValForTilt;
                this.spinMovement.MaxValue = initialzeMaxValForTilt;
                this.spinTilting.MinValue = initialzeMinValForTilt;
                this.spinTilting.MaxValue = initialzeMaxValForTilt;

                this.spinMovement.Value = -1;
                this.spinTilting.Value = -1;
              }
              else if (this.CurrentFx.PartNumber == PartNumbersString.FN__LGT005 && isOutgoingSms)
              {
                // FN__LGT005 limits all three spinners to -1..1 and uses live labels.
                this.IsCustomSpinEditToManage = true;
                this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
                this.spinAction.MaxValue = 1;    //FN Properties best or max value

                this.spinMovement.MinValue = initialzeMinValForTilt;
                this.spinMovement.MaxValue = 1;
                this.spinTilting.MinValue = initialzeMinValForTilt;
                this.spinTilting.MaxValue = 1;

                this.spinMovement.Value = -1;
                this.spinTilting.Value = -1;
                this.spinAction.Value = -1;//Clone current level
              }
              else if (this.CurrentFx.PartNumber == PartNumbersString.FN__Multigate001 && isOutgoingSms)
              {
                // FN__Multigate001 gets the same -1..1 range on all three spinners as FN__LGT005.
                this.IsCustomSpinEditToManage = true;
                this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
                this.spinAction.MaxValue = 1;    //FN Properties best or max value
                this.spinMovement.MinValue = initialzeMinValForTilt;
                this.spinMovement.MaxValue = 1;
                this.spinTilting.MinValue = initialzeMinValForTilt;
                this.spinTilting.MaxValue = 1;
                this.spinMovement.Value = -1;
                this.spinTilting.Value = -1;
                this.spinAction.Value = -1;//Clone current level
              }
              else if (this.CurrentFx.PartNumber == PartNumbersString.FN__HourCounting001 && isOutgoingSms)
              {
                // FN__HourCounting001 allows up to 50000000 on all three spinners. This is the
                // largest range set here.
                this.IsCustomSpinEditToManage = true;

                this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
                this.spinAction.MaxValue = maxValueForAlarm_HourCounting;    //FN Properties best or max value

                this.spinMovement.MinValue = initialzeMinValForTilt;
                this.spinMovement.MaxValue = maxValueForAlarm_HourCounting;
                this.spinTilting.MinValue = initialzeMinValForTilt;
                this.spinTilting.MaxValue = maxValueForAlarm_HourCounting;

                this.spinMovement.Value = -1;
                this.spinTilting.Value = -1;
                this.spinAction.Value = -1;//Clone current level
              }
              else if (this.CurrentFx.PartNumber == PartNumbersString.FN__Counter001 && isOutgoingSms)
              {
                this.IsCustomSpinEditToManage = true;
                // Unlike the other branches, spinAction has a lower bound of 0 here, while
                // movement and tilt keep -1. When a row is edited, ManageComboSpinVisibility later
                // clamps the saved value into the function's InfoEvent range instead of this
                // 0..100000 range.
                this.spinAction.MinValue = 0; //FN Properties best or min value
                this.spinAction.MaxValue = maxValueForAlarm_Counting;    //FN Properties best or max value
                this.spinMovement.MinValue = initialzeMinValForTilt;
                this.spinMovement.MaxValue = maxValueForAlarm_Counting;
                this.spinTilting.MinValue = initialzeMinValForTilt;
                this.spinTilting.MaxValue = maxValueForAlarm_Counting;
                this.spinMovement.Value = -1;
                this.spinTilting.Value = -1;
                this.spinAction.Value = -1;
              }
              else if (this.CurrentFx.PartNumber == PartNumbersString.FN__SmartLight && isOutgoingSms)
              {
                // FN__SmartLight uses -1..1 through maxValueForZeroToOne on all spinners.
                this.IsCustomSpinEditToManage = true;

                this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
                this.spinAction.MaxValue = maxValueForZeroToOne;    //FN Properties best or max value

                this.spinMovement.MinValue = initialzeMinValForTilt;
                this.spinMovement.MaxValue = maxValueForZeroToOne;
                this.spinTilting.MinValue = initialzeMinValForTilt;
                this.spinTilting.MaxValue = maxValueForZeroToOne;

                this.spinMovement.Value = -1;
                this.spinTilting.Value = -1;
                this.spinAction.Value = -1;
              }
              else if (this.CurrentFx.PartNumber == PartNumbersString.FN__AstronomicalClock && isOutgoingSms)
              {
                // FN__AstronomicalClock repeats the FN__SmartLight -1..1 setup.
                this.IsCustomSpinEditToManage = true;

                this.spinAction.MinValue = initialzeMinValForTilt; //FN Properties best or min value
                this.spinAction.MaxValue = maxValueForZeroToOne;    //FN Properties best or max value

                this.spinMovement.MinValue = initialzeMinValForTilt;
                this.spinMovement.MaxValue = maxValueForZeroToOne;
                this.spinTilting.MinValue = initialzeMinValForTilt;
                this.spinTilting.MaxValue = maxValueForZeroToOne;

                this.spinMovement.Value = -1;
                this.spinTilting.Value = -1;
                this.spinAction.Value = -1;
              }
              else
              {
                // An incoming SMS for FN__Rollerblind001 always uses tilt mode, whatever the
                // signal's work mode. Outgoing FN__Rollerblind001 never reaches this branch
                // because the first test catches it.
                if (this.CurrentFx.PartNumber == PartNumbersString.FN__Rollerblind001 && !isOutgoingSms)
                {
                  IsTiltRollerCurrentPosition = true;
                }
                this.IsCustomSpinEditToManage = false;
                // The range comes from the function's InfoEvent minimum and maximum, cast to
                // decimal for the spinner. Event labels are used because IsCustomSpinEditToManage
                // is false.
                this.spinAction.MinValue = (decimal)CurrentFx.StateOption.InfoEvent.MinValue; //FN Properties best or min value
                this.spinAction.MaxValue = (decimal)CurrentFx.StateOption.InfoEvent.MaxValue;    //FN Properties best or max value
                this.spinAction.Value = -1;//Clone current level

                this.spinMovement.MinValue = (decimal)CurrentFx.StateOption.InfoEvent.MinValue; //FN Properties best or min value
                this.spinMovement.MaxValue = (decimal)CurrentFx.StateOption.InfoEvent.MaxValue;    //FN Properties best or max value
                this.spinMovement.Value = -1;//Clone current level
                this.spinTilting.MinValue = (decimal)CurrentFx.StateOption.InfoEvent.MinValue; //FN Properties best or min value
                this.spinTilting.MaxValue = (decimal)CurrentFx.StateOption.InfoEvent.MaxValue;    //FN Properties best or max value
                this.spinTilting.Value = -1;//Clone current level
              }
            }
          }
        }
      }
      /**********************************************************************************/
      if (selectedRowForEdit != null)
      {
        // Passes the saved command value and action index so the spinners and combo show the
        // edited row. For a new row both stay null, and ManageComboSpinVisibility resets the
        // spinners to -1 and clears the selection.
        this.ManageComboSpinVisibility(CurrentFx, isOutgoingSms, selectedRowForEdit, selectedRowForEdit.SelectedCommandValue, selectedRowForEdit.SelectedIndexAction);
      }
      else
      {
        this.ManageComboSpinVisibility(CurrentFx, isOutgoingSms, selectedRowForEdit);
      }

      /**********************************************************************************/
      if (selectedRowForEdit != null)
      {
        // Restores the message text. The loop below then looks for the saved phone display string
        // by linear search.
        txtAction.Text = selectedRowForEdit.MessageText;
        // selectedIndex ends as the position of the first match. If there is no match, it equals
        // the item count.
        int selectedIndex = 0;
        bool found = false;
        foreach (var el in cmbTelephoneNumbers.Items)
        {
          if (el.ToString() == selectedRowForEdit.TelephoneNumberToDisplay)
          {
            found = true; break;
          }
          selectedIndex++;
        }

        // Example: with items A, B, C and saved text "B", the search stops at 1 and index 1 is
        // selected. With saved text "D", found stays false and the first entry is selected.
        if (cmbTelephoneNumbers.Items.Count >= selectedIndex)
        {
          if (found == true)
          {
            cmbTelephoneNumbers.SelectedIndex = selectedIndex;
          }
          else
          {
            cmbTelephoneNumbers.SelectedIndex = 0;
          }
        }
        else
        {
          cmbTelephoneNumbers.SelectedIndex = 0;
        }
      }
      else
      {
        // A new rule starts on the first phone entry.
        cmbTelephoneNumbers.SelectedIndex = 0;
      }
      // Final recompute, now that text, spinners and combo selection all hold their starting
      // values.
      this.ManageConfirmButton();
    }

    /// <summary>
    /// Each access fetches the Installation singleton through GetInstance, and the constructor uses
    /// it to read a signal's current work mode.
    /// </summary>
    internal FENTATIA.Model.Installation.Installation Installation
    {
      get
      {
        return FENTATIA.Model.Installation.Installation.GetInstance();
      }
    }

    /// <summary>
    /// The listed keys are never blocked, so the user can always delete or move. Every other key is
    /// marked handled, and so dropped, while the helper reports that the text has reached its
    /// maximum for SMS or mail.
    /// </summary>
    private void txtAction_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Cancel || e.Key == Key.Back || e.Key == Key.Home || e.Key == Key.LeftAlt || e.Key == Key.LeftCtrl)
      {
        e.Handled = false;
      }
      else
        e.Handled = SmsStringParseHelper.GetInstance().IsMaxNumberOfCharacterReached(txtAction.Text, IsMailAddress);
    }

    /// <summary>
    /// Manage visibility of spinner and combobox in 1 base fx type
    /// </summary>
    /// <param name="CurrentFx"></param>
    /// <param name="isOutgoingSms"></param>
    private void ManageComboSpinVisibility(IFunction CurrentFx, bool isOutgoingSms, SmsConfigurationOptions selectedRowForEdit, int? selectedCommandValue = null, int? selectedAction = null)
    {
      // Keyed by command, so each command appears at most once in the action list. Dictionary.Add
      // throws if the same key is added twice.
      var commandEventList = new Dictionary<Commands, LiveCommand>();
      // GetFxState (the state reply) is always the first action. That keeps the saved SelectedIndexAction of
      // other commands shifted by one, so the order here must stay fixed for edited rows to
      // restore correctly.
      commandEventList.Add(Commands.GetFxState, new LiveCommand(CurrentFx, Commands.GetFxState, ParameterEditorTypes.Unknown, true));

      // Copies the function's available commands with two exceptions. Water and smoke alarms drop
      // the gas commands, and FN__Counter001 drops SetupCounter.
      foreach (KeyValuePair<Commands, LiveCommand> kvPair in CurrentFx.AvailableLiveCommands)
      {
        // If select Water or Smoke alarm sensor, remove the command (if exist) Gas detected or Gas detected restore respectively
        if (CurrentFx.PartNumber == PartNumbersString.FN__WaterAlarm001 || CurrentFx.PartNumber == PartNumbersString.FN__SmokeAlarm001)
        {
          if (kvPair.Key == Commands.GasDetected || kvPair.Key == Commands.GasRestore)
          {
            continue;
          }
        }

        if (CurrentFx.PartNumber == PartNumbersString.FN__Counter001 && kvPair.Key == Commands.SetupCounter)
        {
          continue;
        }

        commandEventList.Add(kvPair.Key, kvPair.Value);
      }

      // Wraps each command so the combo shows LocKey, the text localized for this part number, and
      // returns LocValue, the LiveCommand, as SelectedValue. The Select query is lazy, so the
      // binding runs Localize each time it enumerates the list.
      var sms = commandEventList.Select(dicItem => new
      {
        LocKey = dicItem.Value.CommandsLocalization.Localize((CurrentFx as ISignalProvider).PartNumber),
        LocValue = dicItem.Value
      });

      // These path strings must match the anonymous property names above, or the combo shows and
      // returns nothing useful.
      cmbActions.SelectedValuePath = "LocValue";
      cmbActions.DisplayMemberPath = "LocKey";
      cmbActions.ItemsSource = sms;

      // The first group always hides the tilt panel and shows either the value panel (outgoing) or
      // the action combo (incoming). The second group hands off to ManageVisibilityForSpinEdit for
      // command-dependent rules. Any other part number keeps the visibility declared in XAML.
      switch (CurrentFx.PartNumber)
      {
        case PartNumbersString.FN__IntruderSec002:
        case PartNumbersString.FN__Multigate001v2:
        case PartNumbersString.FN__TempSysCool001:
        case PartNumbersString.FN__TempSysHeat002:
        case PartNumbersString.FN__Rollerblind010:
        case PartNumbersString.FN__FastDisplay001:
        case PartNumbersString.FN__Indicator001:
        case PartNumbersString.FN__LGT002:
        case PartNumbersString.FN__LGT014:
        case PartNumbersString.FN__Dpo001:
        case PartNumbersString.FN__Mzc001:
        case PartNumbersString.FN__Switch:
        case PartNumbersString.FN_LightGroupCommand001:
        case PartNumbersString.FN__AnalogComparator001:
        case PartNumbersString.FN__LightLevel001:
        case PartNumbersString.FN__Multipulse001:
        case PartNumbersString.FN__SmokeAlarm001:
        case PartNumbersString.FN__WaterAlarm001:
        case PartNumbersString.FN__CarHeating001:
        case PartNumbersString.Calendar_Function:
        case PartNumbersString.FN__MuliPulseFunction001:
        case PartNumbersString.Calendar_Medium_Priority:
        case PartNumbersString.FN__DigitalThermostat010:
        case PartNumbersString.FN__Multigate001:
        case PartNumbersString.FN__SCHEDULER002:
        case PartNumbersString.FN__WindSpeed001:
        case PartNumbersString.FN__Playback001:
        case PartNumbersString.FN__Sequence001:
        case PartNumbersString.FN__TempZone001:
        case PartNumbersString.FN__Database001:
        case PartNumbersString.FN__SimulatedHabitation001:
        case PartNumbersString.FN__SIREN001:
        case PartNumbersString.FN__Timer001:
        case PartNumbersString.FN__Timer002:
        case PartNumbersString.FN__Timer003:
        case PartNumbersString.FN__FnSms001:
        case PartNumbersString.FN__TempReg001:
        case PartNumbersString.FN__TempSys001:
        case PartNumbersString.FN__TempSys002:
        case PartNumbersString.FN__TempSys003:
        case PartNumbersString.FN__Counter001:
        case PartNumbersString.FN__SmartLight:
        case PartNumbersString.FN__IntruderMain001:
        case PartNumbersString.FN__HumidityLevel001:
        case PartNumbersString.FN__WindowControl010:
        case PartNumbersString.Calendar_High_Priority:
        case PartNumbersString.Calendar_Low_Priority:
        case PartNumbersString.FN__DimmerSequence001:
        case PartNumbersString.FN__AstronomicalClock:
        case PartNumbersString.FN__TemperatureRegulation010:
        case PartNumbersString.FN__Program:
          stkOutgoingActionTilt.Visibility = Visibility.Hidden;
          if (isOutgoingSms)
          {
            //only command action now is editable
            this.stkOutgoingAction.Visibility = Visibility.Visible;
            cmbActions.Visibility = Visibility.Hidden;
          }
          else
          {
            this.stkOutgoingAction.Visibility = Visibility.Hidden;
            cmbActions.Visibility = Visibility.Visible;
          }
          break;

        case PartNumbersString.FN__Rollerblind001:
        case PartNumbersString.FN__Rollerblind002:
        case PartNumbersString.FN__LGT004:
        case PartNumbersString.FN__LGT005:
        case PartNumbersString.FN__HourCounting001:
        case PartNumbersString.FN__WindowControl001:
          ManageVisibilityForSpinEdit();
          break;

        default:
          break;
      }
      // Restores spinner values from the saved command value. A FN__Rollerblind001 without tilt
      // decodes the saved word and keeps only its Movement part. In tilt mode, both spinners and
      // the label are refilled from the word.
      if (CurrentFx.PartNumber == PartNumbersString.FN__Rollerblind001)
      {
        if (IsTiltRollerCurrentPosition == false)
        {
          if (selectedCommandValue != null)
          {
            this.spinAction.Value = MovementAndTiltHelper.GetPositionFromWord(selectedCommandValue.Value).Movement;
          }
          else
          {
            spinAction.Value = -1;
          }
        }
        else
        {
          if (selectedCommandValue != null)
          {
            UpdateUIbyModel(spinMovement, spinTilting, selectedCommandValue.Value, lblSelectedMovementAndTilting);
          }
          else
          {
            spinMovement.Value = -1;
            spinTilting.Value = -1;
          }
        }
      }
      else if (CurrentFx.PartNumber == PartNumbersString.FN__Counter001)
      {
        // Clamps the saved counter value into the function's InfoEvent range. Example: with a
        // range of 0..100000, a saved 150000 becomes 100000, and a saved -1 becomes 0.
        if (selectedCommandValue != null)
        {
          double actualCommandValueForCounter = selectedCommandValue.Value;
          if (CurrentFx.StateOption.InfoEvent.MinValue > selectedCommandValue.Value)
          {
            actualCommandValueForCounter = CurrentFx.StateOption.InfoEvent.MinValue;
          }
          if (CurrentFx.StateOption.InfoEvent.MaxValue < selectedCommandValue.Value)
          {
            actualCommandValueForCounter = CurrentFx.StateOption.InfoEvent.MaxValue;
          }
          this.spinAction.Value = (Decimal)actualCommandValueForCounter;
        }
        else
        {
          spinAction.Value = -1;
        }
      }
      else
      {
        if (selectedCommandValue != null)
        {
          // Other part numbers put the saved value back unchanged.
          this.spinAction.Value = selectedCommandValue.Value;
        }
        else
        {
          spinAction.Value = -1;
        }
      }

      // Reselects the saved action by its index. Without one, -1 leaves the combo empty, which
      // keeps an incoming rule unconfirmable until an action is picked.
      if (selectedAction != null)
      {
        this.cmbActions.SelectedIndex = selectedAction.Value;
      }
      else
      {
        this.cmbActions.SelectedIndex = -1;
      }

      // A collapsed spinner or combo is reset to its -1 or empty marker, so a value the user
      // cannot see is not read by btnConfirm_Click.
      if (spinAction.Visibility == Visibility.Collapsed)
      {
        spinAction.Value = -1;
      }
      if (cmbActions.Visibility == Visibility.Collapsed)
      {
        cmbActions.SelectedIndex = -1;
      }
    }

    /// <summary>
    /// Resets both spinners to -1..100, then decodes positionAsWord into a Position. The spinners
    /// receive its movement and tilt percentages, and the label receives the combined text.
    /// GetWordByUI goes the other way, from spinner values to a word.
    /// </summary>
    private void UpdateUIbyModel(DevExpress.Xpf.Editors.SpinEdit spinMovement, DevExpress.Xpf.Editors.SpinEdit spinTilting,
     int positionAsWord, System.Windows.Controls.Label lblToUpdate)
    {
      int initialzeMinValForTilt = -1;
      int initialzeMaxValForTilt = 100;
      spinMovement.MinValue = initialzeMinValForTilt;
      spinMovement.MaxValue = initialzeMaxValForTilt;
      spinTilting.MinValue = initialzeMinValForTilt;
      spinTilting.MaxValue = initialzeMaxValForTilt;
      var position = MovementAndTiltHelper.GetPositionFromWord(positionAsWord);
      spinMovement.Value = position.GetMovementForPercentage();
      spinTilting.Value = position.GetTiltForPercentage();
      lblToUpdate.Content = position.GetMovementAndTiltingAsText();
    }

    /// <summary>
    /// Manage each FUNCTION different rule for view oe hide spin edit
    /// value
    /// </summary>
    private void ManageVisibilityForSpinEdit()
    {
      // Decides which value panel is visible for the five part numbers whose panels depend on the
      // selected command. For outgoing SMS the panel is always shown with the combo hidden. For
      // incoming SMS the panel is shown only when the selected command takes a value. It runs from
      // ManageComboSpinVisibility and on every phone selection change.
      switch (CurrentFx.PartNumber)
      {
        case PartNumbersString.FN__Rollerblind001:
          // In tilt mode the two-spinner panel stkOutgoingActionTilt replaces the single-value
          // panel stkOutgoingAction.
          if (IsTiltRollerCurrentPosition)
          {
            this.stkOutgoingAction.Visibility = Visibility.Hidden;
            //only command action now is editable
            if (this.IsOutgoingSms)
            {
              this.stkOutgoingActionTilt.Visibility = Visibility.Visible;
              cmbActions.Visibility = Visibility.Hidden;
            }
            else
            {
              cmbActions.Visibility = Visibility.Visible;
              if (cmbActions.SelectedValue != null)
              {
                // For a roller, only Movement, Stop and Tilt take a value. Any other roller
                // command, the plain GetFxState entry, or no selection hides the panel.
                if ((cmbActions.SelectedValue is LiveCommandRoller))
                {
                  var localSelectedAction = cmbActions.SelectedValue as LiveCommandRoller;
                  if (localSelectedAction.Command == Commands.Movement ||
                    localSelectedAction.Command == Commands.Stop || localSelectedAction.Command == Commands.Tilt)
                  {
                    this.stkOutgoingActionTilt.Visibility = Visibility.Visible;
                  }
                  else
                  {
                    this.stkOutgoingActionTilt.Visibility = Visibility.Hidden;
                  }
                }
                else if ((cmbActions.SelectedValue is LiveCommand))
                {
                  this.stkOutgoingActionTilt.Visibility = Visibility.Hidden;
                }
              }
              else
              {
                this.stkOutgoingActionTilt.Visibility = Visibility.Hidden;
              }
            }
          }
          else
          {
            // Outside tilt mode the same rule applies, but it drives the single-value panel
            // instead of the tilt panel.
            this.stkOutgoingActionTilt.Visibility = Visibility.Hidden;
            //only command action now is editable
            if (this.IsOutgoingSms)
            {
              this.stkOutgoingAction.Visibility = Visibility.Visible;
              cmbActions.Visibility = Visibility.Hidden;
            }
            else
            {
              cmbActions.Visibility = Visibility.Visible;
              if (cmbActions.SelectedValue != null)
              {
                if ((cmbActions.SelectedValue is LiveCommandRoller))
                {
                  var localSelectedAction = cmbActions.SelectedValue as LiveCommandRoller;
                  if (localSelectedAction.Command == Commands.Movement ||
                    localSelectedAction.Command == Commands.Stop || localSelectedAction.Command == Commands.Tilt)
                  {
                    this.stkOutgoingAction.Visibility = Visibility.Visible;
                  }
                  else
                  {
                    this.stkOutgoingAction.Visibility = Visibility.Hidden;
                  }
                }
                else if ((cmbActions.SelectedValue is LiveCommand))
                {
                  this.stkOutgoingAction.Visibility = Visibility.Hidden;
                }
              }
              else
              {
                this.stkOutgoingAction.Visibility = Visibility.Hidden;
              }
            }
          }
          break;

        // For FN__LGT005, a value panel appears for Lux on any of the three command types, and for
        // Stop and Tilt on a roller command. Any other command hides it.
        case PartNumbersString.FN__LGT005:
          this.stkOutgoingActionTilt.Visibility = Visibility.Hidden;
          //only command action now is editable
          if (this.IsOutgoingSms)
          {
            this.stkOutgoingAction.Visibility = Visibility.Visible;
            cmbActions.Visibility = Visibility.Hidden;
          }
          else
          {
            cmbActions.Visibility = Visibility.Visible;

            if (cmbActions.SelectedValue != null)
            {
              if ((cmbActions.SelectedValue is LiveCommandDimmer))
              {
                if ((cmbActions.SelectedValue as LiveCommandDimmer).Command == Commands.Lux)
                {
                  this.stkOutgoingAction.Visibility = Visibility.Visible;
                }
                else
                {
                  this.stkOutgoingAction.Visibility = Visibility.Hidden;
                }
              }
              else if ((cmbActions.SelectedValue is LiveCommandRoller))
              {
                var localSelectedAction = cmbActions.SelectedValue as LiveCommandRoller;
                if (localSelectedAction.Command == Commands.Lux ||
                  localSelectedAction.Command == Commands.Stop || localSelectedAction.Command == Commands.Tilt)
                {
                  this.stkOutgoingAction.Visibility = Visibility.Visible;
                }
                else
                {
                  this.stkOutgoingAction.Visibility = Visibility.Hidden;
                }
              }
              else if ((cmbActions.SelectedValue is LiveCommandWindow))
              {
                if ((cmbActions.SelectedValue as LiveCommandWindow).Command == Commands.Lux)
                {
                  this.stkOutgoingAction.Visibility = Visibility.Visible;
                }
                else
                {
                  this.stkOutgoingAction.Visibility = Visibility.Hidden;
                }
              }
              else if ((cmbActions.SelectedValue is LiveCommand))
              {
                this.stkOutgoingAction.Visibility = Visibility.Hidden;
              }
            }
            else
            {
              this.stkOutgoingAction.Visibility = Visibility.Hidden;
            }
          }
          break;

        // For FN__HourCounting001, only SetWorkHour on a twin command takes a value.
        case PartNumbersString.FN__HourCounting001:
          this.stkOutgoingActionTilt.Visibility = Visibility.Hidden;
          //only command action now is editable
          if (this.IsOutgoingSms)
          {
            this.stkOutgoingAction.Visibility = Visibility.Visible;
            cmbActions.Visibility = Visibility.Hidden;
          }
          else
          {
            cmbActions.Visibility = Visibility.Visible;

            if (cmbActions.SelectedValue != null)
            {
              if ((cmbActions.SelectedValue is LiveCommandTwin))
              {
                if ((cmbActions.SelectedValue as LiveCommandTwin).Command == Commands.SetWorkHour)
                {
                  this.stkOutgoingAction.Visibility = Visibility.Visible;
                }
                else
                {
                  this.stkOutgoingAction.Visibility = Visibility.Hidden;
                }
              }
              else if ((cmbActions.SelectedValue is LiveCommand))
              {
                this.stkOutgoingAction.Visibility = Visibility.Hidden;
              }
            }
            else
            {
              this.stkOutgoingAction.Visibility = Visibility.Hidden;
            }
          }
          break;
        // These three parts show the value panel for Percentage on a dimmer, Movement, Stop or
        // Tilt on a roller, and Movement on a window command.
        case PartNumbersString.FN__Rollerblind002:
        case PartNumbersString.FN__LGT004:
        case PartNumbersString.FN__WindowControl001:
          this.stkOutgoingActionTilt.Visibility = Visibility.Hidden;
          //only command action now is editable
          if (this.IsOutgoingSms)
          {
            this.stkOutgoingAction.Visibility = Visibility.Visible;
            cmbActions.Visibility = Visibility.Hidden;
          }
          else
          {
            cmbActions.Visibility = Visibility.Visible;

            if (cmbActions.SelectedValue != null)
            {
              if ((cmbActions.SelectedValue is LiveCommandDimmer))
              {
                if ((cmbActions.SelectedValue as LiveCommandDimmer).Command == Commands.Percentage)
                {
                  this.stkOutgoingAction.Visibility = Visibility.Visible;
                }
                else
                {
                  this.stkOutgoingAction.Visibility = Visibility.Hidden;
                }
              }
              else if ((cmbActions.SelectedValue is LiveCommandRoller))
              {
                var localSelectedAction = cmbActions.SelectedValue as LiveCommandRoller;
                if (localSelectedAction.Command == Commands.Movement ||
                  localSelectedAction.Command == Commands.Stop || localSelectedAction.Command == Commands.Tilt)
                {
                  this.stkOutgoingAction.Visibility = Visibility.Visible;
                }
                else
                {
                  this.stkOutgoingAction.Visibility = Visibility.Hidden;
                }
              }
              else if ((cmbActions.SelectedValue is LiveCommandWindow))
              {
                if ((cmbActions.SelectedValue as LiveCommandWindow).Command == Commands.Movement)
                {
                  this.stkOutgoingAction.Visibility = Visibility.Visible;
                }
                else
                {
                  this.stkOutgoingAction.Visibility = Visibility.Hidden;
                }
              }
              else if ((cmbActions.SelectedValue is LiveCommand))
              {
                this.stkOutgoingAction.Visibility = Visibility.Hidden;
              }
            }
            else
            {
              this.stkOutgoingAction.Visibility = Visibility.Hidden;
            }
          }
          break;

        default:
          break;
      }
    }

    private Visibility GetVisibilityForCurrentFx(string partNumbersEnum)
    {
      Visibility retValue = Visibility.Collapsed;
      switch (partNumbersEnum)
      {
        case PartNumbersString.FN__LGT005:
        case PartNumbersString.FN__LGT004:
          retValue = Visibility.Visible; break;
        case PartNumbersString.FN__Rollerblind001:
          retValue = Visibility.Visible; break;
        case PartNumbersString.FN__Rollerblind002:
          break;
      }
      return retValue;
    }

    /// <summary>
    /// Sets the title and the three labels using one of three wordings: mail, outgoing SMS and
    /// incoming SMS. Mail has no incoming variant, and IsEditMode changes only the title.
    /// </summary>
    private void LocalizeThisWindow()
    {
      if (IsMailAddress)
      {
        if (this.IsEditMode)
        {
          this.WindowSmsOptions.Title = Common.UILabels.EditOutgoingMail.Localize();
        }
        else
        {
          this.WindowSmsOptions.Title = Common.UILabels.AddOutgoingMail.Localize();
        }
        this.lblTelephoneNumbers.Content = Common.UILabels.SendMailToAddress.Localize();
        this.lblTextForEvent.Content = Common.UILabels.MailTextForEvent.Localize();
        this.lblAction.Content = Common.UILabels.SendWhenSignal.Localize();
      }
      else
      {
        //Labels
        if (this.IsOutgoingSms)
        {
          if (this.IsEditMode)
          {
            this.WindowSmsOptions.Title = Common.UILabels.EditOutgoingSms.Localize();
          }
          else
          {
            this.WindowSmsOptions.Title = Common.UILabels.AddOutgoingSms.Localize();
          }
          this.lblTelephoneNumbers.Content = Common.UILabels.SendSmsToNumber.Localize();


          this.lblTextForEvent.Content = Common.UILabels.SmsTextForEvent.Localize();
          this.lblAction.Content = Common.UILabels.SendWhenSignal.Localize();
        }
        else
        {
          if (this.IsEditMode)
          {
            this.WindowSmsOptions.Title = Common.UILabels.EditIncomingSms.Localize();
          }
          else
          {
            this.WindowSmsOptions.Title = Common.UILabels.AddIncomingSms.Localize();
          }

          this.lblTelephoneNumbers.Content = Common.UILabels.AcceptSmsFromNumber.Localize();

          this.lblTextForEvent.Content = Common.UILabels.WithThisText.Localize();
          this.lblAction.Content = Common.UILabels.WithThisAction.Localize();
        }
      }
    }

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      // A false DialogResult tells the caller to discard the rule, and none of the result
      // properties are filled.
      this.DialogResult = false;
      this.Close();
    }

    /// <summary>
    /// Copies the user's choices into the public properties the caller reads after the dialog
    /// closes with a true DialogResult.
    /// </summary>
    private void btnConfirm_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
      // The first phone entry is stored as the literal "all_recipients", while its display text
      // stays the entry itself. Any other entry is stored as its own text.
      if (this.cmbTelephoneNumbers.SelectedIndex == 0)
      {
        this.TelephoneNumberToDisplay = this.cmbTelephoneNumbers.SelectedItem.ToString();
        this.TelephoneNumber = "all_recipients";
      }
      else
      {
        this.TelephoneNumber = this.cmbTelephoneNumbers.SelectedItem.ToString();
      }
      this.TelephoneNumberToDisplay = this.cmbTelephoneNumbers.SelectedItem.ToString();
      this.SelectedIndexAction = this.cmbActions.SelectedIndex;


      // An action is selected, which is the usual incoming case. The stored action text is derived
      // from the command.
      if (cmbActions.SelectedValue != null)
      {
        LiveCommand SelectedAction = (LiveCommand)cmbActions.SelectedValue;

        // For FN__LGT004, FN__LGT005 and FN__HourCounting001, commands are turned into numeric
        // codes. TurnOff is 0, S1 to S5 are 1 to 5, and Percentage, Lux, SetupCounter and
        // SetWorkHour take the spinner value. Example: Percentage with the spinner at 45 stores
        // "45".
        if (this.CurrentFx.PartNumber == PartNumbersString.FN__LGT004 ||
           this.CurrentFx.PartNumber == PartNumbersString.FN__LGT005 || this.CurrentFx.PartNumber == PartNumbersString.FN__HourCounting001)
        {
          long localValue = -1;
          switch (SelectedAction.Command)
          {
            case Commands.TurnOff: localValue = 0; break;
            case Commands.S1: localValue = 1; break;
            case Commands.S2: localValue = 2; break;
            case Commands.S3: localValue = 3; break;
            case Commands.S4: localValue = 4; break;
            case Commands.S5: localValue = 5; break;

            case Commands.Percentage:
            case Commands.Lux:
              localValue = Convert.ToInt32(spinAction.Value);
              break;
            // SequenceA stores 30001 for both FN__LGT004 and FN__LGT005.
            case Commands.SequenceA:
              if (this.CurrentFx.PartNumber == PartNumbersString.FN__LGT004)
              {
                localValue = 30001; break;
              }
              else if ((this.CurrentFx.PartNumber == PartNumbersString.FN__LGT005))
              {
                localValue = 30001; break;
              }
              else
              {
                // For HourCounting001, SequenceA and SequenceB leave localValue at -1, so
                // SelectedActionString is not set for them here.
                break;// for hourcounting001 we maintain spinedit set to - 1 for tiemr
              }

            // SequenceB stores 30002 for FN__LGT004 and FN__LGT005. For FN__HourCounting001 it
            // stores no code.
            case Commands.SequenceB:
              if (this.CurrentFx.PartNumber == PartNumbersString.FN__LGT004)
              {
                localValue = 30002; break;
              }
              else if ((this.CurrentFx.PartNumber == PartNumbersString.FN__LGT005))
              {
                localValue = 30002; break;
              }
              else
              {
                break;// for hourcounting001 we maintain spinedit set to - 1 for tiemr
              }
            case Commands.SetupCounter:
            case Commands.SetWorkHour:
              localValue = Convert.ToInt32(spinAction.Value);
              break;
            case Commands.GetFxState:
              this.SelectedActionString = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(SelectedAction.Command);
              break;
            // These commands set neither a code nor a name, so SelectedActionString keeps whatever
            // it held before, which is null on a first confirm.
            case Commands.None:
            case Commands.Off:
            case Commands.GasDetected:
              break;
            default:
              {
                this.SelectedActionString = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(SelectedAction.Command);
                break;
              }
          }

          this.SelectedActionStringToDisplay = SelectedAction.CommandsLocalization.Localize(CurrentFx.PartNumber).ToString();
          // -1 is the "no code" marker. Example: Percentage with the spinner still at -1 leaves
          // SelectedActionString untouched.
          if (localValue != -1)
          {
            this.SelectedActionString = localValue.ToString();
          }
        }
        else
        {
          // Every other part number stores the command name, whatever the command.
          this.SelectedActionString = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(SelectedAction.Command);
          if (this.CurrentFx != null)
          {
            this.SelectedActionStringToDisplay = SelectedAction.CommandsLocalization.Localize(CurrentFx.PartNumber).ToString();
          }
        }
        //ParameterId
        this.ParameterId = SelectedAction.UId;
      }
      else
      {
        // No action is selected, which is the usual outgoing case. Both action texts become the
        // StateLabel text for the spinner value, with live labels for FN__LGT004, FN__LGT005 and
        // custom-managed parts, and event labels otherwise. An untouched spinner passes -1.
        double liveValue = Convert.ToDouble(spinAction.Value);
        if (this.CurrentFx != null)
        {
          if (this.CurrentFx.PartNumber == PartNumbersString.FN__LGT004 ||
           this.CurrentFx.PartNumber == PartNumbersString.FN__LGT005)
          {
            this.SelectedActionStringToDisplay = this.SelectedActionString = this.CurrentFx.StateLabel.GetLiveLabel(liveValue);
          }
          else
          {
            if (this.IsCustomSpinEditToManage)
            {
              this.SelectedActionStringToDisplay = this.SelectedActionString = this.CurrentFx.StateLabel.GetLiveLabel(liveValue);
            }
            else
            {
              this.SelectedActionStringToDisplay = this.SelectedActionString = this.CurrentFx.StateLabel.GetEventLabel(liveValue);
            }
          }
        }
      }

      ///CUSTOM MANAGE FX 
      if (this.CurrentFx.PartNumber != PartNumbersString.FN__Rollerblind001)
      {
        // The decimal spinner value is truncated to int by the cast.
        SelectedCommandValue = (int)spinAction.Value;
      }
      else
      {
        if (IsTiltRollerCurrentPosition)
        {
          // Tilt mode packs movement and tilt into one word and replaces the display text with the
          // combined movement and tilt description.
          SelectedCommandValue =
                                     MovementAndTiltHelper.GetWordFromMoveAndTilt((int)spinMovement.Value, (int?)spinTilting.Value);
          var stringToDisplay = MovementAndTiltHelper.GetPositionFromMoveAndTilt((int)spinMovement.Value, (int?)spinTilting.Value).GetMovementAndTiltingAsText();
          this.SelectedActionStringToDisplay = stringToDisplay;
        }
        else
        {
          SelectedCommandValue = (int)spinAction.Value;
        }
      }
      /**************************************************/
      this.MessageText = this.txtAction.Text;
      // MessageText is captured before closing, so the caller reads it together with the other
      // results.
      this.Close();
    }

    /// <summary>
    /// Every text change re-checks the confirm button. For SMS only, it also refreshes the
    /// remaining-characters count through the same helper the key filter uses.
    /// </summary>
    private void txtAction_TextChanged(object sender, TextChangedEventArgs e)
    {
      ManageConfirmButton();
      if (!IsMailAddress)
      {
        this.lblCharsRemains.Content = Common.UILabels.CharsRemains.Localize() + ": " + SmsHelper.GetRemainCharNumbers(txtAction.Text, IsMailAddress);
      }
    }
    /// <summary>
    /// Each access returns the SmsStringParseHelper singleton.
    /// </summary>
    private SmsStringParseHelper SmsHelper
    {
      get
      {
        return SmsStringParseHelper.GetInstance();
      }
    }

    /// <summary>
    /// Outgoing rules need text, at least one spinner away from -1, and a phone entry, with more
    /// than one entry in the list. Incoming rules need text, an action and the same phone
    /// conditions. A command that takes a value then also needs a value: for example, an incoming
    /// roller Movement with all spinners at -1 stays disabled.
    /// </summary>
    private void ManageConfirmButton()
    {
      bool isEnabled = false;
      if (IsOutgoingSms)
      {
        if (!string.IsNullOrEmpty(txtAction.Text) && (this.spinAction.Value != -1 || this.spinMovement.Value != -1 || this.spinTilting.Value != -1) && this.cmbTelephoneNumbers.SelectedIndex > -1 && this.cmbTelephoneNumbers.Items.Count > 1)
        {
          isEnabled = true;
        }
      }
      else
      {
        //incoming phone
        if (!string.IsNullOrEmpty(txtAction.Text) && this.cmbActions.SelectedIndex != -1 && this.cmbTelephoneNumbers.SelectedIndex > -1 && this.cmbTelephoneNumbers.Items.Count > 1)
        {
          //here we set to enabled now because with the combo items select we must check for live command select
          isEnabled = true;
          if (this.cmbActions.SelectedValue != null)
          {
            if ((cmbActions.SelectedValue is LiveCommandDimmer))
            {
              if ((cmbActions.SelectedValue as LiveCommandDimmer).Command == Commands.Percentage && this.spinAction.Value == -1)
              {
                isEnabled = false;
              }
            }
            else if ((cmbActions.SelectedValue is LiveCommandRoller))
            {
              var localSelectedAction = cmbActions.SelectedValue as LiveCommandRoller;
              if ((localSelectedAction.Command == Commands.Movement || localSelectedAction.Command == Commands.Stop ||
                localSelectedAction.Command == Commands.Tilt) && (this.spinAction.Value == -1 && this.spinTilting.Value == -1 && this.spinMovement.Value == -1))
              {
                isEnabled = false;
              }
            }
            else if ((cmbActions.SelectedValue is LiveCommandWindow))
            {
              if ((cmbActions.SelectedValue as LiveCommandWindow).Command == Commands.Movement && this.spinAction.Value == -1
                && this.spinTilting.Value == -1 && this.spinMovement.Value == -1)
              {
                isEnabled = false;
              }
            }
          }
        }
        else
          isEnabled = false;
      }
      btnConfirm.IsEnabled = isEnabled;
    }

    private void spinRaise_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
    {
      /// here we simulate real time label change
      double newButOldValue = Convert.ToDouble(e.NewValue);
      if (this.CurrentFx != null)
      {
        if (this.CurrentFx.PartNumber == PartNumbersString.FN__LGT004)
        {
          this.lblActionSpin.Content = this.CurrentFx.StateLabel.GetLiveLabel(newButOldValue);
        }
        else
        {
          if (this.CurrentFx.PartNumber == PartNumbersString.FN__LGT005)
          {
            if (IsOutgoingSms)
            {
              this.lblActionSpin.Content = this.CurrentFx.StateLabel.GetLiveLabel(newButOldValue);
            }
            else
            {
              //incoming sms
              this.lblActionSpin.Content = this.CurrentFx.StateLabel.GetEventLabel(newButOldValue);
            }
          }
          else
          {
            if (this.IsCustomSpinEditToManage)
            {
              this.lblActionSpin.Content = this.CurrentFx.StateLabel.GetLiveLabel(newButOldValue);
            }
            else
            {
              this.lblActionSpin.Content = this.CurrentFx.StateLabel.GetEventLabel(newButOldValue);
            }
          }
        }
      }
    }

    private void spinAction_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      // A new spinner value can satisfy or break the value requirement in ManageConfirmButton.
      ManageConfirmButton();
    }

    private void cmbTelephoneNumbers_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ManageConfirmButton();
      // Visibility of the value panel is re-evaluated here as well as in
      // ManageComboSpinVisibility.
      ManageVisibilityForSpinEdit();
    }

    public void txtActionKeyDown(object sender, RoutedEventArgs e)
    {
      ///nothing to do
    }
    /// <summary>
    /// Only the combined movement and tilt label is refreshed here, and the returned word is
    /// discarded. btnConfirm_Click computes the word again from the spinners.
    /// </summary>
    private void OnSpinRaiseMovement(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      //call utility to find the word from parameters and put it into command value
      GetWordByUI(spinMovement, spinTilting, this.lblSelectedMovementAndTilting);
      ManageConfirmButton();
    }
    /// <summary>
    /// Mirrors OnSpinRaiseMovement, so a change to either spinner refreshes the same label.
    /// </summary>
    private void OnSpinRaiseTilting(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      //call utility to find the word from parameters and put it into command value
      GetWordByUI(spinMovement, spinTilting, this.lblSelectedMovementAndTilting);
      ManageConfirmButton();
    }

    /// <summary>
    /// Converts both spinner values to int, builds a Position from them, writes its movement and
    /// tilt text to the label and returns the word from GetPositionAsWord. With both spinners at
    /// -1, it builds the Position from -1 and -1.
    /// </summary>
    int GetWordByUI(DevExpress.Xpf.Editors.SpinEdit spinMovement, DevExpress.Xpf.Editors.SpinEdit spinTilting, System.Windows.Controls.Label lblToUpdate)
    {
      int actualMovement = Convert.ToInt32(spinMovement.Value);
      int actualTilt = Convert.ToInt32(spinTilting.Value);
      MovementAndTiltHelper.Position position = MovementAndTiltHelper.GetPositionFromMoveAndTilt(actualMovement, actualTilt);
      lblToUpdate.Content = position.GetMovementAndTiltingAsText();
      return position.GetPositionAsWord();
    }
  }
}
