/*
 * Opens the Timer001 add-function wizard model on one location, moves it to another through
 * SelectedLocation and renames its function. It then checks that the function now sits in the
 * chosen location and that both changes raised PropertyChanged on the wizard. A current
 * sub-project is added first when none exists yet.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.UI.Wizards.AddFunction.Timer001;
using Constants = FENTATIA.Constants;
using Xunit;

namespace FENTATIA.Tests.UI.Wizards
{
    // An add-function wizard's model: the function it creates sits in the location the wizard was
    // opened on, the location step moves it, and the function's changes reach the wizard's bindings.
    [Collection("EventService")]
    public class AddFunctionWizardViewModelTests
    {
        [Fact]
        public void TheLocationStepMovesTheNewFunctionAndItsChangesReachTheWizard()
        {
            var settings = ConfigurationSettingsModel.Instance;
            // Added only when missing, so a sub-project already set up by another test is left as
            // it is.
            if (settings.CurrentSubProjectSettings == null)
            {
                var subProject = new SubProjectSettingsModel(1, Constants.SUBPROJECTSETTINGSMODEL);
                subProject.IsActive.Value = true;
                settings.SubProjectSettings.Add(subProject);
            }
            // Both locations are built from the same part number with no parent and differ only in
            // name.
            var opened = (ILocation)FactoryMain.GetElement(new LocationInstanceParameter("LC__LOC000", "Hall", null));
            var chosen = (ILocation)FactoryMain.GetElement(new LocationInstanceParameter("LC__LOC000", "Stairs", null));

            var wizard = new FnViewModel(opened, Modalities.Add);
            var changed = new List<string>();
            wizard.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            Assert.Same(opened, wizard.SelectedLocation);

            wizard.SelectedLocation = chosen;
            wizard.RawFunction.Name = "Stairs timer";

            Assert.Same(chosen, wizard.CurrentFunction.RawFunction.CurrentLocation);
            Assert.Contains(nameof(wizard.SelectedLocation), changed);
            // The function's own Name change reaches the wizard's listeners under the same
            // property name.
            Assert.Contains("Name", changed);
        }
    }
}
