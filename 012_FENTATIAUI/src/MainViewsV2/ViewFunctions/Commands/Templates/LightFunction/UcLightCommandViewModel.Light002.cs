/*
 * View model for the FnLight002 light function's command panel, built from a function id. The
 * constructor resolves the function, creates SendData, then walks the function's
 * AvailableLiveCommands. For each of TurnOn, TurnOff, EnableAutomation and DisableAutomation that
 * the function lists, it fills a tooltip from the state labels, an icon path from GetImagePath and
 * the matching Commands value. Commands the function does not list leave their tooltip, image path
 * and parameter unset. Every property raises PropertyChanged only on a real change.
 */
using System;
using System.Windows.Input;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.LightFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    public class UcLightCommandViewModel : CommandViewModel
    {
        #region Fields

        /// <summary>
        /// dls backs SendData. dlt to dlw back the TurnOn, TurnOff, EnableAutomation and
        /// DisableAutomation tooltips, dlx to dma their image paths and dmb to dme their Commands
        /// parameters, in that same order.
        /// </summary>
        private SendDataCommand dls;
        private FnLight002 _currentFunction;
        private string dlt;
        private string dlu;
        private string dlv;
        private string dlw;
        private string dlx;
        private string dly;
        private string dlz;
        private string dma;
        private Commands dmb;
        private Commands dmc;
        private Commands dmd;
        private Commands dme;

        #endregion

        public UcLightCommandViewModel(int fxId)
        {
            FxId = fxId;

            // Get actual Function Model.
            var selectedFunction =
                PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as FENTATIA.Model.Interfaces.IFunction)
                    as FnLight002;

            // An id that is not an FnLight002 leaves CurrentFunction and SendData null, and every
            // tooltip, image path and parameter at its default.
            if (selectedFunction == null) return;

            CurrentFunction = selectedFunction;

            // Unlike the hour-counting view model, SendData is created before the commands are
            // read. It therefore exists even when AvailableLiveCommands is empty or lists none of
            // the four commands.
            SendData = new SendDataCommand(this);

            // Get function commands
            if (CurrentFunction != null)
                foreach (var liveCommands in CurrentFunction.RawFunction.AvailableLiveCommands)
                    switch (liveCommands.Key)
                    {
                        #region Light Turn On Command Initialization

                        // Keys other than the four handled here pass through the switch with no
                        // effect. Example: a function listing only TurnOn and TurnOff leaves both
                        // automation tooltips and image paths null and their parameters at the
                        // default Commands value.
                        case Commands.TurnOn:
                            // The label comes from the function's StateLabel for this live command
                            // entry, not from the Commands key.
                            TurnOnTooltip =
                                CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommands.Value);
                            // GetImagePath, from CommandViewModel, is given the command and the
                            // function's part number.
                            TurnOnImagePath = GetImagePath(Commands.TurnOn, CurrentFunction.RawFunction.PartNumber);
                            // The parameter is the same Commands value as the case key, held as a
                            // bindable property.
                            TurnOnParameter = Commands.TurnOn;
                            break;

                        #endregion

                        #region Light Turn Off Command Initialization

                        case Commands.TurnOff:
                            TurnOffTooltip =
                                CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommands.Value);
                            TurnOffImagePath = GetImagePath(Commands.TurnOff, CurrentFunction.RawFunction.PartNumber);
                            TurnOffParameter = Commands.TurnOff;
                            break;

                        #endregion

                        #region Light Enable Automation Initialization

                        // The automation commands follow the same pattern; EnableAutomation fills
                        // the EnableAutomation properties.
                        case Commands.EnableAutomation:
                            EnableAutomationTooltip =
                                CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommands.Value);
                            EnableAutomationImagePath = GetImagePath(Commands.EnableAutomation, CurrentFunction.RawFunction.PartNumber);
                            EnableAutomationParameter = Commands.EnableAutomation;
                            break;

                        #endregion

                        #region Light Disable Automation Initialization

                        case Commands.DisableAutomation:
                            DisableAutomationTooltip =
                                CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommands.Value);
                            DisableAutomationImagePath = GetImagePath(Commands.DisableAutomation, CurrentFunction.RawFunction.PartNumber);
                            DisableAutomationParameter = Commands.DisableAutomation;
                            break;

                            #endregion
                    }
        }

        #region Commands

        public SendDataCommand SendData
        {
            get => dls;
            set
            {
                // object.Equals lets two nulls compare equal, so re-assigning the same command
                // raises nothing.
                if (object.Equals(dls, value)) return;
                dls = value;
                OnPropertyChanged("SendData");
            }
        }

        #endregion

        #region Properties

        public FnLight002 CurrentFunction
        {
            get => _currentFunction;
            set
            {
                // != means reference equality unless FnLight002 overloads it, so PropertyChanged
                // is raised only when a different instance is assigned.
                if (_currentFunction != value)
                {
                    _currentFunction = value;
                    OnPropertyChanged("CurrentFunction");
                }
            }
        }

        public string TurnOnTooltip
        {
            get => dlt;
            set
            {
                // Ordinal comparison: null to null is unchanged, while a label that differs only
                // in letter case is announced as a change.
                if (string.Equals(dlt, value, StringComparison.Ordinal)) return;

                dlt = value;
                OnPropertyChanged("TurnOnTooltip");
            }
        }

        public string TurnOffTooltip
        {
            get => dlu;
            set
            {
                if (string.Equals(dlu, value, StringComparison.Ordinal)) return;

                dlu = value;
                OnPropertyChanged("TurnOffTooltip");
            }
        }

        public string EnableAutomationTooltip
        {
            get => dlv;
            set
            {
                if (string.Equals(dlv, value, StringComparison.Ordinal)) return;

                dlv = value;
                OnPropertyChanged("EnableAutomationTooltip");
            }
        }

        public string DisableAutomationTooltip
        {
            get => dlw;
            set
            {
                if (string.Equals(dlw, value, StringComparison.Ordinal)) return;

                dlw = value;
                OnPropertyChanged("DisableAutomationTooltip");
            }
        }

        public string TurnOnImagePath
        {
            get => dlx;
            set
            {
                // The image path setters follow the same ordinal rule as the tooltips.
                if (string.Equals(dlx, value, StringComparison.Ordinal)) return;

                dlx = value;
                OnPropertyChanged("TurnOnImagePath");
            }
        }

        public string TurnOffImagePath
        {
            get => dly;
            set
            {
                if (string.Equals(dly, value, StringComparison.Ordinal)) return;

                dly = value;
                OnPropertyChanged("TurnOffImagePath");
            }
        }

        public string EnableAutomationImagePath
        {
            get => dlz;
            set
            {
                if (string.Equals(dlz, value, StringComparison.Ordinal)) return;

                dlz = value;
                OnPropertyChanged("EnableAutomationImagePath");
            }
        }

        public string DisableAutomationImagePath
        {
            get => dma;
            set
            {
                if (string.Equals(dma, value, StringComparison.Ordinal)) return;

                dma = value;
                OnPropertyChanged("DisableAutomationImagePath");
            }
        }

        public Commands TurnOnParameter
        {
            get => dmb;
            set
            {
                // Enum comparison; assigning TurnOn again after the constructor has set it raises
                // no PropertyChanged.
                if (dmb == value) return;

                dmb = value;
                OnPropertyChanged("TurnOnParameter");
            }
        }

        public Commands TurnOffParameter
        {
            get => dmc;
            set
            {
                if (dmc == value) return;

                dmc = value;
                OnPropertyChanged("TurnOffParameter");
            }
        }

        public Commands EnableAutomationParameter
        {
            get => dmd;
            set
            {
                if (dmd == value) return;

                dmd = value;
                OnPropertyChanged("EnableAutomationParameter");
            }
        }

        public Commands DisableAutomationParameter
        {
            get => dme;
            set
            {
                if (dme == value) return;

                dme = value;
                OnPropertyChanged("DisableAutomationParameter");
            }
        }

        #endregion

        /// <summary>
        /// Override of the CommandViewModel hook. It reads CurrentFunction and returns at once when
        /// no function was resolved, and does no further work after that check.
        /// </summary>
        public override void UpdateCommandPannelVisibility()
        {
            var selectedFunction = CurrentFunction;

            if (selectedFunction == null) return;
        }
    }
}
