/*
 * Keeps address data on project rows consistent: it formats address text from a module's Modbus
 * settings, validates Modbus ids, RIO address text and SIN text, and hands out free Modbus ids on
 * the RS485 A, RS485 B and TCP/IP lines. The line methods each find the line's master row and let
 * BuildModbusIdList gather the rows beneath it into the static _modbusIdRows list. They then
 * assign and/or check ids over that list and clear it. Nothing is thrown for bad input: invalid or
 * duplicate ids show up only as AddressStatus values on the rows. The Set methods write single
 * values onto the row found by RowId.
 */
using System.Diagnostics;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty;
using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.UI.ModuleManager.ProjectItems;

public static class AddressHelper
{
    /// <summary>
    /// Builds AddressTxt from the id sa and the text ip. Serial shows only the id. Ethernet shows
    /// ip then id when sa &gt; 0 (ip "A" with sa 3 gives "A 3") and just the id otherwise (sa 0
    /// gives "0"). Any other type shows ip, or an empty string when ip is null. Rows without a
    /// module, or whose global property is not ModbusComSettings, keep their text.
    /// </summary>
    public static void LoadAddressTxt(int sa, string? ip, ProjectItem? vm)
    {
        if (vm is null)
            return;
        if (vm.Module is null)
            return;
        if (vm.Module.GetGlobalProperty() is ModbusComSettings type)
        {
            if (type.Type.Value == ModbusComSettings.ModbusComTypeEnum.Serial)
                vm.AddressTxt = $"{sa}";
            else if (type.Type.Value == ModbusComSettings.ModbusComTypeEnum.Ethernet)
            {
                if (sa > 0)
                    vm.AddressTxt = $"{ip} {sa}";
                else
                    vm.AddressTxt = $"{sa}";
            }
            else
                vm.AddressTxt = ip ?? "";
        }
    }

    /// <summary>
    /// Working list shared by the Modbus id methods: BuildModbusIdList fills it, the assign and
    /// check steps read it, and each public caller clears it when done, so between calls it is null
    /// or empty.
    /// </summary>
    private static IList<ProjectItem>? _modbusIdRows;

    /// <summary>
    /// Refreshes AddressStatus without changing any address. For the RS485 lines only rows under
    /// the matching master are checked. If no master exists, the build step returns early and the
    /// check runs over the null or empty list, changing nothing.
    /// </summary>
    public static void AddressCheck(bool rs485A, bool rs485B, bool tcpIp, bool sin, ProjectItemsViewModel? vm)
    {
        if (vm is null)
            return;

        if (rs485A)
        {
            var master = vm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.Module!.ObjectType == ObjEnum.DCTMASTERRS485A);
            BuildModbusIdList(master, vm);
            if (_modbusIdRows != null)
            {
                ChekModbusIdList();
                // Cleared right after the check so the next line starts from an empty list.
                _modbusIdRows.Clear();
            }
        }

