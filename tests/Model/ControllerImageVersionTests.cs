using FENTATIA.ObjectModel.CommonReference;
using Xunit;
using Installation = FENTATIA.Model.Installation.Installation;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The controller's image against the tool's version: the same release fits, an older image must
    /// be updated, a newer one needs a newer tool; nothing is reported before an image is known.
    /// </summary>
    [Collection("EventService")]
    public class ControllerImageVersionTests
    {
        [Fact]
        public void TheImageIsComparedWithTheToolByMajorAndMinorVersion()
        {
            var installation = InstallationTests.StartedInstallation();
            var tool = installation.CurrentToolVersion;
            var toolBefore = tool.GetCopy();
            tool.Major = 7;
            tool.Minor = 2;
            try
            {
                Assert.Equal(Installation.ImageVersions.VERSION_BASE, installation.GetCompatibleImageVersion());

                installation.ControllerImageVersion.CopyFrom(tool);
                installation.ControllerImageVersion.Major = tool.Major + 1;
                Assert.Equal(Installation.ImageVersions.OldVersionToUpdate, installation.GetCompatibleImageVersion());

                installation.ControllerImageVersion.Major = tool.Major;
                installation.ControllerImageVersion.Minor = tool.Minor - 1;
                Assert.Equal(Installation.ImageVersions.FIRMWARE_NO_COMPATIBLE, installation.GetCompatibleImageVersion());

                installation.ControllerImageVersion.Minor = tool.Minor;
                Assert.Equal(Installation.ImageVersions.VERSION_BASE, installation.GetCompatibleImageVersion());
            }
            finally
            {
                installation.ControllerImageVersion.CopyFrom(new UWP3Version());
                tool.CopyFrom(toolBefore);
            }
        }
    }
}
