/*
 * Builds the button panel for one temperature-zone function: the constructor looks up the function
 * by id, keeps it only if it converts to FnTemperatureZone001, and walks its available live
 * commands to fill a tooltip, an image path and a command value for each of ten buttons (four
 * cooling presets, four heating presets, enable and disable). UpdateVisibility then decides which
 * of the eight preset buttons show, from the function's cooling and heating modes and its
 * preset-threshold flags. UpdateCommandPannelVisibility repeats that step later. Every property
 * setter skips unchanged values and raises OnPropertyChanged otherwise, so only real changes reach
 * listeners.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TemperatureZoneFunction
{
    using System.Windows;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.LiveCommands;
    using FENTATIA.Model.PredefinedFunctions;

    /// <summary>
    /// View model for one temperature-zone function. It derives from CommandViewModel and overrides
    /// its UpdateCommandPannelVisibility hook. All state lives in the fields below, and the
    /// constructor and UpdateVisibility are the only code here that writes them.
    /// </summary>
    public class UcTemperatureZoneCommandViewModel : CommandViewModel
    {
        /// <summary>
        /// Holds the command instance the constructor creates for this view model. It stays null
        /// when the id does not resolve to a temperature-zone function.
        /// </summary>
        private SendDataCommand sendData;

        /// <summary>
        /// Holds the resolved function. UpdateVisibility reads it without a null check, so any call
        /// path into that method must first make sure this is set.
        /// </summary>
        private FnTemperatureZone001 currentFunction;

        /// <summary>
        /// Holds the cooling preset tooltips. Each is filled from the function's state labels only
        /// when the matching live command is available, and stays null otherwise.
        /// </summary>
        private string coolTOffTooltip;
        private string coolT1Tooltip;
        private string coolT2Tooltip;
        private string coolT3Tooltip;

        /// <summary>
        /// Holds the heating preset tooltips, filled the same way as the cooling ones.
        /// </summary>
        private string heatTOffTooltip;
        private string heatT1Tooltip;
        private string heatT2Tooltip;
        private string heatT3Tooltip;

        /// <summary>
        /// Holds the tooltips for the enable and disable buttons. Only the constructor's loop
        /// writes them.
        /// </summary>
        private string enableTooltip;
        private string disableTooltip;

        /// <summary>
        /// Holds the image path for each button, taken from GetImagePath with the command and the
        /// function's part number. It stays null when the command is not available.
        /// </summary>
        private string coolTOffImagePath;
        private string coolT1ImagePath;
        private string coolT2ImagePath;
        private string coolT3ImagePath;

        private string heatTOffImagePath;
        private string heatT1ImagePath;
        private string heatT2ImagePath;
        private string heatT3ImagePath;

        private string enableImagePath;
        private string disableImagePath;

        /// <summary>
        /// Holds the command value for each button. A button whose command is missing keeps the
        /// enum's default value rather than its own member.
        /// </summary>
        private Commands coolTOffParameter;
        private Commands coolT1Parameter;
        private Commands coolT2Parameter;
        private Commands coolT3Parameter;

        private Commands heatTOffParameter;
        private Commands heatT1Parameter;
        private Commands heatT2Parameter;
        private Commands heatT3Parameter;

        private Commands enableParameter;
        private Commands disableParameter;

        /// <summary>
        /// Holds the shown state of the preset buttons. Until UpdateVisibility runs, these keep
        /// Visibility's default value, which is Visible.
        /// </summary>
        private Visibility coolTOffVisibility;
        private Visibility coolT1Visibility;
        private Visibility coolT2Visibility;
        private Visibility coolT3Visibility;

        private Visibility heatTOffVisibility;
        private Visibility heatT1Visibility;
        private Visibility heatT2Visibility;
        private Visibility heatT3Visibility;

        /// <summary>
        /// No code in this class assigns these two fields, so they keep the default Visible value
        /// unless a setter is called from outside.
        /// </summary>
        private Visibility enableVisibility;
        private Visibility disableVisibility;

        /// <summary>
        /// Resolves fxId to a temperature-zone function and prepares every button from its live
        /// commands. If the id does not resolve, the instance is left mostly empty: CurrentFunction
        /// and SendData stay null, tooltips and image paths stay null, and visibilities stay at
        /// Visible.
        /// </summary>
        public UcTemperatureZoneCommandViewModel(int fxId)
        {
            // FxId is stored before the lookup, so it is set even when the constructor returns
            // early.
            this.FxId = fxId;
            // The `as` cast yields null when the installation entry is not an IFunction. The
            // conversion on the next line then receives that value.
            var fn = Installation.GetInstance()[fxId] as IFunction;
            // The `as` cast makes any result that is not an FnTemperatureZone001 become null, so a
            // function of another kind takes the early return below.
            var fnType = PredefinedFunctionHelper.GetAsPredefinedFunction(fn) as FnTemperatureZone001;
            // Returning here skips creating SendData and skips the visibility pass. This is why
            // UpdateCommandPannelVisibility must guard against a null CurrentFunction.
            if (fnType == null)
            {
                return;
            }

            // The function is assigned before the loop because each case below reads its
            // RawFunction for labels and the part number.
            this.CurrentFunction = fnType;
            // The command receives this view model as its constructor argument.
            this.SendData = new SendDataCommand(this);

            if (this.CurrentFunction != null)
            {
                // Each entry pairs a Commands key with a value that the state label turns into
                // tooltip text. Only the ten keys handled in the switch have any effect.
                foreach (var liveCommand in this.CurrentFunction.RawFunction.AvailableLiveCommands)
                {
                    // Any other key falls through the switch without a default branch, so it adds
                    // no button data. A key that is absent leaves its three fields untouched.
                    switch (liveCommand.Key)
                    {
                        // For example, if the entry's key is CoolCurrentPresetTemperatureTOff, the
                        // tooltip comes from the label for the entry's value, the image path comes
                        // from that command and the part number, and the parameter becomes that
                        // same command.
                        case Commands.CoolCurrentPresetTemperatureTOff:
                            this.CoolTOffTooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                            // GetImagePath is called with the specific enum member instead of
                            // liveCommand.Key. The two are equal inside this case.
                            this.CoolTOffImagePath = GetImagePath(Commands.CoolCurrentPresetTemperatureTOff, this.CurrentFunction.RawFunction.PartNumber);
                            // The parameter is set only here. A cooling TOff button whose command
                            // is missing therefore keeps the enum's default value.
                            this.CoolTOffParameter = Commands.CoolCurrentPresetTemperatureTOff;

                            break;
                        case Commands.CoolCurrentPresetTemperatureT1:
                            this.CoolT1Tooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                            this.CoolT1ImagePath = GetImagePath(Commands.CoolCurrentPresetTemperatureT1, this.CurrentFunction.RawFunction.PartNumber);
                            this.CoolT1Parameter = Commands.CoolCurrentPresetTemperatureT1;
                            break;
                        case Commands.CoolCurrentPresetTemperatureT2:
                            this.CoolT2Tooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                            this.CoolT2ImagePath = GetImagePath(Commands.CoolCurrentPresetTemperatureT2, this.CurrentFunction.RawFunction.PartNumber);
                            this.CoolT2Parameter = Commands.CoolCurrentPresetTemperatureT2;
                            break;
                        case Commands.CoolCurrentPresetTemperatureT3:
                            this.CoolT3Tooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                            this.CoolT3ImagePath = GetImagePath(Commands.CoolCurrentPresetTemperatureT3, this.CurrentFunction.RawFunction.PartNumber);
                            this.CoolT3Parameter = Commands.CoolCurrentPresetTemperatureT3;
                            break;
                        case Commands.HeatCurrentPresetTemperatureTOff:
                            this.HeatTOffTooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                            this.HeatTOffImagePath = GetImagePath(Commands.HeatCurrentPresetTemperatureTOff, this.CurrentFunction.RawFunction.PartNumber);
                            this.HeatTOffParameter = Commands.HeatCurrentPresetTemperatureTOff;
                            break;
                        case Commands.HeatCurrentPresetTemperatureT1:
                            this.HeatT1Tooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                            this.HeatT1ImagePath = GetImagePath(Commands.HeatCurrentPresetTemperatureT1, this.CurrentFunction.RawFunction.PartNumber);
                            this.HeatT1Parameter = Commands.HeatCurrentPresetTemperatureT1;
                            break;
                        case Commands.HeatCurrentPresetTemperatureT2:
                            this.HeatT2Tooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                            this.HeatT2ImagePath = GetImagePath(Commands.HeatCurrentPresetTemperatureT2, this.CurrentFunction.RawFunction.PartNumber);
                            this.HeatT2Parameter = Commands.HeatCurrentPresetTemperatureT2;
                            break;
                        case Commands.HeatCurrentPresetTemperatureT3:
                            this.HeatT3Tooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                            this.HeatT3ImagePath = GetImagePath(Commands.HeatCurrentPresetTemperatureT3, this.CurrentFunction.RawFunction.PartNumber);
                            this.HeatT3Parameter = Commands.HeatCurrentPresetTemperatureT3;
                            break;
                        // Enable and Disable get a tooltip, an image and a parameter, but
                        // UpdateVisibility never changes their visibility.
                        case Commands.Enable:
                            this.EnableTooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                            this.EnableImagePath = GetImagePath(Commands.Enable, this.CurrentFunction.RawFunction.PartNumber);
                            this.EnableParameter = Commands.Enable;
                            break;
                        case Commands.Disable:
                            this.DisableTooltip = this.CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                            this.DisableImagePath = GetImagePath(Commands.Disable, this.CurrentFunction.RawFunction.PartNumber);
                            this.DisableParameter = Commands.Disable;
                            break;
                    }
                }

                // The visibility pass runs after the loop and reads only the function's modes and
                // thresholds, not the fields the loop filled.
                this.UpdateVisibility();
            }
        }

        /// <summary>
        /// Exposes the command object created in the constructor. It is null for an id that did not
        /// resolve.
        /// </summary>
        public SendDataCommand SendData
        {
            get
            {
                return this.sendData;
            }

            set
            {
                // object.Equals treats two nulls as equal and otherwise uses the stored instance's
                // Equals. Assigning the same command again therefore raises no notification.
                if (object.Equals(this.sendData, value))
                {
                    return;
                }

                this.sendData = value;
                this.OnPropertyChanged(nameof(this.SendData));
            }
        }

        /// <summary>
        /// Exposes the resolved temperature-zone function. Setting it does not re-run
        /// UpdateVisibility, so the buttons change only when the constructor or
        /// UpdateCommandPannelVisibility calls that method.
        /// </summary>
        public FnTemperatureZone001 CurrentFunction
        {
            get
            {
                return this.currentFunction;
            }

            set
            {
                if (object.Equals(this.currentFunction, value))
                {
                    return;
                }

                this.currentFunction = value;
                this.OnPropertyChanged(nameof(this.CurrentFunction));
            }
        }

        /// <summary>
        /// Tooltip for the cooling TOff button. The string.Equals guard compares by ordinal value
        /// and treats null and null as equal, so re-setting an unchanged label raises no event.
        /// </summary>
        public string CoolTOffTooltip
        {
            get
            {
                return this.coolTOffTooltip;
            }

            set
            {
                // A value that differs only in letter case counts as a change here, because
                // string.Equals is case-sensitive.
                if (string.Equals(this.coolTOffTooltip, value))
                {
                    return;
                }

                this.coolTOffTooltip = value;
                this.OnPropertyChanged(nameof(this.CoolTOffTooltip));
            }
        }

        public string CoolT1Tooltip
        {
            get
            {
                return this.coolT1Tooltip;
            }

            set
            {
                if (string.Equals(this.coolT1Tooltip, value))
                {
                    return;
                }

                this.coolT1Tooltip = value;
                this.OnPropertyChanged(nameof(this.CoolT1Tooltip));
            }
        }

        public string CoolT2Tooltip
        {
            get
            {
                return this.coolT2Tooltip;
            }

            set
            {
                if (string.Equals(this.coolT2Tooltip, value))
                {
                    return;
                }

                this.coolT2Tooltip = value;
                this.OnPropertyChanged(nameof(this.CoolT2Tooltip));
            }
        }

        public string CoolT3Tooltip
        {
            get
            {
                return this.coolT3Tooltip;
            }

            set
            {
                if (string.Equals(this.coolT3Tooltip, value))
                {
                    return;
                }

                this.coolT3Tooltip = value;
                this.OnPropertyChanged(nameof(this.CoolT3Tooltip));
            }
        }

        public string HeatTOffTooltip
        {
            get
            {
                return this.heatTOffTooltip;
            }

            set
            {
                if (string.Equals(this.heatTOffTooltip, value))
                {
                    return;
                }

                this.heatTOffTooltip = value;
                this.OnPropertyChanged(nameof(this.HeatTOffTooltip));
            }
        }

        public string HeatT1Tooltip
        {
            get
            {
                return this.heatT1Tooltip;
            }

            set
            {
                if (string.Equals(this.heatT1Tooltip, value))
                {
                    return;
                }

                this.heatT1Tooltip = value;
                this.OnPropertyChanged(nameof(this.HeatT1Tooltip));
            }
        }

        public string HeatT2Tooltip
        {
            get
            {
                return this.heatT2Tooltip;
            }

            set
            {
                if (string.Equals(this.heatT2Tooltip, value))
                {
                    return;
                }

                this.heatT2Tooltip = value;
                this.OnPropertyChanged(nameof(this.HeatT2Tooltip));
            }
        }

        public string HeatT3Tooltip
        {
            get
            {
                return this.heatT3Tooltip;
            }

            set
            {
                if (string.Equals(this.heatT3Tooltip, value))
                {
                    return;
                }

                this.heatT3Tooltip = value;
                this.OnPropertyChanged(nameof(this.HeatT3Tooltip));
            }
        }


        /// <summary>
        /// Tooltip for the enable button, set from the state label of the Enable live command.
        /// </summary>
        public string EnableTooltip
        {
            get
            {
                return this.enableTooltip;
            }

            set
            {
                if (string.Equals(this.enableTooltip, value))
                {
                    return;
                }

                this.enableTooltip = value;
                this.OnPropertyChanged(nameof(this.EnableTooltip));
            }
        }

        /// <summary>
        /// Tooltip for the disable button, filled from the Disable live command's label.
        /// </summary>
        public string DisableTooltip
        {
            get
            {
                return this.disableTooltip;
            }

            set
            {
                if (string.Equals(this.disableTooltip, value))
                {
                    return;
                }

                this.disableTooltip = value;
                this.OnPropertyChanged(nameof(this.DisableTooltip));
            }
        }


        /// <summary>
        /// Image path for the cooling TOff button. It is written once in the constructor and
        /// compared as a string, so only a different path raises a change.
        /// </summary>
        public string CoolTOffImagePath
        {
            get
            {
                return this.coolTOffImagePath;
            }

            set
            {
                if (string.Equals(this.coolTOffImagePath, value))
                {
                    return;
                }

                this.coolTOffImagePath = value;
                this.OnPropertyChanged(nameof(this.CoolTOffImagePath));
            }
        }

        public string CoolT1ImagePath
        {
            get
            {
                return this.coolT1ImagePath;
            }

            set
            {
                if (string.Equals(this.coolT1ImagePath, value))
                {
                    return;
                }

                this.coolT1ImagePath = value;
                this.OnPropertyChanged(nameof(this.CoolT1ImagePath));
            }
        }

        public string CoolT2ImagePath
        {
            get
            {
                return this.coolT2ImagePath;
            }

            set
            {
                if (string.Equals(this.coolT2ImagePath, value))
                {
                    return;
                }

                this.coolT2ImagePath = value;
                this.OnPropertyChanged(nameof(this.CoolT2ImagePath));
            }
        }

        public string CoolT3ImagePath
        {
            get
            {
                return this.coolT3ImagePath;
            }

            set
            {
                if (string.Equals(this.coolT3ImagePath, value))
                {
                    return;
                }

                this.coolT3ImagePath = value;
                this.OnPropertyChanged(nameof(this.CoolT3ImagePath));
            }
        }

        public string HeatTOffImagePath
        {
            get
            {
                return this.heatTOffImagePath;
            }

            set
            {
                if (string.Equals(this.heatTOffImagePath, value))
                {
                    return;
                }

                this.heatTOffImagePath = value;
                this.OnPropertyChanged(nameof(this.HeatTOffImagePath));
            }
        }

        public string HeatT1ImagePath
        {
            get
            {
                return this.heatT1ImagePath;
            }

            set
            {
                if (string.Equals(this.heatT1ImagePath, value))
                {
                    return;
                }

                this.heatT1ImagePath = value;
                this.OnPropertyChanged(nameof(this.HeatT1ImagePath));
            }
        }

        public string HeatT2ImagePath
        {
            get
            {
                return this.heatT2ImagePath;
            }

            set
            {
                if (string.Equals(this.heatT2ImagePath, value))
                {
                    return;
                }

                this.heatT2ImagePath = value;
                this.OnPropertyChanged(nameof(this.HeatT2ImagePath));
            }
        }

        public string HeatT3ImagePath
        {
            get
            {
                return this.heatT3ImagePath;
            }

            set
            {
                if (string.Equals(this.heatT3ImagePath, value))
                {
                    return;
                }

                this.heatT3ImagePath = value;
                this.OnPropertyChanged(nameof(this.HeatT3ImagePath));
            }
        }

        /// <summary>
        /// Image path for the enable button. It stays null when the function offers no Enable live
        /// command.
        /// </summary>
        public string EnableImagePath
        {
            get
            {
                return this.enableImagePath;
            }

            set
            {
                if (string.Equals(this.enableImagePath, value))
                {
                    return;
                }

                this.enableImagePath = value;
                this.OnPropertyChanged(nameof(this.EnableImagePath));
            }
        }

        public string DisableImagePath
        {
            get
            {
                return this.disableImagePath;
            }

            set
            {
                if (string.Equals(this.disableImagePath, value))
                {
                    return;
                }

                this.disableImagePath = value;
                this.OnPropertyChanged(nameof(this.DisableImagePath));
            }
        }

        /// <summary>
        /// Command value for the cooling TOff button. Enum members are compared with ==, so setting
        /// the same member twice raises one change at most.
        /// </summary>
        public Commands CoolTOffParameter
        {
            get
            {
                return this.coolTOffParameter;
            }

            set
            {
                if (this.coolTOffParameter == value)
                {
                    return;
                }

                this.coolTOffParameter = value;
                this.OnPropertyChanged(nameof(this.CoolTOffParameter));
            }
        }

        public Commands CoolT1Parameter
        {
            get
            {
                return this.coolT1Parameter;
            }

            set
            {
                if (this.coolT1Parameter == value)
                {
                    return;
                }

                this.coolT1Parameter = value;
                this.OnPropertyChanged(nameof(this.CoolT1Parameter));
            }
        }

        public Commands CoolT2Parameter
        {
            get
            {
                return this.coolT2Parameter;
            }

            set
            {
                if (this.coolT2Parameter == value)
                {
                    return;
                }

                this.coolT2Parameter = value;
                this.OnPropertyChanged(nameof(this.CoolT2Parameter));
            }
        }

        public Commands CoolT3Parameter
        {
            get
            {
                return this.coolT3Parameter;
            }

            set
            {
                if (this.coolT3Parameter == value)
                {
                    return;
                }

                this.coolT3Parameter = value;
                this.OnPropertyChanged(nameof(this.CoolT3Parameter));
            }
        }

        public Commands HeatTOffParameter
        {
            get
            {
                return this.heatTOffParameter;
            }

            set
            {
                if (this.heatTOffParameter == value)
                {
                    return;
                }

                this.heatTOffParameter = value;
                this.OnPropertyChanged(nameof(this.HeatTOffParameter));
            }
        }

        public Commands HeatT1Parameter
        {
            get
            {
                return this.heatT1Parameter;
            }

            set
            {
                if (this.heatT1Parameter == value)
                {
                    return;
                }

                this.heatT1Parameter = value;
                this.OnPropertyChanged(nameof(this.HeatT1Parameter));
            }
        }

        public Commands HeatT2Parameter
        {
            get
            {
                return this.heatT2Parameter;
            }

            set
            {
                if (this.heatT2Parameter == value)
                {
                    return;
                }

                this.heatT2Parameter = value;
                this.OnPropertyChanged(nameof(this.HeatT2Parameter));
            }
        }

        public Commands HeatT3Parameter
        {
            get
            {
                return this.heatT3Parameter;
            }

            set
            {
                if (this.heatT3Parameter == value)
                {
                    return;
                }

                this.heatT3Parameter = value;
                this.OnPropertyChanged(nameof(this.HeatT3Parameter));
            }
        }

        /// <summary>
        /// Command value for the enable button. Once matched, it always holds Commands.Enable.
        /// </summary>
        public Commands EnableParameter
        {
            get
            {
                return this.enableParameter;
            }

            set
            {
                if (this.enableParameter == value)
                {
                    return;
                }

                this.enableParameter = value;
                this.OnPropertyChanged(nameof(this.EnableParameter));
            }
        }

        /// <summary>
        /// Command value for the disable button, set only when the Disable live command is
        /// available.
        /// </summary>
        public Commands DisableParameter
        {
            get
            {
                return this.disableParameter;
            }

            set
            {
                if (this.disableParameter == value)
                {
                    return;
                }

                this.disableParameter = value;
                this.OnPropertyChanged(nameof(this.DisableParameter));
            }
        }

        /// <summary>
        /// Shown state of the cooling TOff button. UpdateVisibility writes it up to three times per
        /// pass, and each real change raises its own notification.
        /// </summary>
        public Visibility CoolTOffVisibility
        {
            get
            {
                return this.coolTOffVisibility;
            }

            set
            {
                if (this.coolTOffVisibility == value)
                {
                    return;
                }

                this.coolTOffVisibility = value;
                this.OnPropertyChanged(nameof(this.CoolTOffVisibility));
            }
        }

        public Visibility CoolT1Visibility
        {
            get
            {
                return this.coolT1Visibility;
            }

            set
            {
                if (this.coolT1Visibility == value)
                {
                    return;
                }

                this.coolT1Visibility = value;
                this.OnPropertyChanged(nameof(this.CoolT1Visibility));
            }
        }

        public Visibility CoolT2Visibility
        {
            get
            {
                return this.coolT2Visibility;
            }

            set
            {
                if (this.coolT2Visibility == value)
                {
                    return;
                }

                this.coolT2Visibility = value;
                this.OnPropertyChanged(nameof(this.CoolT2Visibility));
            }
        }

        public Visibility CoolT3Visibility
        {
            get
            {
                return this.coolT3Visibility;
            }

            set
            {
                if (this.coolT3Visibility == value)
                {
                    return;
                }

                this.coolT3Visibility = value;
                this.OnPropertyChanged(nameof(this.CoolT3Visibility));
            }
        }

        public Visibility HeatTOffVisibility
        {
            get
            {
                return this.heatTOffVisibility;
            }

            set
            {
                if (this.heatTOffVisibility == value)
                {
                    return;
                }

                this.heatTOffVisibility = value;
                this.OnPropertyChanged(nameof(this.HeatTOffVisibility));
            }
        }

        public Visibility HeatT1Visibility
        {
            get
            {
                return this.heatT1Visibility;
            }

            set
            {
                if (this.heatT1Visibility == value)
                {
                    return;
                }

                this.heatT1Visibility = value;
                this.OnPropertyChanged(nameof(this.HeatT1Visibility));
            }
        }

        public Visibility HeatT2Visibility
        {
            get
            {
                return this.heatT2Visibility;
            }

            set
            {
                if (this.heatT2Visibility == value)
                {
                    return;
                }

                this.heatT2Visibility = value;
                this.OnPropertyChanged(nameof(this.HeatT2Visibility));
            }
        }

        public Visibility HeatT3Visibility
        {
            get
            {
                return this.heatT3Visibility;
            }

            set
            {
                if (this.heatT3Visibility == value)
                {
                    return;
                }

                this.heatT3Visibility = value;
                this.OnPropertyChanged(nameof(this.HeatT3Visibility));
            }
        }

        /// <summary>
        /// Shown state of the enable button. Nothing in this class changes it, so it remains
        /// Visible by default.
        /// </summary>
        public Visibility EnableVisibility
        {
            get
            {
                return this.enableVisibility;
            }

            set
            {
                if (this.enableVisibility == value)
                {
                    return;
                }

                this.enableVisibility = value;
                this.OnPropertyChanged(nameof(this.EnableVisibility));
            }
        }

        public Visibility DisableVisibility
        {
            get
            {
                return this.disableVisibility;
            }

            set
            {
                if (this.disableVisibility == value)
                {
                    return;
                }

                this.disableVisibility = value;
                this.OnPropertyChanged(nameof(this.DisableVisibility));
            }
        }

        /// <summary>
        /// Lets the base view model ask for a fresh visibility pass, for example after the
        /// function's mode or thresholds change. It does nothing when construction did not resolve
        /// a temperature-zone function.
        /// </summary>
        public override void UpdateCommandPannelVisibility()
        {
            // This guard is needed because UpdateVisibility dereferences CurrentFunction on every
            // line.
            if (this.CurrentFunction == null)
            {
                return;
            }

            this.UpdateVisibility();
        }

        /// <summary>
        /// Derives the eight preset-button states from the current function. Enable and disable are
        /// left alone. It starts from all collapsed, shows whole groups by mode, then hides single
        /// presets that are disabled, so the order of these steps decides the result.
        /// </summary>
        private void UpdateVisibility()
        {
            // All eight preset buttons are collapsed first. Without this step, a button shown by
            // an earlier pass would stay visible after its mode ended.
            this.CoolTOffVisibility = this.CoolT1Visibility = this.CoolT2Visibility = this.CoolT3Visibility = this.HeatTOffVisibility = this.HeatT1Visibility = this.HeatT2Visibility = this.HeatT3Visibility = Visibility.Collapsed;
            // Cooling mode shows all four cooling buttons. The threshold checks below may hide
            // some of them again.
            if (this.CurrentFunction.IsInCoolingMode())
            {
                this.CoolT3Visibility = this.CoolT2Visibility = this.CoolT1Visibility = this.CoolTOffVisibility = Visibility.Visible;
            }

            // This test is separate from the cooling one, so both groups can be visible at once.
            // If neither mode is true, all eight stay collapsed.
            if (this.CurrentFunction.IsInHeatingMode())
            {
                this.HeatT3Visibility = this.HeatT2Visibility = this.HeatT1Visibility = this.HeatTOffVisibility = Visibility.Visible;
            }

            // A heating preset whose threshold is disabled is hidden even in heating mode. Heat T1
            // has no such flag here and stays visible whenever heating mode is on.
            if (!this.CurrentFunction.SharedPreSetThresholds.EnableHeatT2)
            {
                this.HeatT2Visibility = Visibility.Collapsed;
            }

            if (!this.CurrentFunction.SharedPreSetThresholds.EnableHeatT3)
            {
                this.HeatT3Visibility = Visibility.Collapsed;
            }

            if (!this.CurrentFunction.SharedPreSetThresholds.EnableHeatOff)
            {
                this.HeatTOffVisibility = Visibility.Collapsed;
            }

            // With shared setpoints on, the cooling buttons follow the heating flags. For example,
            // in cooling mode with EnableHeatT2 false, Cool T2 is collapsed even if EnableCoolT2
            // is true.
            if (this.CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue)
            {
                if (!this.CurrentFunction.SharedPreSetThresholds.EnableHeatT2)
                {
                    this.CoolT2Visibility = Visibility.Collapsed;
                }

                if (!this.CurrentFunction.SharedPreSetThresholds.EnableHeatT3)
                {
                    this.CoolT3Visibility = Visibility.Collapsed;
                }

                if (!this.CurrentFunction.SharedPreSetThresholds.EnableHeatOff)
                {
                    this.CoolTOffVisibility = Visibility.Collapsed;
                }
            }
            else
            {
                // Without shared setpoints, each cooling preset follows its own cooling flag. As
                // on the heating side, Cool T1 is never hidden by a flag.
                if (!this.CurrentFunction.SharedPreSetThresholds.EnableCoolT2)
                {
                    this.CoolT2Visibility = Visibility.Collapsed;
                }

                if (!this.CurrentFunction.SharedPreSetThresholds.EnableCoolT3)
                {
                    this.CoolT3Visibility = Visibility.Collapsed;
                }

                if (!this.CurrentFunction.SharedPreSetThresholds.EnableCoolOff)
                {
                    this.CoolTOffVisibility = Visibility.Collapsed;
                }
            }
        }

    }
}
