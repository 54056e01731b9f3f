using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards
{
    using Wizards = FENTATIA.Localization.Keys.Wizards;

    public static partial class WizardHelper
    {
        /// <summary>
        /// Setup the wizard to set the date and time of the controller
        /// </summary>
        public static ApplicationData SetControllerDateAndTime(ApplicationData appData = null)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            //create a wizard (a 3 column wizard)
            Wizard3 wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/time.png", false, false)
            { WizardTitle = Wizards.Controller.SetDateAndTime.WizardTitle, WizardSubTitle = Wizards.Controller.SetDateAndTime.WizardSubtitle };

            //create a wizard hold to hold and control data for it
            ControllerDateAndTime.ControllerDateAndTime wzModel = new ControllerDateAndTime.ControllerDateAndTime();

            //and finaly add a controller which controls a single Winwizard with wpHolder to hold data
            _currentWizardController = new WizardController(wiz, wzModel);

            //create an IList of pages to see
            IList<WizardStepPage> pages = new List<WizardStepPage>();


            //add steps in order
            pages.Add(new ControllerDateAndTime.Step10_ControllerDateTime());

            // The date and time wizard has a single step.
            _currentWizardController.SetupPages(pages);

            System.Windows.Input.Mouse.OverrideCursor = null;
            //start the wizard
            _currentWizardController.ShowDialog();

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // This method always returns null. Whatever the dialog returns is not passed back to
            // the caller.
            return null;
        }

        #region DynDNS

        /// <summary>
        /// The appData argument is never read, and the method always returns null whatever the
        /// dialog result. The view model is a controller date and time model hosting the single
        /// dynamic DNS step.
        /// </summary>
        public static ApplicationData SetDynDns(ApplicationData appData = null)
        {
            // Unlike the other helpers, this one registers the handlers before setting the wait
            // cursor. The dialog result is ignored.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;

            var controllerNameModel = new ControllerDateAndTime.ControllerDateAndTime();
            var wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/dyndns-80x80.png", false, false)
            {
                WizardTitle = Wizards.Controller.SetDynamicDns.WizardTitle,
                WizardSubTitle = BaseKey.Empty
            };
            _currentWizardController = new WizardController(wiz, controllerNameModel);
            IList<WizardStepPage> wzPages = new List<WizardStepPage> { new DynDns.Step10_DynDns() };
            _currentWizardController.SetupPages(wzPages);

            Mouse.OverrideCursor = null;
            _currentWizardController.ShowDialog();

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return null;
        }

        #endregion
    }
}
