/*
 * Exports the installation document's user settings to a temporary XML file, changes the values,
 * then restores from the file with only some groups picked and checks which values come back. It
 * then overwrites the file with text that is not settings and checks that the restore reports an
 * error and leaves the document unchanged. The document belongs to the shared started
 * installation, so its original values are saved first and put back in finally.
 */
using System.IO;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Serializations.UserSettings;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The user settings export and restore (SxTOOL's export/import settings commands and the
    /// settings window): only the groups picked are restored.
    /// </summary>
    [Collection("EventService")]
    public class UserSettingsTests
    {
        [Fact]
        public void ExportedSettingsRestoreOnlyThePickedGroupsAndAnUnreadableFileIsAnError()
        {
            var document = InstallationTests.StartedInstallation().Document;
            // A random name under the temp folder keeps runs from clashing over the same file.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            var (name, url, start) = (document.CustomerName, document.SofiaServerUrl, document.BinaryInputInstanceStart);
            try
            {
                document.CustomerName = "Exported customer";
                document.SofiaServerUrl = "https://exported.example";
                document.BinaryInputInstanceStart = 1234;
                ConfigurationModel.Instance.ExportUserSettingsSettings(file);
                document.CustomerName = "Later customer";
                document.SofiaServerUrl = "https://later.example";
                document.BinaryInputInstanceStart = 5;

                var restore = new UserSettingsDeserializer();
                // Only two of the eleven group flags are set. The assertions show that the
                // customer name and the binary input start came back from those groups, while the
                // server address kept its later value.
                restore.RestoreUserSettings(file, false, true, false, false, false, false, false, true, false, false, false);

                Assert.False(restore.ErrorOnUploadFile);
                Assert.Equal(("Exported customer", 1234), (document.CustomerName, document.BinaryInputInstanceStart));
                Assert.Equal("https://later.example", document.SofiaServerUrl);

                File.WriteAllText(file, "not a settings file");
                // Every group is picked, yet the unreadable file sets ErrorOnUploadFile and no
                // value changes.
                restore.RestoreUserSettings(file, true, true, true, true, true, true, true, true, true, true, true);
                Assert.True(restore.ErrorOnUploadFile);
                Assert.Equal("Exported customer", document.CustomerName);
            }
            finally
            {
                (document.CustomerName, document.SofiaServerUrl, document.BinaryInputInstanceStart) = (name, url, start);
                // Removes the temporary file even when an assertion failed.
                File.Delete(file);
            }
        }
    }
}
