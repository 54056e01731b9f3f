using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using static FENTATIA.Localization.Keys.Application;
using System.Linq;

namespace FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2
{
    /// <summary>
    /// Interaction logic for CurrentLocationWizardStep.xaml
    /// </summary>
    public partial class CurrentLocationWizardStep : WizardStepPage
    {
        #region INIT
        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentLocationWizardStep"/> class.
        /// </summary>
        public CurrentLocationWizardStep()
            : this(null)
        {
        }

        /// <summary>
        /// The signal provider limits which locations can be chosen. When it is null, leaving the
        /// step never changes the selected location.
        /// </summary>
        public CurrentLocationWizardStep(ISignalProvider sigProv)
        {
            this.InitializeComponent();

            this.UIStepName = CommonEntries.Location;
            this.IsCollapsable = true;
            this.IsCollapsed = true;

            this.SignalProvider = sigProv;
        }

        #endregion INIT


        #region PROPERTIES

        public ISignalProvider SignalProvider { get; set; }
        #endregion PROPERTIES

        #region METHODS

        protected override void OnBeforeShow()
        {
            // The control takes the wizard view model; its tree keeps the CurrentLocationViewModel
            // that UcCurrentLocation's XAML sets on GridMain, which ViewModel reads.
            this.CurrentLocationUserControl.DataContext = this.IWizardViewModel;

            this.CurrentLocationUserControl.ViewModel.PopolateTreeView();
            // This requires SelectedLocation to be non-null before the step is shown.
            this.CurrentLocationUserControl.SelectNode(this.WizardViewModel.SelectedLocation.UId);
        }

        /// <summary>
        /// The choice is written back only when it suits the provider. Line locations are allowed
        /// for LLP modules, and only non-lane, non-line locations are allowed for anything else.
        /// Otherwise the previous location stays.
        /// </summary>
        protected override void OnBeforeHide()
        {
            ILocation loc = Installation.GetInstance().AllLocations.FirstOrDefault((p) => p.UId == this.CurrentLocationUserControl.ViewModel.GetSelectedLocation());

            if (loc != null)
            {
                if (this.SignalProvider != null)
                {
                    if ((this.SignalProvider.PartNumber.IsLlpModule() && loc.IsLineLocation()) ||
                        (!this.SignalProvider.PartNumber.IsLlpModule() && !loc.IsLaneLocation() && !loc.IsLineLocation()))
                    {
                        this.WizardViewModel.SelectedLocation = loc;
                    }

                    //Function item may not be linked to a part number. Check only the type
                    if (this.SignalProvider is IFunction && !loc.IsLineLocation() && !loc.IsLaneLocation())
                    {
                        this.WizardViewModel.SelectedLocation = loc;
                    }
                }
            }
        }

        public override void OnBeforeAdvancedHide()
        {
        }
        #endregion  METHODS


        #region PRIVATE PROPERTIES

        /// <summary>
        /// Gets the CS location page view model.
        /// </summary>
        /// <value>
        /// The CS location page view model.
        /// </value>
        private AddLocalizableViewModel WizardViewModel
        {
            get
            {
                return (AddLocalizableViewModel)this.IWizardViewModel;
            }
        }
        #endregion  PRIVATE PROPERTIES
    }
}
