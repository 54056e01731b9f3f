using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using System.Collections.Generic;
using FENTATIA.Model.Extensions;
namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind010
{
    /// <para>Oggetto: ControlledOutputs</para>
    /// <summary>
    /// <para>Passo del wizard "Aggiungi Funzione" relativo all'interfaccia uscite comando.</para>
    /// </summary>
    public partial class ControlledOutputs : WizardStepPage
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Costruttore di inizializzazione.
        /// </summary>
        public ControlledOutputs()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Costruttore di inizializzazione.
        /// </summary>
        /// <param name="header">Intestazione del passo.</param>
        /// <param name="collapsable">Indica se il passo è comprimibile.</param>
        public ControlledOutputs(FunctionItemSignal fiUpSignals, FunctionItemSignal fiDownSignals, string currentStep, BaseKey header, bool collapsable = false)
            : this(header, collapsable)
        {
            // Both signal items must be set before they are registered below, since
            // AddFunctionItem is handed the property values and would get null otherwise.
            this.FIUpSignals = fiUpSignals;
            this.FIDownSignals = fiDownSignals;
            this.CurrentStep = currentStep;
            // Registers both the up and the down item with the page, so each is handled by the
            // page's function item logic even while its tab is not selected.
            this.AddFunctionItem(this.FIUpSignals);
            this.AddFunctionItem(this.FIDownSignals);
        }
        /// <summary>
        /// Costruttore di inizializzazione
        /// </summary>
        /// <param name="header">Intestazione del passo.</param>
        /// <param name="isCollapsable">Indica se il passo è comprimibile.</param>
        public ControlledOutputs(BaseKey header, bool isCollapsable = false)
        {
            // This is the only constructor that sets the step name and collapsable flag, so the
            // signals constructor chains to it and then adds its own state.
            this.InitializeComponent();

            this.UIStepName = header;
            this.IsCollapsable = isCollapsable;
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Property che restituisce la mia WizardViewModel
        /// </summary>
        private FnViewModel WizardViewModel
        {
            get
            {
                // This is a direct cast, so the page assumes it is hosted by this function's
                // FnViewModel; any other view model throws InvalidCastException.
                return (FnViewModel)this.IWizardViewModel;
            }
        }
        //ControlledOutputsUp = proxy x uscite su MOTORE SU
        private FunctionItemSignal FIUpSignals
        {
            get;
            set;
        }
        //ControlledOutputsDown = proxy x uscite su MOTORE GIU
        private FunctionItemSignal FIDownSignals
        {
            get;
            set;
        }

        private string CurrentStep
        {
            get;
            set;
        }
        #endregion

        #region METODI

        /// <summary>
        /// Metodo di localizzazione testi.
        /// </summary>
        protected override void OnLocalizePage()
        {
            this.tabUpSignal.Header = UILabels.OutputForMotorUp.Localize();
            this.tabDownSignal.Header = UILabels.OutputForMotorDown.Localize();
        }
        /// <summary>
        /// Quando l'avanzamento della procedura verso la pagina successiva viene bloccato, 
        /// agisce in modo da non evidenziare più errori sui componenti contenuti nella pagina
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // Either signal item may be null when the page was built with the header-only
            // constructor, hence the separate checks.
            if (this.FIUpSignals != null)
                this.FIUpSignals.Reset();
            if (this.FIDownSignals != null)
                this.FIDownSignals.Reset();
        }
        /// <summary>
        /// Metodo chiamato prima della visualizzazione della pagina.
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            // Always opens on the up tab. If it was already selected, SelectionChanged does not
            // fire, so the lines below assign the item directly.
            this.tabOnOffSignals.SelectedItem = this.tabUpSignal;

            if (tabUpSignal.Visibility == System.Windows.Visibility.Visible)
            {
                this.fnSignals.CurrentFunctionItem = this.FIUpSignals;
            }
            else if (tabDownSignal.Visibility == System.Windows.Visibility.Visible)
            {
                this.fnSignals.CurrentFunctionItem = this.FIDownSignals;
            }
        }
        /// <summary>
        /// Metodo chiamato prima dell'occultamento della pagina.
        /// </summary>
        protected override void OnBeforeHide()
        {
            // Detaching the data on hide keeps the shared signal control from editing an item
            // while the page is not shown.
            this.uwpHeader.DataContext = null;
            this.fnSignals.CurrentFunctionItem = null;
        }

        #endregion

        #region GESTIONE EVENTI

        private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The old data context is cleared first so the control does not show the previous
            // tab's item while the new one is assigned.
            this.fnSignals.DataContext = null;
            // Assumes at least one added item; a selection change that only removes a tab would
            // make this index throw.
            TabItem newTab = e.AddedItems[0] as TabItem;

            if (newTab == this.tabUpSignal)
            {
                this.fnSignals.CurrentFunctionItem = this.FIUpSignals;
                this.fnSignals.IdToCheck = new List<int>();
                this.fnSignals.IdToCheck.Clear();
                // On the up tab, the provider of the first signal consumed by the down output is
                // passed in IdToCheck, so the control can check it against the up selection. Each
                // direction is checked against the other's device.
                if (this.WizardViewModel.CurrentFunction.ControlledOutputDown.ConsumedSignalsCount() > 0)
                {
                    this.fnSignals.IdToCheck.Add(this.WizardViewModel.CurrentFunction.ControlledOutputDown.ConsumedSignals()[0].GetConsumedSignalsProviderUid());
                }
                // An empty list is replaced by null, so the control only ever gets null or a list
                // holding one id. For example, with no down signal yet, IdToCheck is null.
                if (this.fnSignals.IdToCheck.Count == 0)
                {
                    this.fnSignals.IdToCheck = null;
                }
            }
            else if (newTab == this.tabDownSignal)
            {
                this.fnSignals.CurrentFunctionItem = this.FIDownSignals;
                this.fnSignals.IdToCheck = new List<int>();
                this.fnSignals.IdToCheck.Clear();
                // This mirrors the up branch: the down tab is checked against the provider of the
                // first signal consumed by the up output.
                if (this.WizardViewModel.CurrentFunction.ControlledOutputUp.ConsumedSignalsCount() > 0)
                {
                    this.fnSignals.IdToCheck.Add(this.WizardViewModel.CurrentFunction.ControlledOutputUp.ConsumedSignals()[0].GetConsumedSignalsProviderUid());
                }
                if (this.fnSignals.IdToCheck.Count == 0)
                {
                    this.fnSignals.IdToCheck = null;
                }
            }
        }

        #endregion

    }
}
