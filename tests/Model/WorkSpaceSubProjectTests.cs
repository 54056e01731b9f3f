using FENTATIA.DataAccess;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.WorkSpace;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The sub-project the workspace loads is the active one of the settings model, whose settings
    /// the installation's document reads (and writes when the installation is created).
    /// </summary>
    [Collection("DataAccess")]
    public class WorkSpaceSubProjectTests
    {
        [Fact]
        public void LoadedSubProjectIsTheActiveSettingsAndTheInstallationStarts()
        {
            var workSpace = WorkSpace.Instance;
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);

            Assert.True(workSpace.LoadSettingsFromDb());
            Assert.Equal(1, ConfigurationModel.Instance.CurrentSubProjectSettings.Identifier.Id);
            Assert.NotNull(FENTATIA.Model.Installation.Installation.GetInstance().Document);

            workSpace.SetProjectLoaded(2);
            Assert.Equal(2, ConfigurationModel.Instance.CurrentSubProjectSettings.Index.Value);
            workSpace.SetProjectLoaded(1);
            Assert.Equal(1, ConfigurationModel.Instance.CurrentSubProjectSettings.Identifier.Id);
        }
    }
}
