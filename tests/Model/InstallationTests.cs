/*
 * Tests the installation singleton as the program uses it. The tests insert and delete modules and
 * functions made by part number and link a module signal to a function. They check the change
 * events raised, network and routing-tree membership under a wireless sub-master, the needs-saving
 * flag, and some part-number-specific signal details. StartedInstallation and NewFunction are
 * shared helpers that other test classes in the EventService collection also call. The
 * installation is a single shared instance, so each test builds under its root location and
 * deletes what it inserted.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FENTATIA.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Responses;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel.ConfigurationSettings;
using Xunit;
using Constants = FENTATIA.Constants;
using Installation = FENTATIA.Model.Installation.Installation;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// A module made by part number and a predefined function, put in the installation and linked
    /// as the program does it; every change is announced to the installation's subscribers.
    /// </summary>
    [Collection("EventService")]
    public class InstallationTests
    {
        /// <summary>
        /// Returns the shared installation after making sure an active sub-project settings model
        /// and a root location exist. Each setup step runs only when its piece is missing, so later
        /// calls reuse what the first call created.
        /// </summary>
        internal static Installation StartedInstallation()
        {
            // A loaded project has an active sub-project, whose settings the installation's document reads.
            var settings = ConfigurationSettingsModel.Instance;
            // A sub-project settings model is added and marked active only when there is no
            // current one.
            if (settings.CurrentSubProjectSettings == null)
            {
                var subProject = new SubProjectSettingsModel(1, Constants.SUBPROJECTSETTINGSMODEL);
                subProject.IsActive.Value = true;
                settings.SubProjectSettings.Add(subProject);
            }
            var installation = Installation.GetInstance();
            // The "Building" location is inserted once, and every element the tests create is
            // placed under it.
            if (installation.RootLocation == null)
                installation.Insert(FactoryMain.GetElement(new LocationInstanceParameter("LC__LOC000", "Building", null)));
            return installation;
        }

        /// <summary>A predefined function made by part number in the building.</summary>
        internal static FnDpo001 NewFunction(Installation installation) =>
            new FnDpo001((IFunction)FactoryFunction.GetFunction(new InstanceParameter("FN__Dpo001", string.Empty, installation.RootLocation)));

        [Fact]
        public void ModuleInputLinkedToAFunctionIsUsedAndNoLongerOffered()
        {
            var installation = StartedInstallation();
            var module = (ISignalProvider)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Switch", installation.RootLocation));
            var dpo = NewFunction(installation);
            installation.Insert(module);
            installation.Insert(dpo.RawFunction);

            Assert.Equal("Switch", module.Name);
            Assert.Equal(4, module.ProvidedSignals[SignalDirections.Input].Count);
            var push = module.ProvidedSignals[SignalDirections.Input][0];
            Assert.Equal(SignalModalities.In_Real_Digital_PushButton, push.AvailableModes.SelectedValue);
            // Before linking, the push button is among the signals this function input still
            // offers.
            Assert.Contains(push.UId, dpo.InputsFirst.SignalsToFilter.GetMatchingMemebers());

            // The returned link carries the function id and the signal id, which are compared
            // next.
            var link = dpo.InputsFirst.AddConsumedSignalTokenRequest(push.UId, new List<Option>());

            Assert.Equal((dpo.RawFunction.UId, push.UId), (link.FuntionId, link.SignalId));
            Assert.Equal(1, dpo.InputsFirst.ConsumedSignalsCount());
            // One link counts one use on the signal and takes the signal out of what the input
            // offers, as the next assertion checks.
            Assert.Equal(1, push.UsedTimes);
            Assert.Single(push.GetConsumedSignalUsed());
            Assert.DoesNotContain(push.UId, dpo.InputsFirst.SignalsToFilter.GetMatchingMemebers());
            installation.Delete(module);
            installation.Delete(dpo.RawFunction);
        }

        [Fact]
        public void AddingAndRemovingElementsIsAnnouncedAndAModuleComesAndGoesWithItsSignals()
        {
            var installation = StartedInstallation();
            var events = new ConcurrentQueue<InstallationChanged>();
            var service = FactoryEventService.GetEventService();
            // Events are queued in a ConcurrentQueue and awaited with SpinWait, so the test does
            // not rely on their arriving during the insert and delete calls.
            int id = service.Subscribe(ea => events.Enqueue((InstallationChanged)ea.Event), InstallationChanged.Name, BaseEventFilter.FilterRules.Match);
            try
            {
                var module = FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", string.Empty, installation.RootLocation));
                var function = NewFunction(installation).RawFunction;
                // Ids of every provided signal in all directions, taken before insertion for
                // comparison with the event payloads.
                var signals = module.ProvidedSignals.Values.SelectMany(s => s).Select(s => s.UId).ToList();

                installation.Insert(module);
                installation.Insert(function);
                Assert.Equal(module, installation[module.UId]);
                installation.Delete(module);
                installation.Delete(function);
                // The function is deleted a second time, yet exactly four events are asserted
                // below: two inserts and two removes.
                installation.Delete(function);
                // This waits up to 5000 ms for four events, then 100 ms more, so a stray fifth
                // event would make the sequence assertion fail.
                SpinWait.SpinUntil(() => events.Count >= 4, 5000);
                Thread.Sleep(100);

                var got = events.ToArray();
                Assert.Equal(new[] { Installation.Actions.Insert, Installation.Actions.Insert, Installation.Actions.Remove, Installation.Actions.Remove },
                    got.Select(e => e.NotifiedAction));
                // The module's insert event names only the module and carries all its signal ids;
                // both lists are sorted because their order is not checked.
                Assert.Equal(new[] { module.UId }, got[0].ModulesId);
                // The signal list shows an inserted module's signals: they come with it.
                Assert.Equal(signals.OrderBy(s => s), got[0].SignalsId.OrderBy(s => s));
                Assert.Equal(new[] { function.UId }, got[1].FunctionsId);
                Assert.Equal(new[] { module.UId }, got[2].ModulesId);
                Assert.Equal(signals.OrderBy(s => s), got[2].SignalsId.OrderBy(s => s));
                // The indexer returns null for a signal id once its module is deleted, so the
                // signals left with the module.
                Assert.Null(installation[signals[0]]);
                Assert.DoesNotContain(module, installation.AllModules);
                Assert.DoesNotContain(function, installation.AllFunctions);
            }
            finally
            {
                // Unsubscribing in finally leaves no handler on the shared event service when an
                // assertion fails.
                service.UnSubscribe(id);
            }
        }
        [Fact]
        public void SubMastersOwnTheRequestedNetworkTheirModulesJoinAndRouteIn()
        {
            var installation = StartedInstallation();
            var sub = (IModuleSubMasterBase)FactoryMain.GetModule(new InstanceParameter("SH2WBU230N", string.Empty, installation.RootLocation));
            var module = FactoryMain.GetModule(new InstanceParameter("SHE5XWLS4", string.Empty, installation.RootLocation));
            var switches = FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", string.Empty, installation.RootLocation));

            // All three modules join the same wireless network name. The sub-master is inserted
            // first, and the wireless module names it as its parent through WirelessParentId.
            installation.Insert(sub, new ActivityAdditionalInfo("NetworkWireless_7", NetworkFamilies.WiDupline));
            installation.Insert(module, new ActivityAdditionalInfo("NetworkWireless_7", NetworkFamilies.WiDupline) { WirelessParentId = sub.UId });
            installation.Insert(switches, new ActivityAdditionalInfo("NetworkWireless_7", NetworkFamilies.WiDupline));

            var network = installation.NetRepos.GetNetwork("NetworkWireless_7");
            Assert.Same(sub, network.SubMaster);
            Assert.Equal("NetworkWireless_7", sub.OwnedNetwork);
            Assert.True(network.Manages(module) && network.Manages(switches));
            // The wireless module goes in the sub-master's routing tree under the parent chosen.
            var tree = (GetTreeAsListResponse)RouteManager.Instance.ProcessToken(TokenFactory.GetTreeAsListRequest(sub.UId));
            Assert.Contains(tree.NodesList, n => n.NodeId == module.UId && n.ParentId == sub.UId);

            // Deleting the module removes it from both the network and the sub-master's routing
            // tree.
            installation.Delete(module);
            Assert.False(network.Manages(module));
            Assert.DoesNotContain(((GetTreeAsListResponse)RouteManager.Instance.ProcessToken(TokenFactory.GetTreeAsListRequest(sub.UId))).NodesList, n => n.NodeId == module.UId);
            installation.Delete(switches);
            installation.Delete(sub);
            // After the remaining members are deleted, the network lookup by name returns null.
            Assert.Null(installation.NetRepos.GetNetwork("NetworkWireless_7"));
        }

        [Fact]
        public void EveryChangeToTheInstallationIsAChangeToSave()
        {
            var installation = StartedInstallation();
            var function = NewFunction(installation).RawFunction;
            var changes = new List<bool>();

            // The flag is cleared before each step, so each recorded value reflects that step
            // alone: insert, update, then delete.
            ConfigurationModel.Instance.SetIsChanged(false);
            installation.Insert(function);
            changes.Add(ConfigurationModel.Instance.NeedToBeSaved());
            ConfigurationModel.Instance.SetIsChanged(false);
            installation.Update(function, null, false, false);
            changes.Add(ConfigurationModel.Instance.NeedToBeSaved());
            ConfigurationModel.Instance.SetIsChanged(false);
            installation.Delete(function);
            changes.Add(ConfigurationModel.Instance.NeedToBeSaved());

            Assert.Equal(new[] { true, true, true }, changes);
        }

        [Theory]
        [InlineData("BSB_PIR90_U")]
        [InlineData("BSP_PIR90x_U")]
        public void APirReadsItsQualityIndexFromTheAddressOtherSmartModulesUseNotFromTheBusVoltage(string partNumber)
        {
            var installation = StartedInstallation();
            var module = FactoryMain.GetModule(new InstanceParameter(partNumber, string.Empty, installation.RootLocation));
            var sibling = FactoryMain.GetModule(new InstanceParameter("BSD_PIR90_U", string.Empty, installation.RootLocation));

            // Returns the read address of the one diagnostic signal in quality-index mode; Single
            // throws if a module has none or more than one.
            int QualityIndexAddress(IModule m) => m.ProvidedSignals[SignalDirections.Diagnostic]
                .Single(s => s.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex).AnalogInfo.ReadAddress;
            var busVoltage = module.ProvidedSignals[SignalDirections.Input].Single(s => s.CurrentWorkMode == SignalModalities.In_Real_Analogue_Vbus);

            // Both PIR part numbers must read their quality index at the same address as the
            // BSD_PIR90_U reference, and at a different address from their bus voltage input.
            Assert.Equal(QualityIndexAddress(sibling), QualityIndexAddress(module));
            Assert.NotEqual(busVoltage.AnalogInfo.ReadAddress, QualityIndexAddress(module));
        }

        [Theory]
        [InlineData("B4X_PIR90_U")]
        [InlineData("BSD_PIR90_U")]
        [InlineData("SHE5XP90L")]
        public void APirAlarmHiddenOnAnOldRevisionIsShownAgainWhenTheDetectorReturnsToANewOne(string partNumber)
        {
            var installation = StartedInstallation();
            var module = FactoryMain.GetModule(new InstanceParameter(partNumber, string.Empty, installation.RootLocation));
            installation.Insert(module);
            var alarm = module.ProvidedSignals[SignalDirections.Input].Single(s => s.CurrentWorkMode == SignalModalities.In_Real_Digital_Alarm);

            // On revision 1 the alarm is hidden and disabled; switching to revision 4 must make it
            // visible and enabled again.
            module.SwitchToRevision(1);
            Assert.Equal((Visibilities.HiddenToTheUser, false), (alarm.Visibility, alarm.IsEnabled));
            module.SwitchToRevision(4);

            Assert.Equal((Visibilities.Visible, true), (alarm.Visibility, alarm.IsEnabled));
            installation.Delete(module);
        }

        [Fact]
        public void EachWirelessDimmerSignalTakesItsOwnOrdinal()
        {
            var installation = StartedInstallation();
            var module = FactoryMain.GetModule(new InstanceParameter("SHJWD200WE230", string.Empty, installation.RootLocation));
            // Each top-level signal followed by its related signals, across all directions.
            var signals = module.ProvidedSignals.Values.SelectMany(s => s).SelectMany(s => s.RelatedSignals.Prepend(s)).ToList();

            var ordinals = signals.Select(s => s.OrdinalCounter).ToList();
            // The distinct count equals the total only when no two of these signals share an
            // ordinal counter.
            Assert.Equal(ordinals.Distinct().Count(), ordinals.Count);
        }

        [Fact]
        public void ModulesAreBuiltByThePartNumberTheirClassSetsAndModbusPortsAreSubMasters()
        {
            var installation = StartedInstallation();
            // Its class is named PNSB2DI48524.
            Assert.Equal("SBP2DI48524", FactoryMain.GetModule(new InstanceParameter("SBP2DI48524", string.Empty, installation.RootLocation)).PartNumber);

            // RS485COM2SLAVE and TCPIPMASTERDCT must both be made as sub-masters, on Modbus RTU
            // and Modbus TCP respectively.
            var com = Assert.IsAssignableFrom<IModuleSubMaster>(FactoryMain.GetModule(new InstanceParameter("RS485COM2SLAVE", string.Empty, installation.RootLocation)));
            var tcp = Assert.IsAssignableFrom<IModuleSubMaster>(FactoryMain.GetModule(new InstanceParameter("TCPIPMASTERDCT", string.Empty, installation.RootLocation)));
            Assert.Equal((NetworkFamilies.ModbusRTU, NetworkFamilies.ModbusTCP), (com.NetFamily, tcp.NetFamily));
        }
    }
}
