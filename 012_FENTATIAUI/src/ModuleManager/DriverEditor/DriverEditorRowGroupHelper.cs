/*
 * Copies a driver group's settings onto an editor row, so the row mirrors the group's fields for
 * display and editing.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.ModuleManager.DriverEditor
{
    public static class DriverEditorRowGroupHelper
    {
        public static void InitRowGroup(DriverGroup grp, DriverEditorRowGroup row)
        {
            // A null group or row leaves everything unchanged instead of throwing.
            if (grp == null || row == null)
            {
                return;
            }

            row.GroupItem = grp;
            row.Name = grp.Name;
            // The group's enum values are stored on the row as their integer codes.
            row.GroupType = (int)grp.GroupType;
            row.Category = (int)grp.Category;
            row.Enable = grp.Enable;
            row.Contributor = grp.Contributive;
            row.IsGroupTemplate = grp.IsGroupTemplate;

            row.IsTemplateOffset = grp.IsTemplateOffset;
            row.TemplateOffset = grp.TemplateOffset;

            row.UseStrictFrames = grp.UseStrictFrames;
            row.FrameList = grp.FrameList;
        }
    }
}
