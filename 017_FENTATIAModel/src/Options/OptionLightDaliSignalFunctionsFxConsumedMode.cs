using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Opzioni COSUMED per la gestione della reazione a switch dalle sorgenti di funzioni a luce DALI
    /// </summary>
    [System.Serializable]
    public class OptionLightDaliSignalFunctionsFxConsumedMode : Option
    {
        /// <summary>
        /// Costruttore della classe
        /// </summary>
        public OptionLightDaliSignalFunctionsFxConsumedMode() : base(Common.OptionFamilies.Signal_LightDaliSignalFunctions)
        {
            // New options start in binary (digital) action mode, editable, and without the apply
            // button; this constructor and the owner one must be kept in step.
            PageActionType = FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightActionTypes.Binary;
            this.ShowApplyCommand = false;

            IsReadOnly = false;
        }

        /// <summary>
        /// Same defaults as the parameterless constructor; only the owner given to the base
        /// differs.
        /// </summary>
        public OptionLightDaliSignalFunctionsFxConsumedMode(FENTATIA.Model.Interfaces.IElement owner) : base(Common.OptionFamilies.Signal_LightDaliSignalFunctions, owner)
        {
            PageActionType = FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightActionTypes.Binary;
            this.ShowApplyCommand = false;

            IsReadOnly = false;
        }

        /// <summary>
        /// Popola i dati dinamici dell'opzione (modo di lavoro, limiti di livello e colore) a partire dalla funzione proprietaria
        /// </summary>
        public void PopulateDinamicOptOpt()
        {
            // The owner is cast to IFunction with "as", so an owner that is not a function, or
            // whose predefined function is not FnSmartLight, gives null here, and the method then
            // changes nothing.
            FENTATIA.Model.PredefinedFunctions.FnSmartLight fs = FENTATIA.Model.Helpers.PredefinedFunctionHelper.GetAsPredefinedFunction(Owner as FENTATIA.Model.Interfaces.IFunction) as FENTATIA.Model.PredefinedFunctions.FnSmartLight;


            // Without an FnSmartLight behind the owner, every limit and the colour visibility keep
            // whatever values they already had.
            if (fs != null)
            {
                // The level and colour limits below are looked up with the function's own work
                // mode, taken before any dynamic data is read. The dynamic data may later replace
                // SelectedWorkMode, but the limits are not recomputed.
                this.SelectedWorkMode = fs.WorkMode.Value;
                // The limits are always asked for the Analogue action type, even though
                // PageActionType is Binary in both constructors.
                FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightActionConfigurationInfo actionInfos = FnSmartLightOptionHelper.GetActionInfos(SelectedWorkMode, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightActionTypes.Analogue);
                LevelMin = actionInfos.LevelMin;
                LevelMax = actionInfos.LevelMax;
                ColourMax = actionInfos.ColourMax;
                ColourMin = actionInfos.ColourMin;

                // Dynamic data is keyed by the owner's UId. When it is null, the valid colour
                // range, the work mode from the function and the current colour visibility all
                // stay as they are.
                FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightActionDynamicData dynamicData = FnSmartLightOptionHelper.LoadDynamicData(this.Owner.UId);
                if (dynamicData != null)
                {
                    // The valid colour range is the range the user set, inside the configurable
                    // ColourMin..ColourMax range set above.
                    ColourValidMin = dynamicData.LowestTcUser;
                    ColourValidMax = dynamicData.HighestTcUser;
                    // This replaces the work mode read from the function a few lines earlier, so
                    // the view sees the dynamic work mode while the limits still reflect the
                    // function's work mode.
                    SelectedWorkMode = dynamicData.WorkMode;
                    // Colour temperature controls are shown only for the DALI type 8 colour dimmer and TWDMX work
                    // modes; every other mode hides them.
                    if (SelectedWorkMode == FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightWorkModes.DimmerWithColour_Dali8 || SelectedWorkMode == FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightWorkModes.TWDMX)
                    {
                        ColourTemperatureVisibility = true;
                    }
                    else
                    {
                        ColourTemperatureVisibility = false;
                    }
                }
            }

        }


        /// <summary>
        /// "IsReadOnly" indica se i valori delle azioni sono in sola lettura; viene bindata dalla view.
        /// E' stata aggiunta per la generalizzazione di alcune proprietà/opzioni.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Enables the digital work-mode section. Turning it off also collapses that section.
        /// GetSmartLightActionDataActionOn and GetSmartLightActionDataActionOff return null while
        /// it is false.
        /// </summary>
        private bool _workingModeDigital;
        /// <summary>
        /// Elemento per la Digital per UX le funzione a Luce DALI
        /// </summary>
        public bool WorkingModeDigital 
        { 
            get
            {
                return _workingModeDigital;
            }
            set
            {
                // The equality check keeps a repeated assignment from raising PropertyChanged
                // again.
                if (_workingModeDigital != value)
                {
                    _workingModeDigital = value;
                    // Only the change to false collapses the section. Turning it back on leaves
                    // the expansion as it was, so the user has to reopen the section.
                    if (!_workingModeDigital)
                    {
                        IsExpandedWorkingModeDigital = false;  // se scelgo di togliere l'abilitazione a mod Digital, collasso la sezione
                    }

                    // The collapse is notified before this property, so by the time
                    // WorkingModeDigital changes, bindings already see the section closed.
                    OnPropertyChanged(nameof(WorkingModeDigital));
                }
            } 
        }

        /// <summary>
        /// Same rules as WorkingModeDigital, for the analogue section. Nothing in this class reads
        /// this flag when building action data.
        /// </summary>
        private bool _workingModeAnalogue;
        /// <summary>
        /// Elemento per la Analogue per UX le funzione a Luce DALI
        /// </summary>
        public bool WorkingModeAnalogue
        {
            get
            {
                return _workingModeAnalogue;
            }
            set
            {
                if (_workingModeAnalogue != value)
                {
                    _workingModeAnalogue = value;
                    // Only the change to false collapses the analogue section; turning it on does
                    // not expand it.
                    if (!_workingModeAnalogue)
                    {
                        IsExpandedWorkingModeAnalogue = false;  // se scelgo di togliere l'abilitazione a mod analogico, collasso la sezione
                    }


                    OnPropertyChanged(nameof(WorkingModeAnalogue));
                }
            }
        }
        /// <summary>
        /// Expansion state is not affected by IsReadOnly in this class, so the collapse forced by
        /// the work-mode setters always takes effect.
        /// </summary>
        private bool _isExpandedWorkingModeDigital;
        /// <summary>
        /// Indica se l'espansione della funzione modo di lavoro digitale è abilitata
        /// </summary>
        public bool IsExpandedWorkingModeDigital
        {
            get
            {
                return _isExpandedWorkingModeDigital;
            }
            set
            {
                if (_isExpandedWorkingModeDigital != value)
                {
                    _isExpandedWorkingModeDigital = value;
                    OnPropertyChanged(nameof(IsExpandedWorkingModeDigital));
                }
            }
        }


        private bool _isExpandedWorkingModeAnalogue;
        /// <summary>
        /// Indica se l'espansione della funzione Modo di Lavoro Analogico è abilitata
        /// </summary>
        public bool IsExpandedWorkingModeAnalogue
        {
            get
            {
                return _isExpandedWorkingModeAnalogue;
            }
            set
            {
                if (_isExpandedWorkingModeAnalogue != value)
                {
                    _isExpandedWorkingModeAnalogue = value;
                    OnPropertyChanged(nameof(IsExpandedWorkingModeAnalogue));
                }
            }
        }

        /// <summary>
        /// Alla pagina viene passato il workMode selezionato per poter gestire la view della pagina
        /// </summary>
        public SmartLightWorkModes SelectedWorkMode { get; set; }

        /// <summary>
        /// Alla pagina viene passato il tipo di azione per poter gestire la view della pagina
        /// </summary>
        public SmartLightActionTypes PageActionType  { get; set; }
       
        /// <summary>
        /// Alla pagina viene passato il valore minimo del livello configurabile per azione
        /// </summary>
        public int LevelMin { get; set; }

        /// <summary>
        /// Alla pagina viene passato il valore massimo del livello configurabile per azione
        /// </summary>
        public int LevelMax { get; set; }

        /// <summary>
        /// Alla pagina viene passato il valore minimo del colore (CCT/DMX) configurabile per azione
        /// </summary>
        public int ColourMin { get; set; }

        /// <summary>
        /// Alla pagina viene passato il valore massimo del colore (CCT/DMX) configurabile per azione
        /// </summary>
        public int ColourMax { get; set; }

        /// <summary>
        /// Alla pagina viene passato il valore minimo valido del colore (CCT/DMX) impostato dall'utente
        /// </summary>
        public int ColourValidMin { get; set; }

        /// <summary>
        /// Alla pagina viene passato il valore massimo valido del colore (CCT/DMX) impostato dall'utente
        /// </summary>
        public int ColourValidMax { get; set; }


        /// <summary>
        /// Variabile usata per rendere visibile in view il bottone per applicare le modifiche nell'option
        /// </summary>
        public bool ShowApplyCommand { get; set; }

        #region BINARY
        /// <summary>
        /// Variabile usata per visualizzare il valore di livello per l'azione ActionOn.
        /// </summary>
        private int _digitalActionOnLevel;
        /// <summary>
        /// Variabile usata per visualizzare il valore di livello per l'azione ActionOn.
        /// </summary>
        public int DigitalActionOnLevel 
        {
            get
            {
                return _digitalActionOnLevel;
            }
            set
            {
                // While IsReadOnly is true, assignments to the digital action values are dropped
                // silently and raise no notification, so the view keeps showing the stored value.
                // This guard applies to the eight ActionOn/ActionOff properties only, not to the
                // thresholds, the analogue values or the work-mode flags.
                if (IsReadOnly)
                {
                    return;
                }

                // Values are stored as given. Nothing here clamps them to LevelMin..LevelMax, and
                // that range is not checked at this point.
                if (_digitalActionOnLevel != value)
                {
                    _digitalActionOnLevel = value;
                    OnPropertyChanged(nameof(DigitalActionOnLevel));
                }
            } 
        }


        /// <summary>
        /// Variabile usata per visualizzare il valore di colore per l'azione ActionOn.
        /// </summary>
        private int _digitalActionOnColour;
        /// <summary>
        /// Variabile usata per visualizzare il valore di colore per l'azione ActionOn.
        /// </summary>
        public int DigitalActionOnColour
        {
            get
            {
                return _digitalActionOnColour;
            }
            set
            {
                if (IsReadOnly)
                {
                    return;
                }

                // The colour is not clamped to ColourMin..ColourMax or to the valid user range
                // either. It is kept even when colour temperature is hidden.
                if (_digitalActionOnColour != value)
                {
                    _digitalActionOnColour = value;
                    OnPropertyChanged(nameof(DigitalActionOnColour));
                }
            }
        }


            /// <summary>
            /// Variabile usata per visualizzare l'opzione per l'azione ActionOn.
            /// </summary>
            private SmartLightOptionSet _digitalActionOnOption;
        /// <summary>
        /// Variabile usata per visualizzare l'opzione per l'azione ActionOn.
        /// </summary>
        public SmartLightOptionSet DigitalActionOnOption
        {
            get
            {
                return _digitalActionOnOption;
            }
            set
            {
                if (IsReadOnly)
                {
                    return;
                }

                // The option set is compared with != before assigning, so assigning the same value
                // again raises no notification.
                if (_digitalActionOnOption != value)
                {
                    _digitalActionOnOption = value;
                    OnPropertyChanged(nameof(DigitalActionOnOption));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare l'enable per l'azione ActionOn.
        /// </summary>
        private SmartLightEnableAutomationSet _digitalActionOnEnable;
        /// <summary>
        /// Variabile usata per visualizzare l'enable per l'azione ActionOn.
        /// </summary>
        public SmartLightEnableAutomationSet DigitalActionOnEnable
        {
            get
            {
                return _digitalActionOnEnable;
            }
            set
            {
                if (IsReadOnly)
                {
                    return;
                }

                // The enable set follows the same read-only and change-only rules as the other
                // ActionOn values.
                if (_digitalActionOnEnable != value)
                {
                    _digitalActionOnEnable = value;
                    OnPropertyChanged(nameof(DigitalActionOnEnable));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare il valore di livello per l'azione ActionOff.
        /// </summary>
        private int _digitalActionOffLevel;
        /// <summary>
        /// Variabile usata per visualizzare il valore di livello per l'azione ActionOff.
        /// </summary>
        public int DigitalActionOffLevel
        {
            get
            {
                return _digitalActionOffLevel;
            }
            set
            {
                // The ActionOff values mirror the ActionOn values one for one and are guarded by
                // the same IsReadOnly check.
                if (IsReadOnly)
                {
                    return;
                }

                if (_digitalActionOffLevel != value)
                {
                    _digitalActionOffLevel = value;
                    OnPropertyChanged(nameof(DigitalActionOffLevel));
                }
            }
        }


        /// <summary>
        /// Variabile usata per visualizzare il valore di colore per l'azione ActionOff.
        /// </summary>
        private int _digitalActionOffColour;
        /// <summary>
        /// Variabile usata per visualizzare il valore di colore per l'azione ActionOff.
        /// </summary>
        public int DigitalActionOffColour
        {
            get
            {
                return _digitalActionOffColour;
            }
            set
            {
                if (IsReadOnly)
                {
                    return;
                }

                if (_digitalActionOffColour != value)
                {
                    _digitalActionOffColour = value;
                    OnPropertyChanged(nameof(DigitalActionOffColour));
                }
            }
        }


            
                /// <summary>
                /// Variabile usata per visualizzare l'opzione per l'azione ActionOff.
                /// </summary>
                private SmartLightOptionSet _digitalActionOffOption;
        /// <summary>
        /// Variabile usata per visualizzare l'opzione per l'azione ActionOff.
        /// </summary>
        public SmartLightOptionSet DigitalActionOffOption
        {
            get
            {
                return _digitalActionOffOption;
            }
            set
            {
                if (IsReadOnly)
                {
                    return;
                }

                if (_digitalActionOffOption != value)
                {
                    _digitalActionOffOption = value;
                    OnPropertyChanged(nameof(DigitalActionOffOption));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare l'enable per l'azione ActionOff.
        /// </summary>
        private SmartLightEnableAutomationSet _digitalActionOffEnable;
        /// <summary>
        /// Variabile usata per visualizzare l'enable per l'azione ActionOff.
        /// </summary>
        public SmartLightEnableAutomationSet DigitalActionOffEnable
        {
            get
            {
                return _digitalActionOffEnable;
            }
            set
            {
                if (IsReadOnly)
                {
                    return;
                }

                if (_digitalActionOffEnable != value)
                {
                    _digitalActionOffEnable = value;
                    OnPropertyChanged(nameof(DigitalActionOffEnable));
                }
            }
        }

        /// <summary>
        /// Variabile usata per visualizzare il valore di soglia ON per la Digital
        /// </summary>
        private double _digitalHighLevelThreshold;
        /// <summary>
        /// Proprietà usata per visualizzare il valore di soglia ON per la Digital
        /// </summary>
        public double DigitalHighLevelThreshold
        {
            get
            {
                return _digitalHighLevelThreshold;
            }
            set
            {
                // The thresholds ignore IsReadOnly. They are compared with exact double equality,
                // so any tiny difference counts as a change and raises a notification. Nothing
                // here keeps the ON threshold above the OFF threshold.
                if (_digitalHighLevelThreshold != value)
                {
                    _digitalHighLevelThreshold = value;
                    OnPropertyChanged(nameof(DigitalHighLevelThreshold));
                }
            }
        }


        /// <summary>
        /// Variabile usata per visualizzare il valore di soglia OFF per la Digital
        /// </summary>
        private double _digitalLowLevelThreshold;
        /// <summary>
        /// Proprietà usata per visualizzare il valore di soglia OFF per la Digital
        /// </summary>
        public double DigitalLowLevelThreshold
        {
            get
            {
                return _digitalLowLevelThreshold;
            }
            set
            {
                // Like the ON threshold, this value is not checked against
                // DigitalHighLevelThreshold and is not locked by IsReadOnly.
                if (_digitalLowLevelThreshold != value)
                {
                    _digitalLowLevelThreshold = value;
                    OnPropertyChanged(nameof(DigitalLowLevelThreshold));
                }
            }
        }
        #endregion

        #region ANALOGIC

        /// <summary>
        /// Variabile usata per visualizzare il valore di ceiling upper user per Analogue
        /// </summary>
        private double _analogueHightestValidLevel;
        /// <summary>
        /// Proprietà usata per visualizzare il valore di ceiling upper user per Analogue
        /// </summary>
        public double AnalogueHightestValidLevel
        {
            get
            {
                return _analogueHightestValidLevel;
            }
            set
            {
                // The analogue user limits are not checked against each other, against
                // LevelMin/LevelMax, or against IsReadOnly.
                if (_analogueHightestValidLevel != value)
                {
                    _analogueHightestValidLevel = value;
                    OnPropertyChanged(nameof(AnalogueHightestValidLevel));
                }
            }
        }


        /// <summary>
        /// Variabile usata per visualizzare il valore di ceiling lower user per Analogue
        /// </summary>
        private double _analogueLowestValidLevel;
        /// <summary>
        /// Proprietà usata per visualizzare il valore di ceiling lower user per Analogue
        /// </summary>
        public double AnalogueLowestValidLevel
        {
            get
            {
                return _analogueLowestValidLevel;
            }
            set
            {
                if (_analogueLowestValidLevel != value)
                {
                    _analogueLowestValidLevel = value;
                    OnPropertyChanged(nameof(AnalogueLowestValidLevel));
                }
            }
        }


        /// <summary>
        /// Variabile usata per visualizzare se il ramping per il colore è abilitato nel modo analogico
        /// </summary>
        private bool _analogueColor;
        /// <summary>
        /// Proprietà usata per visualizzare se il ramping per il colore è abilitato nel modo analogico
        /// </summary>
        public bool AnalogueColor
        {
            get
            {
                return _analogueColor;
            }
            set
            {
                // Enabling colour ramping is stored even when ColourTemperatureVisibility is
                // false.
                if (_analogueColor != value)
                {
                    _analogueColor = value;
                    OnPropertyChanged(nameof(AnalogueColor));
                }
            }
        }


        /// <summary>
        /// Variabile usata per visualizzare se il ramping per il livello è abilitato nel modo analogico
        /// </summary>
        private bool _analogueLevel;
        /// <summary>
        /// Proprietà usata per visualizzare se il ramping per il livello è abilitato nel modo analogico
        /// </summary>
        public bool AnalogueLevel
        {
            get
            {
                return _analogueLevel;
            }
            set
            {
                if (_analogueLevel != value)
                {
                    _analogueLevel = value;
                    OnPropertyChanged(nameof(AnalogueLevel));
                }
            }
        }
        #endregion

        private bool _colourTemperatureVisibility;
        /// <summary>
        /// Proprietà usata per stabilire la visibilità del colour temperature
        /// </summary>
        public bool ColourTemperatureVisibility
        {
            get
            {
                return _colourTemperatureVisibility;
            }
            set
            {
                // Set by PopulateDinamicOptOpt only when dynamic data is found. Otherwise it keeps
                // its previous value, which is false for a new instance.
                if (_colourTemperatureVisibility != value)
                {
                    _colourTemperatureVisibility = value;
                    OnPropertyChanged(nameof(ColourTemperatureVisibility));
                }
            }
        }


        /// <summary>
        /// Resetta l'elemento.
        /// </summary>
        public override void Reset()
        {}

        /// <summary>
        /// Restiruisce una stringa che descrive le options.
        /// </summary>
        /// <returns>Restituisce una stringa che descrive le options.</returns>
        public override string GetAsTag()
        {
            // An empty tag means these options add no text to any description built from GetAsTag.
            return string.Empty;
        }

        /// <summary>
        /// Crea una istanza di elemento <see cref="SmartLightActionData" /> con le proprietà per la Action On, valida per Digital.
        /// </summary>
        public FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightActionData GetSmartLightActionDataActionOn()
        {
            // With the digital mode disabled, no action data is produced. Callers must handle null
            // rather than expect an object holding default values.
            if (!WorkingModeDigital)
            {
                return null;
            }

            // The current PageActionType goes into the data unchanged. Level and colour are passed
            // as stored, with no clamping.
            return new  FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightActionData(DigitalActionOnLevel, DigitalActionOnColour, DigitalActionOnOption, DigitalActionOnEnable, PageActionType);
        }

        /// <summary>
        /// Crea una istanza di elemento <see cref="SmartLightActionData" /> con le proprietà per la Action Off, valida per Digital.
        /// </summary>
        public FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightActionData GetSmartLightActionDataActionOff()
        {
            // Same null rule as the ActionOn builder: a disabled digital mode yields no ActionOff
            // data.
            if (!WorkingModeDigital)
            {
                return null; 
            }

            // Built from the ActionOff fields only. Apart from PageActionType, nothing is shared
            // with the ActionOn data.
            return  new FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightActionData(DigitalActionOffLevel, DigitalActionOffColour, DigitalActionOffOption, DigitalActionOffEnable, PageActionType);
        }


    }
}
