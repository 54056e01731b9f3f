using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Opzioni COSUMED per la gestione della Disable automations da positi di comando Switch per funzione a luce DALI
    /// </summary>
    [System.Serializable]
    public class OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode : Option
    {
        /// <summary>
        /// Costruttore della classe
        /// </summary>
        public OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode() : base(Common.OptionFamilies.Signal_LightDaliSignalDisableAutomationsSwitch)
        {
        }

        /// <summary>
        /// This class has no IsReadOnly, so both constructors leave every property freely writable.
        /// </summary>
        public OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode(FENTATIA.Model.Interfaces.IElement owner) : base(Common.OptionFamilies.Signal_LightDaliSignalDisableAutomationsSwitch, owner)
        {
        }

        private bool _isRising;
        /// <summary>
        /// Indica se il fronte di salita è disponibile
        /// </summary>
        public bool IsRising
        {
            get
            {
                return _isRising;
            }
            set
            {
                // Unlike the push options, turning an edge off here does not collapse its section;
                // the expansion state is left untouched.
                if (_isRising != value)
                {
                    _isRising = value;
                    OnPropertyChanged(nameof(IsRising));
                }
            }
        }

        private bool _isFalling;
        /// <summary>
        /// Indica se il fronte di discesa è disponibile
        /// </summary>
        public bool IsFalling
        {
            get { return _isFalling; }
            set
            {
                if (_isFalling != value)
                {
                    // Turning the falling edge off does not collapse or clear its section either.
                    _isFalling = value;
                    OnPropertyChanged(nameof(IsFalling));
                }
            }
        }

        

        private bool _isExpandedRising;
        /// <summary>
        /// Indica se l'espansione della funzione Rising è abilitata
        /// </summary>
        public bool IsExpandedRising
        {
            get
            {
                return _isExpandedRising;
            }
            set
            {
                // The expansion setters are not guarded by any read-only flag and change only when
                // the value differs.
                if (_isExpandedRising != value)
                {
                    _isExpandedRising = value;
                    OnPropertyChanged(nameof(IsExpandedRising));
                }
            }
        }

        private bool _isExpandedFalling;
        /// <summary>
        /// Indica se l'espansione della funzione Falling è abilitata
        /// </summary>
        public bool IsExpandedFalling
        {
            get
            {
                return _isExpandedFalling;
            }
            set
            {
                if (_isExpandedFalling != value)
                {
                    _isExpandedFalling = value;
                    OnPropertyChanged(nameof(IsExpandedFalling));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare Disaible On in Press
        /// </summary>
        private bool _pressDisableOn;
        /// <summary>
        /// Variabile usata per visualizzare Disaible On in Press
        /// </summary>
        public bool PressDisableOn
        {
            get
            {
                return _pressDisableOn;
            }
            set
            {
                // The rising edge uses the Press flags. DisableOn and ExitFromDisable exclude each
                // other, and turning DisableOn off clears PressToggleExit.
                if (_pressDisableOn != value)
                {
                    _pressDisableOn = value;
                    if (_pressDisableOn)
                    {
                        // This does not loop. PressExitFromDisable is being set to false, so it
                        // does not set PressDisableOn again.
                        PressExitFromDisable = false;
                    }
                    else
                    {
                        PressToggleExit = false;
                    }

                    OnPropertyChanged(nameof(PressDisableOn));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare Exit from disable in Press
        /// </summary>
        private bool _pressExitFromDisable;
        /// <summary>
        /// Variabile usata per visualizzare Exit from disable in Press
        /// </summary>
        public bool PressExitFromDisable
        {
            get
            {
                return _pressExitFromDisable;
            }
            set
            {
                if (_pressExitFromDisable != value)
                {
                    _pressExitFromDisable = value;

                    // Only the change to true clears DisableOn, which in turn clears
                    // PressToggleExit.
                    if (_pressExitFromDisable)
                    {
                        PressDisableOn = false;
                    }

                    OnPropertyChanged(nameof(PressExitFromDisable));
                }
            }
        }


        private bool _pressToggleExit;
        /// <summary>
        /// Variabile usata per visualizzare non abbinato DisableOn in Press
        /// </summary>
        public bool PressToggleExit
        {
            get
            {
                return _pressToggleExit;
            }
            set
            {
                // No rule is enforced here. The flag can be true while PressDisableOn is false
                // until DisableOn next changes to false.
                if (_pressToggleExit != value)
                {
                    _pressToggleExit = value;
                    OnPropertyChanged(nameof(PressToggleExit));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare Disaible On in Falling
        /// </summary>
        private bool _fallingDisableOn;
        /// <summary>
        /// Variabile usata per visualizzare Disaible On in Falling
        /// </summary>
        public bool FallingDisableOn
        {
            get
            {
                return _fallingDisableOn;
            }
            set
            {
                // The falling edge follows the same exclusion rules as the rising edge (Press)
                // group.
                if (_fallingDisableOn != value)
                {
                    _fallingDisableOn = value;
                    if (_fallingDisableOn)
                    {
                        FallingExitFromDisable = false;
                    }
                    else
                    {
                        FallingToggleExit = false;
                    }

                    OnPropertyChanged(nameof(FallingDisableOn));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare Exit from disable in Falling
        /// </summary>
        private bool _fallingExitFromDisable;
        /// <summary>
        /// Variabile usata per visualizzare Exit from disable in Falling
        /// </summary>
        public bool FallingExitFromDisable
        {
            get
            {
                return _fallingExitFromDisable;
            }
            set
            {
                if (_fallingExitFromDisable != value)
                {
                    _fallingExitFromDisable = value;
                    // Clearing FallingDisableOn here also clears FallingToggleExit through its
                    // setter.
                    if (_fallingExitFromDisable)
                    {
                        FallingDisableOn = false;
                    }

                    OnPropertyChanged(nameof(FallingExitFromDisable));
                }
            }
        }

        private bool _fallingToggleExit;
        /// <summary>
        /// Variabile usata per visualizzare non abbinato DisableOn in Falling
        /// </summary>
        public bool FallingToggleExit
        {
            get
            {
                return _fallingToggleExit;
            }
            set
            {
                if (_fallingToggleExit != value)
                {
                    _fallingToggleExit = value;
                    OnPropertyChanged(nameof(FallingToggleExit));
                }
            }
        }

        /// <summary>
        /// Resetta l'elemento.
        /// </summary>
        public override void Reset()
        { }

        /// <summary>
        /// Restiruisce una stringa che descrive le options.
        /// </summary>
        /// <returns>Restituisce una stringa che descrive le options.</returns>
        public override string GetAsTag()
        {
            // An empty tag means these options add no text to any description built from GetAsTag.
            return string.Empty;
        }
    }
}
