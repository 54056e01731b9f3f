/*
 * Static helpers that move an element's state between its live object references and its persisted
 * form. SaveParentReference flattens parent, provider and property links into ToolElement ids and
 * mirrors them into PropName. RestoreName, FindParentLocation, FindParentModule and
 * FindParentProvider rebuild the live state from those stored ids. ApplyUndo and GetUndoStatus
 * work with the *Undo copies that Element's setters refresh whenever DisableUndo is false.
 * UpdateUsedFlag and UpdateUsedLog edit the Used bit field in ToolElement.
 */
using System.Linq;
using static FENTATIA.Common.LogSignal;
using static FENTATIA.Common.Used;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.Element;

namespace FENTATIA.Model.Core
{
    public static class ElementHelper
    {
        private static FENTATIA.Model.Project.Project Project
        {
            get { return FENTATIA.Model.Project.Project.GetInstance(); }
        }

        private static IdHelper IdGenerator
        {
            get { return IdHelper.GetInstance(); }
        }

        #region Public statics

        /// <summary>
        /// Expects ParentLoc, ParentMod, Provider and PropName to be set, because their members are
        /// read directly; only a null element is skipped.
        /// </summary>
        public static void SaveParentReference(IElement iEle)
        {
            if (iEle == null)
                return;

            iEle.ToolElement.ParentLocId = iEle.ParentLoc.UId;
            iEle.ToolElement.ParentModId = iEle.ParentMod.UId;
            iEle.ToolElement.ProviderId = iEle.Provider.UId;
            iEle.ToolElement.FamilyIndex = iEle.FamilyIndex;
            // The object type is stored as its enum name string, not as its numeric value.
            iEle.ToolElement.ObjKey = iEle.ObjectType.ToString();
            iEle.ToolElement.Visibility = (int)iEle.Visibility;

            iEle.ToolElement.PropNameId = iEle.PropName.ParameterId.Value;

            // Every optional property slot is first reset to id -1 and an empty name, so a slot
            // the element's type does not fill never keeps stale data.
            iEle.ToolElement.PropGlobalId = -1;
            iEle.ToolElement.PropGlobal = "";

            iEle.ToolElement.PropStatusId = -1;
            iEle.ToolElement.PropStatus = "";

            iEle.ToolElement.PropAdvId = -1;
            iEle.ToolElement.PropAdv = "";

            if (iEle is IModule)
            {
                var MVEle = iEle as IModule;
                if (MVEle.GetGlobalProperty() != null)
                {
                    iEle.ToolElement.PropGlobalId = MVEle.GetGlobalProperty().ParameterId.Value;
                    iEle.ToolElement.PropGlobal = MVEle.GetGlobalProperty().Identifier.SystemName;
                }
                if (MVEle.GetStatusProperty() != null)
                {
                    iEle.ToolElement.PropStatusId = MVEle.GetStatusProperty().ParameterId.Value;
                    iEle.ToolElement.PropStatus = MVEle.GetStatusProperty().Identifier.SystemName;
                }
            }
            else if (iEle is IGroup)
            {
                var MVEle = iEle as IGroup;
                if (MVEle.GetGroupProperty() != null)
                {
                    iEle.ToolElement.PropGlobalId = MVEle.GetGroupProperty().ParameterId.Value;
                    iEle.ToolElement.PropGlobal = MVEle.GetGroupProperty().Identifier.SystemName;
                }
            }
            else if (iEle is ISignal)
            {
                var MVEle = iEle as ISignal;
                // On a Signal, GetSignalProperty loads the property by owner id if none was set
                // yet, so this check can succeed even before the editor assigned one.
                if (MVEle.GetSignalProperty() != null)
                {
                    iEle.ToolElement.PropGlobalId = MVEle.GetSignalProperty().ParameterId.Value;
                    iEle.ToolElement.PropGlobal = MVEle.GetSignalProperty().Identifier.SystemName;
                }
                if (MVEle.GetSignalAdvanceProperty() != null)
                {
                    iEle.ToolElement.PropAdvId = MVEle.GetSignalAdvanceProperty().ParameterId.Value;
                    iEle.ToolElement.PropAdv = MVEle.GetSignalAdvanceProperty().Identifier.SystemName;
                }
            }

            // The same ids and texts are copied into PropName, so the name property carries its
            // own copy of the parent links.
            iEle.PropName.ParentLocId.Value = iEle.ParentLoc.UId;
            iEle.PropName.ParentModId.Value = iEle.ParentMod.UId;
            iEle.PropName.ProviderId.Value = iEle.Provider.UId;
            iEle.PropName.PartNumber.Value = iEle.GetPartNumber();
            iEle.PropName.DefName.Value = iEle.DefName;
            iEle.PropName.Name.Value = iEle.Name;
            iEle.PropName.Note.Value = iEle.Note;

        }

