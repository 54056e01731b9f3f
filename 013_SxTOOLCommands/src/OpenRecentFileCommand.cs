/*
 * Opens the recent file selected in the view model. If that file no longer exists, it tells the
 * user, drops the entry and renumbers the remaining list. If the current configuration has unsaved
 * changes, it asks whether to save first. A load task then opens the file in a dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Tasks;

namespace SxTOOL.Commands
{
    public class OpenRecentFileCommand : MainViewCommand
    {
        public OpenRecentFileCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            // With no selection there is nothing to open, so the command ends here.
            if (this.MainViewViewModel.CurrentSelectedRecentFile == null)
            {
                return;
            }

            if (!File.Exists(this.MainViewViewModel.CurrentSelectedRecentFile.PathFileName))
            {
                CommandBase.ConfigurationModel.Dialog.ShowDialogInfo(Configuration.UserMessages.Infos.ProjectFileNotFound);
                this.MainViewViewModel.RecentItems.Remove(this.MainViewViewModel.CurrentSelectedRecentFile);
                // This rebuilds the list without repeated paths, numbering from 1. The comparison
                // is exact and case-sensitive. Example: the list A, B, A becomes A as 1 and B as
                // 2; the second A is skipped.
                var count = 1;
                var recentItems = new List<RecentItem>();
                foreach (var item in this.MainViewViewModel.RecentItems)
                {
                    if (recentItems.Any(t => t.PathFileName.Equals(item.PathFileName)))
                    {
                        continue;
                    }

                    item.Number = count;
                    recentItems.Add(item);
                    count++;
                }

                // The view model's collection is cleared and refilled rather than replaced, so
                // bindings to that same collection instance see the new order.
                this.MainViewViewModel.RecentItems.Clear();
                foreach (var item in recentItems)
                {
                    this.MainViewViewModel.RecentItems.Add(item);
                }
            }
            else if (ConfigurationModel.Instance.NeedToBeSaved())
            {
                // Yes saves then loads, and No resets the current sub-project then loads. Cancel,
                // or a null result, matches neither check below, so the current configuration
                // stays open.
                var dialogResult = CommandBase.ConfigurationModel.Dialog.ShowDialogInfo(Configuration.UserMessages.Questions.SaveProjectChanges, DialogChoices.YesNoCancel);
                if (dialogResult is true)
                {
                    MainViewHelper.SaveConfiguration();
                    // The file is checked again before each load instead of relying on the earlier
                    // check.
                    if (File.Exists(this.MainViewViewModel.CurrentSelectedRecentFile.PathFileName))
                    {
                        var taskLoad = TasksFactory.GetTaskConfigurationLoadWithFile(this.MainViewViewModel.CurrentSelectedRecentFile.PathFileName);
                        taskLoad.ShowDialog();
                    }
                }

                if (dialogResult is false)
                {
                    CommandBase.CfgModel.ResetCurrentSubProject();
                    if (File.Exists(this.MainViewViewModel.CurrentSelectedRecentFile.PathFileName))
                    {
                        var taskLoad = TasksFactory.GetTaskConfigurationLoadWithFile(this.MainViewViewModel.CurrentSelectedRecentFile.PathFileName);
                        taskLoad.ShowDialog();
                    }
                }
            }
            else if (File.Exists(this.MainViewViewModel.CurrentSelectedRecentFile.PathFileName))
            {
                var taskLoad = TasksFactory.GetTaskConfigurationLoadWithFile(this.MainViewViewModel.CurrentSelectedRecentFile.PathFileName);
                taskLoad.ShowDialog();
            }
        }
    }
}
