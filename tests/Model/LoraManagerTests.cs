/*
 * Both tests drive the singleton LoRa manager against the shared started installation. The first
 * test runs with no LoRa network and expects each call to return its reason as a single error key,
 * with empty results. The second test binds a LoRa sub-master to a network first, then creates a
 * module from a new device and tries a merge. Modules can only be made once that network exists,
 * so the cleanup detaches and deletes the module before it deletes the network.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Lora;
using FENTATIA.Model.Lora.LoRaObjects;
using FENTATIA.Model.Templates;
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

            // A path that doesn't exist gives path_invalid and no instruments instead of an
            // exception.
            var import = LoraManager.Instance.ProcessImportUcsConfiguration("/nonexistent/adapter.ucs");
            Assert.Equal(ErrorEnum.path_invalid, import.Errors.Single().Key);
            Assert.Empty(import.Instruments);

            // With no LoRa network configured, an id of -1 and a null adapter come back as
            // network_not_configured.
            var replace = LoraManager.Instance.ProcessReplaceAdapterLoRa(-1, null);
            Assert.Equal(ErrorEnum.network_not_configured, replace.Errors.Single().Key);

            var confirm = LoraManager.Instance.ProcessCreateLoraModules(new List<LoraDevice> { new LoraDevice() }, new List<LoraDevice>());
            Assert.Equal(ErrorEnum.network_not_configured, confirm.Errors.Single().Key);
            // The failed confirm left no LoRa module behind.
            Assert.Empty(LoRaHelper.GetModuleLoRaList());
        }

        [Fact]
        public void ConfirmMakesAnInstalledLoRaModuleOfANewDeviceAndReportsADeviceToMergeThatNoModuleHas()
        {
            var installation = InstallationTests.StartedInstallation();
            var repository = ConfiguredNetworksRepository.Instance;
            var subMaster = (IModuleSubMasterBase)FactoryMain.GetModule(new InstanceParameter(PartNumbersString.UWPMM1UL1X, "LoRa", installation.RootLocation));
            // Takes the first free network enumeration for the LoRa sub-master family and binds
            // the sub-master to it. The assertion stops the test here if the binding fails.
            Assert.True(repository.ConfiguredNetwork(NetworkFamilies.LoRaSubMaster, subMaster, repository.GetFirstAvailableNetworkEnum(NetworkFamilies.LoRaSubMaster)));
            IModuleLoRa module = null;
            try
            {
                var device = new LoraDevice();
                // The first list holds devices to create and the second holds devices to merge
                // into existing modules. One new device gives exactly one module, with part number
                // VMODULE_LORA_01, that also shows up in the installation's modules.
                var created = LoraManager.Instance.ProcessCreateLoraModules(new List<LoraDevice> { device }, new List<LoraDevice>());
                Assert.Empty(created.Errors);
                module = Assert.Single(LoRaHelper.GetModuleLoRaList());
                Assert.Equal(PartNumbersString.VMODULE_LORA_01, module.PartNumber);
                Assert.Contains(module, installation.AllModules);

                // A file's device always has a DevEUI; one without matches no module and is reported, making none.
                var merged = LoraManager.Instance.ProcessCreateLoraModules(new List<LoraDevice>(), new List<LoraDevice> { new LoraDevice() });
                Assert.Equal(ErrorEnum.moduleLora_not_found, merged.Errors.Single().Key);
                Assert.Same(module, Assert.Single(LoRaHelper.GetModuleLoRaList()));
            }
            finally
            {
                // module stays null when creation failed, so only a created module is detached
                // from the LoRa network and deleted. The network is deleted in every case.
                if (module != null)
                {
                    LoRaHelper.GetNetworkLora().RemoveModule(module);
                    installation.Delete(module);
                }
                repository.DeleteNetwork(subMaster);
            }
        }
    }
}