        /// <summary>
        /// Restore the element name from the database/persistance
        /// </summary>
        public static void RestoreName(IElement iEle)
        {
            if (iEle == null)
                return;

            if (iEle.PropName != null)
            {
                // DefName is recomputed from the object type rather than read back from
                // PropName.DefName.
                iEle.DefName = ObjectTypeManager.Instance.GetDefaultNameFromElement(iEle);
                iEle.Name = iEle.PropName.Name.Value;
                iEle.Note = iEle.PropName.Note.Value;
            }
            iEle.SetUsedStatus(iEle.ToolElement.Used);
            iEle.Visibility = (Visibilities)iEle.ToolElement.Visibility;
        }

        public static void ReplaceTemporaryId(IElement iEle)
        {
            if (iEle == null)
                return;

            // A negative UId is treated as temporary and is replaced with a fresh id from
            // GetNewId(false).
            if (iEle.UId < 0)
            {
                int id = IdGenerator.GetNewId(false);
                iEle.UId = id;
            }
        }

        public static void FindParentLocation(IElement iEle)
        {
            if (iEle == null)
                return;

            // Falls back to the project's first location when the stored id matches none; if the
            // project has no locations at all, the element becomes its own parent location.
            iEle.ParentLoc = Project.GetAllLocations().FirstOrDefault(o => o.UId == iEle.ToolElement.ParentLocId);
            if (iEle.ParentLoc == null)
            {
                iEle.ParentLoc = Project.GetAllLocations().FirstOrDefault();
                if (iEle.ParentLoc != null)
                    return;
                iEle.ParentLoc = iEle;
            }
        }

        public static void FindParentModule(IElement iEle)
        {
            if (iEle == null)
                return;
            // Unlike the location lookup there is no fallback, so ParentMod is null when no module
            // has the stored id.
            iEle.ParentMod = Project.GetAllModules().FirstOrDefault(o => o.UId == iEle.ToolElement.ParentModId);
        }

        public static void FindParentProvider(IElement iEle)
        {
            if (iEle == null)
                return;
            // Providers are looked up among the modules, and Provider is null when none matches.
            iEle.Provider = Project.GetAllModules().FirstOrDefault(o => o.UId == iEle.ToolElement.ProviderId);
        }

        /// <summary>
        /// Sets or clears only the bits in val. For example, Used = 1 with val = 2 and used = true
        /// gives 3, while used = false with val = 1 then gives 2.
        /// </summary>
        public static void UpdateUsedFlag(this IElement iEle, UsedEnum val, bool used)
        {
            if (iEle == null)
                return;
            if (used == true)
                iEle.ToolElement.Used |= (int)val;
            else
                iEle.ToolElement.Used &= ~(int)val;
        }

        public static bool UpdateUsedLog(this IElement iEle, LogSignalSettings val)
        {
            if (iEle == null)
                return false;

            var sig = iEle as ISignal;
            if (sig != null)
                sig.LogSettings = val;

            var savOld = iEle.ToolElement.Used;

            // Bit 1 stands for any logging mode and bit 2 for Pwr. For example, Used = 0 with
            // OnChange|Pwr becomes 3 and the method returns true; repeating the call returns
            // false.
            if(val.HasFlag(LogSignalSettings.FireAlarm) || val.HasFlag(LogSignalSettings.OnChange)
                || val.HasFlag(LogSignalSettings.OnTime) || val.HasFlag(LogSignalSettings.Special))
                iEle.ToolElement.Used |= 1;
            else
                iEle.ToolElement.Used &= ~(1);

            if (val.HasFlag(LogSignalSettings.Pwr))
                iEle.ToolElement.Used |= 2;
            else
                iEle.ToolElement.Used &= ~(2);

            if (savOld != iEle.ToolElement.Used)
                return true;
            return false;
        }

        public static void ApplyUndo(IElement iEle)
        {
            if (iEle == null)
                return;

            // With DisableUndo still true these setters leave the Undo copies alone, and they only
            // write the same values back; tracking is turned on again after the subclass has
            // restored its own data.
            iEle.ParentLoc = iEle.ParentLocUndo;
            iEle.ParentMod = iEle.ParentModUndo;
            iEle.Provider = iEle.ProviderUndo;
            iEle.Name = iEle.NameUndo;
            iEle.Note = iEle.NoteUndo;
            
            iEle.OnApplyUndo();

            iEle.DisableUndo = false;
        }

        public static bool GetUndoStatus(IElement iEle, bool allign = true)
        {
            if (iEle == null)
                return false;

            // References are compared by UId and only when both sides are non-null, so a change
            // from or to null is not reported here.
            if (iEle.ParentLoc != null && iEle.ParentLocUndo != null)
                if (iEle.ParentLoc.UId != iEle.ParentLocUndo.UId)
                    return true;

            if (iEle.ParentMod != null && iEle.ParentModUndo != null)
                if (iEle.ParentMod.UId != iEle.ParentModUndo.UId)
                    return true;

            if (iEle.Provider != null && iEle.ProviderUndo != null)
                if (iEle.Provider.UId != iEle.ProviderUndo.UId)
                    return true;

            if (iEle.Name != iEle.NameUndo)
                return true;

            if (iEle.Note != iEle.NoteUndo)
                return true;

            // The subclass is asked last, so it is reached only when every base field matches; the
            // base implementation returns false.
            if (iEle.OnGetUndoStatus(allign))
                return true;

            return false;
        }
    }
        #endregion
}
