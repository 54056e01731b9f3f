/*
 * Deletes checked rows after the user confirms with Yes. It sorts the Ids of checked rows into
 * location, function and module lists and calls DeleteMultiSelectedRows when any list has entries.
 * A row with several kind flags goes into each matching list. The cursor override is cleared
 * whatever the answer.
 */
using System.Collections.Generic;
using System.Windows.Input;
using DevExpress.Xpf.Bars;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using static FENTATIA.Localization.Keys.ModuleManager;

namespace FENTATIA.UI.MainPanel.PanelProject
{
    /// <summary>
    /// Interaction logic for PanelProjectUc.xaml
    /// </summary>
    public partial class PanelProjectUc
    {
        #region Delete management

        private void BarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<int> locIdArray = new List<int> { };
            List<int> funIdArray = new List<int>{};
            List<int> modIdArray = new List<int>{};

            // Only a true result, meaning Yes, goes on; No, Cancel or a null result skip straight
            // to clearing the cursor.
            bool? result = WorkSpace.DialogHelper.ShowDialogWarning((string)Delete.ConfirmDelete, DialogChoices.YesNoCancel);
            if (result== true) 
            {
                // Get checked Ids firstly
                foreach (ItemRow item in Vm.ItemList)
                {
                    if (item is ItemRow row)
                    {
                        // Only rows whose IsChecked equals true are collected; selection alone
                        // does not count.
                        if (row.IsChecked == true)
                        {
                            if (row.IsLocation)
                            {
                                locIdArray.Add(row.Id);
                            }
                            if (row.IsFunction)
                                funIdArray.Add(row.Id);
                            if (row.IsModule)
                                modIdArray.Add(row.Id);
                        }
                    }
                }

                // When nothing is checked, the view model is not called at all.
                if (locIdArray.Count > 0 || funIdArray.Count > 0 || modIdArray.Count > 0)
                    Vm.DeleteMultiSelectedRows(locIdArray, funIdArray, modIdArray);
            }

            // Reached on every path, so a busy cursor set elsewhere never stays after the dialog.
            Mouse.OverrideCursor = null;
        }

        #endregion
    }
}
