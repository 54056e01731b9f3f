using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Wizards.AddFunction.WindowControl010
{
    /// <para>Oggetto: ControlledOutputsOptions</para>
    /// <summary>
    /// <para>Passo del wizard "Aggiungi Funzione" relativo alle opzioni dell'interfaccia uscite comando</para>
    /// </summary>
    public partial class ControlledOutputsOptions : WizardStepPage
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Costruttore di inizializzazione.
        /// </summary>
        /// <param name="functionItemThresholds">Oggetto contenente i dati da visualizzare nel passo.</param>
        /// <param name="header">Intestazione del passo.</param>
        /// <param name="isCollapsable">Indica se il passo è comprimibile.</param>
        public ControlledOutputsOptions(FunctionItemRollerblindControlledOutOptions functionItemThresholds, BaseKey header, bool isCollapsable = true)
        {
            this.InitializeComponent();

            this.UIStepName = header;
            // The item is stored before localization and display, since both read its parameters
            // with no null check.
            this.FIThresholds = functionItemThresholds;
            this.AddFunctionItem(this.FIThresholds);

            this.IsCollapsable = isCollapsable;
        }
        #endregion

        #region PROPERTIES
        private FunctionItemRollerblindControlledOutOptions FIThresholds
        {
            get;
            set;
        }

        #endregion

        #region METODI

        /// <summary>
        /// Quando l'avanzamento della procedura verso la pagina successiva viene bloccato, 
        /// agisce in modo da non evidenziare più errori sui componenti contenuti nella pagina
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // This has no null check, so the item passed to the constructor must not be null.
            this.FIThresholds.Reset();
        }
        /// <summary>
        /// Metodo di localizzazione testi.
        /// </summary>
        protected override void OnLocalizePage()
        {
            this.lblMinutes.Content = UILabels.Minutes.Localize();
            this.lblSeconds.Content = UILabels.Seconds.Localize();
            // The row labels come from the parameters' own display names. Only the minutes and
            // seconds column headers use fixed keys.
            this.lblReverseDelay.Content = this.FIThresholds.ReverseTime.DisplayName;
            this.lblRunningTimeUp.Content = this.FIThresholds.UpTimeMinutes.DisplayName;
            this.lblRunningTimeDown.Content = this.FIThresholds.DownTimeMinutes.DisplayName;
        }
        /// <summary>
        /// Metodo chiamato prima della visualizzazione della pagina.
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            // Each running time is split into separate minutes and seconds parameters, each bound
            // to its own spin editor.
            this.spinReverseDelay.DataContext = this.FIThresholds.ReverseTime;
            this.spinRunningUpMinutes.DataContext = this.FIThresholds.UpTimeMinutes;
            this.spinRunningUpSeconds.DataContext = this.FIThresholds.UpTimeSeconds;
            this.spinRunningDownMinutes.DataContext = this.FIThresholds.DownTimeMinutes;
            this.spinRunningDownSeconds.DataContext = this.FIThresholds.DownTimeSeconds;
        }
        /// <summary>
        /// Metodo chiamato prima dell'occultamento della pagina.
        /// </summary>
        protected override void OnBeforeHide()
        {
            // Every binding made in OnBeforeShow is cleared here, so the hidden page keeps no
            // reference to the item's parameters.
            this.uwpHeader.DataContext = null;
            this.spinReverseDelay.DataContext = null;
            this.spinRunningUpMinutes.DataContext = null;
            this.spinRunningUpSeconds.DataContext = null;
            this.spinRunningDownMinutes.DataContext = null;
            this.spinRunningDownSeconds.DataContext = null;
        }

        #endregion
    }
}
