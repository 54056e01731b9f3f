using System.Linq;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Opzioni COSUMED per la gestione della Disable automations da positi di comando PUSH per funzione a luce DALI
    /// </summary>
    [System.Serializable]
    public class OptionLightDaliSignalDisableAutomationsPushFxConsumedMode : Option
    {
        /// <summary>
        /// Costruttore della classe
        /// </summary>
        public OptionLightDaliSignalDisableAutomationsPushFxConsumedMode() : base(Common.OptionFamilies.Signal_LightDaliSignalDisableAutomationsPush)
        {
            // Both constructors start editable, so the expansion setters accept changes until
            // IsReadOnly is set to true.
            IsReadOnly = false;
        }

        public OptionLightDaliSignalDisableAutomationsPushFxConsumedMode(FENTATIA.Model.Interfaces.IElement owner) : base(Common.OptionFamilies.Signal_LightDaliSignalDisableAutomationsPush, owner)
        {
            // Same default as the parameterless constructor.
            IsReadOnly = false;
        }

        /// <summary>
        /// "IsReadOnly" indica se l'espansione delle sezioni è bloccata; viene bindata dalla view.
        /// E' stata aggiunta per la generalizzazione di alcune proprietà/opzioni.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Turning an edge or press type off also tries to collapse its section. While IsReadOnly
        /// is true, that collapse is ignored by the IsExpanded setter, so the section can stay open
        /// after its type is disabled.
        /// </summary>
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
                if (_isRising != value)
                {
                    _isRising = value;
                    // Only the change to false collapses the section; enabling it again does not
                    // reopen it.
                    if (!_isRising)
                    {
                        IsExpandedRising = false;  // se scelgo di togliere l'abilitazione al fronte di salita, collasso la sezione
                    }

                    // The collapse attempt comes before this notification, so bindings see the
                    // expansion state first.
                    OnPropertyChanged(nameof(IsRising));
                }
            }
        }

        private bool _isShortPress;
        /// <summary>
        /// Indica se il tap è disponibile
        /// </summary>
        public bool IsShortPress
        {
            get
            {
                return _isShortPress;
            }
            set
            {
                if (_isShortPress != value)
                {
                    _isShortPress = value;

                    // Same collapse rule as IsRising, for the short-press section.
                    if (!_isShortPress)
                    {
                        IsExpandedShortPress = false;  // se scelgo di togliere l'abilitazione alla modalità di pressione, collasso la sezione
                    }

                    OnPropertyChanged(nameof(IsShortPress));
                }
            }
        }


        private bool _isLongPress;
        /// <summary>
        /// Indica se il click è disponibile
        /// </summary>
        public bool IsLongPress
        {
            get
            {
                return _isLongPress;
            }
            set
            {
                if (_isLongPress != value)
                {
                    _isLongPress = value;

                    // Same collapse rule for the long-press section.
                    if (!_isLongPress)
                    {
                        IsExpandedLongPress = false;  // se scelgo di togliere l'abilitazione alla modalità di pressione, collasso la sezione
                    }

                    OnPropertyChanged(nameof(IsLongPress));
                }
            }
        }


        private bool _isVeryLongPress;
        /// <summary>
        /// Indica se il PressLong è disponibile
        /// </summary>
        public bool IsVeryLongPress
        {
            get
            {
                return _isVeryLongPress;
            }
            set
            {
                if (_isVeryLongPress != value)
                {
                    _isVeryLongPress = value;

                    // Same collapse rule for the very-long-press section.
                    if (!_isVeryLongPress)
                    {
                        IsExpandedVeryLongPress = false;  // se scelgo di togliere l'abilitazione alla modalità di pressione, collasso la sezione
                    }

                    OnPropertyChanged(nameof(IsVeryLongPress));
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
                // In this class IsReadOnly locks only the expansion states. The enable flags and
                // the disable/exit/toggle flags below stay writable.
                if (IsReadOnly)
                {
                    return;
                }

                if (_isExpandedRising != value)
                {
                    _isExpandedRising = value;
                    OnPropertyChanged(nameof(IsExpandedRising));
                }
            }
        }

        private bool _isExpandedShortPress;
        /// <summary>
        /// Indica se l'espansione della funzione Short Press è abilitata
        /// </summary>
        public bool IsExpandedShortPress
        {
            get
            {
                return _isExpandedShortPress;
            }
            set
            {
                if (IsReadOnly)
                {
                    return;
                }

                if (_isExpandedShortPress != value)
                {
                    _isExpandedShortPress = value;
                    OnPropertyChanged(nameof(IsExpandedShortPress));
                }
            }
        }



        private bool _isExpandedLongPress;
        /// <summary>
        /// Indica se l'espansione della funzione Long Press è abilitata
        /// </summary>
        public bool IsExpandedLongPress
        {
            get
            {
                return _isExpandedLongPress;
            }
            set
            {
                if (IsReadOnly)
                {
                    return;
                }

                if (_isExpandedLongPress != value)
                {
                    _isExpandedLongPress = value;
                    OnPropertyChanged(nameof(IsExpandedLongPress));
                }
            }
        }


        private bool _isExpandedVeryLongPress;
        /// <summary>
        /// Indica se l'espansione della funzione Very Long Press è abilitata
        /// </summary>
        public bool IsExpandedVeryLongPress
        {
            get
            {
                return _isExpandedVeryLongPress;
            }
            set
            {
                if (IsReadOnly)
                {
                    return;
                }

                if (_isExpandedVeryLongPress != value)
                {
                    _isExpandedVeryLongPress = value;
                    OnPropertyChanged(nameof(IsExpandedVeryLongPress));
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
                // DisableOn and ExitFromDisable exclude each other for each press type. Turning
                // DisableOn on clears ExitFromDisable. Turning it off clears ToggleExit, so
                // ToggleExit only survives while DisableOn is true.
                if (_pressDisableOn != value)
                {
                    _pressDisableOn = value;
                    if (_pressDisableOn)
                    {
                        // The two setters clear each other, but this call does not loop.
                        // PressExitFromDisable is being set to false, so it does not set
                        // PressDisableOn again, and the equality guards stop any repeated
                        // assignment.
                        PressExitFromDisable = false;
                    }
                    else
                    {
                        PressToggleExit = false;
                    }

                    // Notifications for the cleared properties are raised before this one. A
                    // handler listening to PressDisableOn therefore already sees the partner flags
                    // updated.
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

                    // Only the change to true clears DisableOn. Turning ExitFromDisable off leaves
                    // DisableOn as it is.
                    if (_pressExitFromDisable)
                    {
                        // Clearing DisableOn here also clears PressToggleExit through its setter,
                        // so choosing exit-from-disable drops the toggle as well.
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
                // ToggleExit does not enforce the rule itself. It can be set to true while
                // DisableOn is false, and only the next change of DisableOn to false clears it.
                if (_pressToggleExit != value)
                {
                    _pressToggleExit = value;
                    OnPropertyChanged(nameof(PressToggleExit));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare Disaible On in Click
        /// </summary>
        private bool _clickDisableOn;
        /// <summary>
        /// Variabile usata per visualizzare Disaible On in Click
        /// </summary>
        public bool ClickDisableOn
        {
            get
            {
                return _clickDisableOn;
            }
            set
            {
                // Same exclusion rules as the Press group, for the click press type.
                if (_clickDisableOn != value)
                {
                    _clickDisableOn = value;
                    if (_clickDisableOn)
                    {
                        ClickExitFromDisable = false;
                    }
                    else
                    {
                        ClickToggleExit = false;
                    }

                    OnPropertyChanged(nameof(ClickDisableOn));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare Exit from disable in Click
        /// </summary>
        private bool _clickExitFromDisable;
        /// <summary>
        /// Variabile usata per visualizzare Exit from disable in Click
        /// </summary>
        public bool ClickExitFromDisable
        {
            get
            {
                return _clickExitFromDisable;
            }
            set
            {
                if (_clickExitFromDisable != value)
                {
                    _clickExitFromDisable = value;
                    if (_clickExitFromDisable)
                    {
                        // This also clears ClickToggleExit through the ClickDisableOn setter.
                        ClickDisableOn = false;
                    }

                    OnPropertyChanged(nameof(ClickExitFromDisable));
                }
            }
        }

        private bool _clickToggleExit;
        /// <summary>
        /// Variabile usata per visualizzare non abbinato DisableOn in Click
        /// </summary>
        public bool ClickToggleExit
        {
            get
            {
                return _clickToggleExit;
            }
            set
            {
                if (_clickToggleExit != value)
                {
                    _clickToggleExit = value;
                    OnPropertyChanged(nameof(ClickToggleExit));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare Disaible On in Long Click
        /// </summary>
        private bool _longClickDisableOn;
        /// <summary>
        /// Variabile usata per visualizzare Disaible On in Long Click
        /// </summary>
        public bool LongClickDisableOn
        {
            get
            {
                return _longClickDisableOn;
            }
            set
            {
                // Same exclusion rules, for the long click.
                if (_longClickDisableOn != value)
                {
                    _longClickDisableOn = value;
                    if (_longClickDisableOn)
                    {
                        LongClickExitFromDisable = false;
                    }
                    else
                    {
                        LongClickToggleExit = false;
                    }

                    OnPropertyChanged(nameof(LongClickDisableOn));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare Exit from disable in Long Click
        /// </summary>
        private bool _longClickExitFromDisable;
        /// <summary>
        /// Variabile usata per visualizzare Exit from disable in Long Click
        /// </summary>
        public bool LongClickExitFromDisable
        {
            get
            {
                return _longClickExitFromDisable;
            }
            set
            {
                if (_longClickExitFromDisable != value)
                {
                    _longClickExitFromDisable = value;
                    if (_longClickExitFromDisable)
                    {
                        // This also clears LongClickToggleExit through the LongClickDisableOn
                        // setter.
                        LongClickDisableOn = false;
                    }

                    OnPropertyChanged(nameof(LongClickExitFromDisable));
                }
            }
        }

        private bool _longClickToggleExit;
        /// <summary>
        /// Variabile usata per visualizzare non abbinato DisableOn in Long Click
        /// </summary>
        public bool LongClickToggleExit
        {
            get
            {
                return _longClickToggleExit;
            }
            set
            {
                if (_longClickToggleExit != value)
                {
                    _longClickToggleExit = value;
                    OnPropertyChanged(nameof(LongClickToggleExit));
                }
            }
        }



        /// <summary>
        /// Variabile usata per visualizzare Disaible On in Very Long Click
        /// </summary>
        private bool _veryLongClickDisableOn;
        /// <summary>
        /// Variabile usata per visualizzare Disaible On in Very Long Click
        /// </summary>
        public bool VeryLongClickDisableOn
        {
            get
            {
                return _veryLongClickDisableOn;
            }
            set
            {
                // Same exclusion rules, for the very long click.
                if (_veryLongClickDisableOn != value)
                {
                    _veryLongClickDisableOn = value;
                    if (_veryLongClickDisableOn)
                    {
                        VeryLongClickExitFromDisable = false;
                    }
                    else
                    {
                        VeryLongClickToggleExit = false;
                    }

                    OnPropertyChanged(nameof(VeryLongClickDisableOn));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare Exit from disable in Very Long Click
        /// </summary>
        private bool _veryLongClickExitFromDisable;
        /// <summary>
        /// Variabile usata per visualizzare Exit from disable in Very Long Click
        /// </summary>
        public bool VeryLongClickExitFromDisable
        {
            get
            {
                return _veryLongClickExitFromDisable;
            }
            set
            {
                if (_veryLongClickExitFromDisable != value)
                {
                    _veryLongClickExitFromDisable = value;
                    if (_veryLongClickExitFromDisable)
                    {
                        // This also clears VeryLongClickToggleExit through the
                        // VeryLongClickDisableOn setter.
                        VeryLongClickDisableOn = false;
                    }

                    OnPropertyChanged(nameof(VeryLongClickExitFromDisable));
                }
            }
        }

        private bool _veryLongClickToggleExit;
        /// <summary>
        /// Variabile usata per visualizzare non abbinato DisableOn in Very Long Click
        /// </summary>
        public bool VeryLongClickToggleExit
        {
            get
            {
                return _veryLongClickToggleExit;
            }
            set
            {
                if (_veryLongClickToggleExit != value)
                {
                    _veryLongClickToggleExit = value;
                    OnPropertyChanged(nameof(VeryLongClickToggleExit));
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
