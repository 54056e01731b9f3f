/*
 * Handlers here tie the open wizard's view to the activation state of the configuration model's
 * dialog invoker. Each wizard-opening method registers both handlers before building its
 * controller and unregisters them after ShowDialog returns. Unregistering also disposes the
 * controller and clears the shared field.
 */
using System;
using System.Windows;
using FENTATIA.Events;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using Installation = FENTATIA.Model.Installation.Installation;

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {

        private static Installation CurrInstallation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }
        private static ConfigurationModel ConfigurationModel
        {
            get { return ConfigurationModel.Instance; }
        }
        private static IEventService EventSrv
        {
            get { return FactoryEventService.GetEventService(); }
        }

        private static void OnDialogInvokerActivated(object sender, EventArgs e)
        {
            if (sender is Window) (sender as Window).BringIntoView();
            _currentWizardController.ShowCurrentView();
        }

        /// <summary>
        /// Returns early when no wizard is open. Otherwise the wizard view is hidden only when the
        /// invoker is inactive and the view itself lacks focus; in every other case it is shown.
        /// </summary>
        private static void OnDialogInvokerDeactivated(object sender, EventArgs e)
        {
            if (_currentWizardController == null) return;
            if (!ConfigurationModel.Dialog.DialogInvoker.IsActive && !_currentWizardController.IsFocusedCurrentView())
            {
                _currentWizardController.HideCurrentView();
            }
            else _currentWizardController.ShowCurrentView();
        }

        private static void RegisterInvokerHandlers(IDialogInvoker dInv)
        {
            dInv.Activated += OnDialogInvokerActivated;
            dInv.Deactivated += OnDialogInvokerDeactivated;
        }

        private static void UnregisterInvokerHandlers(IDialogInvoker dInv)
        {
            dInv.Activated -= OnDialogInvokerActivated;
            dInv.Deactivated -= OnDialogInvokerDeactivated;
            // Disposal and nulling happen here, so each wizard method has to read its results from
            // the controller before calling this.
            if (_currentWizardController != null) _currentWizardController.Dispose();
            _currentWizardController = null;
        }
        private static WizardController _currentWizardController;
    }
}
