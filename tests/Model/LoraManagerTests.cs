using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Lora;
using FENTATIA.Model.Lora.LoRaObjects;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The older LoRa dialogs (import of a UCS file and its confirm, replace of a LoRa module's adapter) go through
    /// the LoRa manager, which tells them what stops the job instead of throwing.
    /// </summary>
    [Collection("EventService")]
    public class LoraManagerTests
    {
        [Fact]
        public void ImportOfAMissingFileAndReplaceOrConfirmWithoutALoRaNetworkReportWhy()
        {
            InstallationTests.StartedInstallation();

            var import = LoraManager.Instance.ProcessImportUcsConfiguration("/nonexistent/adapter.ucs");
            Assert.Equal(ErrorEnum.path_invalid, import.Errors.Single().Key);
            Assert.Empty(import.Instruments);

            var replace = LoraManager.Instance.ProcessReplaceAdapterLoRa(-1, null);
            Assert.Equal(ErrorEnum.network_not_configured, replace.Errors.Single().Key);

            var confirm = LoraManager.Instance.ProcessCreateLoraModules(new List<LoraDevice> { new LoraDevice() }, new List<LoraDevice>());
            Assert.Equal(ErrorEnum.network_not_configured, confirm.Errors.Single().Key);
            Assert.Empty(LoRaHelper.GetModuleLoRaList());
        }
    }
}
