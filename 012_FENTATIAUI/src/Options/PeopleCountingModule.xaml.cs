/*
 * Edits an OptionCountingPeople through two yes/no selectors, two pairs of first-channel radio
 * buttons and a timeout spinner. BindOption first copies the option's values into the controls and
 * only then attaches the change handlers, which copy control state back into the option. For two
 * specific part numbers with the expected input count, a channel pair can be enabled only when
 * both of its inputs are in pulse work mode, and the option flag is cleared otherwise. Unbind
 * detaches the same handlers and drops the option, so Bind and Unbind are meant to alternate.
 * Captions and tooltips are localized once, in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NLog;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using Control = System.Windows.Controls.Control;
using UserControl = System.Windows.Controls.UserControl;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    public partial class PeopleCountingModule : UserControl, IEditor
    {
        /// <summary>
        /// Used only to warn when Bind receives an object of another type.
        /// </summary>
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The option being edited. It is null before the first bind and after Unbind; the handlers
        /// that write into it are attached only after it has been set.
        /// </summary>
        private OptionCountingPeople _currentOption;

        public PeopleCountingModule()
        {
            InitializeComponent();
            // Localized once here rather than on each bind, since none of these captions depend on
            // the bound option.
            LocalizeComponent();
        }

        public ObjectModel.Interfaces.IEditable BoundElement
        {
            get { return _currentOption; }
        }

        /// <summary>
        /// Removes exactly the handlers BindOption adds. Without this, a second bind would leave
        /// them attached twice and every change would be written once per subscription.
        /// </summary>
        public void Unbind()
        {
            rbCountingPeopleEnabledOnCh1Ch2.rdbYes.Checked  -= this.evChange;
            rbCountingPeopleEnabledOnCh1Ch2.rdbNo.Checked   -= this.evChange;
            rbCountingPeopleEnabledOnCh3Ch4.rdbYes.Checked  -= this.evChange;
            rbCountingPeopleEnabledOnCh3Ch4.rdbNo.Checked   -= this.evChange;
            rbCh1First.Checked                              -= this.evChange;
            rbCh2First.Checked                              -= this.evChange;
            rbCh3First.Checked                              -= this.evChange;
            rbCh4First.Checked                              -= this.evChange;

            this.spnAutocountTimeout.EditValueChanged -= spnAutocountTimeout_EditValueChanged;

            DataContext = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
            _currentOption = null;
        }

        /// <summary>
        /// Only OptionCountingPeople is accepted; any other object is logged and the editor keeps
        /// its previous state.
        /// </summary>
        public void Bind(ObjectModel.Interfaces.IEditable objToEdit)
        {
            OptionCountingPeople optPeopleCounting = objToEdit as OptionCountingPeople;
            if (optPeopleCounting != null)
            {
                BindOption(optPeopleCounting);
            }
            else
            {
                Logger.Warn("OptionCountingPeople: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Controls are filled first and handlers attached last, so setting IsChecked here does not
        /// fire evChange and write half-populated state back into the option. When the option has
        /// no Owner, or the Owner is not an IModule, the controls keep their previous values but
        /// the handlers are still attached.
        /// </summary>
        public void BindOption(OptionCountingPeople optionPeopleCounting)
        {
            _currentOption = optionPeopleCounting;

            if (optionPeopleCounting.Owner != null)
            {
                IModule module = optionPeopleCounting.Owner as IModule;
                
                // Collapses the whole content panel when the option asks for auto-counting options
                // to be hidden; the values below are still loaded.
                stkContent.Visibility = optionPeopleCounting.AreAutoCountingOptionsHide ? Visibility.Collapsed : Visibility.Visible;

                if (module != null)
                {
                    // The per-pair check applies only to these two part numbers with 4 or 5
                    // inputs. Either count guarantees that indexes 0 to 3 exist. Other modules
                    // leave both selectors enabled or disabled as they already were.
                    if ((module.PartNumber.Equals("SH2INDI424")  && module.ProvidedSignals[SignalDirections.Input].Count == 4)
                         ||  module.PartNumber.Equals("SHPINCNTS04") && module.ProvidedSignals[SignalDirections.Input].Count == 5)
                    {
                        // A pair qualifies only when both of its inputs are in
                        // In_Real_Analogue_Pulse mode. For example, input 0 in pulse mode and
                        // input 1 in any other mode leaves ch1ch2Counting false.
                        bool ch1ch2Counting = (module.ProvidedSignals[SignalDirections.Input][0].CurrentWorkMode ==  SignalModalities.In_Real_Analogue_Pulse && module.ProvidedSignals[SignalDirections.Input][1].CurrentWorkMode ==  SignalModalities.In_Real_Analogue_Pulse);
                        bool ch3ch4Counting = (module.ProvidedSignals[SignalDirections.Input][2].CurrentWorkMode ==  SignalModalities.In_Real_Analogue_Pulse && module.ProvidedSignals[SignalDirections.Input][3].CurrentWorkMode ==  SignalModalities.In_Real_Analogue_Pulse);
                        this.rbCountingPeopleEnabledOnCh1Ch2.IsEnabled = ch1ch2Counting;
                        this.rbCountingPeopleEnabledOnCh3Ch4.IsEnabled = ch3ch4Counting;
                        // Forces the flag off in the model, so a pair that cannot count is not
                        // kept as enabled while its selector is disabled.
                        if(!ch1ch2Counting)
                        {
                            _currentOption.CountingPeopleEnabledOnCh1Ch2 = false;
                        }
                        if (!ch3ch4Counting)
                        {
                            _currentOption.CountingPeopleEnabledOnCh3Ch4 = false;
                        }
                    }

                    rbCountingPeopleEnabledOnCh1Ch2.IsChecked = _currentOption.CountingPeopleEnabledOnCh1Ch2;
                    rbCountingPeopleEnabledOnCh3Ch4.IsChecked = _currentOption.CountingPeopleEnabledOnCh3Ch4;
                    
                    // Exactly one button of each pair is checked, chosen by the flag: true selects
                    // the channel 2 button, false the channel 1 button.
                    if (_currentOption.EnableCountingOnCh2First)
                    {
                        rbCh1First.IsChecked = false;
                        rbCh2First.IsChecked = true;
                    }
                    else
                    {
                        rbCh1First.IsChecked = true;
                        rbCh2First.IsChecked = false;
                    }

                    if (_currentOption.EnableCountingOnCh4First)
                    {
                        rbCh3First.IsChecked = false;
                        rbCh4First.IsChecked = true;
                    }
                    else
                    {
                        rbCh3First.IsChecked = true;
                        rbCh4First.IsChecked = false;
                    }
                    // The spinner shows the stored value times 0.05. For example, a
                    // TimeoutTimeBase of 200 is shown as 10, and the handler below divides 10 by
                    // 0.05 to get 200 back.
                    spnAutocountTimeout.Value = (decimal)(_currentOption.TimeoutTimeBase * 0.05);
                }
            }
            rbCountingPeopleEnabledOnCh1Ch2.rdbYes.Checked  += this.evChange;
            rbCountingPeopleEnabledOnCh1Ch2.rdbNo.Checked   += this.evChange;
            rbCountingPeopleEnabledOnCh3Ch4.rdbYes.Checked  += this.evChange;
            rbCountingPeopleEnabledOnCh3Ch4.rdbNo.Checked   += this.evChange;
            rbCh1First.Checked                              += this.evChange;
            rbCh2First.Checked                              += this.evChange;
            rbCh3First.Checked                              += this.evChange;
            rbCh4First.Checked                              += this.evChange;
            this.spnAutocountTimeout.EditValueChanged       += spnAutocountTimeout_EditValueChanged;
        }

        /// <summary>
        /// Inverse of the conversion in BindOption, written on every spinner edit.
        /// </summary>
        private void spnAutocountTimeout_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            _currentOption.TimeoutTimeBase = ((double)spnAutocountTimeout.Value) / 0.05;
        }

        /// <summary>
        /// Shared handler for all eight Checked events. It ignores the sender and re-reads every
        /// control, so the option mirrors the whole UI state. Because only Checked is handled, it
        /// runs when a button becomes checked, not when one is cleared.
        /// </summary>
        private void evChange(object sender, System.Windows.RoutedEventArgs e)
        {
            _currentOption.CountingPeopleEnabledOnCh1Ch2 = this.rbCountingPeopleEnabledOnCh1Ch2.IsChecked;
            _currentOption.CountingPeopleEnabledOnCh3Ch4 = this.rbCountingPeopleEnabledOnCh3Ch4.IsChecked;
          

            // IsChecked is nullable; a null state leaves the stored direction unchanged.
            if (rbCh2First.IsChecked != null)
            {
                _currentOption.EnableCountingOnCh2First = rbCh2First.IsChecked.Value;
            }

            if (rbCh4First.IsChecked != null)
            {
                _currentOption.EnableCountingOnCh4First = rbCh4First.IsChecked.Value;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            rbCountingPeopleEnabledOnCh1Ch2.YesCaption  = UILabels.AutocountFunctionActiveOnCh1Ch2.Localize();
            rbCountingPeopleEnabledOnCh3Ch4.YesCaption  = UILabels.AutocountFunctionActiveOnCh3Ch4.Localize();
            lblAutocountTimeout.Content                 = UILabels.AutocountTimeoutSec.Localize();
            lblCountingCh1Ch2First.Content              = UILabels.IncrementalCountingDirectionCh1Ch2.Localize();
            lblCountingCh3Ch4First.Content              = UILabels.IncrementalCountingDirectionCh3Ch4.Localize();
            rbCh1First.ToolTip                          = UILabels.Channel1First.Localize();
            rbCh2First.ToolTip                          = UILabels.Channel2First.Localize();
            rbCh3First.ToolTip                          = UILabels.Channel3First.Localize();
            rbCh4First.ToolTip                          = UILabels.Channel4First.Localize();
            
        }

        /// <summary>
        /// This editor declares no extra UI requirements, and Execute ignores every action.
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        public void Execute(IEditorAction action)
        {
        }
    }
}
