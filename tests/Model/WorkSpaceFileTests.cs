/*
 * Works in the workspace helper's shared temporary folder. A new workspace gets a sub-project file
 * and an imported driver file and is zipped into a .uwp file. A fresh workspace is then created
 * and the file unzipped, and both files must come back with their content. The second test checks
 * that a file that is not a zip, or does not exist, is refused.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using FENTATIA.Model.WorkSpace;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The working folder of a workspace packed into a configuration file (.uwp) and unpacked back,
    /// as saving and loading a configuration do.
    /// </summary>
    [Collection("DataAccess")]
    public class WorkSpaceFileTests
    {
        [Fact]
        public void WorkingFolderGoesIntoTheConfigurationFileAndComesBack()
        {
            WorkSpaceFileHelper.CreateNewWorkspace(true);
            // Sub-project 2 gets one file, and the dictionary maps each file name to its content.
            WorkSpaceFileHelper.SubProjecSaveAllFiles(2, new Dictionary<string, StringBuilder> { ["installation.json"] = new StringBuilder("{\"a\":1}") });
            WorkSpaceFileHelper.DriverDctSaveImported(new Dictionary<string, StringBuilder> { ["drv.xml"] = new StringBuilder("<d/>") });
            string file = Path.Combine(WorkSpaceFileHelper.PathTempWorkspace, "saved.uwp");

            Assert.True(WorkSpaceFileHelper.ZipWorkspace(file, false));
            // Only the first zip to a path succeeds. The second call, with the file already there,
            // returns false.
            Assert.False(WorkSpaceFileHelper.ZipWorkspace(file, false));
            // CreateNewWorkspace(false) leaves the sub-project folder without the file, so the
            // content checked below must come from the unzip.
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            Assert.False(File.Exists(Path.Combine(WorkSpaceFileHelper.PathTempWorkSubProject(2), "installation.json")));

            Assert.True(WorkSpaceFileHelper.UnZipFile(file));
            Assert.Equal("{\"a\":1}", File.ReadAllText(Path.Combine(WorkSpaceFileHelper.PathTempWorkSubProject(2), "installation.json")));
            Assert.Equal("<d/>", WorkSpaceFileHelper.DriversDctLoadImported()["drv.xml"].ToString());
        }

        [Fact]
        public void MissingOrBrokenConfigurationFileIsRefused()
        {
            WorkSpaceFileHelper.CreateNewWorkspace(true);
            string broken = Path.Combine(WorkSpaceFileHelper.PathTempWorkspace, "broken.uwp");
            File.WriteAllText(broken, "not a zip");

            Assert.False(WorkSpaceFileHelper.UnZipFile(broken));
            Assert.False(WorkSpaceFileHelper.UnZipFile(broken + ".missing"));
            // The refused files leave the new workspace's imported drivers empty.
            Assert.Empty(WorkSpaceFileHelper.DriversDctLoadImported());
        }
    }
}
