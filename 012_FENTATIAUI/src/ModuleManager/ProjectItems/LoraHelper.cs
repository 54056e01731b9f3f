/*
 * Keeps a static map from LoRa DevEUI text to the RowId of the UWPA module row that holds it, and
 * uses the map to find, focus, add and update LoRa modules from device data. LoraUpdateDevIdList
 * must build the map first. While the map is null, the lookups return false or null, and
 * AddNewModuleLora and LoraSetFocus do nothing. AddNewModuleLora creates a UWPA module under a
 * LoRa submaster for each device whose DevEUI is not in the map. UpdateModule and GetIsNotChanged
 * work on the module the map points to.
 */
using System.Collections.Generic;
using System.Linq;

using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Lora;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Lora.LoRaObjects;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA;

using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.ProjectItems
{
    /// <summary>
    /// Helper class for the Lora objects in ProjectViewModel.
    /// </summary>
    public static class LoraHelper
    {
        #region Attributes

        /// <summary>
        /// The key is the DevEUI value and the value is the RowId of the module row. The map stays
        /// null until the first LoraUpdateDevIdList call.
        /// </summary>
        private static IDictionary<string, int> _loraDevEUi;

        #endregion Attributes

        #region Methods

        /// <summary>
        /// Clear the LoraDevEui list.
        /// </summary>
        public static void Reset()
        {
            // The map is cleared but kept. After Reset, lookups find nothing, yet AddNewModuleLora
            // still runs and treats every device as new.
            _loraDevEUi?.Clear();
        }

        /// <summary>
        /// Update the LoraDevEUi list from ModuleList.
        /// </summary>
        /// <param name="mmvm"></param>
        public static void LoraUpdateDevIdList(ProjectItemsViewModel mmvm)
        {
            if (_loraDevEUi == null)
            {
                _loraDevEUi = new Dictionary<string, int>();
            }
            // The map is rebuilt from scratch on each call.
            _loraDevEUi.Clear();

            // Only rows with part number UWPA whose global property is a UwpA are taken.
            foreach (ProjectItem o in mmvm.ModuleList.Where(o => o.Module != null && o.Module.GetPartNumber() == "UWPA"))
            {
                if (o.Module.GetGlobalProperty() is not UwpA uwpa)
                {
                    continue;
                }

                // When several rows share a DevEUI, the first row in ModuleList is kept.
                if (!_loraDevEUi.ContainsKey(uwpa.DevEui.Value))
                {
                    _loraDevEUi.Add(uwpa.DevEui.Value, o.RowId);
                }
            }
        }

        /// <summary>
        /// Check if the LoraDevEui is in the _loraDevEui list.
        /// </summary>
        /// <param name="devEui"></param>
        /// <returns></returns>
        public static bool GetLoraDevEuiIsInConfiguration(string devEui)
        {
            // A null map and null or empty text both count as not configured.
            return _loraDevEUi != null
                   && !string.IsNullOrEmpty(devEui)
                   && _loraDevEUi.ContainsKey(devEui);
        }

        /// <summary>
        /// Set the focus on the module with the selected loraDevEui.
        /// </summary>
        /// <param name="devEui"></param>
        /// <param name="mmvm"></param>
        public static void LoraSetFocus(string devEui, ProjectItemsViewModel mmvm)
        {
            if (string.IsNullOrEmpty(devEui))
            {
                return;
            }

            if (_loraDevEUi == null)
            {
                return;
            }

            if (!_loraDevEUi.ContainsKey(devEui))
            {
                return;
            }

            // The stored RowId may no longer exist in ModuleList; in that case focus is left as it
            // is.
            ProjectItem row = mmvm.ModuleList.FirstOrDefault(o => o.RowId == _loraDevEUi[devEui]);
            if (row != null)
            {
                mmvm.CurrentItem = row;
            }
        }

        /// <summary>
        /// Add new LoraModule from new configuration reply from server.
        /// <para>
        /// Update from module, is valid for: All.
        /// </para>
        /// </summary>
        /// <param name="loraDevices"></param>
        /// <param name="mmvm"></param>
        public static void AddNewModuleLora(IList<LoraDevice> loraDevices, ProjectItemsViewModel mmvm)
        {
            if (loraDevices == null)
            {
                return;
            }

            if (!loraDevices.Any())
            {
                return;
            }

            if (_loraDevEUi == null)
            {
                return;
            }

            // Without a selected location no device is added, because new modules take
            // SelectedLocation as their parent location.
            if (!mmvm.CheckLocationIsSelected())
            {
                return;
            }

            int rowIdLoc = mmvm.SelectedLocation.RowId;

            // Check the LoRaSubmaster subnet.
            ProjectItem rowSub = mmvm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.NetFamily == NetworkFamilies.LoRa);
            // There is no LoRa submaster, so one is added only while fewer than 7 submasters are
            // counted, leaving out the three excluded part numbers. For example, 6 counted gives a
            // new submaster, and 7 shows the warning below.
            if (rowSub == null)
            {
                if (mmvm.ModuleList.Count(o => o.IsSubmaster && o.Module.GetPartNumber() != "RS485COM1MASTER" && o.Module.GetPartNumber() != "RS485COM2MASTER" && o.Module.GetPartNumber() != "TCPIPMASTERDCT") < 7)
                {
                    rowSub = mmvm.AddSubnet("UWPMM1UL1X", true);
                }
            }

            if (rowSub == null)
            {
                WorkSpace.Dialog.ShowDialogWarning(Keys.Showdlg.WarnNoExtendedSlot.Localize());
                return;
            }

            const string partnumber = "UWPA";
            foreach (LoraDevice lorDev in loraDevices)
            {
                // Devices already in the configuration are skipped. New rows are not entered in
                // _loraDevEUi here, so lookups by DevEUI reach them only after LoraUpdateDevIdList
                // runs again.
                if (_loraDevEUi.ContainsKey(lorDev.DevEUI))
                {
                    continue;
                }

                if (FactoryModule.GetNewModule(partnumber) is not ILora lorChild)
                {
                    continue;
                }

                // Signals are built from the device data before the module is linked to the
                // submaster and the location.
                lorChild.CreateSignalFromLoraDevice(lorDev);

                lorChild.ParentMod = rowSub.Module;
                lorChild.Provider = rowSub.Module;
                lorChild.ParentLoc = mmvm.SelectedLocation.Location;
                ProjectItem rowChild = new ProjectItem(lorChild, rowSub.Module, mmvm);
                // The DevEUI is stored as the row's SIN text.
                rowChild.SinAsString = lorDev.DevEUI;
                mmvm.NewItems.Add(rowChild);
                mmvm.AddModuleContent(lorChild);
            }

            // All created rows are pushed to the view once, after the loop.
            mmvm.AddNewItemsToView(false);
        }

        /// <summary>
        /// Checks if there are some settings changed.
        /// </summary>
        /// <returns>A list of the changed parameters as string (lblText).</returns>
        public static IList<string> GetIsNotChanged(LoraDevice loraDev, ProjectItemsViewModel mmvm)
        {
            List<string> changeList = new ();
            IModule iModule = GetModuleFromConfiguration(loraDev, mmvm);
            // If no module is found for the device, the result is an empty list.
            if (iModule != null)
            {
                return ModuleLoraHelper.GetChanges(loraDev, iModule);
            }
            return changeList;
        }

        /// <summary>
        /// Update the signal list and status inside the loraModule.
        /// <para>
        /// Updates from module, signal items is valid for: IDeviceName, IRssi, ISnr, IUplinkCounter, IDownlinkCounter.
        /// </para>
        /// </summary>
        /// <param name="loraDev"></param>
        /// <param name="mmvm"></param>
        public static void UpdateModule(LoraDevice loraDev, ProjectItemsViewModel mmvm)
        {
            IModule iMod = GetModuleFromConfiguration(loraDev, mmvm);
            if (iMod == null)
            {
                return;
            }

            // Signals that the device data no longer contains come back in removeList. Their rows
            // leave ModuleList and the signals are removed from their provider, with ParentMod set
            // to the module before that call.
            IList<ISignal> removeList = ModuleLoraHelper.UpdateModuleAndGetSignalsToBeRemoved(loraDev, iMod);
            if (removeList.Any())
            {
                foreach (ISignal iSig in removeList)
                {
                    ProjectItem r = mmvm.ModuleList.FirstOrDefault(o => o.RowId == iSig.UId);
                    if (r != null)
                    {
                        mmvm.ModuleList.Remove(r);
                    }

                    iSig.ParentMod = iMod;
                    ModuleHelper.RemoveSignalFromProvider(iSig);
                }
            }

            // Signal rows are matched by a RowId equal to the signal UId. Signals without a row,
            // such as ones added by the update, get a new row.
            foreach (KeyValuePair<string, ISignal> item in iMod.SignalList)
            {
                ProjectItem rowChild = mmvm.ModuleList.FirstOrDefault(o => o.RowId == item.Value.UId);
                if (rowChild == null)
                {
                    rowChild = new ProjectItem(item.Value, iMod, mmvm);
                    mmvm.ModuleList.Add(rowChild);
                }
            }

            // The log status of each signal row under the module is reloaded. Then filters and
            // bound data are refreshed so the view shows the changes.
            foreach (ProjectItem o in mmvm.ModuleList.Where(o => o.ParModId == iMod.UId && o.IsSignal))
            {
                o.LogStatus.Reload(o.Element);
            }

            mmvm.UpdateFilterCriteria();
            mmvm.ModuleList.RefreshBoundData();
        }

        #endregion Methods

        #region Privates

        /// <summary>
        /// Resolves a device to its project module through the DevEUI map. It returns null when the
        /// map is not built, an input is missing, the DevEUI is unknown or the stored row is gone.
        /// </summary>
        private static IModule GetModuleFromConfiguration(LoraDevice loraDev, ProjectItemsViewModel mmvm)
        {
            if (_loraDevEUi == null)
            {
                return null;
            }

            if (loraDev == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(loraDev.DevEUI))
            {
                return null;
            }

            if (mmvm == null)
            {
                return null;
            }

            if (!_loraDevEUi.ContainsKey(loraDev.DevEUI))
            {
                return null;
            }

            ProjectItem rowMod = mmvm.ModuleList.FirstOrDefault(o => o.RowId == _loraDevEUi[loraDev.DevEUI]);
            if (rowMod != null)
            {
                return rowMod.Module;
            }
            return null;
        }

        private static WorkSpace WorkSpace => WorkSpace.Instance;

        #endregion Privates
    }
}
