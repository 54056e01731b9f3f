/*
 * Builds the view model behind a constant-light command panel. The constructor looks up a function
 * by id in the installation singleton and converts it to a predefined function. Only if that
 * result is an FnLight005 does it walk the function's available live commands and fill a tooltip,
 * image path and command value for each button slot the panel knows. Commands the function does
 * not offer leave their slot at its defaults: null strings, the enum's default value, and zero for
 * the lux range. Every bindable property calls the inherited OnPropertyChanged with its own name,
 * and only when the stored value really changes.
 */
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Helpers;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ConstantLightFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    /// <summary>
    /// FxId, GetImagePath and OnPropertyChanged are not declared here, so they come from the
    /// CommandViewModel base. This class adds one tooltip, one image path and one command value per
    /// button, plus three lux range values.
    /// </summary>
    public class UcConstantLightCommandViewModel : CommandViewModel
    {
        public UcConstantLightCommandViewModel(int fxId)
        {
            // FxId is stored before any lookup, so it is set even when the constructor returns
            // early below and leaves CurrentFunction and SendData null.
            FxId = fxId;
            var installation = Installation.GetInstance();
            // The installation entry is read through its indexer and cast with as. An entry that
            // is not an IFunction reaches GetAsPredefinedFunction as null.
            var fn = PredefinedFunctionHelper.GetAsPredefinedFunction(installation[fxId] as IFunction);
            // The type pattern both tests and casts. A null result, or any predefined function
            // other than FnLight005, ends construction here, so nothing below is filled.
            if (!(fn is FnLight005 func)) return;
            // Assigning through the property rather than the field raises the CurrentFunction
            // notification during construction.
            CurrentFunction = func;

            if (CurrentFunction != null)
            {
                // Each entry is matched on its Key alone. Keys with no case below are ignored. If
                // the same key appeared twice, the later entry would overwrite the tooltip and
                // image set by the earlier one.
                foreach (var command in CurrentFunction.RawFunction.AvailableLiveCommands)
                {
                    switch (command.Key)
                    {
                        case Commands.S1:
                            // The tooltip text is looked up from the entry's Value through the raw
                            // function's state label. The image path is requested with the command
                            // key and the raw function's part number.
                            S1Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S1ImagePath = GetImagePath(Commands.S1, CurrentFunction.RawFunction.PartNumber);
                            // Each command property is set to the same constant as its case label.
                            // It therefore holds that command only when the function actually
                            // offers it.
                            S1Parameter = Commands.S1;
                            break;
                        case Commands.S2:
                            S2Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S2ImagePath = GetImagePath(Commands.S2, CurrentFunction.RawFunction.PartNumber);
                            S2Parameter = Commands.S2;
                            break;
                        case Commands.S3:
                            S3Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S3ImagePath = GetImagePath(Commands.S3, CurrentFunction.RawFunction.PartNumber);
                            S3Parameter = Commands.S3;
                            break;
                        case Commands.S4:
                            S4Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S4ImagePath = GetImagePath(Commands.S4, CurrentFunction.RawFunction.PartNumber);
                            S4Parameter = Commands.S4;
                            break;
                        case Commands.S5:
                            S5Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S5ImagePath = GetImagePath(Commands.S5, CurrentFunction.RawFunction.PartNumber);
                            S5Parameter = Commands.S5;
                            break;
                        case Commands.Off:
                            TurnOffTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            TurnOffImagePath = GetImagePath(Commands.Off, CurrentFunction.RawFunction.PartNumber);
                            TurnOffParameter = Commands.Off;
                            break;
                        case Commands.Lux:
                            LuxTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            LuxImagePath = GetImagePath(Commands.Lux, CurrentFunction.RawFunction.PartNumber);
                            LuxParameter = Commands.Lux;
                            // Only the Lux case sets numeric values. The limits 0 and 30002 and
                            // the start value 500 are fixed here rather than read from the
                            // function. A function without a Lux entry leaves all three at 0.
                            LuxMinValue = 0;
                            LuxMaxValue = 30002;
                            LuxCurrentValue = 500;
                            break;
                        case Commands.SequenceA:
                            SequenceATooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            SequenceAImagePath = GetImagePath(Commands.SequenceA, CurrentFunction.RawFunction.PartNumber);
                            SequenceAParameter = Commands.SequenceA;
                            break;
                        case Commands.SequenceB:
                            SequenceBTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            SequenceBImagePath = GetImagePath(Commands.SequenceB, CurrentFunction.RawFunction.PartNumber);
                            SequenceBParameter = Commands.SequenceB;
                            break;
                        // Commands.Enable and Commands.Disable fill the EnableAutomation and
                        // DisableAutomation properties. Searching for the command names alone will
                        // not find those properties.
                        case Commands.Enable:
                            EnableAutomationTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            EnableAutomationImagePath = GetImagePath(Commands.Enable, CurrentFunction.RawFunction.PartNumber);
                            EnableAutomationParameter = Commands.Enable;
                            break;
                        case Commands.Disable:
                            DisableAutomationTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            DisableAutomationImagePath = GetImagePath(Commands.Disable, CurrentFunction.RawFunction.PartNumber);
                            DisableAutomationParameter = Commands.Disable;
                            break;
                        // In the same way, Commands.Start and Commands.Stop fill the StartMaster
                        // and StopMaster properties.
                        case Commands.Start:
                            StartMasterTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            StartMasterImagePath = GetImagePath(Commands.Start, CurrentFunction.RawFunction.PartNumber);
                            StartMasterParameter = Commands.Start;
                            break;
                        case Commands.Stop:
                            StopMasterTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            StopMasterImagePath = GetImagePath(Commands.Stop, CurrentFunction.RawFunction.PartNumber);
                            StopMasterParameter = Commands.Stop;
                            break;
                    }
                }
            }

            // SendData is created last, after every slot is filled, and only on the FnLight005
            // path. For any other function type it stays null.
            SendData = new SendDataCommand(this);
        }

        #region SendData command

        /// <summary>
        /// Backing field for the command, null until the constructor reaches its final step.
        /// </summary>
        private SendDataCommand _sendData;
        public SendDataCommand SendData
        {
            get
            {
                return _sendData;
            }
            set
            {
                // object.Equals accepts null on either side. Assigning null while still unset, or
                // assigning the same instance again, returns without a notification.
                if (object.Equals(_sendData, value))
                {
                    return;
                }

                _sendData = value;
                OnPropertyChanged("SendData");
            }
        }
        #endregion

        #region CurrentFunction property

        /// <summary>
        /// Typed as FnLight005, so every RawFunction access in the constructor works against that
        /// type's members.
        /// </summary>
        private FnLight005 _currentFunction;
        public FnLight005 CurrentFunction
        {
            get { return _currentFunction; }
            set
            {
                // The != comparison skips the notification when the same function, or null over
                // null, is assigned.
                if (_currentFunction != value)
                {
                    _currentFunction = value;
                    OnPropertyChanged("CurrentFunction");
                }
            }
        }
        #endregion

        #region S1Tooltip property
        /// <summary>
        /// Label for the S1 button, taken from the S1 entry's Value. It stays null when the
        /// function does not offer S1.
        /// </summary>
        private string _S1Tooltip;
        public string S1Tooltip
        {
            get
            {
                return _S1Tooltip;
            }
            set
            {
                // The comparison is ordinal and accepts null. Two nulls count as equal and raise
                // nothing, while a change only in letter case counts as a change and notifies.
                if (string.Equals(_S1Tooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _S1Tooltip = value;
                OnPropertyChanged("S1Tooltip");
            }
        }
        #endregion

        #region S2Tooltip property
        /// <summary>
        /// Set only from the S2 case. There is no fallback text, so it stays null when S2 is
        /// missing.
        /// </summary>
        private string _S2Tooltip;
        public string S2Tooltip
        {
            get
            {
                return _S2Tooltip;
            }
            set
            {
                if (string.Equals(_S2Tooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _S2Tooltip = value;
                OnPropertyChanged("S2Tooltip");
            }
        }
        #endregion

        #region S3Tooltip property
        /// <summary>
        /// Set only from the S3 case and otherwise null.
        /// </summary>
        private string _S3Tooltip;
        public string S3Tooltip
        {
            get
            {
                return _S3Tooltip;
            }
            set
            {
                if (string.Equals(_S3Tooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _S3Tooltip = value;
                OnPropertyChanged("S3Tooltip");
            }
        }
        #endregion

        #region S4Tooltip property
        /// <summary>
        /// Set only from the S4 case and otherwise null.
        /// </summary>
        private string _S4Tooltip;
        public string S4Tooltip
        {
            get
            {
                return _S4Tooltip;
            }
            set
            {
                if (string.Equals(_S4Tooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _S4Tooltip = value;
                OnPropertyChanged("S4Tooltip");
            }
        }
        #endregion

        #region S5Tooltip property
        /// <summary>
        /// Set only from the S5 case and otherwise null.
        /// </summary>
        private string _S5Tooltip;
        public string S5Tooltip
        {
            get
            {
                return _S5Tooltip;
            }
            set
            {
                if (string.Equals(_S5Tooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _S5Tooltip = value;
                OnPropertyChanged("S5Tooltip");
            }
        }
        #endregion

        #region TurnOffTooltip property
        /// <summary>
        /// Filled from the Commands.Off entry; no command carries the TurnOff name.
        /// </summary>
        private string _TurnOffTooltip;
        public string TurnOffTooltip
        {
            get
            {
                return _TurnOffTooltip;
            }
            set
            {
                if (string.Equals(_TurnOffTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _TurnOffTooltip = value;
                OnPropertyChanged("TurnOffTooltip");
            }
        }
        #endregion

        #region LuxTooltip property
        /// <summary>
        /// Filled from the Commands.Lux entry, in the same case that sets the lux range.
        /// </summary>
        private string _LuxTooltip;
        public string LuxTooltip
        {
            get
            {
                return _LuxTooltip;
            }
            set
            {
                if (string.Equals(_LuxTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _LuxTooltip = value;
                OnPropertyChanged("LuxTooltip");
            }
        }
        #endregion

        #region SequenceATooltip property
        /// <summary>
        /// Filled from the Commands.SequenceA entry and otherwise null.
        /// </summary>
        private string _SequenceATooltip;
        public string SequenceATooltip
        {
            get
            {
                return _SequenceATooltip;
            }
            set
            {
                if (string.Equals(_SequenceATooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _SequenceATooltip = value;
                OnPropertyChanged("SequenceATooltip");
            }
        }
        #endregion

        #region SequenceBTooltip property
        /// <summary>
        /// Filled from the Commands.SequenceB entry and otherwise null.
        /// </summary>
        private string _SequenceBTooltip;
        public string SequenceBTooltip
        {
            get
            {
                return _SequenceBTooltip;
            }
            set
            {
                if (string.Equals(_SequenceBTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _SequenceBTooltip = value;
                OnPropertyChanged("SequenceBTooltip");
            }
        }
        #endregion

        #region EnableAutomationTooltip property
        /// <summary>
        /// Filled from the Commands.Enable entry.
        /// </summary>
        private string _EnableAutomationTooltip;
        public string EnableAutomationTooltip
        {
            get
            {
                return _EnableAutomationTooltip;
            }
            set
            {
                if (string.Equals(_EnableAutomationTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _EnableAutomationTooltip = value;
                OnPropertyChanged("EnableAutomationTooltip");
            }
        }
        #endregion

        #region DisableAutomationTooltip property
        /// <summary>
        /// Filled from the Commands.Disable entry.
        /// </summary>
        private string _DisableAutomationTooltip;
        public string DisableAutomationTooltip
        {
            get
            {
                return _DisableAutomationTooltip;
            }
            set
            {
                if (string.Equals(_DisableAutomationTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _DisableAutomationTooltip = value;
                OnPropertyChanged("DisableAutomationTooltip");
            }
        }
        #endregion

        #region StartMasterTooltip property
        /// <summary>
        /// Filled from the Commands.Start entry.
        /// </summary>
        private string _StartMasterTooltip;
        public string StartMasterTooltip
        {
            get
            {
                return _StartMasterTooltip;
            }
            set
            {
                if (string.Equals(_StartMasterTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _StartMasterTooltip = value;
                OnPropertyChanged("StartMasterTooltip");
            }
        }
        #endregion

        #region StopMasterTooltip property
        /// <summary>
        /// Filled from the Commands.Stop entry.
        /// </summary>
        private string _StopMasterTooltip;
        public string StopMasterTooltip
        {
            get
            {
                return _StopMasterTooltip;
            }
            set
            {
                if (string.Equals(_StopMasterTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _StopMasterTooltip = value;
                OnPropertyChanged("StopMasterTooltip");
            }
        }
        #endregion

        #region S1ImagePath property
        /// <summary>
        /// Holds whatever GetImagePath returned for S1 and the raw function's part number. The
        /// string is stored as given.
        /// </summary>
        private string _S1ImagePath;
        public string S1ImagePath
        {
            get
            {
                return _S1ImagePath;
            }
            set
            {
                // Uses the same ordinal, null-accepting check as the tooltip setters, so
                // recomputing an identical path raises no notification.
                if (string.Equals(_S1ImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _S1ImagePath = value;
                OnPropertyChanged("S1ImagePath");
            }
        }
        #endregion

        #region S2ImagePath property
        private string _S2ImagePath;
        public string S2ImagePath
        {
            get
            {
                return _S2ImagePath;
            }
            set
            {
                if (string.Equals(_S2ImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _S2ImagePath = value;
                OnPropertyChanged("S2ImagePath");
            }
        }
        #endregion

        #region S3ImagePath property
        private string _S3ImagePath;
        public string S3ImagePath
        {
            get
            {
                return _S3ImagePath;
            }
            set
            {
                if (string.Equals(_S3ImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _S3ImagePath = value;
                OnPropertyChanged("S3ImagePath");
            }
        }
        #endregion

        #region S4ImagePath property
        private string _S4ImagePath;
        public string S4ImagePath
        {
            get
            {
                return _S4ImagePath;
            }
            set
            {
                if (string.Equals(_S4ImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _S4ImagePath = value;
                OnPropertyChanged("S4ImagePath");
            }
        }
        #endregion

        #region S5ImagePath property
        private string _S5ImagePath;
        public string S5ImagePath
        {
            get
            {
                return _S5ImagePath;
            }
            set
            {
                if (string.Equals(_S5ImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _S5ImagePath = value;
                OnPropertyChanged("S5ImagePath");
            }
        }
        #endregion

        #region TurnOffImagePath property
        /// <summary>
        /// Requested with Commands.Off and the raw function's part number.
        /// </summary>
        private string _TurnOffImagePath;
        public string TurnOffImagePath
        {
            get
            {
                return _TurnOffImagePath;
            }
            set
            {
                if (string.Equals(_TurnOffImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _TurnOffImagePath = value;
                OnPropertyChanged("TurnOffImagePath");
            }
        }
        #endregion

        #region LuxImagePath property
        /// <summary>
        /// Requested with Commands.Lux; null when the function offers no Lux entry.
        /// </summary>
        private string _LuxImagePath;
        public string LuxImagePath
        {
            get
            {
                return _LuxImagePath;
            }
            set
            {
                if (string.Equals(_LuxImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _LuxImagePath = value;
                OnPropertyChanged("LuxImagePath");
            }
        }
        #endregion

        #region SequenceAImagePath property
        private string _SequenceAImagePath;
        public string SequenceAImagePath
        {
            get
            {
                return _SequenceAImagePath;
            }
            set
            {
                if (string.Equals(_SequenceAImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _SequenceAImagePath = value;
                OnPropertyChanged("SequenceAImagePath");
            }
        }
        #endregion

        #region SequenceBImagePath property
        private string _SequenceBImagePath;
        public string SequenceBImagePath
        {
            get
            {
                return _SequenceBImagePath;
            }
            set
            {
                if (string.Equals(_SequenceBImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _SequenceBImagePath = value;
                OnPropertyChanged("SequenceBImagePath");
            }
        }
        #endregion

        #region EnableAutomationImagePath property
        /// <summary>
        /// Requested with Commands.Enable.
        /// </summary>
        private string _EnableAutomationImagePath;
        public string EnableAutomationImagePath
        {
            get
            {
                return _EnableAutomationImagePath;
            }
            set
            {
                if (string.Equals(_EnableAutomationImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _EnableAutomationImagePath = value;
                OnPropertyChanged("EnableAutomationImagePath");
            }
        }
        #endregion

        #region DisableAutomationImagePath property
        /// <summary>
        /// Requested with Commands.Disable.
        /// </summary>
        private string _DisableAutomationImagePath;
        public string DisableAutomationImagePath
        {
            get
            {
                return _DisableAutomationImagePath;
            }
            set
            {
                if (string.Equals(_DisableAutomationImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _DisableAutomationImagePath = value;
                OnPropertyChanged("DisableAutomationImagePath");
            }
        }
        #endregion

        #region StartMasterImagePath property
        /// <summary>
        /// Requested with Commands.Start.
        /// </summary>
        private string _StartMasterImagePath;
        public string StartMasterImagePath
        {
            get
            {
                return _StartMasterImagePath;
            }
            set
            {
                if (string.Equals(_StartMasterImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _StartMasterImagePath = value;
                OnPropertyChanged("StartMasterImagePath");
            }
        }
        #endregion

        #region StopMasterImagePath property
        /// <summary>
        /// Requested with Commands.Stop.
        /// </summary>
        private string _StopMasterImagePath;
        public string StopMasterImagePath
        {
            get
            {
                return _StopMasterImagePath;
            }
            set
            {
                if (string.Equals(_StopMasterImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _StopMasterImagePath = value;
                OnPropertyChanged("StopMasterImagePath");
            }
        }
        #endregion

        #region S1Parameter property
        /// <summary>
        /// Holds Commands.S1 once the function offers S1. Before that it holds the enum's default
        /// value.
        /// </summary>
        private Commands _s1Parameter;
        public Commands S1Parameter
        {
            get { return _s1Parameter; }
            set
            {
                // Enum values are compared by value. If Commands.S1 equals the enum default, the
                // assignment in the constructor changes nothing and raises no notification.
                if (_s1Parameter == value)
                {
                    return;
                }
                _s1Parameter = value;
                OnPropertyChanged("S1Parameter");
            }
        }
        #endregion

        #region S2Parameter property
        private Commands _s2Parameter;
        public Commands S2Parameter
        {
            get { return _s2Parameter; }
            set
            {
                if (_s2Parameter == value)
                {
                    return;
                }
                _s2Parameter = value;
                OnPropertyChanged("S2Parameter");
            }
        }
        #endregion

        #region S3Parameter property
        private Commands _s3Parameter;
        public Commands S3Parameter
        {
            get { return _s3Parameter; }
            set
            {
                if (_s3Parameter == value)
                {
                    return;
                }
                _s3Parameter = value;
                OnPropertyChanged("S3Parameter");
            }
        }
        #endregion

        #region S4Parameter property
        private Commands _s4Parameter;
        public Commands S4Parameter
        {
            get { return _s4Parameter; }
            set
            {
                if (_s4Parameter == value)
                {
                    return;
                }
                _s4Parameter = value;
                OnPropertyChanged("S4Parameter");
            }
        }
        #endregion

        #region S5Parameter property
        private Commands _s5Parameter;
        public Commands S5Parameter
        {
            get { return _s5Parameter; }
            set
            {
                if (_s5Parameter == value)
                {
                    return;
                }
                _s5Parameter = value;
                OnPropertyChanged("S5Parameter");
            }
        }
        #endregion

        #region TurnOffParameter property
        /// <summary>
        /// Receives Commands.Off from the Off case.
        /// </summary>
        private Commands _TurnOffParameter;
        public Commands TurnOffParameter
        {
            get { return _TurnOffParameter; }
            set
            {
                if (_TurnOffParameter == value)
                {
                    return;
                }
                _TurnOffParameter = value;
                OnPropertyChanged("TurnOffParameter");
            }
        }
        #endregion

        #region LuxParameter property
        /// <summary>
        /// Receives Commands.Lux from the same case that sets the lux range.
        /// </summary>
        private Commands _LuxParameter;
        public Commands LuxParameter
        {
            get { return _LuxParameter; }
            set
            {
                if (_LuxParameter == value)
                {
                    return;
                }
                _LuxParameter = value;
                OnPropertyChanged("LuxParameter");
            }
        }
        #endregion

        #region SequenceAParameter property
        /// <summary>
        /// Receives Commands.SequenceA; it keeps the enum default when that command is absent.
        /// </summary>
        private Commands _sequenceAParameter;
        public Commands SequenceAParameter
        {
            get { return _sequenceAParameter; }
            set
            {
                if (_sequenceAParameter == value)
                {
                    return;
                }
                _sequenceAParameter = value;
                OnPropertyChanged("SequenceAParameter");
            }
        }
        #endregion

        #region SequenceBParameter property
        private Commands _sequenceBParameter;
        public Commands SequenceBParameter
        {
            get { return _sequenceBParameter; }
            set
            {
                if (_sequenceBParameter == value)
                {
                    return;
                }
                _sequenceBParameter = value;
                OnPropertyChanged("SequenceBParameter");
            }
        }
        #endregion

        #region EnableAutomationParameter property
        /// <summary>
        /// Receives Commands.Enable.
        /// </summary>
        private Commands _EnableAutomationParameter;
        public Commands EnableAutomationParameter
        {
            get { return _EnableAutomationParameter; }
            set
            {
                if (_EnableAutomationParameter == value)
                {
                    return;
                }
                _EnableAutomationParameter = value;
                OnPropertyChanged("EnableAutomationParameter");
            }
        }
        #endregion

        #region DisableAutomationParameter property
        /// <summary>
        /// Receives Commands.Disable.
        /// </summary>
        private Commands _DisableAutomationParameter;
        public Commands DisableAutomationParameter
        {
            get { return _DisableAutomationParameter; }
            set
            {
                if (_DisableAutomationParameter == value)
                {
                    return;
                }
                _DisableAutomationParameter = value;
                OnPropertyChanged("DisableAutomationParameter");
            }
        }
        #endregion

        #region StartMasterParameter property
        /// <summary>
        /// Receives Commands.Start.
        /// </summary>
        private Commands _StartMasterParameter;
        public Commands StartMasterParameter
        {
            get { return _StartMasterParameter; }
            set
            {
                if (_StartMasterParameter == value)
                {
                    return;
                }
                _StartMasterParameter = value;
                OnPropertyChanged("StartMasterParameter");
            }
        }
        #endregion

        #region StopMasterParameter property
        /// <summary>
        /// Receives Commands.Stop.
        /// </summary>
        private Commands _StopMasterParameter;
        public Commands StopMasterParameter
        {
            get { return _StopMasterParameter; }
            set
            {
                if (_StopMasterParameter == value)
                {
                    return;
                }
                _StopMasterParameter = value;
                OnPropertyChanged("StopMasterParameter");
            }
        }
        #endregion

        #region LuxMinValue
        /// <summary>
        /// Lower lux bound. The Lux case assigns 0, which equals the field's default, so the
        /// equality check below returns early and no notification is raised for it.
        /// </summary>
        private int _luxMinValue;

        public int LuxMinValue
        {
            get
            {
                return _luxMinValue;
            }
            set
            {
                if (_luxMinValue == value)
                {
                    return;
                }

                _luxMinValue = value;
                OnPropertyChanged("LuxMinValue");
            }
        }
        #endregion

        #region LuxMaxValue
        private int _luxMaxValue;

        /// <summary>
        /// Upper lux bound, 30002 after the Lux case. Without a Lux entry it stays 0, so minimum
        /// and maximum are both 0.
        /// </summary>
        public int LuxMaxValue
        {
            get
            {
                return _luxMaxValue;
            }
            set
            {
                if (_luxMaxValue == value)
                {
                    return;
                }

                _luxMaxValue = value;
                OnPropertyChanged("LuxMaxValue");
            }
        }
        #endregion

        #region LuxCurrentValue
        private int _luxCurrentValue;

        /// <summary>
        /// Starting lux value, 500 after the Lux case. The setter stores any int as given and does
        /// not compare it with LuxMinValue or LuxMaxValue.
        /// </summary>
        public int LuxCurrentValue
        {
            get
            {
                return _luxCurrentValue;
            }
            set
            {
                // Assigning the value already stored returns without a notification.
                if (_luxCurrentValue == value)
                {
                    return;
                }

                _luxCurrentValue = value;
                OnPropertyChanged("LuxCurrentValue");
            }
        }
        #endregion
    }
}
