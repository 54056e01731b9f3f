/*
 * Edits IDE settings: three name prefixes, each with an on/off flag, plus filter modes and filter
 * option bitmasks, which are handled only when ProjectNumber is 0. OnReload fills the properties
 * from a DataIde and OnCopyFrom fills them from another PanelIdeViewModel. OnChangeCheck compares
 * them with a DataIde, and OnSave writes them back. LoadFilter unpacks FilterOptPrj and
 * FilterOptMod into checkbox booleans, and each checkbox setter calls UpdateFilter to pack the
 * booleans back into the bitmasks; _disableUpdate blocks that write-back while LoadFilter runs.
 * Toggling a prefix enable flag shows or hides its field and either clears the prefix or fills in
 * a one-letter default.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Mvvm;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.Settings.Data;
using Keys = FENTATIA.Localization.Keys;
using static FENTATIA.ObjectModel.Settings.DataEnum;

namespace FENTATIA.UI.MultiProject.Panels.Ide
{
    /// <summary>
    /// View-Model per la panel IDE
    /// </summary>
    public class PanelIdeViewModel : PanelBaseViewModel
    {
        //=========================================================================================
        // #region VARIABili
        //-----------------------------------------------------------------------------------------
        private bool ideIsCollapsed;
        private bool prefixIsCollapsed;
        private string prefixLoc;
        private string prefixMod;
        private string prefixFun;
        /// <summary>
        /// FilterMode values are only loaded, compared and saved. FilterOpt values are bitmasks of
        /// FilterPrjEnum, FilterModEnum and FilterFunEnum stored as int, and LoadFilter and
        /// UpdateFilter pack and unpack them.
        /// </summary>
        private int filterModePrj;
        private int filterOptPrj;
        private int filterModeMod;
        private int filterOptMod;
        private int filterModeFun;
        private int filterOptFun;
        private Visibility onlyUsedPrjVisibility;
        private string onlyUsedPrjText;
        /// <summary>
        /// Checkbox state is derived from the FilterOpt bitmasks. These booleans are never saved
        /// themselves, only through FilterOptPrj and FilterOptMod.
        /// </summary>
        private bool _showModulesPrj;
        private bool _onlyUsedPrj;
        private bool _showFunctionsPrj;
        private bool _showDeletePrj;
        private bool _showPathPrj;
        private bool _onlyUsedMod;
        /// <summary>
        /// True only while LoadFilter runs; during that time UpdateFilter returns without touching
        /// the bitmasks.
        /// </summary>
        private bool _disableUpdate;
        private bool _prefixLocEnable;
        private bool _prefixModEnable;
        private bool _prefixFunEnable;
        /// <summary>
        /// The prefix fields start Collapsed, matching the enable flags' default of false, so the
        /// fields stay hidden until an enable flag turns true.
        /// </summary>
        private Visibility prefixLocVisibility = Visibility.Collapsed;
        private Visibility prefixModVisibility = Visibility.Collapsed;
        private Visibility prefixFunVisibility = Visibility.Collapsed;
        private IDictionary<int,string> filterModeList;
        private Visibility templateVisibility;
        // #endregion
        //=========================================================================================


        //=========================================================================================
        // #region COSTRUTTORI
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Costruttore del View-Model per la panel IDE
        /// </summary>
        /// <param name="pType"><see cref="DataType"/> di dati</param>
        /// <param name="pNum">pojectNumber del progetto collegato alla Panel</param>
        /// <param name="vm">View-Model di riferimento</param>
        public PanelIdeViewModel(DataType pType, int pNum, MultiProjectViewModel vm) : base(pType, pNum, vm)
        {
            _vm = vm;

            // The filter mode list is fetched once per panel, at construction.
            FilterModeList = FENTATIA.ObjectModel.Settings.Data.FilterMode.GetFilterModeList();
            // Only project 0 shows the template area. ProjectNumber is already set here because
            // the base constructor has run.
            TemplateVisibility = ProjectNumber == 0 ? Visibility.Visible : Visibility.Collapsed;
            // IdeIsCollapsed differs from its false default and raises PropertyChanged.
            // PrefixIsCollapsed = false equals the default, so its setter returns without
            // notifying.
            IdeIsCollapsed = true;
            PrefixIsCollapsed = false;
        }
        // #endregion
        //=========================================================================================


        //=========================================================================================
        // #region PROPRIETA
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Proprietà di collapse layout IDE
        /// </summary>
        public bool IdeIsCollapsed
        {
            get => ideIsCollapsed;
            set
            {
                if (ideIsCollapsed == value)
                    return;

                ideIsCollapsed = value;
                OnPropertyChanged(nameof(IdeIsCollapsed));
            }
        }

        /// <summary>
        /// Proprietà di collapse layout prefissi IDE
        /// </summary>
        public bool PrefixIsCollapsed
        {
            get => prefixIsCollapsed;
            set
            {
                if (prefixIsCollapsed == value)
                    return;

                prefixIsCollapsed = value;
                OnPropertyChanged(nameof(PrefixIsCollapsed));
            }
        }
        // #endregion
        //=========================================================================================

        //=========================================================================================
        // #region METODI OVERRIDE
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Passaggio dei dati dal <see cref="BaseData"/> alla <see cref="PanelBaseViewModel"/>
        /// </summary>
        /// <param name="baseData">Dati sorgenti</param>
        protected override void OnReload (BaseData baseData)
        {
            // A null or non-DataIde argument leaves every property unchanged and skips LoadFilter.
            if (!(baseData is DataIde panelData))
                return;

            // The prefixes are assigned before the enable flags, so each flag reflects the loaded
            // text. When a flag turns on, its setter keeps a non-empty loaded prefix instead of
            // inserting the default. Example: a loaded PrefixLoc of "X" with the flag off makes
            // PrefixLocEnable true and the field Visible, and PrefixLoc stays "X".
            PrefixLoc = panelData.PrefixLoc;
            PrefixMod = panelData.PrefixMod;
            PrefixFun = panelData.PrefixFun;
            // An empty or null loaded prefix sets the flag false. If the flag was true before, its
            // setter hides the field and sets the prefix to string.Empty.
            PrefixLocEnable = !string.IsNullOrEmpty(PrefixLoc);
            PrefixModEnable = !string.IsNullOrEmpty(PrefixMod);
            PrefixFunEnable = !string.IsNullOrEmpty(PrefixFun);

            // The filter settings are read only for project 0; for other panels the filter
            // properties keep whatever they held.
            if (ProjectNumber == 0)
            {
                FilterModePrj = panelData.FilterModePrj;
                FilterOptPrj = panelData.FilterOptPrj;
                FilterModeMod = panelData.FilterModeMod;
                FilterOptMod = panelData.FilterOptMod;
                FilterModeFun = panelData.FilterModeFun;
                FilterOptFun = panelData.FilterOptFun;
            }

            // Re-derives the checkbox booleans, text and visibility from the bitmasks just loaded;
            // for other projects it returns at once.
            LoadFilter();
        }
        
        /// <summary>
        /// Passagio dei dati dalla <see cref="PanelBaseViewModel"/>
        /// </summary>
        /// <param name="source">Sorgente logica</param>
        protected override void OnCopyFrom(PanelBaseViewModel source)
        {
            // Copies from another IDE panel rather than from stored data. A source of another
            // type, or null, changes nothing.
            if (!(source is PanelIdeViewModel panel)) return;

            PrefixLoc = panel.PrefixLoc;
            PrefixMod = panel.PrefixMod;
            PrefixFun = panel.PrefixFun;
            PrefixLocEnable = !string.IsNullOrEmpty(PrefixLoc);
            PrefixModEnable = !string.IsNullOrEmpty(PrefixMod);
            PrefixFunEnable = !string.IsNullOrEmpty(PrefixFun);

            // Filter values are copied only when this panel is project 0, whatever the source
            // panel's ProjectNumber is.
            if (ProjectNumber == 0)
            {
                FilterModePrj = panel.FilterModePrj;
                FilterOptPrj = panel.FilterOptPrj;
                FilterModeMod = panel.FilterModeMod;
                FilterOptMod = panel.FilterOptMod;
                FilterModeFun = panel.FilterModeFun;
                FilterOptFun = panel.FilterOptFun;
            }

            LoadFilter();
        }

        /// <summary>
        /// Controllo se la <see cref="PanelBaseViewModel"/> è stata modificata rispetto ai <see cref="BaseData"/>
        /// </summary>
        /// <param name="baseData">Dati di riferimento</param>
        /// <returns>Esito controllo</returns>
        protected override bool OnChangeCheck(BaseData baseData)
        {
            // A non-DataIde argument is reported as unchanged.
            if (!(baseData is DataIde panelData))
                return false;

            var hasChanged = false;

            // The enable flags and checkbox booleans are not compared because they derive from the
            // prefix strings and the FilterOpt bitmasks, which are compared. Every comparison is
            // OR-ed, so any single difference returns true.
            hasChanged |= PrefixLoc != panelData.PrefixLoc;
            hasChanged |= PrefixMod != panelData.PrefixMod;
            hasChanged |= PrefixFun != panelData.PrefixFun;

            // For other projects the filter values are skipped, so editing them never marks the
            // panel as changed.
            if (ProjectNumber == 0)
            {
                hasChanged |= FilterModePrj != panelData.FilterModePrj;
                hasChanged |= FilterOptPrj != panelData.FilterOptPrj;
                hasChanged |= FilterModeMod != panelData.FilterModeMod;
                hasChanged |= FilterOptMod != panelData.FilterOptMod;
                hasChanged |= FilterModeFun != panelData.FilterModeFun;
                hasChanged |= FilterOptFun != panelData.FilterOptFun;
            }

            return hasChanged;
        }

        /// <summary>
        /// Salva i dati dalla <see cref="PanelBaseViewModel"/> sul <see cref="BaseData"/>
        /// </summary>
        /// <param name="baseData">Dati di riferimento</param>
        protected override void OnSave(BaseData baseData)
        {
            if (!(baseData is DataIde panelData))
                return;

            // The prefixes are written for every project, and the filter values only for project
            // 0, matching what OnReload reads.
            panelData.PrefixLoc = PrefixLoc;
            panelData.PrefixMod = PrefixMod;
            panelData.PrefixFun = PrefixFun;

            if (ProjectNumber == 0)
            {
                panelData.FilterModePrj = FilterModePrj;
                panelData.FilterOptPrj = FilterOptPrj;
                panelData.FilterModeMod = FilterModeMod;
                panelData.FilterOptMod = FilterOptMod;
                panelData.FilterModeFun = FilterModeFun;
                panelData.FilterOptFun = FilterOptFun;
            }
        }
        // #endregion
        //=========================================================================================

        //=========================================================================================
        // #region PROPRIETA PUBBLICHE
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Prefisso delle Variabili locali
        /// </summary>
        public string PrefixLoc
        {
            get => prefixLoc;
            set
            {
                // Ordinal comparison: a case-only edit counts as a change, so the prefix setters
                // and OnChangeCheck agree on what differs.
                if (string.Equals(prefixLoc, value, StringComparison.Ordinal))
                    return;

                prefixLoc = value;
                OnPropertyChanged(nameof(PrefixLoc));
            }
        }

        /// <summary>
        /// Prefisso dei Moduli Registri
        /// </summary>
        public string PrefixMod
        {
            get => prefixMod;
            set
            {
                if (string.Equals(prefixMod, value, StringComparison.Ordinal))
                    return;

                prefixMod = value;
                OnPropertyChanged(nameof(PrefixMod));
            }
        }

        /// <summary>
        /// Prefisso delle Funzioni, Subroutine e Blocchi del Folder
        /// </summary>
        public string PrefixFun
        {
            get => prefixFun;
            set
            {
                if (string.Equals(prefixFun, value, StringComparison.Ordinal))
                    return;

                prefixFun = value;
                OnPropertyChanged(nameof(PrefixFun));
            }
        }

        /// <summary>
        /// Proprietà FilterModePrj
        /// </summary>
        public int FilterModePrj
        {
            // Setting a FilterMode value only notifies and does not call LoadFilter or
            // UpdateFilter.
            get => filterModePrj;
            set
            {
                if (filterModePrj == value)
                    return;

                filterModePrj = value;
                OnPropertyChanged(nameof(FilterModePrj));
            }
        }

        /// <summary>
        /// Proprietà FilterOptPrj
        /// </summary>
        public int FilterOptPrj
        {
            // Assigning a bitmask directly does not refresh the checkbox booleans; LoadFilter has
            // to run for them to follow.
            get => filterOptPrj;
            set
            {
                if (filterOptPrj == value)
                    return;

                filterOptPrj = value;
                OnPropertyChanged(nameof(FilterOptPrj));
            }
        }

        /// <summary>
        /// Proprietà FilterModeMod
        /// </summary>
        public int FilterModeMod
        {
            get => filterModeMod;
            set
            {
                if (filterModeMod == value)
                    return;

                filterModeMod = value;
                OnPropertyChanged(nameof(FilterModeMod));
            }
        }

        /// <summary>
        /// Proprietà FilterOptMod
        /// </summary>
        public int FilterOptMod
        {
            get => filterOptMod;
            set
            {
                if (filterOptMod == value)
                    return;

                filterOptMod = value;
                OnPropertyChanged(nameof(FilterOptMod));
            }
        }

        /// <summary>
        /// Proprietà FilterModeFun
        /// </summary>
        public int FilterModeFun
        {
            get => filterModeFun;
            set
            {
                if (filterModeFun == value)
                    return;

                filterModeFun = value;
                OnPropertyChanged(nameof(FilterModeFun));
            }
        }

        /// <summary>
        /// Proprietà FilterOptFun
        /// </summary>
        public int FilterOptFun
        {
            get => filterOptFun;
            set
            {
                if (filterOptFun == value)
                    return;

                filterOptFun = value;
                OnPropertyChanged(nameof(FilterOptFun));
            }
        }
        
        /// <summary>
        /// Visibilità del checkbox OnlyUsed del progetto
        /// </summary>
        public Visibility OnlyUsedPrjVisibility
        {
            get => onlyUsedPrjVisibility;
            set
            {
                // OnlyUsedPrjVisibility is driven by ShowModulesPrj in both LoadFilter and
                // UpdateFilter.
                if (onlyUsedPrjVisibility == value)
                    return;
                
                onlyUsedPrjVisibility = value;
                OnPropertyChanged(nameof(OnlyUsedPrjVisibility));
            }
        }

        /// <summary>
        /// Testo del checkbox OnlyUsed del progetto
        /// </summary>
        public string OnlyUsedPrjText
        {
            get => onlyUsedPrjText;
            set
            {
                if (string.Equals(onlyUsedPrjText, value, StringComparison.Ordinal))
                    return;
                
                onlyUsedPrjText = value;
                OnPropertyChanged(nameof(OnlyUsedPrjText));
            }
        }

        /// <summary>
        /// Filtro di visualizzazione dei Moduli del progetto
        /// </summary>
        public bool ShowModulesPrj
        {
            get => _showModulesPrj;
            set
            {
                // Each real change calls UpdateFilter, which repacks all checkboxes into the
                // bitmasks and refreshes OnlyUsedPrjText and OnlyUsedPrjVisibility. Turning
                // modules off here hides the OnlyUsed checkbox.
                if (_showModulesPrj != value)
                {
                    _showModulesPrj = value;
                    OnPropertyChanged(nameof(ShowModulesPrj));
                    UpdateFilter();
                }
            }
        }

        /// <summary>
        /// Filtro OnlyUsed del progetto
        /// </summary>
        public bool OnlyUsedPrj
        {
            get => _onlyUsedPrj;
            set
            {
                // Toggling this also switches OnlyUsedPrjText between the Used and All
                // localization keys through UpdateFilter.
                if (_onlyUsedPrj != value)
                {
                    _onlyUsedPrj = value;
                    OnPropertyChanged(nameof(OnlyUsedPrj));
                    UpdateFilter();
                }
            }
        }

        /// <summary>
        /// Filtro di visualizzazione delle Funzioni del progetto
        /// </summary>
        public bool ShowFunctionsPrj
        {
            get => _showFunctionsPrj;
            set
            {
                if (_showFunctionsPrj != value)
                {
                    _showFunctionsPrj = value;
                    OnPropertyChanged(nameof(ShowFunctionsPrj));
                    UpdateFilter();
                }
            }
        }

        /// <summary>
        /// Filtro di visualizzazione degli elementi cancellati del progetto
        /// </summary>
        public bool ShowDeletePrj
        {
            get => _showDeletePrj;
            set
            {
                if (_showDeletePrj != value)
                {
                    _showDeletePrj = value;
                    OnPropertyChanged(nameof(ShowDeletePrj));
                    UpdateFilter();
                }
            }
        }

        /// <summary>
        /// Filtro di visualizzazione del percorso del progetto
        /// </summary>
        public bool ShowPathPrj
        {
            get => _showPathPrj;
            set
            {
                if (_showPathPrj != value)
                {
                    _showPathPrj = value;
                    OnPropertyChanged(nameof(ShowPathPrj));
                    UpdateFilter();
                }
            }
        }
        
        /// <summary>
        /// Filtro OnlyUsed dei Moduli
        /// </summary>
        public bool OnlyUsedMod
        {
            get => _onlyUsedMod;
            set
            {
                if (_onlyUsedMod != value)
                {
                    _onlyUsedMod = value;
                    OnPropertyChanged(nameof(OnlyUsedMod));
                    UpdateFilter();
                }
            }
        }

        /// <summary>
        /// Loading Filtri
        /// </summary>
        public void LoadFilter()
        {
            // The checkbox filters exist only for project 0; other panels keep their booleans
            // unchanged.
            if (ProjectNumber != 0)
                return;

            // Without this flag, the first boolean assigned below would call UpdateFilter and
            // rebuild FilterOptPrj from the checkboxes not yet loaded. That would overwrite the
            // stored bits before they are read.
            _disableUpdate = true;

            // Example: if FilterOptPrj has OnlyUsedSignal and ShowModules set, OnlyUsedPrj and
            // ShowModulesPrj become true and the other three become false. The text becomes the
            // Used key and the OnlyUsed checkbox becomes Visible.
            var f1 = (FilterPrjEnum)FilterOptPrj;

            OnlyUsedPrj = f1.HasFlag(FilterPrjEnum.OnlyUsedSignal);
            ShowFunctionsPrj = f1.HasFlag(FilterPrjEnum.ShowFunctions);
            ShowModulesPrj = f1.HasFlag(FilterPrjEnum.ShowModules);
            ShowDeletePrj = f1.HasFlag(FilterPrjEnum.ShowDelete);
            ShowPathPrj = f1.HasFlag(FilterPrjEnum.ShowPath);
            // Text and visibility are set here because UpdateFilter, which normally refreshes
            // them, is suppressed during loading.
            OnlyUsedPrjText =  OnlyUsedPrj ? Keys.MainPanel.Filter.Signal.Used : Keys.MainPanel.Filter.Signal.All;
            
            // Hidden rather than Collapsed keeps the checkbox's layout space when modules are not
            // shown.
            OnlyUsedPrjVisibility = ShowModulesPrj ? Visibility.Visible : Visibility.Hidden;

            var f2 = (FilterModEnum)FilterOptMod;

            // Only the OnlyUsed bit of FilterOptMod is read; FilterOptFun is not unpacked.
            OnlyUsedMod = f2.HasFlag(FilterModEnum.OnlyUsed);
            
            // Re-enabled only after every setter above has run, so later checkbox changes write
            // back into the bitmasks again.
            _disableUpdate = false;
        }

        /// <summary>
        /// Salvataggio Filtri
        /// </summary>
        public void UpdateFilter()
        {
            // Returns for other projects and while LoadFilter is running, so only user-driven
            // checkbox changes on project 0 rewrite the bitmasks.
            if (ProjectNumber != 0)
                return;
            
            if (_disableUpdate)
                return;

            // The mask is rebuilt from None, so any FilterPrjEnum bit that has no matching
            // checkbox is dropped on every update.
            var f = FilterPrjEnum.None;
            
            // Example: with only ShowFunctionsPrj and ShowPathPrj true, f ends as ShowFunctions |
            // ShowPath, and that combination is stored in FilterOptPrj as an int.
            f |= OnlyUsedPrj ? FilterPrjEnum.OnlyUsedSignal : FilterPrjEnum.None;
            f |= ShowFunctionsPrj ? FilterPrjEnum.ShowFunctions : FilterPrjEnum.None;
            f |= ShowModulesPrj ? FilterPrjEnum.ShowModules : FilterPrjEnum.None;
            f |= ShowDeletePrj ? FilterPrjEnum.ShowDelete : FilterPrjEnum.None;
            f |= ShowPathPrj ? FilterPrjEnum.ShowPath : FilterPrjEnum.None;

            // Assigning the bitmask only notifies and does not call LoadFilter, so this does not
            // loop back into the checkbox setters.
            FilterOptPrj = (int)f;

            OnlyUsedPrjText = OnlyUsedPrj ? Keys.MainPanel.Filter.Signal.Used : Keys.MainPanel.Filter.Signal.All;
            
            OnlyUsedPrjVisibility = ShowModulesPrj ? Visibility.Visible : Visibility.Hidden;

            var f2 = FilterModEnum.None;
            
            f2 |= OnlyUsedMod ? FilterModEnum.OnlyUsed : FilterModEnum.None;

            // FilterOptMod keeps at most the OnlyUsed bit after each update.
            FilterOptMod = (int)f2;

            // f3 never gets a flag, so every call sets FilterOptFun to the int value of
            // FilterFunEnum.None.
            var f3 = FilterFunEnum.None;

            FilterOptFun = (int)f3;
        }

        /// <summary>
        /// Proprietà di attivazione prefisso locale
        /// </summary>
        public bool PrefixLocEnable
        {
            get => _prefixLocEnable;
            set
            {
                // Turning the flag off hides the field and sets PrefixLoc to string.Empty. Turning
                // it on shows the field and sets PrefixLoc to "L" only if it is null or empty, so
                // a non-empty prefix survives enabling.
                if (_prefixLocEnable != value)
                {
                    _prefixLocEnable = value;
                    OnPropertyChanged(nameof(PrefixLocEnable));

                    PrefixLocVisibility = PrefixLocEnable ? Visibility.Visible : Visibility.Collapsed;

                    if (!PrefixLocEnable)
                        PrefixLoc = string.Empty;
                    else
                        if (string.IsNullOrEmpty(PrefixLoc))
                            PrefixLoc = "L";
                }
            }
        }

        /// <summary>
        /// Visibilità del campo prefisso locale
        /// </summary>
        public Visibility PrefixLocVisibility
        {
            get => prefixLocVisibility;
            set
            {
                if (prefixLocVisibility == value)
                    return;
                
                prefixLocVisibility = value;
                OnPropertyChanged(nameof(PrefixLocVisibility));
            }
        }

        /// <summary>
        /// Proprietà di attivazione prefisso modulo
        /// </summary>
        public bool PrefixModEnable
        {
            get => _prefixModEnable;
            set
            {
                // Same rule as PrefixLocEnable, with "K" as the default module prefix when
                // enabling over a null or empty value.
                if (_prefixModEnable != value)
                {
                    _prefixModEnable = value;
                    OnPropertyChanged(nameof(PrefixModEnable));

                    PrefixModVisibility = PrefixModEnable ? Visibility.Visible : Visibility.Collapsed;

                    if (!PrefixModEnable)
                        PrefixMod = string.Empty;
                    else
                        if (string.IsNullOrEmpty(PrefixMod))
                            PrefixMod = "K";
                }
            }
        }

        /// <summary>
        /// Visibilità del campo prefisso modulo
        /// </summary>
        public Visibility PrefixModVisibility
        {
            get => prefixModVisibility;
            set
            {
                if (prefixModVisibility == value)
                    return;
                
                prefixModVisibility = value;
                OnPropertyChanged(nameof(PrefixModVisibility));
            }
        }

        /// <summary>
        /// Proprietà di attivazione prefisso funzioni
        /// </summary>
        public bool PrefixFunEnable
        {
            get => _prefixFunEnable;
            set
            {
                // Same rule as PrefixLocEnable, with "F" as the default function prefix when
                // enabling over a null or empty value.
                if (_prefixFunEnable != value)
                {
                    _prefixFunEnable = value;
                    OnPropertyChanged(nameof(PrefixFunEnable));

                    PrefixFunVisibility = PrefixFunEnable ? Visibility.Visible : Visibility.Collapsed;

                    if (!PrefixFunEnable)
                        PrefixFun = string.Empty;
                    else
                        if (string.IsNullOrEmpty(PrefixFun))
                            PrefixFun = "F";
                }
            }
        }

        /// <summary>
        /// Visibilità del campo prefisso funzioni
        /// </summary>
        public Visibility PrefixFunVisibility
        {
            get => prefixFunVisibility;
            set
            {
                if (prefixFunVisibility == value)
                    return;
                
                prefixFunVisibility = value;
                OnPropertyChanged(nameof(PrefixFunVisibility));
            }
        }

        /// <summary>
        /// Lista dei filtri
        /// </summary>
        public IDictionary<int, string> FilterModeList
        {
            get => filterModeList;
            set
            {
                // Uses the static Equals, so assigning the same dictionary instance again returns
                // without notifying.
                if (Equals(filterModeList, value))
                    return;

                filterModeList = value;
                OnPropertyChanged(nameof(FilterModeList));
            }
        }

        /// <summary>
        /// Visibilità del Template
        /// </summary>
        public Visibility TemplateVisibility
        {
            get => templateVisibility;
            set
            {
                // Set once in the constructor from ProjectNumber; none of the shown methods
                // changes it afterwards.
                if (templateVisibility == value)
                    return;

                templateVisibility = value;
                OnPropertyChanged(nameof(TemplateVisibility));
            }
        }
        // #endregion
        //=========================================================================================
    }
}
