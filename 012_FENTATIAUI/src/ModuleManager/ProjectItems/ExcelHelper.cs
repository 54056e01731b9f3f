/*
 * Applies rows of an Excel import to the project's module list. It grades each module row and its
 * signal rows against the import and the existing ProjectItems, renames existing modules and
 * signals, adds new modules and moves focus to a found item. Adding new modules takes three calls
 * that share the static _rowSub. AddModuleInit clears NewItems and picks or creates the Smart
 * Dupline submaster, AddModule builds one module per row under that submaster into NewItems, and
 * AddModuleClose pushes NewItems to the view and clears _rowSub. If AddModuleInit leaves _rowSub
 * null, every later AddModule call adds nothing.
 */
using System.Collections.Generic;
using System.Linq;

using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.ModuleManager.Excel;

using Keys = FENTATIA.Localization.Keys;
using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.UI.ModuleManager.ProjectItems
{
    /// <summary>
    /// Helper class for the ModuleManagerView.
    /// <para>
    /// 1. update Module status by excel import.<br/>
    /// 2. add Module from excel import.<br/>
    /// </para>
    /// </summary>
    public static class ExcelHelper
    {
        #region Attributes

        /// <summary>
        /// Submaster row that AddModule attaches new modules to. It is set by AddModuleInit and
        /// cleared by AddModuleClose, so it carries over between the AddModule calls of one import.
        /// </summary>
        private static ProjectItem _rowSub;

        #endregion Attributes

        #region Methods

        /// <summary>
        /// Set the state of the module and its signals.
        /// </summary>
        /// <param name="erow">Row from excel.</param>
        /// <param name="devices">Module list from excel.</param>
        /// <param name="childs">Signal list form excel.</param>
        /// <param name="mmvm">Current ModuleManagerViewModel.</param>
        public static void UpdateDeviceStatus(ExcelImportRow erow, IList<ExcelImportRow> devices, IList<ExcelImportRow> childs,
            ProjectItemsViewModel mmvm)
        {
            // Any null argument leaves every state untouched.
            if (erow == null || devices == null || childs == null || mmvm == null)
            {
                return;
            }

            // The checks run in a fixed order and the first failing one decides. Each failing
            // check gives the module row and all its signal rows the same error state and stops.
            if (erow.ObjEnum == ObjEnum.Default)
            {
                erow.State = ExcelRowState.S01PnErr;
                foreach (ExcelImportRow e in childs)
                {
                    e.State = ExcelRowState.S01PnErr;
                }
                return;
            }

            // SinObject is built from the row's SIN text. Its Valid and NotZero flags drive the
            // next two checks, and its SinTxt is the value the later comparisons use.
            ObjectModel.OptionModels.Modules.BaseSin.SinObject sin = new (erow.SinTxt);
            if (!sin.Valid)
            {
                erow.State = ExcelRowState.S02SinErr;
                foreach (ExcelImportRow e in childs)
                {
                    e.State = ExcelRowState.S02SinErr;
                }
                return;
            }

            if (!sin.NotZero)
            {
                erow.State = ExcelRowState.S03SinNull;
                foreach (ExcelImportRow e in childs)
                {
                    e.State = ExcelRowState.S03SinNull;
                }
                return;
            }

            // The count includes erow itself when it is part of devices, so the SIN must appear on
            // more than one device row of the import to fail here. For example, two rows with the
            // same SIN both get S04SinExistExcel.
            if (devices.Count(O => O.SinTxt == sin.SinTxt) > 1)
            {
                erow.State = ExcelRowState.S04SinExistExcel;
                foreach (ExcelImportRow e in childs)
                {
                    e.State = ExcelRowState.S04SinExistExcel;
                }
                return;
            }

            IEnumerable<ProjectItem> rows = mmvm.ModuleList.Where(o => o.IsModule && o.SinAsString == sin.SinTxt);
            if (!rows.Any())
            {
                // No project module has this SIN, so the module is new. Each signal row becomes
                // new unless it has no object type (ObjEnum.Default), which makes it S13SigErr.
                erow.State = ExcelRowState.S05SinNew;
                foreach (ExcelImportRow e in childs)
                {
                    e.State = e.ObjEnum == ObjEnum.Default ? ExcelRowState.S13SigErr : ExcelRowState.S10SigNew;
                }
                return;
            }

            if (rows.Count() > 1)
            {
                erow.State = ExcelRowState.S08SinDuplicated;
                foreach (ExcelImportRow e in childs)
                {
                    e.State = ExcelRowState.S08SinDuplicated;
                }
                return;
            }

            ProjectItem row = rows.First();

            IModule module = row.Module;
            if (erow.PartNumber != module.GetPartNumber())
            {
                erow.State = ExcelRowState.S08SinDuplicated;
                foreach (ExcelImportRow e in childs)
                {
                    e.State = ExcelRowState.S08SinDuplicated;
                }
                return;
            }

            // This starting state comes from the module name alone; the signal loop below can
            // still lower S06SinExist to S07SinExistDiff.
            erow.State = erow.Name != row.Name ? ExcelRowState.S07SinExistDiff : ExcelRowState.S06SinExist;

            foreach (ExcelImportRow e in childs)
            {
                // A signal row without an object type is marked as an error but does not change
                // the module row's state.
                if (e.ObjEnum == ObjEnum.Default)
                {
                    e.State = ExcelRowState.S13SigErr;
                    continue;
                }

                // Signals are matched by object type among the children of the found module
                // (ParModId equals its RowId), and the first match is used.
                ProjectItem childRow = mmvm.ModuleList.FirstOrDefault(o => o.IsSignal
                                                                               && o.ParModId == row.RowId
                                                                               && o.Signal.ObjectType == e.ObjEnum);
                // Any new or renamed signal marks the module as differing. For example, a matching
                // module name (S06SinExist) with one signal missing in the project gives S10SigNew
                // for that signal and S07SinExistDiff for the module.
                if (childRow == null)
                {
                    e.State = ExcelRowState.S10SigNew;
                    erow.State = ExcelRowState.S07SinExistDiff;
                    continue;
                }

                if (e.Name != childRow.Name)
                {
                    e.State = ExcelRowState.S12SigExistDiff;
                    erow.State = ExcelRowState.S07SinExistDiff;
                    continue;
                }

                e.State = ExcelRowState.S11SigExist;
            }
        }

        /// <summary>
        /// Check the selected location.
        /// <para>
        /// Clear NewItems in ProjectItemsViewModel.<br/>
        /// If ok set _rowSub in ExcelHelper to selected submaster, or else AddSubnet.
        /// </para>
        /// </summary>
        /// <param name="mmvm"></param>
        /// <param name="selMcg"></param>
        public static void AddModuleInit(ProjectItemsViewModel mmvm, ProjectItem selMcg)
        {
            if (mmvm == null)
            {
                return;
            }

            // NewItems is emptied first so the following AddModule calls start a fresh batch. This
            // happens even when no location is selected and the method stops below.
            mmvm.NewItems.Clear();

            // A location must be selected, because AddModule places new modules in
            // SelectedLocation.
            mmvm.CheckLocationIsSelected();
            if (mmvm.SelectedLocation == null)
            {
                return;
            }

            // A non-location selection inside a Smart Dupline subnet keeps that submaster and ends
            // here; every other path resets _rowSub first.
            if (!mmvm.SelectedLocation.IsLocation)
            {
                _rowSub = mmvm.GetRowParentSubmaster(mmvm.CurrentItem);
                if (_rowSub != null && _rowSub.NetFamily == NetworkFamilies.SmartDupline)
                {
                    return;
                }
            }

            _rowSub = null;

            List<ProjectItem> subItems = mmvm.ModuleList.Where(o => o.IsSubmaster && o.NetFamily == NetworkFamilies.SmartDupline).ToList();
            if (!subItems.Any())
            {
                // No Smart Dupline submaster exists, so one is added only while the submaster
                // count, without the three excluded part numbers, stays under 7. For example, 6
                // counted submasters lets AddSubnet create one, while 7 shows the warning and
                // leaves _rowSub null.
                if (mmvm.ModuleList.Count(o => o.IsSubmaster && o.Module.GetPartNumber() != "RS485COM1MASTER" && o.Module.GetPartNumber() != "RS485COM2MASTER" && o.Module.GetPartNumber() != "TCPIPMASTERDCT") >= 7)
                {
                    WorkSpace.Dialog.ShowDialogWarning(Keys.Showdlg.WarnNoAnyAvailableSlot.Localize());
                    return;
                }

                _rowSub = mmvm.AddSubnet("SH2MCG24", true);
                return;
            }

            // Up to 7 Smart Dupline submasters, a selected submaster is used, otherwise the first one;
            // above 7 only a warning is shown and _rowSub stays null, so AddModule adds nothing.
            if (subItems.Count <= 7)
            {
                // A selected item is used only when it is a submaster. A selection of any other
                // kind, or no selection, falls back to the first Smart Dupline submaster.
                if (selMcg != null)
                {
                    if (selMcg.IsSubmaster)
                    {
                        _rowSub = selMcg;
                        return;
                    }

                    _rowSub = subItems.FirstOrDefault();
                    return;
                }

                _rowSub = subItems.FirstOrDefault();
                return;
            }

            WorkSpace.Dialog.ShowDialogWarning(Keys.Showdlg.WarnSelectSubmaster.Localize());
        }

        /// <summary>
        /// Add the new module in the ModuleList.
        /// <para>
        /// If _rowSub is null, a module cant be added.
        /// </para>
        /// </summary>
        /// <param name="erow"></param>
        /// <param name="childs"></param>
        /// <param name="mmvm"></param>
        public static void AddModule(ExcelImportRow erow, IList<ExcelImportRow> childs, ProjectItemsViewModel mmvm)
        {
            if (erow == null || childs == null || mmvm == null)
            {
                return;
            }

            // AddModuleInit chose no submaster, so the row is skipped.
            if (_rowSub == null)
            {
                return;
            }

            string partnumber = erow.PartNumber;
            // The module is created from the Excel part number. An unknown part number yields null
            // and the row is skipped.
            IModule module = FactoryModule.GetNewModule(partnumber);
            if (module == null)
            {
                return;
            }

            module.Name = erow.Name;
            // Signal rows rename the module's own signals by object type. Rows with
            // ObjEnum.Default and types the module does not have are ignored.
            foreach (ExcelImportRow c in childs)
            {
                if (c.ObjEnum != ObjEnum.Default)
                {
                    // When no signal matches, FirstOrDefault on the SignalList pairs returns a
                    // default pair whose Value is null, which the check below handles. Only the
                    // first signal of that type gets the name.
                    ISignal signal = module.SignalList.FirstOrDefault(o => o.Value.ObjectType == c.ObjEnum).Value;
                    if (signal != null)
                    {
                        signal.Name = c.Name;
                    }
                }
            }

            // The row's location path is created before SelectedLocation is read for ParentLoc.
            mmvm.CreateLocationPath(erow.LocationPath);

            module.ParentMod = _rowSub.Module;
            module.Provider = _rowSub.Module;
            module.ParentLoc = mmvm.SelectedLocation.Location;
            // The row keeps the imported SIN text, which UpdateDeviceStatus, UpdateModule and
            // SetFocus later match on.
            ProjectItem row = new (module, _rowSub.Module, mmvm)
            {
                SinAsString = erow.SinTxt
            };
            // The row is only staged in NewItems; it reaches the view when AddModuleClose calls
            // AddNewItemsToView.
            mmvm.NewItems.Add(row);
            mmvm.AddModuleContent(module);
        }

        /// <summary>
        /// Clear _rowSub in ExcelHelper and call AddNewItemsToView from ProjectItemsViewModel
        /// </summary>
        /// <param name="mmvm"></param>
        public static void AddModuleClose(ProjectItemsViewModel mmvm)
        {
            if (mmvm == null)
            {
                return;
            }

            // Staged rows are shown first. Then _rowSub is cleared, so a later AddModule without
            // AddModuleInit adds nothing.
            mmvm.AddNewItemsToView(false);
            _rowSub = null;
        }

        /// <summary>
        /// Update the module/signal with imported data from excel.
        /// <para>
        /// Update from module is valid for: Name (IElement).<br/>
        /// Update from module with SinTxt is valid for: Name (IElement).<br/>
        /// Update from signal (from module) is valid for: Name (IElement).
        /// </para>
        /// </summary>
        /// <param name="erow"></param>
        /// <param name="childs"></param>
        /// <param name="mmvm"></param>
        public static void UpdateModule(ExcelImportRow erow, IList<ExcelImportRow> childs, ProjectItemsViewModel mmvm)
        {
            if (erow == null || childs == null || mmvm == null)
            {
                return;
            }

            // The project module must match both the part number and the SIN text; with no match
            // the project is left unchanged.
            ProjectItem rowMod = mmvm.ModuleList.FirstOrDefault(o => o.IsModule
                                                                          && o.Module.GetPartNumber() == erow.PartNumber
                                                                          && o.SinAsString == erow.SinTxt);
            if (rowMod == null)
            {
                return;
            }

            rowMod.Name = erow.Name;
            // Only names change. Each signal row renames the first child signal of the same object
            // type, and signal rows without a match are skipped.
            foreach (ExcelImportRow c in childs)
            {
                ProjectItem r = mmvm.ModuleList.FirstOrDefault(o => o.ParModId == rowMod.RowId
                                                                     && o.IsSignal
                                                                     && o.Signal.ObjectType == c.ObjEnum);
                if (r != null)
                {
                    r.Name = c.Name;
                }
            }
        }

        /// <summary>
        /// Set focus to module/signal found.
        /// </summary>
        /// <param name="pn"></param>
        /// <param name="sin"></param>
        /// <param name="obj"></param>
        /// <param name="mmvm"></param>
        public static void SetFocus(string pn, string sin, ObjEnum obj, ProjectItemsViewModel mmvm)
        {
            if (mmvm == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(pn))
            {
                return;
            }

            if (string.IsNullOrEmpty(sin))
            {
                return;
            }

            if (obj == ObjEnum.Default)
            {
                return;
            }


            ProjectItem rowMod = mmvm.ModuleList.FirstOrDefault(o => o.IsModule
                                                                          && o.Module.GetPartNumber() == pn
                                                                          && o.SinAsString == sin);
            if (rowMod != null)
            {
                // When obj is the module's own object type, the module row gets focus. Otherwise
                // the child signal with that object type does, and focus stays as it is if there
                // is none.
                if (obj == rowMod.Module.ObjectType)
                {
                    mmvm.CurrentItem = rowMod;
                    return;
                }

                ProjectItem rowSig = mmvm.ModuleList.FirstOrDefault(o => o.ParModId == rowMod.RowId
                                                                         && o.IsSignal
                                                                         && o.Signal.ObjectType == obj);
                if (rowSig != null)
                {
                    mmvm.CurrentItem = rowSig;
                }
            }
        }

        #endregion Methods

        #region Privates

        private static WorkSpace WorkSpace => WorkSpace.Instance;

        #endregion Privates
    }
}
