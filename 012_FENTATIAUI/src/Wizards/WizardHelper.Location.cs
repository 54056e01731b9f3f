/*
 * Opens the single-step name wizard for adding or editing a location and writes the confirmed
 * result into the installation. Both methods use the same view model and Step1_Name page. They
 * differ in the modality they pass, the header image, the third Wizard3 argument and the way the
 * result is stored.
 */
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards
{
    using Wizards = FENTATIA.Localization.Keys.Wizards;

    public static partial class WizardHelper
    {
        #region AddLocationRegion: Add / Edit Location

        public static ILocation AddLocation(ILocation parent)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Mouse.OverrideCursor = Cursors.Wait;

            var locationModel = new AddLocation.AddLocationViewModel(parent, Modalities.Add);
            var wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/loc-80x80.png", false, true)
            {
                WizardTitle = Wizards.Location.AddLocation.WizardTitle,
                WizardSubTitle = BaseKey.Empty
            };
            _currentWizardController = new WizardController(wiz, locationModel);
            IList<WizardStepPage> wzPages = new List<WizardStepPage> {new AddLocation.Step1_Name()};
            _currentWizardController.SetupPages(wzPages);

            ILocation ret = null;

            Mouse.OverrideCursor = null;
            // A null dialog result counts as a cancel, which leaves ret null, so the caller gets
            // null.
            if (_currentWizardController.ShowDialog() ?? false)
            {
                ret = ((AddLocation.AddLocationViewModel) _currentWizardController.WzModel).CurrentLocation;

                // The new location is linked under its parent before it is inserted into the
                // installation.
                parent.AddLeafLocation(ret);
                CurrInstallation.Insert(ret);

                // A building gets a second location straight away. InsertLocationLine derives it
                // from the building, it becomes the building's leaf and it is inserted too, so one
                // confirmed building adds two locations.
                if (ret.Family == ElementFamilies.Location__Building)
                {
                    var buiLocation = ret;
                    var avhLocation = CurrInstallation.InsertLocationLine(buiLocation);
                    buiLocation.AddLeafLocation(avhLocation);
                    CurrInstallation.Insert(avhLocation);
                }
            }

            // Runs on both confirm and cancel, so the shared controller is disposed before
            // returning.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }

        private static ILocation EditLocation(ILocation iLocation)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;

            var locationModel = new AddLocation.AddLocationViewModel(iLocation, Modalities.Edit);
            // The header image is taken from the location being edited rather than from a fixed
            // resource.
            var wiz = new Wizard3(ImageLoaderHelper.GetImageFileInfo(iLocation, true), false, false)
            {
                WizardTitle = Wizards.Location.EditLocation.WizardTitle,
                WizardSubTitle = BaseKey.Empty
            };
            _currentWizardController = new WizardController(wiz, locationModel);
            IList<WizardStepPage> wzPages = new List<WizardStepPage> {new AddLocation.Step1_Name()};
            _currentWizardController.SetupPages(wzPages);

            ILocation ret = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                ret = ((AddLocation.AddLocationViewModel) _currentWizardController.WzModel).CurrentLocation;
                // An edited location keeps its place in the tree: only Update is called, and
                // nothing re-parents it.
                CurrInstallation.Update(ret);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }

        #endregion AddLocationRegion
    }
}
