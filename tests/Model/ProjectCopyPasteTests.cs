using FENTATIA.Model.Helpers;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The main panel copies every module but the controller's own bus ports, one of each in a project.
    /// (The project copy itself runs through OptionManager, which needs WPF.)
    /// </summary>
    public class ProjectCopyPasteTests
    {
        [Fact]
        public void OnlyTheControllersOwnPortsAreUniqueMasters()
        {
            Assert.True(CopyPasteHelper.IsUniquePhysicalMaster("RS485COM1MASTER"));
            Assert.True(CopyPasteHelper.IsUniquePhysicalMaster("TCPIPMASTERDCT"));
            Assert.False(CopyPasteHelper.IsUniquePhysicalMaster("DLIMCG024"));
        }
    }
}