        if (rs485B)
        {
            var master = vm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.Module!.ObjectType == ObjEnum.DCTMASTERRS485B);
            BuildModbusIdList(master, vm);
            if (_modbusIdRows != null)
            {
                ChekModbusIdList();
                _modbusIdRows.Clear();
            }
        }

        if (tcpIp)
        {
            // TCP/IP here means every Rio4X, Rio8X and Rio16X module in the list, checked by its
            // AddressTxt rather than by Modbus id; any two rows with the same non-empty text are
            // both flagged in use.
            var rows = vm.ModuleList.Where(o => o.IsModule && (o.Module!.ObjectType == ObjEnum.Rio4X || o.Module.ObjectType == ObjEnum.Rio8X || o.Module.ObjectType == ObjEnum.Rio16X)).ToList();
            foreach (var row in rows)
            {
                if (string.IsNullOrEmpty(row.AddressTxt))
                    row.AddressStatus = AddressStatusEnum.ModbusIdInvalid;
                else
                    row.AddressStatus = rows.Count(o => o.AddressTxt == row.AddressTxt) > 1 ? AddressStatusEnum.ModbusIdInUse : AddressStatusEnum.Default;
            }
        }

        if (sin)
        {
            var rows = vm.ModuleList.Where(o => o.IsModule && o.Module!.GetGlobalProperty() is ObjectModel.OptionModels.Modules.BaseSin.BaseSin).ToList();
            foreach (var row in rows)
            {
                if (string.IsNullOrEmpty(row.AddressTxt))
                    row.AddressStatus = AddressStatusEnum.ModbusIdInvalid;
                else
                {
                    // Valid SIN text must be exactly 11 characters and not the all-zero text.
                    // Duplicates among the SIN modules are flagged, so two rows with the same text
                    // both get ModbusIdInUse.
                    if (row.AddressTxt == "000.000.000")
                        row.AddressStatus = AddressStatusEnum.ModbusIdInvalid;
                    else if (row.AddressTxt.Length != 11)
                        row.AddressStatus = AddressStatusEnum.ModbusIdInvalid;
                    else
                        row.AddressStatus = rows.Count(o => o.AddressTxt == row.AddressTxt) > 1 ? AddressStatusEnum.ModbusIdInUse : AddressStatusEnum.Default;
                }
            }
        }
    }

    /// <summary>
    /// Fills in ids only where ModbusId is 0 or less and keeps every existing id, then re-checks
    /// the line. Assigning before checking matters: rows that just got an id would otherwise still
    /// show as invalid.
    /// </summary>
    public static void ModbusIdAssign(bool rs485A, bool rs485B, bool tcpIp, ProjectItemsViewModel? vm)
    {
        if (vm is null)
            return;

        if (rs485A)
        {
            var master = vm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.Module!.ObjectType == ObjEnum.DCTMASTERRS485A);
            BuildModbusIdList(master, vm);
            if (_modbusIdRows != null)
            {
                AssignModbusIdList();
                ChekModbusIdList();
                _modbusIdRows.Clear();
            }
        }

        if (rs485B)
        {
            var master = vm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.Module!.ObjectType == ObjEnum.DCTMASTERRS485B);
            BuildModbusIdList(master, vm);
            if (_modbusIdRows != null)
            {
                AssignModbusIdList();
                ChekModbusIdList();
                _modbusIdRows.Clear();
            }
        }

        if (tcpIp)
        {
            // Unlike AddressCheck, the TCP/IP line here is the tree under the TCP/IP master and is
            // numbered by Modbus id.
            var master = vm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.Module!.ObjectType == ObjEnum.DCTTCPIPMASTER);
            BuildModbusIdList(master, vm);
            if (_modbusIdRows != null)
            {
                AssignModbusIdList();
                ChekModbusIdList();
                _modbusIdRows.Clear();
            }
        }
    }

    /// <summary>
    /// Renumbers a line from scratch. Every gathered row is first reset to id 0 and index 0, so
    /// AssignModbusIdList treats all of them as free. It then hands out 1, 2, 3 and so on in list
    /// order: the master's modules first, then the sub-master groups.
    /// </summary>
    public static void ModbusIdAssignAll(bool rs485A, bool rs485B, bool tcpIp, ProjectItemsViewModel? vm)
    {
        if (vm is null)
            return;

        if (rs485A)
        {
            var master = vm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.Module!.ObjectType == ObjEnum.DCTMASTERRS485A);
            BuildModbusIdList(master, vm);
            if (_modbusIdRows != null)
            {
                foreach (var row in _modbusIdRows)
                {
                    // Invalid is only a placeholder here; the check after assignment overwrites
                    // the status of every row.
                    row.ModbusId = 0;
                    row.GroupTmpIndex = 0;
                    row.AddressStatus = AddressStatusEnum.ModbusIdInvalid;
                }

                AssignModbusIdList();
                ChekModbusIdList();
                _modbusIdRows.Clear();
            }
        }

        if (rs485B)
        {
            var master = vm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.Module!.ObjectType == ObjEnum.DCTMASTERRS485B);
            BuildModbusIdList(master, vm);
            if (_modbusIdRows != null)
            {
                foreach (var row in _modbusIdRows)
                {
                    row.ModbusId = 0;
                    row.GroupTmpIndex = 0;
                    row.AddressStatus = AddressStatusEnum.ModbusIdInvalid;
                }

                AssignModbusIdList();
                ChekModbusIdList();
                _modbusIdRows.Clear();
            }
        }

        if (tcpIp)
        {
            var master = vm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.Module!.ObjectType == ObjEnum.DCTTCPIPMASTER);
            BuildModbusIdList(master, vm);
            if (_modbusIdRows != null)
            {
                foreach (var row in _modbusIdRows)
                {
                    row.ModbusId = 0;
                    row.GroupTmpIndex = 0;
                    row.AddressStatus = AddressStatusEnum.ModbusIdInvalid;
                }

                AssignModbusIdList();
                ChekModbusIdList();
                _modbusIdRows.Clear();
            }
        }
    }

    /// <summary>
    /// Clears the ids of each selected line without assigning new ones. The following check
    /// therefore marks every gathered row ModbusIdInvalid, since 0 is below 1.
    /// </summary>
    public static void AddressResetAll(bool rs485A, bool rs485B, bool tcpIp, bool sin, ProjectItemsViewModel? vm)
    {
        if (vm is null)
            return;

        if (rs485A)
        {
            var master = vm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.Module!.ObjectType == ObjEnum.DCTMASTERRS485A);
            BuildModbusIdList(master, vm);
            if (_modbusIdRows != null)
            {
                foreach (var row in _modbusIdRows)
                {
                    row.ModbusId = 0;
                    row.GroupTmpIndex = 0;
                    row.AddressStatus = AddressStatusEnum.ModbusIdInvalid;
                }

                ChekModbusIdList();
                _modbusIdRows.Clear();
            }
        }

        if (rs485B)
        {
            var master = vm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.Module!.ObjectType == ObjEnum.DCTMASTERRS485B);
            BuildModbusIdList(master, vm);
            if (_modbusIdRows != null)
            {
                foreach (var row in _modbusIdRows)
                {
                    row.ModbusId = 0;
                    row.GroupTmpIndex = 0;
                    row.AddressStatus = AddressStatusEnum.ModbusIdInvalid;
                }

                ChekModbusIdList();
                _modbusIdRows.Clear();
            }
        }

        if (tcpIp)
        {
            var master = vm.ModuleList.FirstOrDefault(o => o.IsSubmaster && o.Module!.ObjectType == ObjEnum.DCTTCPIPMASTER);
            BuildModbusIdList(master, vm);
            if (_modbusIdRows != null)
            {
                foreach (var row in _modbusIdRows)
                {
                    row.ModbusId = 0;
                    row.GroupTmpIndex = 0;
                    row.AddressStatus = AddressStatusEnum.ModbusIdInvalid;
                }

                ChekModbusIdList();
                _modbusIdRows.Clear();
            }
        }
    }

    #region [ private: Modbus Id methods ]

    /// <summary>
    /// Gathers one line. It first takes the master's direct children that are modules and not
    /// sub-masters, then, for each of them, the nested sub-master groups. A null master leaves the
    /// list untouched.
    /// </summary>
    private static void BuildModbusIdList(ProjectItem? rowMaster, ProjectItemsViewModel vm)
    {
        if (rowMaster is null || vm is null)
            return;

        _modbusIdRows ??= [];
        _modbusIdRows.Clear();

        _modbusIdRows = vm.ModuleList.Where(o => o.ParModId == rowMaster.RowId && o.IsModule && !o.IsSubmaster).ToList();
        Debug.WriteLine("root.CountList = {0}", _modbusIdRows.Count);

        // Iterates a copy because AddModbusIdItems appends to _modbusIdRows, and enumerating the
        // live list while it grows would throw InvalidOperationException. As a result, groups end
        // up after all the modules, in depth-first order per module.
        foreach (var row in _modbusIdRows.ToList())
            AddModbusIdItems(row, vm);
        Debug.WriteLine("root.Count = {0}", _modbusIdRows.Count);
    }

    /// <summary>
    /// Recursively appends every group below rowPar whose mode is SubmasterTcp or SubmasterBus,
    /// parent before children. Descent stops at any child that is not such a group, so that child's
    /// subtree is skipped.
    /// </summary>
    private static void AddModbusIdItems(ProjectItem? rowPar, ProjectItemsViewModel? vm)
    {
        if (rowPar is null || vm is null)
            return;
        foreach (var row in vm.ModuleList.Where(o => o.ParModId == rowPar.RowId && o.IsGroup && (o.GroupTmpMode == GroupProperty.TmpModeEnum.SubmasterTcp || o.GroupTmpMode == GroupProperty.TmpModeEnum.SubmasterBus)).ToList())
        {
            _modbusIdRows!.Add(row);
            AddModbusIdItems(row, vm);
        }
    }

    /// <summary>
    /// Ids outside 1..255 are invalid. A valid id is in use only when another row in the line has
    /// both the same id and the same TcpIpAddress. For example, id 3 at address A and id 3 at
    /// address B are fine, but two rows with id 3 at address A are both flagged.
    /// </summary>
    private static void ChekModbusIdList()
    {
        if (_modbusIdRows == null)
            return;

        foreach (var row in _modbusIdRows)
        {
            if (row.ModbusId < 1 || row.ModbusId > 255)
                row.AddressStatus = AddressStatusEnum.ModbusIdInvalid;
            else
                row.AddressStatus = _modbusIdRows.Count(o => o.ModbusId == row.ModbusId && o.TcpIpAddress == row.TcpIpAddress) > 1 ? AddressStatusEnum.ModbusIdInUse : AddressStatusEnum.Default;
        }
    }

    /// <summary>
    /// Gives each row with ModbusId 0 or less the lowest id not yet used in the line, going through
    /// rows in list order and keeping existing ids. Example: with 2 and 5 used, two empty rows get
    /// 1 and then 3.
    /// </summary>
    private static void AssignModbusIdList()
    {
        if (_modbusIdRows == null)
            return;

        //! alle die sind schon zugeordnet
        var usedIds = _modbusIdRows.Where(o => o.ModbusId > 0).Select(o => o.ModbusId).ToList();
        usedIds.Sort();

        foreach (var row in _modbusIdRows)
            if (row.ModbusId <= 0)
            {
                // Finds the first gap: with used ids 1,2,4 the loop stops at 4 with lastUsedId=2, so 3 is
                // assigned; with no gap lastUsedId ends at the highest id.
                var lastUsedId = 0;
                foreach (var i in usedIds)
                {
                    if (i - lastUsedId > 1)
                    {
                        break;
                    }
                    lastUsedId = i;
                }

                // The highest id handed out is 247. Once the gap search ends at 247 or above,
                // remaining rows keep their id of 0 or less, and the later check marks them
                // invalid.
                if (lastUsedId < 247)
                {
                    row.ModbusId = lastUsedId + 1;
                    // Re-sorted after adding so the next search again finds the lowest free id.
                    usedIds.Add(row.ModbusId);
                    usedIds.Sort();
                    // Sub-master groups mirror the new id into GroupTmpIndex, as SetModbusAddress
                    // does for them.
                    if (row.GroupTmpMode is GroupProperty.TmpModeEnum.SubmasterBus or GroupProperty.TmpModeEnum.SubmasterTcp)
                        row.GroupTmpIndex = row.ModbusId;
                }
            }
    }



    /// <summary>
    /// Writes an address onto the row whose RowId is modId. A module gets it as ModbusId. A
    /// MasterRio group stores it as its index and in its group property, and shows it as text with
    /// a trailing star (5 gives "5*"). A sub-master group gets the id, the index and the group
    /// property. Any other row, or an unknown RowId, is left alone. The value is not range checked
    /// here.
    /// </summary>
    public static void SetModbusAddress(int add, int modId, ModuleManagerViewModel vm)
    {
        if (vm is null)
            return;

        var item = vm.ProjectItems.ModuleList.FirstOrDefault(o => o.RowId == modId);
        if (item is null)
            return;

        if (item.IsModule)
            item.ModbusId = add;
        else if (!item.IsGroup)
            return;
        else if (item.GroupTmpMode == GroupProperty.TmpModeEnum.MasterRio)
        {
            item.GroupTmpIndex = add;
            item.Group!.GetGroupProperty().TmpIndex.Value = add;
            item.AddressTxt = add + "*";
        }
        else if (item.GroupTmpMode is GroupProperty.TmpModeEnum.SubmasterTcp or GroupProperty.TmpModeEnum.SubmasterBus)
        {
            item.ModbusId = add;
            item.GroupTmpIndex = add;
            item.Group!.GetGroupProperty().TmpIndex.Value = add;
        }
    }

    /// <summary>
    /// This and the next four setters pick the first row with RowId modId that has Modbus settings
    /// and store the text as given. Rows without settings are ignored.
    /// </summary>
    public static void SetModbusAddressTcp(string? add, int modId, ModuleManagerViewModel vm)
    {
        if (vm is null)
            return;

        var item = vm.ProjectItems.ModuleList.FirstOrDefault(o => o.RowId == modId && o.ModbusSettingsProperty != null);
        if (item is null)
            return;
        item.TcpIpAddress = add;
    }

    public static void SetModbusBaud(string? baud, int modId, ModuleManagerViewModel vm)
    {
        if (vm is null)
            return;

        var item = vm.ProjectItems.ModuleList.FirstOrDefault(o => o.RowId == modId && o.ModbusSettingsProperty != null);
        if (item is null)
            return;
        item.SelectedBaudRate = baud;
    }

    public static void SetModbusDataLenght(string? dataLenght, int modId, ModuleManagerViewModel vm)
    {
        if (vm is null)
            return;

        var item = vm.ProjectItems.ModuleList.FirstOrDefault(o => o.RowId == modId && o.ModbusSettingsProperty != null);
        if (item is null)
            return;
        item.SelectedDataLength = dataLenght;
    }

    public static void SetModbusParity(string? parity, int modId, ModuleManagerViewModel vm)
    {
        if (vm is null)
            return;

        var item = vm.ProjectItems.ModuleList.FirstOrDefault(o => o.RowId == modId && o.ModbusSettingsProperty != null);
        if (item is null)
            return;
        item.SelectedParity = parity;
    }

    public static void SetModbusStopBit(string? stoBit, int modId, ModuleManagerViewModel vm)
    {
        if (vm is null)
            return;

        var item = vm.ProjectItems.ModuleList.FirstOrDefault(o => o.RowId == modId && o.ModbusSettingsProperty != null);
        if (item is null)
            return;
        item.SelectedStopBit = stoBit;
    }

    /// <summary>
    /// Only module rows take the SIN; a group or other row with that RowId is left unchanged.
    /// </summary>
    public static void SetSinAddress(string? sin, int modId, ModuleManagerViewModel vm)
    {
        if (vm is null)
            return;

        var item = vm.ProjectItems.ModuleList.FirstOrDefault(o => o.RowId == modId);
        if (item is null)
            return;

        if (item.IsModule)
            item.SinAsString = sin;
    }

    /// <summary>
    /// Sets the SIN on the current item only when pn and sin are both non-empty and the item's
    /// module has a BaseSin global property; otherwise nothing changes.
    /// </summary>
    public static void ApplySinToSelectedModule(string pn, string sin, ModuleManagerViewModel vm)
    {
        if (vm is null)
            return;

        if (vm.ProjectItems.CurrentItem == null)
            return;

        if (string.IsNullOrEmpty(pn))
            return;

        if (string.IsNullOrEmpty(sin))
            return;

        if (vm.ProjectItems.CurrentItem.Module == null)
            return;

        if (vm.ProjectItems.CurrentItem.Module.GetGlobalProperty() is not ObjectModel.OptionModels.Modules.BaseSin.BaseSin)
            return;

        vm.ProjectItems.CurrentItem.SinAsString = sin;


    }



    #endregion
}
