/*
 * Builds the bindable state for the window-control command template. The constructor resolves the
 * function for fxId, creates SendData with a reference back to this view model, and then walks the
 * function's available live commands. For each command it recognises, it fills a tooltip from the
 * state label, an image path from the command and part number, and the Commands value to hand to
 * SendData. Commands the function lacks leave their tooltip and image path null and their
 * parameter at default(Commands). Every setter calls OnPropertyChanged only when the value really
 * changes.
 */
using System;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineWindowFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;
    /// <summary>
    /// Inherits FxId, GetImagePath and OnPropertyChanged from CommandViewModel, as the unqualified
    /// uses below rely on.
    /// </summary>
    public class UcDuplineWindowCommandViewModel : CommandViewModel
    {
        #region Private Members

        /// <summary>
        /// Created only once the function resolves; it stays null when fxId does not name a
        /// window-control function.
        /// </summary>
        private SendDataCommand _sendData;
        /// <summary>
        /// The resolved function; every tooltip, image path and parameter below is read from its
        /// RawFunction.
        /// </summary>
        private FnWindowControl010 _currentFunction;
        /// <summary>
        /// Tooltip texts come from the function's state label for each live command and stay null
        /// for commands the function does not offer.
        /// </summary>
        private string _turnUpTooltip;
        private string _turnOnTooltip;
        private string _stopTooltip;
        private string _turnDownTooltip;
        private string _viewOnTooltip;
        private string _viewOffTooltip;
        private string _openLimitSwitchTooltip;
        private string _openTooltip;
        private string _closeTooltip;
        private string _overrideOnTooltip;
        private string _overrideOffTooltip;
        private string _toggleTooltip;
        /// <summary>
        /// Image paths come from GetImagePath, called with the command and the function's part
        /// number.
        /// </summary>
        private string _turnOnImagePath;
        private string _turnDownImagePath;
        private string _viewOnImagePath;
        private string _viewOffImagePath;
        private string _openLimitSwitchImagePath;
        private string _openImagePath;
        private string _closeImagePath;
        private string _overrideOnImagePath;
        private string _overrideOffImagePath;
        private string _toggleImagePath;
        /// <summary>
        /// Commands values meant as the parameter for SendData; a field whose command is not
        /// offered keeps default(Commands), numeric zero.
        /// </summary>
        private Commands _turnOnParameter;
        private Commands _turnDownParameter;
        private Commands _viewOnParameter;
        private Commands _viewOffParameter;
        private Commands _openLimitSwitchParameter;
        private Commands _openParameter;
        private Commands _closeParameter;
        private Commands _overrideOnParameter;
        private Commands _overrideOffParameter;
        private Commands _toggleParameter;
        /// <summary>
        /// The TurnUp and Stop path and parameter fields sit apart from their groups but are filled
        /// the same way as the others.
        /// </summary>
        private string _turnUpImagePath;
        private Commands _turnUpParameter;
        private string _stopImagePath;
        private Commands _stopParameter;

        #endregion

        /// <summary>
        /// Resolves fxId in the installation. If that entry is not an FnWindowControl010,
        /// construction stops here, leaving CurrentFunction and SendData null and nothing else set.
        /// </summary>
        public UcDuplineWindowCommandViewModel(Int32 fxId)
        {
            // FxId is assigned before the type check, so it is kept even when construction returns
            // early.
            FxId = fxId;
            // The installation is indexed by fxId and the entry converted to its predefined
            // function; the as cast yields null for any other function type, for example a fast
            // display function, which triggers the early return.
            FnWindowControl010 fnDupWin = Installation.GetInstance()[fxId].GetAsPredefinedFunction() as FnWindowControl010;
            if (fnDupWin == null) return;

            // Set before the loop, because the loop reads every label, part number and command
            // through CurrentFunction.RawFunction.
            CurrentFunction = fnDupWin;

            // SendData reads CurrentFunction from this view model at execute time, so a later
            // change to CurrentFunction changes what it sends.
            SendData = new SendDataCommand(this);
            if (CurrentFunction == null) return;
            // Each entry pairs a Commands key with the live command value whose label becomes the
            // tooltip.
            foreach (var liveCommand in CurrentFunction.RawFunction.AvailableLiveCommands)
            {
                // Only the twelve keys handled below are mapped; any other Commands key is skipped
                // without effect.
                switch (liveCommand.Key)
                {
                    case Commands.TurnOff:
                        TurnOnTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        TurnOnImagePath = GetImagePath(Commands.TurnOff, CurrentFunction.RawFunction.PartNumber);
                        TurnOnParameter = Commands.TurnOff;
                        break;
                    case Commands.TurnOn:
                        TurnDownTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        TurnDownImagePath = GetImagePath(Commands.TurnOn, CurrentFunction.RawFunction.PartNumber);
                        TurnDownParameter = Commands.TurnOn;
                        break;
                    // Each case sets three properties for its command: the label text, the image
                    // path for that command and part number, and the Commands value that
                    // SendData.Execute expects as its parameter.
                    case Commands.ViewOff:
                        ViewOffTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        ViewOffImagePath = GetImagePath(Commands.ViewOff, CurrentFunction.RawFunction.PartNumber);
                        ViewOffParameter = Commands.ViewOff;
                        break;
                    // ViewOn and ViewOff each fill their own set of three properties, so a
                    // function offering both gets two separate buttons' worth of data.
                    case Commands.ViewOn:
                        ViewOnTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        ViewOnImagePath = GetImagePath(Commands.ViewOn, CurrentFunction.RawFunction.PartNumber);
                        ViewOnParameter = Commands.ViewOn;
                        break;
                    // LimitOpen feeds the OpenLimitSwitch properties, which are separate from
                    // those filled by the plain Open case below.
                    case Commands.LimitOpen:
                        OpenLimitSwitchTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        OpenLimitSwitchImagePath = GetImagePath(Commands.LimitOpen, CurrentFunction.RawFunction.PartNumber);
                        OpenLimitSwitchParameter = Commands.LimitOpen;
                        break;
                    // Open and Close fill their own tooltip, image path and parameter, independent
                    // of LimitOpen.
                    case Commands.Open:
                        OpenTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        OpenImagePath = GetImagePath(Commands.Open, CurrentFunction.RawFunction.PartNumber);
                        OpenParameter = Commands.Open;
                        break;
                    case Commands.Close:
                        CloseTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        CloseImagePath = GetImagePath(Commands.Close, CurrentFunction.RawFunction.PartNumber);
                        CloseParameter = Commands.Close;
                        break;
                    // ActivateOverride and DeactivateOverride feed the OverrideOn and OverrideOff
                    // properties respectively.
                    case Commands.ActivateOverride:
                        OverrideOnTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        OverrideOnImagePath = GetImagePath(Commands.ActivateOverride, CurrentFunction.RawFunction.PartNumber);
                        OverrideOnParameter = Commands.ActivateOverride;
                        break;
                    case Commands.DeactivateOverride:
                        OverrideOffTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        OverrideOffImagePath = GetImagePath(Commands.DeactivateOverride, CurrentFunction.RawFunction.PartNumber);
                        OverrideOffParameter = Commands.DeactivateOverride;
                        break;
                    // Toggle gets its own properties, whatever other on/off commands the function
                    // also offers.
                    case Commands.Toggle:
                        ToggleTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        ToggleImagePath = GetImagePath(Commands.Toggle, CurrentFunction.RawFunction.PartNumber);
                        ToggleParameter = Commands.Toggle;
                        break;
                    // Worked example: a function offering only TurnUp and Stop ends with
                    // TurnUpTooltip, TurnUpImagePath, StopTooltip and StopImagePath set,
                    // TurnUpParameter and StopParameter holding those commands, and every other
                    // tooltip and image path null.
                    case Commands.TurnUp:
                        TurnUpTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        TurnUpImagePath = GetImagePath(Commands.TurnUp, CurrentFunction.RawFunction.PartNumber); 
                        TurnUpParameter = Commands.TurnUp;
                        break;
                    // Stop is handled like the others; its parameter becomes Commands.Stop only
                    // when the function lists it.
                    case Commands.Stop:
                        StopTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        StopImagePath = GetImagePath(Commands.Stop, CurrentFunction.RawFunction.PartNumber);
                        StopParameter = Commands.Stop;
                        break;
                }
            }
        }

        #region Public Properties

        /// <summary>
        /// The static Equals treats two nulls as equal and otherwise compares references, as
        /// SendDataCommand does not override Equals, so assigning the same instance raises no
        /// notification.
        /// </summary>
        public SendDataCommand SendData
        {
            get => _sendData;
            set
            {
                if (Equals(_sendData, value)) return;
                _sendData = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Uses the null-safe static Equals, so setting the same function again raises no
        /// notification.
        /// </summary>
        public FnWindowControl010 CurrentFunction
        {
            get => _currentFunction;
            set
            {
                if (Equals(_currentFunction, value)) return;
                _currentFunction = value; OnPropertyChanged();
            }
        }
        /// <summary>
        /// Tooltip setters compare ordinally, so only a change in the exact characters raises
        /// OnPropertyChanged; null to null counts as unchanged.
        /// </summary>
        public String TurnUpTooltip
        {
            get => _turnUpTooltip;
            set
            {
                if (String.Equals(_turnUpTooltip, value, StringComparison.Ordinal)) return;
                _turnUpTooltip = value; OnPropertyChanged();
            }
        }

        public String TurnOnTooltip
        {
            get => _turnOnTooltip;
            set
            {
                if (String.Equals(_turnOnTooltip, value, StringComparison.Ordinal)) return;
                _turnOnTooltip = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set only from the Stop case in the constructor.
        /// </summary>
        public String StopTooltip
        {
            get => _stopTooltip;
            set
            {
                if (String.Equals(_stopTooltip, value, StringComparison.Ordinal)) return;
                _stopTooltip = value; OnPropertyChanged();
            }
        }

        public String TurnDownTooltip
        {
            get => _turnDownTooltip;
            set
            {
                if (String.Equals(_turnDownTooltip, value, StringComparison.Ordinal)) return;
                _turnDownTooltip = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set only from the ViewOn case, with ViewOffTooltip below filled from ViewOff.
        /// </summary>
        public String ViewOnTooltip
        {
            get => _viewOnTooltip;
            set
            {
                if (String.Equals(_viewOnTooltip, value, StringComparison.Ordinal)) return;
                _viewOnTooltip = value; OnPropertyChanged();
            }
        }

        public String ViewOffTooltip
        {
            get => _viewOffTooltip;
            set
            {
                if (String.Equals(_viewOffTooltip, value, StringComparison.Ordinal)) return;
                _viewOffTooltip = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set only from the LimitOpen case.
        /// </summary>
        public String OpenLimitSwitchTooltip
        {
            get => _openLimitSwitchTooltip;
            set
            {
                if (String.Equals(_openLimitSwitchTooltip, value, StringComparison.Ordinal)) return;
                _openLimitSwitchTooltip = value; OnPropertyChanged();
            }
        }

        public String OpenTooltip
        {
            get => _openTooltip;
            set
            {
                if (String.Equals(_openTooltip, value, StringComparison.Ordinal)) return;
                _openTooltip = value; OnPropertyChanged();
            }
        }

        public String CloseTooltip
        {
            get => _closeTooltip;
            set
            {
                if (String.Equals(_closeTooltip, value, StringComparison.Ordinal)) return;
                _closeTooltip = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set only from the ActivateOverride case, with OverrideOffTooltip below filled from
        /// DeactivateOverride.
        /// </summary>
        public String OverrideOnTooltip
        {
            get => _overrideOnTooltip;
            set
            {
                if (String.Equals(_overrideOnTooltip, value, StringComparison.Ordinal)) return;
                _overrideOnTooltip = value; OnPropertyChanged();
            }
        }

        public String OverrideOffTooltip
        {
            get => _overrideOffTooltip;
            set
            {
                if (String.Equals(_overrideOffTooltip, value, StringComparison.Ordinal)) return;
                _overrideOffTooltip = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set only from the Toggle case.
        /// </summary>
        public String ToggleTooltip
        {
            get => _toggleTooltip;
            set
            {
                if (String.Equals(_toggleTooltip, value, StringComparison.Ordinal)) return;
                _toggleTooltip = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Image path setters follow the same ordinal rule as the tooltips; a path stays null when
        /// GetImagePath was never called for its command.
        /// </summary>
        public String TurnOnImagePath
        {
            get => _turnOnImagePath;
            set
            {
                if (String.Equals(_turnOnImagePath, value, StringComparison.Ordinal)) return;
                _turnOnImagePath = value; OnPropertyChanged();
            }
        }

        public String TurnDownImagePath
        {
            get => _turnDownImagePath;
            set
            {
                if (String.Equals(_turnDownImagePath, value, StringComparison.Ordinal)) return;
                _turnDownImagePath = value; OnPropertyChanged();
            }
        }

        public String ViewOnImagePath
        {
            get => _viewOnImagePath;
            set
            {
                if (String.Equals(_viewOnImagePath, value, StringComparison.Ordinal)) return;
                _viewOnImagePath = value; OnPropertyChanged();
            }
        }

        public String ViewOffImagePath
        {
            get => _viewOffImagePath;
            set
            {
                if (String.Equals(_viewOffImagePath, value, StringComparison.Ordinal)) return;
                _viewOffImagePath = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Filled from the LimitOpen case, using that command and the function's part number.
        /// </summary>
        public String OpenLimitSwitchImagePath
        {
            get => _openLimitSwitchImagePath;
            set
            {
                if (String.Equals(_openLimitSwitchImagePath, value, StringComparison.Ordinal)) return;
                _openLimitSwitchImagePath = value; OnPropertyChanged();
            }
        }

        public String OpenImagePath
        {
            get => _openImagePath;
            set
            {
                if (String.Equals(_openImagePath, value, StringComparison.Ordinal)) return;
                _openImagePath = value; OnPropertyChanged();
            }
        }

        public String CloseImagePath
        {
            get => _closeImagePath;
            set
            {
                if (String.Equals(_closeImagePath, value, StringComparison.Ordinal)) return;
                _closeImagePath = value; OnPropertyChanged();
            }
        }

        public String OverrideOnImagePath
        {
            get => _overrideOnImagePath;
            set
            {
                if (String.Equals(_overrideOnImagePath, value, StringComparison.Ordinal)) return;
                _overrideOnImagePath = value; OnPropertyChanged();
            }
        }

        public String OverrideOffImagePath
        {
            get => _overrideOffImagePath;
            set
            {
                if (String.Equals(_overrideOffImagePath, value, StringComparison.Ordinal)) return;
                _overrideOffImagePath = value; OnPropertyChanged();
            }
        }

        public String ToggleImagePath
        {
            get => _toggleImagePath;
            set
            {
                if (String.Equals(_toggleImagePath, value, StringComparison.Ordinal)) return;
                _toggleImagePath = value; OnPropertyChanged();
            }
        }
        /// <summary>
        /// TurnUpImagePath and StopImagePath are filled from the TurnUp and Stop cases.
        /// </summary>
        public String TurnUpImagePath
        {
            get => _turnUpImagePath;
            set
            {
                if (String.Equals(_turnUpImagePath, value, StringComparison.Ordinal)) return;
                _turnUpImagePath = value; OnPropertyChanged();
            }
        }

        public String StopImagePath
        {
            get => _stopImagePath;
            set
            {
                if (String.Equals(_stopImagePath, value, StringComparison.Ordinal)) return;
                _stopImagePath = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Parameter setters compare enum values directly; because an unset field already holds
        /// default(Commands), assigning a command whose numeric value is zero raises no
        /// notification.
        /// </summary>
        public Commands TurnOnParameter
        {
            get => _turnOnParameter;
            set
            {
                if (_turnOnParameter == value) return;
                _turnOnParameter = value; OnPropertyChanged();
            }
        }

        public Commands TurnDownParameter
        {
            get => _turnDownParameter;
            set
            {
                if (_turnDownParameter == value) return;
                _turnDownParameter = value; OnPropertyChanged();
            }
        }

        public Commands ViewOnParameter
        {
            get => _viewOnParameter;
            set
            {
                if (_viewOnParameter == value) return;
                _viewOnParameter = value; OnPropertyChanged();
            }
        }

        public Commands ViewOffParameter
        {
            get => _viewOffParameter;
            set
            {
                if (_viewOffParameter == value) return;
                _viewOffParameter = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds Commands.LimitOpen once the function offers it; otherwise it stays at
        /// default(Commands).
        /// </summary>
        public Commands OpenLimitSwitchParameter
        {
            get => _openLimitSwitchParameter;
            set
            {
                if (_openLimitSwitchParameter == value) return;
                _openLimitSwitchParameter = value; OnPropertyChanged();
            }
        }

        public Commands OpenParameter
        {
            get => _openParameter;
            set
            {
                if (_openParameter == value) return;
                _openParameter = value; OnPropertyChanged();
            }
        }

        public Commands CloseParameter
        {
            get => _closeParameter;
            set
            {
                if (_closeParameter == value) return;
                _closeParameter = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds Commands.ActivateOverride only when the function offers that command.
        /// </summary>
        public Commands OverrideOnParameter
        {
            get => _overrideOnParameter;
            set
            {
                if (_overrideOnParameter == value) return;
                _overrideOnParameter = value; OnPropertyChanged();
            }
        }

        public Commands OverrideOffParameter
        {
            get => _overrideOffParameter;
            set
            {
                if (_overrideOffParameter == value) return;
                _overrideOffParameter = value; OnPropertyChanged();
            }
        }

        public Commands ToggleParameter
        {
            get => _toggleParameter;
            set
            {
                if (_toggleParameter == value) return;
                _toggleParameter = value; OnPropertyChanged();
            }
        }
        /// <summary>
        /// Holds Commands.TurnUp once the function offers TurnUp; otherwise it stays at
        /// default(Commands).
        /// </summary>
        public Commands TurnUpParameter
        {
            get => _turnUpParameter;
            set
            {
                if (_turnUpParameter == value) return;
                _turnUpParameter = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds Commands.Stop only when the function offers Stop.
        /// </summary>
        public Commands StopParameter
        {
            get => _stopParameter;
            set
            {
                if (_stopParameter == value) return;
                _stopParameter = value; OnPropertyChanged();
            }
        }

        #endregion
    }
}
