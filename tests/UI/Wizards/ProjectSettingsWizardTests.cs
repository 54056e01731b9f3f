/*
 * Checks that a car-park colour edited in the main project settings wizard stays in the wizard
 * until StoreToMasterProjectSettings copies it into the settings and marks the configuration as
 * needing a save. A new wizard then reads it back as a copy that can be changed without touching
 * the stored colour. A sub-project is added first when none is current. Finally the test's
 * category is removed and the changed flag is cleared.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.UI.Wizards.MasterProjectSettings;
using Constants = FENTATIA.Constants;
using Xunit;

namespace FENTATIA.Tests.UI.Wizards
{
    // The main project's settings wizard: the car-park colours it edits are its own copies until it
    // stores them; stored, they are the main project's settings (the configuration then needs saving) and
    // the wizard opened next reads them back.
    [Collection("DataAccess")]
    public class ProjectSettingsWizardTests
    {
        [Fact]
        public void StoredColoursAreSavedAndTheNextWizardReadsThemBack()
        {
            var settings = ConfigurationSettingsModel.Instance;
            if (settings.CurrentSubProjectSettings == null)
            {
                var subProject = new SubProjectSettingsModel(1, Constants.SUBPROJECTSETTINGSMODEL);
                subProject.IsActive.Value = true;
                settings.SubProjectSettings.Add(subProject);
            }
            var colours = settings.MasterProjectSettings.CarParkColors.CarParkColorInfos;
            var configuration = ConfigurationModel.Instance;
            // The test's own category key, removed again in finally so the shared settings keep no
            // trace of it.
            const int category = 77;
            try
            {
                // The flag is cleared first, so NeedToBeSaved below can be true only because of
                // the store.
                configuration.SetIsChanged(false);
                var wizard = new MasterProjectSettingsViewModel();
                wizard.ColorCategory[category] = new CarParkColor { Red = 10, Green = 20, Blue = 30, CategoryNameLabel = "Reserved" };
                // Before storing, the edit exists only in the wizard's ColorCategory.
                Assert.False(colours.ContainsKey(category));

                wizard.StoreToMasterProjectSettings();

                Assert.Equal(new[] { 10, 20, 30 }, new[] { colours[category].Red, colours[category].Green, colours[category].Blue });
                Assert.True(configuration.NeedToBeSaved());

                var reopened = new MasterProjectSettingsViewModel();
                Assert.Equal("Reserved", reopened.ColorCategory[category].CategoryNameLabel);
                reopened.ColorCategory[category].Red = 99;
                // Changing the reopened wizard's copy leaves the stored red value at 10.
                Assert.Equal(10, colours[category].Red);
            }
            finally
            {
                colours.Remove(category);
                configuration.SetIsChanged(false);
            }
        }
    }
}
