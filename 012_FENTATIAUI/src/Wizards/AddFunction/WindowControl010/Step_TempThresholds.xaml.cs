using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.WindowControl010
{
    /// <para>Oggetto: Step_TempThresholds</para>
    /// <summary>
    /// <para>Passo del wizard "Aggiungi Funzione" relativo alle soglie di temperatura di apertura e chiusura e al filtro nuvole.</para>
    /// </summary>
    public partial class Step_TempThresholds : WizardStepPage
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Costruttore di inizializzazione.
        /// </summary>
        /// <param name="functionItemThresholds">Oggetto contenente i dati da visualizzare nel passo.</param>
        /// <param name="header">Intestazione del passo.</param>
        /// <param name="isCollapsable">Indica se il passo è comprimibile.</param>
        public Step_TempThresholds(FunctionItemWindowControlCompatibilityTempOptions functionItemThresholds, BaseKey header, bool isCollapsable = true)
        {
            this.InitializeComponent();

            this.UIStepName = header;
            this.FIThresholds = functionItemThresholds;
            this.AddFunctionItem(this.FIThresholds);

            this.IsCollapsable = isCollapsable;
        }
        #endregion

        #region PROPERTIES
        private FunctionItemWindowControlCompatibilityTempOptions FIThresholds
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
            this.FIThresholds.Reset();
        }
        /// <summary>
        /// Metodo di localizzazione testi.
        /// </summary>
        protected override void OnLocalizePage()
        {
            // Only the cloud filter has a label here; the two temperature controls show their own
            // captions from their data context.
            this.lblCloudFilter.Content = this.FIThresholds.CloudFilter.DisplayName;
        }
        /// <summary>
        /// Metodo chiamato prima della visualizzazione della pagina.
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            this.spinCloudFilter.DataContext = this.FIThresholds.CloudFilter;
            this.spinLuxLevelOpen.DataContext = this.FIThresholds.TemperatureOpen;
            this.spinLuxLevelClose.DataContext = this.FIThresholds.TemperatureClose;
            
            // The close threshold must stay at least 0.1 below the open one. For example, with
            // open at 25.0 the close maximum becomes 24.9, and with close at 20.0 the open minimum
            // becomes 20.1.
            this.spinLuxLevelClose.spinRangeOne.MaxValue = this.spinLuxLevelOpen.spinRangeOne.Value - 0.1M;
            this.spinLuxLevelOpen.spinRangeOne.MinValue = this.spinLuxLevelClose.spinRangeOne.Value + 0.1M;
            // The handlers keep the two limits in step while editing. They are added on every show
            // and removed in OnBeforeHide, so they are not attached twice.
            this.spinLuxLevelOpen.spinRangeOne.EditValueChanged += this.spinLuxLevelOpen_EditValueChanged;
            this.spinLuxLevelClose.spinRangeOne.EditValueChanged += this.spinLuxLevelClose_EditValueChanged;
        }
        
        private void spinLuxLevelOpen_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The close maximum follows the open value, keeping the 0.1 gap.
            this.spinLuxLevelClose.spinRangeOne.MaxValue = this.spinLuxLevelOpen.spinRangeOne.Value - 0.1M;
        }

        private void spinLuxLevelClose_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The open minimum follows the close value, keeping the 0.1 gap.
            this.spinLuxLevelOpen.spinRangeOne.MinValue = this.spinLuxLevelClose.spinRangeOne.Value + 0.1M;
        }

        /// <summary>
        /// Metodo chiamato prima dell'occultamento della pagina.
        /// </summary>
        protected override void OnBeforeHide()
        {
            // The handlers are removed before the data contexts are cleared, so clearing the
            // bindings does not fire them and move the limits.
            this.spinLuxLevelOpen.spinRangeOne.EditValueChanged -= this.spinLuxLevelOpen_EditValueChanged;
            this.spinLuxLevelClose.spinRangeOne.EditValueChanged -= this.spinLuxLevelClose_EditValueChanged;

            this.uwpHeader.DataContext = null;
            this.spinCloudFilter.DataContext = null;
            this.spinLuxLevelOpen.DataContext = null;
            this.spinLuxLevelClose.DataContext = null;
        }

        #endregion
    }

}
