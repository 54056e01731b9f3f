using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.RollerblindWindowFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    /// <summary>
    /// View model behind the command panel of one roller blind or window-control function, chosen
    /// by its installation id. It fills one tooltip, icon path and command code per supported
    /// command, and a position slider; the tilt slider is filled only for FN__Rollerblind001.
    /// </summary>
    public class UcRollerblindWindowCommandViewModel : CommandViewModel
    {
        #region Fields

        private SendDataCommand _sendData;
        private FnRollerblind001 _currentFunctionRollerblind001;
        private FnRollerblind002 _currentFunctionRollerblind002;
        private FnWindowControl001 _currentWindowControl001;
        private string _resetUpTooltip;
        private string _resetDownTooltip;
        private string _fullDownTooltip;
        private string _fullUpTooltip;
        private string _stopTooltip;
        private string _enableTooltip;
        private string _disableTooltip;
        private string _positionTooltip;
        private string _tiltTooltip;
        private string _resetUpImagePath;
        private string _resetDownImagePath;
        private string _fullDownImagePath;
        private string _fullUpImagePath;
        private string _stopImagePath;
        private string _enableImagePath;
        private string _disableImagePath;
        private Commands _resetUpParameter;
        private Commands _resetDownParameter;
        private Commands _fullDownParameter;
        private Commands _fullUpParameter;
        private Commands _stopParameter;
        private Commands _movementParameter;
        private Commands _enableParameter;
        private Commands _disableParameter;
        private Commands _positionParameter;
        private Commands _tiltParameter;
        private System.Windows.Visibility _tiltVisibility;
        private int _positionValue;
        private int _tiltValue;

        #endregion //Fields

        /// <summary>
        /// Builds the panel once from the live commands the function offers. Nothing is re-read
        /// later, so a change to the function's available commands needs a new instance.
        /// </summary>
        public UcRollerblindWindowCommandViewModel(int fxId)
        {
            FxId = fxId;

            IFunction f = Installation.GetInstance()[fxId] as IFunction;

            // The part number picks the typed wrapper. At most one of the three Current*
            // properties is set. An unknown part number, or a wrapper that does not cast, leaves
            // all three null; then no loop runs and every tooltip and image path stays null and
            // every parameter keeps the default Commands value.
            if (f.PartNumber == "FN__Rollerblind001")
            {
                FnRollerblind001 r = f.GetAsPredefinedFunction() as FnRollerblind001;
                if (r != null)
                {
                    CurrentFunctionRollerblind001 = r;
                }
            }
            else if (f.PartNumber == "FN__Rollerblind002")
            {
                FnRollerblind002 r = f.GetAsPredefinedFunction() as FnRollerblind002;
                if (r != null)
                {
                    CurrentFunctionRollerblind002 = r;
                }
            }
            else if (f.PartNumber == "FN__WindowControl001")
            {
                FnWindowControl001 r = f.GetAsPredefinedFunction() as FnWindowControl001;
                if (r != null)
                {
                    CurrentWindowControl001 = r;
                }
            }

            // The command receives this view model, so it is created here, before the loops fill
            // the parameters it will later read.
            SendData = new SendDataCommand(this);

            // The else-if chain runs only one block. Since the constructor sets at most one
            // Current* property, the order matters only if more than one is ever set.
            if (CurrentFunctionRollerblind001 != null)
            {
                // Only the command keys this device reports are handled; any other key falls
                // through the switch untouched. A command the device lacks keeps a null tooltip
                // and image path, which the view can use to hide that button.
                foreach (var lc in CurrentFunctionRollerblind001.RawFunction.AvailableLiveCommands)
                {
                    switch (lc.Key)
                    {
                        case Commands.LIGHT_MANDANT__ResetEndPositionUp:
                            // lc.Value is passed to the state label to get the tooltip text; the
                            // key alone selects the icon and the command code.
                            ResetUpTooltip = CurrentFunctionRollerblind001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            ResetUpImagePath = GetImagePath(Commands.LIGHT_MANDANT__ResetEndPositionUp, CurrentFunctionRollerblind001.RawFunction.PartNumber);
                            ResetUpParameter = Commands.LIGHT_MANDANT__ResetEndPositionUp;
                            break;
                        case Commands.LIGHT_MANDANT__ResetEndPositionDown:
                            ResetDownTooltip = CurrentFunctionRollerblind001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            ResetDownImagePath = GetImagePath(Commands.LIGHT_MANDANT__ResetEndPositionDown, CurrentFunctionRollerblind001.RawFunction.PartNumber);
                            ResetDownParameter = Commands.LIGHT_MANDANT__ResetEndPositionDown;
                            break;
                        case Commands.LIGHT_MANDANT__MovementDown:
                            FullDownTooltip = CurrentFunctionRollerblind001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            FullDownImagePath = GetImagePath(Commands.LIGHT_MANDANT__MovementDown, CurrentFunctionRollerblind001.RawFunction.PartNumber);
                            FullDownParameter = Commands.LIGHT_MANDANT__MovementDown;
                            break;
                        case Commands.LIGHT_MANDANT__MovementUp:
                            FullUpTooltip = CurrentFunctionRollerblind001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            FullUpImagePath = GetImagePath(Commands.LIGHT_MANDANT__MovementUp, CurrentFunctionRollerblind001.RawFunction.PartNumber);
                            FullUpParameter = Commands.LIGHT_MANDANT__MovementUp;
                            break;
                        case Commands.LIGHT_MANDANT__MovementStop:
                            StopTooltip = CurrentFunctionRollerblind001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            StopImagePath = GetImagePath(Commands.LIGHT_MANDANT__MovementStop, CurrentFunctionRollerblind001.RawFunction.PartNumber);
                            StopParameter = Commands.LIGHT_MANDANT__MovementStop;
                            break;
                        case Commands.LIGHT_MANDANT__Enable:
                            EnableTooltip = CurrentFunctionRollerblind001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            EnableImagePath = GetImagePath(Commands.LIGHT_MANDANT__Enable, CurrentFunctionRollerblind001.RawFunction.PartNumber);
                            EnableParameter = Commands.LIGHT_MANDANT__Enable;
                            break;
                        case Commands.LIGHT_MANDANT__Disable:
                            DisableTooltip = CurrentFunctionRollerblind001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            DisableImagePath = GetImagePath(Commands.LIGHT_MANDANT__Disable, CurrentFunctionRollerblind001.RawFunction.PartNumber);
                            DisableParameter = Commands.LIGHT_MANDANT__Disable;
                            break;
                        // One SetToPosition entry feeds two sliders, each sending its own
                        // sub-command code.
                        case Commands.LIGHT_MANDANT__SetToPosition:
                            PositionTooltip = CurrentFunctionRollerblind001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);

                            PositionParameter = Commands.LIGHT_MANDANT__SetToPosition_Position;
                            // PositionMinValue and PositionMaxValue are get-only, so this
                            // constructor is the only place they can be set. If the device lacks
                            // SetToPosition they stay 0, giving a slider range of 0 to 0.
                            PositionMinValue = 0;
                            PositionMaxValue = 100;
                            // The position slider starts at mid-travel, 50 on the 0 to 100 scale.
                            PositionValue = 50;

                            // The tilt tooltip comes from the shared label generator with a fixed
                            // part number rather than from the device's state label.
                            TiltTooltip = FunctionSignalStateLabelGenerator.GetLiveCommandLabel(CommandsLocalization.Fncommand_Position, "FN__Rollerblind001");

                            TiltParameter = Commands.LIGHT_MANDANT__SetToPosition_Tilt;
                            // Tilt uses the same 0 to 100 scale as position but starts at 0.
                            TiltMinValue = 0;
                            TiltMaxValue = 100;
                            TiltValue = 0;

                            break;
                    }
                }
            }
            else if (CurrentFunctionRollerblind002 != null)
            {
                // Same mapping as the FN__Rollerblind001 block, except that SetToPosition fills
                // only the position slider. Tilt fields stay at their defaults here.
                foreach (var lc in CurrentFunctionRollerblind002.RawFunction.AvailableLiveCommands)
                {
                    switch (lc.Key)
                    {
                        case Commands.LIGHT_MANDANT__ResetEndPositionUp:
                            ResetUpTooltip = CurrentFunctionRollerblind002.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            ResetUpImagePath = GetImagePath(Commands.LIGHT_MANDANT__ResetEndPositionUp, CurrentFunctionRollerblind002.RawFunction.PartNumber);
                            ResetUpParameter = Commands.LIGHT_MANDANT__ResetEndPositionUp;
                            break;
                        case Commands.LIGHT_MANDANT__ResetEndPositionDown:
                            ResetDownTooltip = CurrentFunctionRollerblind002.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            ResetDownImagePath = GetImagePath(Commands.LIGHT_MANDANT__ResetEndPositionDown, CurrentFunctionRollerblind002.RawFunction.PartNumber);
                            ResetDownParameter = Commands.LIGHT_MANDANT__ResetEndPositionDown;
                            break;
                        case Commands.LIGHT_MANDANT__MovementDown:
                            FullDownTooltip = CurrentFunctionRollerblind002.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            FullDownImagePath = GetImagePath(Commands.LIGHT_MANDANT__MovementDown, CurrentFunctionRollerblind002.RawFunction.PartNumber);
                            FullDownParameter = Commands.LIGHT_MANDANT__MovementDown;
                            break;
                        case Commands.LIGHT_MANDANT__MovementUp:
                            FullUpTooltip = CurrentFunctionRollerblind002.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            FullUpImagePath = GetImagePath(Commands.LIGHT_MANDANT__MovementUp, CurrentFunctionRollerblind002.RawFunction.PartNumber);
                            FullUpParameter = Commands.LIGHT_MANDANT__MovementUp;
                            break;
                        case Commands.LIGHT_MANDANT__MovementStop:
                            StopTooltip = CurrentFunctionRollerblind002.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            StopImagePath = GetImagePath(Commands.LIGHT_MANDANT__MovementStop, CurrentFunctionRollerblind002.RawFunction.PartNumber);
                            StopParameter = Commands.LIGHT_MANDANT__MovementStop;
                            break;
                        case Commands.LIGHT_MANDANT__Enable:
                            EnableTooltip = CurrentFunctionRollerblind002.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            EnableImagePath = GetImagePath(Commands.LIGHT_MANDANT__Enable, CurrentFunctionRollerblind002.RawFunction.PartNumber);
                            EnableParameter = Commands.LIGHT_MANDANT__Enable;
                            break;
                        case Commands.LIGHT_MANDANT__Disable:
                            DisableTooltip = CurrentFunctionRollerblind002.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            DisableImagePath = GetImagePath(Commands.LIGHT_MANDANT__Disable, CurrentFunctionRollerblind002.RawFunction.PartNumber);
                            DisableParameter = Commands.LIGHT_MANDANT__Disable;
                            break;
                        // No tilt parameter or range is set for this part, so TiltMinValue and
                        // TiltMaxValue stay 0.
                        case Commands.LIGHT_MANDANT__SetToPosition:
                            PositionTooltip = CurrentFunctionRollerblind002.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);

                            PositionParameter = Commands.LIGHT_MANDANT__SetToPosition_Position;
                            PositionMinValue = 0;
                            PositionMaxValue = 100;
                            PositionValue = 50;

                            break;
                    }
                }
            }
            else if (CurrentWindowControl001 != null)
            {
                // Same mapping again for FN__WindowControl001. Only the position slider is filled
                // here as well.
                foreach (var lc in CurrentWindowControl001.RawFunction.AvailableLiveCommands)
                {
                    switch (lc.Key)
                    {
                        case Commands.LIGHT_MANDANT__ResetEndPositionUp:
                            ResetUpTooltip = CurrentWindowControl001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            ResetUpImagePath = GetImagePath(Commands.LIGHT_MANDANT__ResetEndPositionUp, CurrentWindowControl001.RawFunction.PartNumber);
                            ResetUpParameter = Commands.LIGHT_MANDANT__ResetEndPositionUp;
                            break;
                        case Commands.LIGHT_MANDANT__ResetEndPositionDown:
                            ResetDownTooltip = CurrentWindowControl001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            ResetDownImagePath = GetImagePath(Commands.LIGHT_MANDANT__ResetEndPositionDown, CurrentWindowControl001.RawFunction.PartNumber);
                            ResetDownParameter = Commands.LIGHT_MANDANT__ResetEndPositionDown;
                            break;
                        case Commands.LIGHT_MANDANT__MovementDown:
                            FullDownTooltip = CurrentWindowControl001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            FullDownImagePath = GetImagePath(Commands.LIGHT_MANDANT__MovementDown, CurrentWindowControl001.RawFunction.PartNumber);
                            FullDownParameter = Commands.LIGHT_MANDANT__MovementDown;
                            break;
                        case Commands.LIGHT_MANDANT__MovementUp:
                            FullUpTooltip = CurrentWindowControl001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            FullUpImagePath = GetImagePath(Commands.LIGHT_MANDANT__MovementUp, CurrentWindowControl001.RawFunction.PartNumber);
                            FullUpParameter = Commands.LIGHT_MANDANT__MovementUp;
                            break;
                        case Commands.LIGHT_MANDANT__MovementStop:
                            StopTooltip = CurrentWindowControl001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            StopImagePath = GetImagePath(Commands.LIGHT_MANDANT__MovementStop, CurrentWindowControl001.RawFunction.PartNumber);
                            StopParameter = Commands.LIGHT_MANDANT__MovementStop;
                            break;
                        case Commands.LIGHT_MANDANT__Enable:
                            EnableTooltip = CurrentWindowControl001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            EnableImagePath = GetImagePath(Commands.LIGHT_MANDANT__Enable, CurrentWindowControl001.RawFunction.PartNumber);
                            EnableParameter = Commands.LIGHT_MANDANT__Enable;
                            break;
                        case Commands.LIGHT_MANDANT__Disable:
                            DisableTooltip = CurrentWindowControl001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);
                            DisableImagePath = GetImagePath(Commands.LIGHT_MANDANT__Disable, CurrentWindowControl001.RawFunction.PartNumber);
                            DisableParameter = Commands.LIGHT_MANDANT__Disable;
                            break;
                        case Commands.LIGHT_MANDANT__SetToPosition:
                            PositionTooltip = CurrentWindowControl001.RawFunction.StateLabel.GetLiveCommandLable(lc.Value);

                            PositionParameter = Commands.LIGHT_MANDANT__SetToPosition_Position;
                            PositionMinValue = 0;
                            PositionMaxValue = 100;
                            PositionValue = 50;

                            break;
                    }
                }
            }
        }

        #region Properties

        /// <summary>
        /// Command bound to the panel's buttons and sliders. It is created in the constructor with
        /// this view model as its owner.
        /// </summary>
        public SendDataCommand SendData
        {
            get
            {
                return _sendData;
            }
            set
            {
                // Equals is used here, so a reference type that overrides it controls whether the
                // change is raised.
                if (!Equals(_sendData, value))
                {
                    _sendData = value;
                    OnPropertyChanged(nameof(SendData));
                }
            }
        }

        /// <summary>
        /// Set only when the function's part number is FN__Rollerblind001 and the wrapper casts. It
        /// is also the only condition that makes the tilt slider visible.
        /// </summary>
        public FnRollerblind001 CurrentFunctionRollerblind001
        {
            get
            {
                return _currentFunctionRollerblind001;
            }
            set
            {
                if (!Equals(_currentFunctionRollerblind001, value))
                {
                    _currentFunctionRollerblind001 = value;
                    OnPropertyChanged(nameof(CurrentFunctionRollerblind001));
                }
            }
        }

        /// <summary>
        /// Set only for FN__Rollerblind002.
        /// </summary>
        public FnRollerblind002 CurrentFunctionRollerblind002
        {
            get
            {
                return _currentFunctionRollerblind002;
            }
            set
            {
                if (!Equals(_currentFunctionRollerblind002, value))
                {
                    _currentFunctionRollerblind002 = value;
                    OnPropertyChanged(nameof(CurrentFunctionRollerblind002));
                }
            }
        }

        /// <summary>
        /// Set only for FN__WindowControl001.
        /// </summary>
        public FnWindowControl001 CurrentWindowControl001
        {
            get
            {
                return _currentWindowControl001;
            }
            set
            {
                if (!Equals(_currentWindowControl001, value))
                {
                    _currentWindowControl001 = value;
                    OnPropertyChanged(nameof(CurrentWindowControl001));
                }
            }
        }

        /// <summary>
        /// Null when the device does not offer this command.
        /// </summary>
        public string ResetUpTooltip
        {
            get
            {
                return _resetUpTooltip;
            }
            set
            {
                // The comparison is ordinal, so a tooltip that differs only in case still raises a
                // change; null against null raises nothing.
                if (!string.Equals(_resetUpTooltip, value, StringComparison.Ordinal))
                {
                    _resetUpTooltip = value;
                    OnPropertyChanged(nameof(ResetUpTooltip));
                }
            }
        }

        public string ResetDownTooltip
        {
            get
            {
                return _resetDownTooltip;
            }
            set
            {
                if (!string.Equals(_resetDownTooltip, value, StringComparison.Ordinal))
                {
                    _resetDownTooltip = value;
                    OnPropertyChanged(nameof(ResetDownTooltip));
                }
            }
        }

        public string FullDownTooltip
        {
            get
            {
                return _fullDownTooltip;
            }
            set
            {
                if (!string.Equals(_fullDownTooltip, value, StringComparison.Ordinal))
                {
                    _fullDownTooltip = value;
                    OnPropertyChanged(nameof(FullDownTooltip));
                }
            }
        }

        public string FullUpTooltip
        {
            get
            {
                return _fullUpTooltip;
            }
            set
            {
                if (!string.Equals(_fullUpTooltip, value, StringComparison.Ordinal))
                {
                    _fullUpTooltip = value;
                    OnPropertyChanged(nameof(FullUpTooltip));
                }
            }
        }

        public string StopTooltip
        {
            get
            {
                return _stopTooltip;
            }
            set
            {
                if (!string.Equals(_stopTooltip, value, StringComparison.Ordinal))
                {
                    _stopTooltip = value;
                    OnPropertyChanged(nameof(StopTooltip));
                }
            }
        }

        public string EnableTooltip
        {
            get
            {
                return _enableTooltip;
            }
            set
            {
                if (!string.Equals(_enableTooltip, value, StringComparison.Ordinal))
                {
                    _enableTooltip = value;
                    OnPropertyChanged(nameof(EnableTooltip));
                }
            }
        }

        public string DisableTooltip
        {
            get
            {
                return _disableTooltip;
            }
            set
            {
                if (!string.Equals(_disableTooltip, value, StringComparison.Ordinal))
                {
                    _disableTooltip = value;
                    OnPropertyChanged(nameof(DisableTooltip));
                }
            }
        }

        public string PositionTooltip
        {
            get
            {
                return _positionTooltip;
            }
            set
            {
                if (!string.Equals(_positionTooltip, value, StringComparison.Ordinal))
                {
                    _positionTooltip = value;
                    OnPropertyChanged(nameof(PositionTooltip));
                }
            }
        }

        public string TiltTooltip
        {
            get
            {
                return _tiltTooltip;
            }
            set
            {
                if (!string.Equals(_tiltTooltip, value, StringComparison.Ordinal))
                {
                    _tiltTooltip = value;
                    OnPropertyChanged(nameof(TiltTooltip));
                }
            }
        }




        /// <summary>
        /// Icon path resolved from the command and the device's part number. It stays null when the
        /// command is not offered.
        /// </summary>
        public string ResetUpImagePath
        {
            get
            {
                return _resetUpImagePath;
            }
            set
            {
                if (!string.Equals(_resetUpImagePath, value, StringComparison.Ordinal))
                {
                    _resetUpImagePath = value;
                    OnPropertyChanged(nameof(ResetUpImagePath));
                }
            }
        }

        public string ResetDownImagePath
        {
            get
            {
                return _resetDownImagePath;
            }
            set
            {
                if (!string.Equals(_resetDownImagePath, value, StringComparison.Ordinal))
                {
                    _resetDownImagePath = value;
                    OnPropertyChanged(nameof(ResetDownImagePath));
                }
            }
        }

        public string FullDownImagePath
        {
            get
            {
                return _fullDownImagePath;
            }
            set
            {
                if (!string.Equals(_fullDownImagePath, value, StringComparison.Ordinal))
                {
                    _fullDownImagePath = value;
                    OnPropertyChanged(nameof(FullDownImagePath));
                }
            }
        }

        public string FullUpImagePath
        {
            get
            {
                return _fullUpImagePath;
            }
            set
            {
                if (!string.Equals(_fullUpImagePath, value, StringComparison.Ordinal))
                {
                    _fullUpImagePath = value;
                    OnPropertyChanged(nameof(FullUpImagePath));
                }
            }
        }

        public string StopImagePath
        {
            get
            {
                return _stopImagePath;
            }
            set
            {
                if (!string.Equals(_stopImagePath, value, StringComparison.Ordinal))
                {
                    _stopImagePath = value;
                    OnPropertyChanged(nameof(StopImagePath));
                }
            }
        }

        public string EnableImagePath
        {
            get
            {
                return _enableImagePath;
            }
            set
            {
                if (!string.Equals(_enableImagePath, value, StringComparison.Ordinal))
                {
                    _enableImagePath = value;
                    OnPropertyChanged(nameof(EnableImagePath));
                }
            }
        }

        public string DisableImagePath
        {
            get
            {
                return _disableImagePath;
            }
            set
            {
                if (!string.Equals(_disableImagePath, value, StringComparison.Ordinal))
                {
                    _disableImagePath = value;
                    OnPropertyChanged(nameof(DisableImagePath));
                }
            }
        }




        /// <summary>
        /// Command code sent by the matching button. The constructor only ever assigns the command
        /// that shares its name.
        /// </summary>
        public Commands ResetUpParameter
        {
            get
            {
                return _resetUpParameter;
            }
            set
            {
                // Enum values compare by value; an unchanged value skips the notification.
                if (_resetUpParameter == value)
                {
                    return;
                }

                _resetUpParameter = value;
                OnPropertyChanged(nameof(ResetUpParameter));
            }
        }

        public Commands ResetDownParameter
        {
            get
            {
                return _resetDownParameter;
            }
            set
            {
                if (_resetDownParameter == value)
                {
                    return;
                }

                _resetDownParameter = value;
                OnPropertyChanged(nameof(ResetDownParameter));
            }
        }

        public Commands FullDownParameter
        {
            get
            {
                return _fullDownParameter;
            }
            set
            {
                if (_fullDownParameter == value)
                {
                    return;
                }

                _fullDownParameter = value;
                OnPropertyChanged(nameof(FullDownParameter));
            }
        }

        public Commands FullUpParameter
        {
            get
            {
                return _fullUpParameter;
            }
            set
            {
                if (_fullUpParameter == value)
                {
                    return;
                }

                _fullUpParameter = value;
                OnPropertyChanged(nameof(FullUpParameter));
            }
        }

        public Commands StopParameter
        {
            get
            {
                return _stopParameter;
            }
            set
            {
                if (_stopParameter == value)
                {
                    return;
                }

                _stopParameter = value;
                OnPropertyChanged(nameof(StopParameter));
            }
        }

        /// <summary>
        /// The constructor shown here never assigns this value, so it keeps the default Commands
        /// value unless set from elsewhere.
        /// </summary>
        public Commands MovementParameter
        {
            get
            {
                return _movementParameter;
            }
            set
            {
                if (_movementParameter == value)
                {
                    return;
                }

                _movementParameter = value;
                OnPropertyChanged(nameof(MovementParameter));
            }
        }

        public Commands EnableParameter
        {
            get
            {
                return _enableParameter;
            }
            set
            {
                if (_enableParameter == value)
                {
                    return;
                }

                _enableParameter = value;
                OnPropertyChanged(nameof(EnableParameter));
            }
        }

        public Commands DisableParameter
        {
            get
            {
                return _disableParameter;
            }
            set
            {
                if (_disableParameter == value)
                {
                    return;
                }

                _disableParameter = value;
                OnPropertyChanged(nameof(DisableParameter));
            }
        }

        /// <summary>
        /// The sub-command code for the position slider, not the SetToPosition key itself.
        /// </summary>
        public Commands PositionParameter
        {
            get
            {
                return _positionParameter;
            }
            set
            {
                if (_positionParameter == value)
                {
                    return;
                }

                _positionParameter = value;
                OnPropertyChanged(nameof(PositionParameter));
            }
        }

        /// <summary>
        /// Set only for FN__Rollerblind001. On other parts it keeps the default Commands value.
        /// </summary>
        public Commands TiltParameter
        {
            get
            {
                return _tiltParameter;
            }
            set
            {
                if (_tiltParameter == value)
                {
                    return;
                }

                _tiltParameter = value;
                OnPropertyChanged(nameof(TiltParameter));
            }
        }




        /// <summary>
        /// Starts as the default Visibility value until UpdateCommandPannelVisibility runs.
        /// </summary>
        public System.Windows.Visibility TiltVisibility
        {
            get
            {
                return _tiltVisibility;
            }
            set
            {
                if (_tiltVisibility == value)
                {
                    return;
                }

                _tiltVisibility = value;
                OnPropertyChanged(nameof(TiltVisibility));
            }
        }

        /// <summary>
        /// Fixed after construction: 0 when SetToPosition is offered, and also 0 when it is not.
        /// </summary>
        public int PositionMinValue { get; }

        /// <summary>
        /// 100 when SetToPosition is offered, otherwise 0.
        /// </summary>
        public int PositionMaxValue { get; }

        /// <summary>
        /// Not clamped here. Staying within PositionMinValue and PositionMaxValue depends on the
        /// bound slider.
        /// </summary>
        public int PositionValue
        {
            get
            {
                return _positionValue;
            }
            set
            {
                if (_positionValue == value)
                {
                    return;
                }

                _positionValue = value;
                OnPropertyChanged(nameof(PositionValue));
            }
        }

        /// <summary>
        /// Fixed after construction; set to 0 only in the FN__Rollerblind001 branch.
        /// </summary>
        public int TiltMinValue { get; }

        /// <summary>
        /// 100 only for FN__Rollerblind001 with SetToPosition, otherwise 0.
        /// </summary>
        public int TiltMaxValue { get; }

        /// <summary>
        /// Not clamped here either; it starts at 0 for FN__Rollerblind001 and stays at 0 elsewhere.
        /// </summary>
        public int TiltValue
        {
            get
            {
                return _tiltValue;
            }
            set
            {
                if (_tiltValue == value)
                {
                    return;
                }

                _tiltValue = value;
                OnPropertyChanged(nameof(TiltValue));
            }
        }

        #endregion //Properties

        /// <summary>
        /// Shows the tilt slider only for FN__Rollerblind001, the one part whose branch fills the
        /// tilt fields. Every other part, and a function that failed to resolve, gets Collapsed.
        /// </summary>
        public override void UpdateCommandPannelVisibility()
        {
            TiltVisibility = (CurrentFunctionRollerblind001 != null) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

    } //UcRollerblindWindowCommandViewModel
}
