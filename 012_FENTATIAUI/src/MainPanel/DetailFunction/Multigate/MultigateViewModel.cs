/*
 * Drives the live detail panel of a multigate function by mirroring state and label strings from
 * an FnMultigate model into bindable properties and sending force or custom actions back to the
 * controller. OnBind must run first: it resolves the model, fills the labels, sets formula 2–4
 * visibility from a flag word and builds the action panel. OnUpdateLive then refreshes the current
 * state strings, and OnCmdExexute maps command strings to actions sent by Send. Send and
 * OnUpdateLive read FxModel, and OnUnbind sets it to null, so both need a bind that has not yet
 * been undone.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxMultigate.Pages.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using System;
using System.Linq;
using System.Windows;


namespace FENTATIA.UI.MainPanel.DetailFunction.Multigate
{
    public class MultigateViewModel : DetailFunctionBase
    {

        /// <summary>
        /// Set in OnBind and cleared in OnUnbind, so it is null whenever no function is bound.
        /// </summary>
        public FnMultigate FxModel;

        //props
        private string _state;
        public string State
        {
            get { return _state; }
            set
            {
                // The equality guard stops OnPropertyChanged from firing when a live refresh
                // writes the same text again. Every setter below uses the same guard.
                if (string.Equals(_state, value)) return;
                _state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        private string _state1;
        public string State1
        {
            get { return _state1; }
            set
            {
                if (string.Equals(_state1, value)) return;
                _state1 = value;
                OnPropertyChanged(nameof(State1));
            }
        }

        private string _state2;
        public string State2
        {
            get { return _state2; }
            set
            {
                if (string.Equals(_state2, value)) return;
                _state2 = value;
                OnPropertyChanged(nameof(State2));
            }
        }

        private string _state3;
        public string State3
        {
            get { return _state3; }
            set
            {
                if (string.Equals(_state3, value)) return;
                _state3 = value;
                OnPropertyChanged(nameof(State3));
            }
        }

        private string _state4;
        public string State4
        {
            get { return _state4; }
            set
            {
                if (string.Equals(_state4, value)) return;
                _state4 = value;
                OnPropertyChanged(nameof(State4));
            }
        }

        /// <summary>
        /// The StateTxt properties hold localized labels, set once per bind, while the State
        /// properties above hold the live values that OnUpdateLive rewrites.
        /// </summary>
        private string _stateTxt;
        public string StateTxt
        {
            get { return _stateTxt; }
            set
            {
                if (string.Equals(_stateTxt, value)) return;
                _stateTxt = value;
                OnPropertyChanged(nameof(StateTxt));
            }
        }

        private string _stateTxt1;
        public string StateTxt1
        {
            get { return _stateTxt1; }
            set
            {
                if (string.Equals(_stateTxt1, value)) return;
                _stateTxt1 = value;
                OnPropertyChanged(nameof(StateTxt1));
            }
        }

        private string _stateTxt2;
        public string StateTxt2
        {
            get { return _stateTxt2; }
            set
            {
                if (string.Equals(_stateTxt2, value)) return;
                _stateTxt2 = value;
                OnPropertyChanged(nameof(StateTxt2));
            }
        }

        private string _stateTxt3;
        public string StateTxt3
        {
            get { return _stateTxt3; }
            set
            {
                if (string.Equals(_stateTxt3, value)) return;
                _stateTxt3 = value;
                OnPropertyChanged(nameof(StateTxt3));
            }
        }

        private string _stateTxt4;
        public string StateTxt4
        {
            get { return _stateTxt4; }
            set
            {
                if (string.Equals(_stateTxt4, value)) return;
                _stateTxt4 = value;
                OnPropertyChanged(nameof(StateTxt4));
            }
        }

        /// <summary>
        /// The bool properties and the Visibility properties below are derived from the same flags
        /// in OnBind. They always agree, so the view can bind to whichever form it needs.
        /// </summary>
        private bool _formula2IsVisible;
        public bool Formula2IsVisible
        {
            get => _formula2IsVisible;
            set
            {
                if (_formula2IsVisible == value) return;
                _formula2IsVisible = value;
                OnPropertyChanged(nameof(Formula2IsVisible));
            }
        }

        private bool _formula3IsVisible;
        public bool Formula3IsVisible
        {
            get => _formula3IsVisible;
            set
            {
                if (_formula3IsVisible == value) return;
                _formula3IsVisible = value;
                OnPropertyChanged(nameof(Formula3IsVisible));
            }
        }

        private bool _formula4IsVisible;
        public bool Formula4IsVisible
        {
            get => _formula4IsVisible;
            set
            {
                if (_formula4IsVisible == value) return;
                _formula4IsVisible = value;
                OnPropertyChanged(nameof(Formula4IsVisible));
            }
        }

        private Visibility _formula2Visibility;

        private Visibility _formula3Visibility;

        private Visibility _formula4Visibility;

        public Visibility Formula2Visibility
        {
            get => _formula2Visibility;
            set
            {
                if (_formula2Visibility == value) return;
                _formula2Visibility = value;
                OnPropertyChanged(nameof(Formula2Visibility));
            }
        }

        public Visibility Formula3Visibility
        {
            get => _formula3Visibility;
            set
            {
                if (_formula3Visibility == value) return;
                _formula3Visibility = value;
                OnPropertyChanged(nameof(Formula3Visibility));
            }
        }

        public Visibility Formula4Visibility
        {
            get => _formula4Visibility;
            set
            {
                if (_formula4Visibility == value) return;
                _formula4Visibility = value;
                OnPropertyChanged(nameof(Formula4Visibility));
            }
        }

        /// <summary>
        /// The bound function has to resolve to an FnMultigate, because the cast result is
        /// dereferenced straight away when the labels are filled.
        /// </summary>
        protected override void OnBind(IFunction iFun)
        {
            //Get Function object from FnInterface
            FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnMultigate;

            //Get texts and live property from function model           
            StateTxt = FxModel.Status.State.LocalizationKey.Localize();
            StateTxt1 = FxModel.Status.State1.LocalizationKey.Localize();
            StateTxt2 = FxModel.Status.State2.LocalizationKey.Localize();
            StateTxt3 = FxModel.Status.State3.LocalizationKey.Localize();
            StateTxt4 = FxModel.Status.State4.LocalizationKey.Localize();


            // Only formulas 2 to 4 have visibility flags. For example, if the flag word has only
            // Formula2ComparatorVisible set, formula 2 is Visible and formulas 3 and 4 are
            // Collapsed.
            MultigateEnum.FlagEnable e = (MultigateEnum.FlagEnable)FxModel.Flags.Content.Value;
            Formula2IsVisible = e.HasFlag(MultigateEnum.FlagEnable.Formula2ComparatorVisible);
            Formula3IsVisible = e.HasFlag(MultigateEnum.FlagEnable.Formula3ComparatorVisible);
            Formula4IsVisible = e.HasFlag(MultigateEnum.FlagEnable.Formula4ComparatorVisible);

            Formula2Visibility = e.HasFlag(MultigateEnum.FlagEnable.Formula2ComparatorVisible) ? Visibility.Visible : Visibility.Collapsed;
            Formula3Visibility = e.HasFlag(MultigateEnum.FlagEnable.Formula3ComparatorVisible) ? Visibility.Visible : Visibility.Collapsed;
            Formula4Visibility = e.HasFlag(MultigateEnum.FlagEnable.Formula4ComparatorVisible) ? Visibility.Visible : Visibility.Collapsed;

            //create action panel view model
            var action = new ActionInt();
            // A new, empty ActionInt seeds the panel, and the part number of the raw function is
            // passed along with the model. Refresh runs once after construction.
            Action = new ActionPanelViewModel(action, FxModel.RawFunction.GetPartNumber(), FxModel);
            Action.Refresh();
        }


        /// <summary>
        /// Only the model reference is cleared. The labels, states and action panel keep their last
        /// values until the next bind replaces them.
        /// </summary>
        protected override void OnUnbind()
        {
            FxModel = null;
        }


        protected override void OnCmdExexute(string parameter)
        {
            // Parameter strings that match no case fall through the switch without any effect.
            switch (parameter)
            {
                case "Toggle1ForceOn":
                    Send(MultigateEnum.Action.Toggle1ForceOn);
                    break;
                case "Toggle1ForceOff":
                    Send(MultigateEnum.Action.Toggle1ForceOff);
                    break;
                case "Toggle2ForceOn":
                    Send(MultigateEnum.Action.Toggle2ForceOn);
                    break;
                case "Toggle2ForceOff":
                    Send(MultigateEnum.Action.Toggle2ForceOff);
                    break;
                case "Toggle3ForceOn":
                    Send(MultigateEnum.Action.Toggle3ForceOn);
                    break;
                case "Toggle3ForceOff":
                    Send(MultigateEnum.Action.Toggle3ForceOff);
                    break;
                case "Toggle4ForceOn":
                    Send(MultigateEnum.Action.Toggle4ForceOn);
                    break;
                case "Toggle4ForceOff":
                    Send(MultigateEnum.Action.Toggle4ForceOff);
                    break;
                // The action panel saves its edits and returns a command. Only an ActionInt with
                // an Action greater than zero is sent, so zero, negative values and other command
                // types are ignored.
                case "Custom":
                    if (Action != null)
                    {
                        if (Action.SaveAndGetCommand() is ActionInt cmd && cmd.Action > 0)
                        {
                            // The int is cast straight to MultigateEnum.Action, with no check that
                            // the enum defines that value.
                            Send((MultigateEnum.Action)cmd.Action);
                        };
                    }
                    break;
                case "OpenSettingsEditor":
                    // ShowDialog is modal, so this command does not return until the editor window
                    // is closed. Setting the owner to the main window ties the dialog to it.
                    var liveEditor = new LiveEditorUc();
                    liveEditor.BindFunction(FxModel);
                    liveEditor.Owner = System.Windows.Application.Current.MainWindow;
                    liveEditor.ShowDialog();
                    break;
            }
        }



        /// <summary>
        /// Sends one action by writing its integer code into the Action parameter of the model. The
        /// controller is then asked to send the data for that parameter's id.
        /// </summary>
        void Send(MultigateEnum.Action action)
        {
            // The write comes before the send call, so the value held under this parameter id is
            // the new action code when the send is requested.
            FxModel.Action.Content.Value = (int)action;

            //send action to dispatcher...
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        /// <summary>
        /// Called for each live refresh after a bind. State is formatted by the base-class
        /// GetValueStr, while State1–State4 pass their current values through
        /// GetStateFormulaString.
        /// </summary>
        protected override void OnUpdateLive()
        {
            //Update data from function model
            State = GetValueStr(FxModel.Status.State);
            State1 = MultigateEnum.GetStateFormulaString(FxModel.Status.State1.CurrentValue);
            State2 = MultigateEnum.GetStateFormulaString(FxModel.Status.State2.CurrentValue);
            State3 = MultigateEnum.GetStateFormulaString(FxModel.Status.State3.CurrentValue);
            State4 = MultigateEnum.GetStateFormulaString(FxModel.Status.State4.CurrentValue);
        }
    }
}
