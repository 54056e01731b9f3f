using System;
using System.ComponentModel;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// The model of a whole wizard, shared by its steps and read by WizardController.
    /// </summary>
    public interface IWizardViewModel : IWizardActions, IDataErrorInfo, INotifyPropertyChanged, IDisposable
    {
        event EventHandler<WizardCustomActionArgs> ActionInvoked;

        WizardController WzController { get; set; }

        BaseKey Title { get; set; }

        BaseKey SubTitle { get; set; }

        /// <summary>
        /// False while the current step holds no valid input: Next stays disabled.
        /// </summary>
        bool IsNextStepEnabled { get; set; }

        /// <summary>
        /// False while the wizard may not be confirmed: Ok stays disabled.
        /// </summary>
        bool CanClose { get; set; }

        void OnWizardClose(bool? dialogPreviewResult);
    }
}
