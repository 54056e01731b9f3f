/*
 * Runs the file-panel jobs (save, open, new, import, project change, reset, compile, controller
 * upload and download, firmware upgrade) and shows their progress as a list of step rows.
 * FileRequest is the entry point: it clears the list, asks for files through dialogs, then runs
 * most jobs on a background Task between SetWaiting and ResetWaiting on the main view. Step and
 * progress events from the event service are routed to the UI thread and merged into MsgList by
 * AddOrUpdateStep and UpdateProgress, with at most one row per step id. Some steps also reset,
 * reload or un-block the main panel, so a job's waiting state may be cleared by an event rather
 * than by the task that set it. GetGroup, GetStepString and GetStepIcon map step ids and statuses
 * to the group, text key and icon that each row shows.
 */
using System;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Compile;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.ImportUwp3;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.Localization;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using FENTATIA.DataAccess.Events;

namespace FENTATIA.UI.MainPanel.FileMonitor
{
    #region FileMonitorViewModel
    /// <summary>
    /// Owned by a MainPanelViewModel and shares its state: every job reads or drives that panel's
    /// details, item list, panel flags and its main view's waiting state.
    /// </summary>
    public class FileMonitorViewModel : BaseViewModel
    {
        #region Variables
        /// <summary>
        /// One row per step id, added in arrival order; the last row is the one exposed as
        /// CurrentRow.
        /// </summary>
        private AsyncObservableCollection<FileMonitorRow> _msgList;
        private FileMonitorRow _currentRow;
        /// <summary>
        /// Gives access to the main view's waiting flag, which FileRequest checks before doing
        /// anything and which the jobs and step events set and reset.
        /// </summary>
        private readonly MainPanelViewModel _mpvm;
        /// <summary>
        /// Overwritten on every FileRequest call, even when the request is later cancelled; only
        /// the FirmwareUpgrade task reads it, as the firmware file to send.
        /// </summary>
        private string _fileName;
        #endregion

        #region Constructor
        /// <summary>
        /// Handlers are registered by event type name, so a rename of an event class on the sending
        /// side breaks the routing without any compile error.
        /// </summary>
        public FileMonitorViewModel(MainPanelViewModel mpvm)
        {
            _mpvm = mpvm;

            // The four handlers all accept null arguments and ignore payloads of another type, so
            // a mismatched publish does nothing here.
            EvtService.Subscribe(OnFileMonitorEvent, "UWP.Model.WorkSpace.Events.FileMonitorEvent");
            EvtService.Subscribe(OnFileMonitorProgressEvent, "UWP.Model.WorkSpace.Events.FileMonitorProgressEvent");
            EvtService.Subscribe(OnFileMonitorResetEvent, "UWP.Model.WorkSpace.Events.FileMonitorResetEvent");
            EvtService.Subscribe(OnDataAccessProgressEvent, "UWP.DataAccess.Events.DataAccessProgressEvent");

            // The list starts empty, so GetGroupId returns -1 until the first row has been added.
            MsgList = [];
        }
        #endregion

        #region Properties
        /// <summary>
        /// Replacing the collection with the same instance raises no change notification; a new
        /// instance does, so bindings follow it.
        /// </summary>
        public AsyncObservableCollection<FileMonitorRow> MsgList
        {
            get => _msgList;
            set
            {
                if (Equals(_msgList, value))
                    return;
                _msgList = value;
                OnPropertyChanged(nameof(MsgList));
            }
        }

        /// <summary>
        /// Set after every list change to the last row, so the view can select or scroll to the
        /// newest step.
        /// </summary>
        public FileMonitorRow CurrentRow
        {
            get => _currentRow;
            set
            {
                if (Equals(_currentRow, value))
                    return;
                _currentRow = value;
                OnPropertyChanged(nameof(CurrentRow));
            }
        }

        /// <summary>
        /// These accessors query the factory or singleton on every use rather than caching it, so
        /// each call sees the current instance.
        /// </summary>
        private static IEventService EvtService => FactoryEventService.GetEventService();

        private static FENTATIA.Model.WorkSpace.WorkSpace WorkSpace => FENTATIA.Model.WorkSpace.WorkSpace.Instance;

        private FENTATIA.Model.Compile.Compile Compile => FENTATIA.Model.Compile.Compile.Instance;

        private static FENTATIA.Model.CtrlManager.ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;

        private static IObjectTypeManager ObjManager => ObjectTypeManager.Instance;
        #endregion

        #region Methods
        /// <summary>
        /// Dispatches one file job by req; fileName is only used by FileOpen (preselected path) and
        /// FirmwareUpgrade, dOptions only by FileDownload and index only by
        /// FileChangeActiveProject.
        /// </summary>
        public void FileRequest(FileRequestEnum req, string fileName = null, int dOptions = 0, int index = 0)
        {
            // While the main view is marked as waiting a job is assumed to be running, so any new
            // request is dropped silently rather than queued.
            if (_mpvm.MainViewViewModel.MainViewIsWaiting)
                return;

            // The list is cleared before any dialog, so a request later cancelled by the user
            // still leaves an empty monitor.
            MsgList.Clear();
            _fileName = fileName;
            // Flyouts are closed before dialogs appear and before panel details are saved or
            // removed.
            _mpvm.FlyOutCloseAll();

            switch (req)
            {
                case FileRequestEnum.FileSave:
                    FileInfo targetFile = default;
                    // The dialog goes through InvokeIfNotNullAndRequired because the same call is
                    // also made from inside background tasks; null means the user cancelled and
                    // nothing runs.
                    Application.Current.InvokeIfNotNullAndRequired(() => targetFile = WorkSpace.GetFileForSave(false), DispatcherPriority.Normal);
                    if (targetFile == null)
                        return;

                    // Order matters: panel details and tool properties are pushed to the model
                    // before SaveSteps so the saved file contains the current edits.
                    Task tt1 = new Task(() =>
                    {
                        _mpvm.MainViewViewModel.SetWaiting($"{Keys.FileMonitor.Saving.Localize()} {targetFile.Name}");

                        _mpvm.SavePanelDetails();
                        _mpvm.UpdateToolProperties();

                        WorkSpace.SaveSteps(targetFile);
                        // AddReady touches MsgList and the recent-files list, so it is marshalled
                        // to the UI thread; it runs before ResetWaiting so Ready is shown when the
                        // view unblocks.
                        Application.Current.InvokeIfNotNullAndRequired(AddReady, DispatcherPriority.Normal);

                        _mpvm.MainViewViewModel.ResetWaiting();
                    });
                    tt1.Start();
                    break;

                case FileRequestEnum.FileReadFromCntrl:
                    // Three-way answer: null cancels the whole request, true saves first, false
                    // discards unsaved changes and goes on.
                    bool? saveBefore = WorkSpace.SaveBeforeLoad();
                    if (saveBefore == null)
                        return;

                    Task tt2 = new Task(() =>
                    {
                        // The optional save reuses the plain Save path; if its file dialog is
                        // cancelled the upload still goes ahead without saving.
                        if (saveBefore == true)
                        {
                            FileInfo saveFile = null;
                            Application.Current.InvokeIfNotNullAndRequired(() => saveFile = WorkSpace.GetFileForSave(false), DispatcherPriority.Normal);
                            if (saveFile != null)
                            {
                                _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.Saving.Localize() + " " + saveFile.Name);

                                _mpvm.SavePanelDetails();
                                _mpvm.UpdateToolProperties();

                                WorkSpace.SaveSteps(saveFile);

                                _mpvm.MainViewViewModel.ResetWaiting();
                            }
                        }

                        FileInfo loadFile = null;
                        Application.Current.InvokeIfNotNullAndRequired(() => loadFile = WorkSpace.GetFileForUpload(), DispatcherPriority.Normal);
                        if (loadFile == null)
                            return;

                        // The waiting state is reset in this task only when the upload does not
                        // start (no controller connected) or fails. Otherwise AddOrUpdateStep clears
                        // it when a later step event reports LoadViews done.
                        _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.ReadingFromController.Localize());

                        _mpvm.RemovePanelDetails();
                        _mpvm.UpdateToolProperties();
                        // TaskUpload returning false means the upload did not start, so the
                        // waiting state is cleared here instead of by a later step event.
                        if (!CtrlManager.TaskUpload(loadFile))
                            _mpvm.MainViewViewModel.ResetWaiting();
                    });
                    tt2.Start();
                    break;

                case FileRequestEnum.FileSaveAs:
                    FileInfo saveAsFile = default;
                    // Passing true to GetFileForSave asks for a new target, and the same flag is
                    // passed to SaveSteps below.
                    Application.Current.InvokeIfNotNullAndRequired(() => saveAsFile = WorkSpace.GetFileForSave(true), DispatcherPriority.Normal);
                    if (saveAsFile == null)
                        return;

                    Task tt4 = new Task(() =>
                    {
                        _mpvm.MainViewViewModel.SetWaiting($"{Keys.FileMonitor.SavingAs.Localize()} {saveAsFile.Name}");

                        _mpvm.SavePanelDetails();
                        _mpvm.UpdateToolProperties();

                        WorkSpace.SaveSteps(saveAsFile, true);
                        Application.Current.InvokeIfNotNullAndRequired(AddReady, DispatcherPriority.Normal);

                        _mpvm.MainViewViewModel.ResetWaiting();
                    });
                    tt4.Start();
                    break;

                case FileRequestEnum.FileOpen:
                    FileInfo loadFile3 = default;
                    // fileName may carry a path chosen elsewhere, such as a recent file;
                    // GetFileForLoad decides whether a dialog is still needed.
                    Application.Current.InvokeIfNotNullAndRequired(() => loadFile3 = WorkSpace.GetFileForLoad(fileName), DispatcherPriority.Normal);
                    if (loadFile3 == null)
                        return;
                        
                    // A file with a name the workspace rejects stops the open with an error dialog
                    // before any save prompt or unload happens.
                    if (!WorkSpace.IsValidName(loadFile3.Name))
                    {
                        WorkSpace.Dialog.ShowDialogError(Keys.Showdlg.ErrOpeningFile.Localize());
                        return;
                    }
                    
                    // Same three-way save prompt as FileReadFromCntrl. It comes after the file is chosen, so
                    // cancelling the save prompt also cancels the open.
                    bool? saveBefore2 = WorkSpace.SaveBeforeLoad();
                    if (saveBefore2 == null)
                        return;
                    
                    Task tt3 = new Task(() =>
                    {
                        // Unlike the upload path, this save does not reset the waiting state; the
                        // Opening message set next simply replaces the Saving message.
                        if (saveBefore2 == true)
                        {
                            FileInfo saveFile = null;
                            Application.Current.InvokeIfNotNullAndRequired(() => saveFile = WorkSpace.GetFileForSave(false), DispatcherPriority.Normal);
                            if (saveFile != null)
                            {
                                _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.Saving.Localize() + " " + saveFile.Name);

                                _mpvm.SavePanelDetails();
                                _mpvm.UpdateToolProperties();

                                WorkSpace.SaveSteps(saveFile);
                            }
                        }
                        
                        _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.Opening.Localize() + " " + loadFile3.Name);
                        
                        _mpvm.RemovePanelDetails();
                        _mpvm.UpdateToolProperties();
                        // Current panel details are dropped before the load so nothing from the
                        // old project is written into the new one.
                        WorkSpace.LoadProjectFile(loadFile3, true);

                        bool isWrongCompileVersion = false;
                        // The project's info settings record holds the compiler version that last
                        // compiled the file and the version that created it.
                        var versionData = WorkSpace.GetSettingsData(1, FENTATIA.ObjectModel.Settings.DataEnum.DataType.Info) as DataInfo;
                        if (versionData != null)
                        {
                            // The second dotted part is checked: for CompileVersion 9.0.3 the
                            // split gives 9, 0 and 3, part [1] is 0 and a backup is made; for
                            // 9.1.2 part [1] is 1 and no backup is made. A missing CompileVersion
                            // also counts as wrong.
                            var lastVersionSplit = versionData.CompileVersion?.Split('.');
                            if (lastVersionSplit == null || lastVersionSplit[1] == "0")
                                isWrongCompileVersion = true;

                            // Missing versions are filled with the running release only after the
                            // check above, so a file with no compile version is still backed up
                            // once.
                            if (versionData.CompileVersion == null)
                                versionData.CompileVersion = WorkSpace.Release.FullTxt;

                            if (versionData.CreationVersion == null)
                                versionData.CreationVersion = WorkSpace.Release.FullTxt;
                        }

                        // The backup is a byte copy of the file as chosen by the user, taken after
                        // loading but before LoadAllItems rebuilds the views.
                        if (isWrongCompileVersion)
                        {
                            // A relative path, so the backup folder is created under the process's
                            // current working directory; CreateDirectory does nothing if it
                            // already exists.
                            var folderpath = "Configuration_Backup_9.0.x";
                            Directory.CreateDirectory(folderpath);
                            // Overwrite is allowed, so opening another old file with the same name
                            // replaces the earlier backup.
                            loadFile3.CopyTo(Path.Combine(folderpath, loadFile3.Name), true);

                            var logWarning = $"Configuration backup file created ({folderpath}\\{loadFile3.Name})";
                            // The warning is logged with the Load tag and carries the backup path
                            // so the user can find the copy.
                            WorkSpace.InsertMainLogWarning(logWarning, new[] {"Load"});
                        }
                        
                        // This task never calls ResetWaiting; within this class the waiting state
                        // is cleared by AddOrUpdateStep on a later step event or by another job.
                        _mpvm.LoadAllItems(true);
                    });
                    tt3.Start();
                    break;

                case FileRequestEnum.FileOpenNew:
                    bool? saveBefore3 = WorkSpace.SaveBeforeLoad();
                    if (saveBefore3 == null)
                        return;

                    Task tt5 = new Task(() =>
                    {
                        if (saveBefore3 == true)
                        {
                            FileInfo saveFile = null;
                            Application.Current.InvokeIfNotNullAndRequired(() => saveFile = WorkSpace.GetFileForSave(false), DispatcherPriority.Normal);
                            if (saveFile != null)
                            {
                                _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.Saving.Localize() + " " + saveFile.Name);

                                _mpvm.SavePanelDetails();
                                _mpvm.UpdateToolProperties();

                                WorkSpace.SaveSteps(saveFile);
                            }
                        }

                        _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.CreatingNewFile.Localize());

                        _mpvm.RemovePanelDetails();
                        _mpvm.UpdateToolProperties();
                        // A fresh empty package replaces the loaded project; no file is chosen, so
                        // nothing exists on disk until the user saves.
                        WorkSpace.CreateNewPakage();
                        
                        _mpvm.LoadAllItems(true);
                    });
                    tt5.Start();
                    break;

                case FileRequestEnum.FileImportUwp3:
                    string importPath = null;
                    // The filter admits only .uwp3 files; the dialog returns a path string rather
                    // than a FileInfo.
                    Application.Current.InvokeIfNotNullAndRequired(() => importPath = WorkSpace.Dialog.GetFileDialog("Configurazione UWP3 (*.uwp3)|*.uwp3", "uwp3", ""), DispatcherPriority.Normal);
                    // Null or empty means the dialog was cancelled; this check comes before the
                    // save prompt, so cancelling it leaves the current project untouched.
                    if (string.IsNullOrEmpty(importPath))
                        return;

                    bool? saveBefore4 = WorkSpace.SaveBeforeLoad();
                    if (saveBefore4 == null)
                        return;

                    Task tt6 = new Task(() =>
                    {
                        if (saveBefore4 == true)
                        {
                            FileInfo saveFile = null;
                            Application.Current.InvokeIfNotNullAndRequired(() => saveFile = WorkSpace.GetFileForSave(false), DispatcherPriority.Normal);
                            if (saveFile != null)
                            {
                                _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.Saving.Localize() + " " + saveFile.Name);

                                _mpvm.SavePanelDetails();
                                _mpvm.UpdateToolProperties();

                                WorkSpace.SaveSteps(saveFile);
                            }
                        }

                        _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.CreatingNewFile.Localize());

                        _mpvm.RemovePanelDetails();
                        _mpvm.UpdateToolProperties();
                        // The import writes into a new package, so nothing from the previous
                        // project is mixed into the imported one.
                        WorkSpace.CreateNewPakage();

                        // The report is read only for Success; a failed import leaves the new
                        // package as ImportFromFile left it, loaded and unsaved.
                        var report = Uwp3ImportService.ImportFromFile(importPath);

                        _mpvm.LoadAllItems(true);
                        // Waiting is reset before the Save As dialog so the view is usable while
                        // the user picks where to store the imported project.
                        _mpvm.MainViewViewModel.ResetWaiting();
                        // Only a successful import is offered a Save As; cancelling that dialog
                        // keeps the imported project loaded but unsaved.
                        if (report.Success)
                        {
                            FileInfo newProjectFile = null;
                            Application.Current.InvokeIfNotNullAndRequired(
                                () => newProjectFile = WorkSpace.GetFileForSave(true), DispatcherPriority.Normal);
                            if (newProjectFile != null)
                            {
                                _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.SavingAs.Localize() + " " +
                                                                   newProjectFile.Name);
                                _mpvm.SavePanelDetails();
                                _mpvm.UpdateToolProperties();
                                WorkSpace.SaveSteps(newProjectFile, true);
                                _mpvm.MainViewViewModel.ResetWaiting();
                            }
                        }
                    });
                    tt6.Start();
                    break;

                case FileRequestEnum.FileChangeActiveProject:
                    // No save prompt and no file dialog: index selects the project inside the
                    // current workspace, and the view is rebuilt afterwards.
                    Task tt9 = new Task(() =>
                    {
                        _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.ChangingProject.Localize());

                        _mpvm.RemovePanelDetails();
                        _mpvm.UpdateToolProperties();
                        WorkSpace.ChangeActiveProject(index);
                        _mpvm.LoadAllItems(true);
                    });
                    tt9.Start();
                    break;

                case FileRequestEnum.Reset:
                    // Reset skips UpdateToolProperties, unlike the load paths, and calls
                    // ResetProjectLoaded between removing details and reloading the items.
                    Task tt7 = new Task(() =>
                    {
                        _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.Resetting.Localize());

                        _mpvm.RemovePanelDetails();
                        WorkSpace.ResetProjectLoaded();
                        _mpvm.LoadAllItems(true);
                    });
                    tt7.Start();
                    break;

                case FileRequestEnum.FileCompile:
                    Task tt8 = new Task(() =>
                    {
                        _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.Compiling.Localize());
                        // The log monitor panel is switched on so compiler output is visible while
                        // the job runs.
                        _mpvm.PanelLogMonitorIsActive = true;

                        _mpvm.SavePanelDetails();
                        _mpvm.UpdateToolProperties();

                        // Edits are pushed to the model first, then the job is built and the
                        // workspace saved, so the compile and the saved file match.
                        Compile.MakeJob();
                        WorkSpace.Save();

                        var timeStart = DateTime.Now;
                        // A LoadViews row is added as InProgress on the UI thread so the view
                        // refresh that follows shows up in the monitor.
                        Application.Current.InvokeIfNotNullAndRequired(() => AddOrUpdateStep(new FileMonitorEvent(FileMonitorEvent.StepEnum.S90_LoadViews, -1, string.Empty,
                            StatusEnum.InProgress, -1)), DispatcherPriority.Normal);
                        _mpvm.RefreshAll();
                        _mpvm.ReloadPanelDetails();
                        
                        // Elapsed seconds as a fraction: 2500 ms gives 2.5. The Done event with
                        // this value ends in AddOrUpdateStep, which shows Ready and clears
                        // waiting.
                        var timeSpan = (DateTime.Now - timeStart).TotalMilliseconds / 1000;
                        Application.Current.InvokeIfNotNullAndRequired(() => AddOrUpdateStep(new FileMonitorEvent(FileMonitorEvent.StepEnum.S90_LoadViews, -1, string.Empty,
                            StatusEnum.Done, timeSpan)), DispatcherPriority.Normal);
                    });
                    tt8.Start();
                    break;

                case FileRequestEnum.FirmwareUpgrade:
                    Task tt10 = new Task(() =>
                    {
                        // Waiting is set only after TaskFwUpgrade reports it started; a firmware
                        // reboot event marked Done or Error clears it later.
                        if (CtrlManager.TaskFwUpgrade(_fileName))
                            _mpvm.MainViewViewModel.SetWaiting(Keys.FileMonitor.Upgrading.Localize());
                        else
                            _mpvm.MainViewViewModel.ResetWaiting();
                    });
                    tt10.Start();

                    break;

                case FileRequestEnum.FileDownload:
                    // Runs on the calling thread with no Task: module and log panels are opened
                    // and the project panel hidden before the download starts.
                    _mpvm.PanelModuleIsActive = true;
                    _mpvm.PanelLogMonitorIsActive = true;
                    _mpvm.PanelProjectVisibility = Visibility.Collapsed;
                    // ToList takes a snapshot of the query before TreeExpandedMod is changed on
                    // each item; sub-master items are expanded and all others collapsed.
                    foreach (var item in _mpvm.ItemList.Where(o => o.IsSubMaster).ToList())
                        item.TreeExpandedMod = true;
                    foreach (var item in _mpvm.ItemList.Where(o => !o.IsSubMaster).ToList())
                        item.TreeExpandedMod = false;

                    // Waiting is not set or reset here; the EndDownload step event reloads panel
                    // details and clears waiting.
                    CtrlManager.TaskDownload(dOptions);
                    break;
            }
        }

        /// <summary>
        /// Events may come from any thread, so the row update is sent to the UI thread; a payload
        /// of another type becomes null and AddOrUpdateStep ignores it.
        /// </summary>
        private void OnFileMonitorEvent(IEventArgs ea)
        {
            if (ea != null)
                Application.Current.InvokeIfNotNullAndRequired(() => AddOrUpdateStep(ea.Event as FileMonitorEvent), DispatcherPriority.Normal);
        }

        /// <summary>
        /// Clears the rows on the UI thread without touching CurrentRow, so it keeps the last row
        /// until the next update.
        /// </summary>
        private void OnFileMonitorResetEvent(IEventArgs ea)
        {
            if (ea != null)
                Application.Current.InvokeIfNotNullAndRequired(() => MsgList.Clear(), DispatcherPriority.Normal);
        }

        /// <summary>
        /// New rows get the group id of the first row in the list, or -1 when the list is empty, so
        /// every row added after a clear shares one group.
        /// </summary>
        private int GetGroupId()
        {
            int groupId = -1;
            var firstRow = MsgList.FirstOrDefault();
            if (firstRow != null)
                groupId = firstRow.MsgGroupId;
            return groupId;
        }

        /// <summary>
        /// Must run on the UI thread, since it changes MsgList and row bindings; callers here
        /// always marshal first, except AddReady which is already called there.
        /// </summary>
        internal void AddOrUpdateStep(FileMonitorEvent msg)
        {
            if (msg == null)
                return;

            // Rows are matched by step id, so repeated events for one step update its row in place
            // instead of adding new rows.
            var row = MsgList.FirstOrDefault(o => o.MsgId == (int) msg.Step);
            if (row == null)
            {
                // A new row is appended, so rows keep the order in which their steps first
                // reported.
                row = new FileMonitorRow(msg.Step, GetGroupId(), this);
                MsgList.Add(row);
            }
            row.State = msg.State;
            // Progress has priority over DeltaTime; a negative value in both fields means there is
            // no measure to show.
            if (msg.Progress >= 0)
            {
                // Without a custom label the percentage is shown: Progress 40 gives 40 % with the
                // bar at 40.
                if (String.IsNullOrEmpty(msg.ProgressStr))
                {
                    var progressStr = msg.Progress.ToString() + " %";
                    row.SetProgressBar(msg.Progress, progressStr);
                }
                else
                    row.SetProgressBar(msg.Progress, msg.ProgressStr);
            }
            else if (msg.DeltaTime >= 0)
            {
                // A finished timed step fills the bar and shows its duration, for example 2.5 s,
                // formatted with the current culture.
                var progressStr = msg.DeltaTime.ToString() + " s";
                row.SetProgressBar(100, progressStr);
            }
            else    //No progress
            {
                // Empties the bar while still showing any label the event carried.
                row.SetProgressBar(0, msg.ProgressStr);
            }

            // Side effects on the main panel are keyed by step, and they run for every state of
            // the step unless the state is tested.
            switch (msg.Step)
            {
                case FileMonitorEvent.StepEnum.S41_CreateWorkspace:
                case FileMonitorEvent.StepEnum.S81_CreateNew:
                    // When a workspace or new package is being created, the panels are reset so no
                    // views of the old project remain.
                    _mpvm.ResetPanels();
                    break;
                // End of a download reloads panel details and unblocks the view in any state,
                // including a failed end.
                case FileMonitorEvent.StepEnum.S79_EndDownload:
                    _mpvm.ReloadPanelDetails();
                    _mpvm.MainViewViewModel.ResetWaiting();
                    break;
                // When the upload ends, all items are reloaded, which may in turn send the
                // LoadViews events that clear waiting.
                case FileMonitorEvent.StepEnum.S38_EndUploading:
                    _mpvm.LoadAllItems(true);
                    break;
                // Only Done finishes the job; an InProgress LoadViews event just updates its row.
                case FileMonitorEvent.StepEnum.S90_LoadViews:
                    if (msg.State == StatusEnum.Done)
                    {
                        AddReady();
                        _mpvm.MainViewViewModel.ResetWaiting();
                    }
                    break;
                // A firmware reboot clears waiting on Done or Error, but only Done adds the Ready
                // row.
                case FileMonitorEvent.StepEnum.S104_FirmwareReboot:
                    if (msg.State == StatusEnum.Done)
                    {
                        AddReady();
                        _mpvm.MainViewViewModel.ResetWaiting();
                    }
                    else if (msg.State == StatusEnum.Error)
                        _mpvm.MainViewViewModel.ResetWaiting();
                    break;
            }

            // Each row spins only while InProgress, and the Ready and EndDownload rows never show
            // a progress bar.
            foreach (var atmr in MsgList)
            {
                atmr.IsRotating = atmr.State == StatusEnum.InProgress;
                if (atmr.MsgId == (int)FileMonitorEvent.StepEnum.S1000_Ready ||
                    atmr.MsgId == (int) FileMonitorEvent.StepEnum.S79_EndDownload)
                    atmr.VisProgress = Visibility.Collapsed;
            }
            // After any change the newest row becomes current.
            CurrentRow = MsgList.LastOrDefault();
        }

        /// <summary>
        /// Ready is moved to the end, reusing its row if one exists, so the list never holds two
        /// Ready rows. A job that ends here may have opened or saved a file: the recent files follow.
        /// </summary>
        private void AddReady()
        {
            _mpvm.MainViewViewModel.ReloadRecentFiles();
            // Ready is looked up by its step id, like any other row.
            var row = MsgList.FirstOrDefault(o => o.MsgId == (int) FileMonitorEvent.StepEnum.S1000_Ready);
            if (row != null)
                MsgList.Remove(row);
            else
                row = new FileMonitorRow(FileMonitorEvent.StepEnum.S1000_Ready, GetGroupId(), this);

            MsgList.Add(row);
            CurrentRow = MsgList.LastOrDefault();
        }

        /// <summary>
        /// Total and Done counts go to UpdateProgress, which switches to the UI thread itself.
        /// </summary>
        private void OnFileMonitorProgressEvent(IEventArgs ea)
        {
            if (ea == null)
                return;

            var msg = ea.Event as FileMonitorProgressEvent;
            if (msg != null)
                UpdateProgress(msg.Step, msg.Total, msg.Done);
        }

        /// <summary>
        /// Progress from the data access layer is translated to file-monitor rows; steps not listed
        /// here are ignored.
        /// </summary>
        private void OnDataAccessProgressEvent(IEventArgs ea)
        {
            if (ea == null)
                return;

            var msg = ea.Event as DataAccessProgressEvent;
            if (msg != null)
            {
                switch ((DataAccessProgressEvent.StepEnum) msg.Step)
                {
                    case DataAccessProgressEvent.StepEnum.S46_FindItems:
                        UpdateProgress(FileMonitorEvent.StepEnum.S46_FindItems, msg.Total, msg.Done);
                        break;
                    case DataAccessProgressEvent.StepEnum.S48_CreateItems:
                        UpdateProgress(FileMonitorEvent.StepEnum.S48_CreateItems, msg.Total, msg.Done);
                        break;
                    case DataAccessProgressEvent.StepEnum.S49_PrepareData:
                        // PrepareData progress is drawn on the SaveProperties row, not on a
                        // PrepareData row, so it only shows while a save step is in progress.
                        UpdateProgress(FileMonitorEvent.StepEnum.S26_SaveProperties, msg.Total, msg.Done);
                        break;
                }
            }
        }
        /// <summary>
        /// Updates only a row that already exists and is still InProgress, so late counts after
        /// Done, or counts for a step with no row, are dropped.
        /// </summary>
        private void UpdateProgress(FileMonitorEvent.StepEnum step, int total, int done)
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                var row = MsgList.FirstOrDefault(o => o.MsgId == (int) step);
                // The two-int overload takes total then done, unlike the percent-and-label form
                // used in AddOrUpdateStep.
                if (row != null && row.State == StatusEnum.InProgress)
                    row.SetProgressBar(total, done);
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Maps a step id to the header step of its group: the S01 to S06 compile steps to S00, S31
        /// to S38 to S30, and so on; LoadViews is its own group.
        /// </summary>
        public FileMonitorEvent.StepEnum GetGroup(int stepInt)
        {
            switch ((FileMonitorEvent.StepEnum) stepInt)
            {
                case FileMonitorEvent.StepEnum.S00_GroupCompiling:
                case FileMonitorEvent.StepEnum.S01_Dct:
                case FileMonitorEvent.StepEnum.S03_Networks:
                case FileMonitorEvent.StepEnum.S04_Modbus:
                case FileMonitorEvent.StepEnum.S05_Bacnet:
                case FileMonitorEvent.StepEnum.S06_Validation:
                    return FileMonitorEvent.StepEnum.S00_GroupCompiling;
                case FileMonitorEvent.StepEnum.S30_GroupUploading:
                case FileMonitorEvent.StepEnum.S31_Preparing:
                case FileMonitorEvent.StepEnum.S32_CreatingKey:
                case FileMonitorEvent.StepEnum.S33_FileTransferring:
                case FileMonitorEvent.StepEnum.S34_DeletingKey:
                case FileMonitorEvent.StepEnum.S35_DeletingTemporary:
                case FileMonitorEvent.StepEnum.S36_OpeningFile:
                case FileMonitorEvent.StepEnum.S37_GatheringChangedData:
                case FileMonitorEvent.StepEnum.S38_EndUploading:
                    return FileMonitorEvent.StepEnum.S30_GroupUploading;
                case FileMonitorEvent.StepEnum.S20_GroupSaving:
                case FileMonitorEvent.StepEnum.S21_BackupFirst:
                case FileMonitorEvent.StepEnum.S22_SaveFileReference:
                case FileMonitorEvent.StepEnum.S23_SaveConfigurationSettings:
                case FileMonitorEvent.StepEnum.S24_SaveProjectFiles:
                case FileMonitorEvent.StepEnum.S25_SaveDrivers:
                case FileMonitorEvent.StepEnum.S26_SaveProperties:
                case FileMonitorEvent.StepEnum.S27_ZipFiles:
                case FileMonitorEvent.StepEnum.S28_BackupSecond:
                    return FileMonitorEvent.StepEnum.S20_GroupSaving;
                case FileMonitorEvent.StepEnum.S40_GroupLoading:
                case FileMonitorEvent.StepEnum.S41_CreateWorkspace:
                case FileMonitorEvent.StepEnum.S42_UnzipFiles:
                case FileMonitorEvent.StepEnum.S43_OpendDb:
                case FileMonitorEvent.StepEnum.S44_LoadConfigurationSettings:
                case FileMonitorEvent.StepEnum.S45_LoadDrivers:
                case FileMonitorEvent.StepEnum.S46_FindItems:
                case FileMonitorEvent.StepEnum.S47_RestoreItems:
                case FileMonitorEvent.StepEnum.S48_CreateItems:
                case FileMonitorEvent.StepEnum.S49_PrepareData:
                    return FileMonitorEvent.StepEnum.S40_GroupLoading;
                case FileMonitorEvent.StepEnum.S60_GroupDownloading:
                case FileMonitorEvent.StepEnum.S61_KeyCreating:
                case FileMonitorEvent.StepEnum.S62_FileTransferring:
                case FileMonitorEvent.StepEnum.S63_KeyDelating:
                case FileMonitorEvent.StepEnum.S65_Opening:
                case FileMonitorEvent.StepEnum.S66_Deleting:
                case FileMonitorEvent.StepEnum.S67_LoadingElements:
                case FileMonitorEvent.StepEnum.S68_LoadingFunction:
                case FileMonitorEvent.StepEnum.S68_Linking:
                case FileMonitorEvent.StepEnum.S69_Restoring:
                case FileMonitorEvent.StepEnum.S70_LoadingModbus:
                case FileMonitorEvent.StepEnum.S71_Storage:
                case FileMonitorEvent.StepEnum.S72_WebServer:
                case FileMonitorEvent.StepEnum.S73_Services:
                case FileMonitorEvent.StepEnum.S74_AddressingHsBus:
                case FileMonitorEvent.StepEnum.S75_ProgrammingHsBus:
                case FileMonitorEvent.StepEnum.S76_ProgrammingDct:
                case FileMonitorEvent.StepEnum.S77_Gathering:
                case FileMonitorEvent.StepEnum.S78_Reporting:
                case FileMonitorEvent.StepEnum.S79_EndDownload:
                    return FileMonitorEvent.StepEnum.S60_GroupDownloading;
                case FileMonitorEvent.StepEnum.S80_GroupCreateNew:
                case FileMonitorEvent.StepEnum.S81_CreateNew:
                case FileMonitorEvent.StepEnum.S82_CreateNewReady:
                    return FileMonitorEvent.StepEnum.S80_GroupCreateNew;
                case FileMonitorEvent.StepEnum.S90_LoadViews:
                    return FileMonitorEvent.StepEnum.S90_LoadViews;
                case FileMonitorEvent.StepEnum.S100_FirmwareUpgrade:
                case FileMonitorEvent.StepEnum.S101_FirmwarePrepare:
                case FileMonitorEvent.StepEnum.S102_FirmwareDownload:
                case FileMonitorEvent.StepEnum.S103_StartFirmwareUpgrade:
                case FileMonitorEvent.StepEnum.S104_FirmwareReboot:
                    return FileMonitorEvent.StepEnum.S100_FirmwareUpgrade;
                default:
                    // Any step not listed, and any int outside the enum, belongs to the Ready
                    // group.
                    return FileMonitorEvent.StepEnum.S1000_Ready;
            }
        }
        /// <summary>
        /// Returns the localization key constant as it is, without calling Localize, unlike the
        /// waiting messages set in FileRequest.
        /// </summary>
        public string GetStepString(int stepInt)
        {
            switch ((FileMonitorEvent.StepEnum) stepInt)
            {
                case FileMonitorEvent.StepEnum.S00_GroupCompiling:
                    return Keys.FileMonitor.Compile.GroupCompiling;
                case FileMonitorEvent.StepEnum.S01_Dct:
                    return Keys.FileMonitor.Compile.Dct;
                case FileMonitorEvent.StepEnum.S02_Functions:
                    return Keys.FileMonitor.Compile.Functions;
                case FileMonitorEvent.StepEnum.S03_Networks:
                    return Keys.FileMonitor.Compile.Networks;
                case FileMonitorEvent.StepEnum.S04_Modbus:
                    return Keys.FileMonitor.Compile.Modbus;
                case FileMonitorEvent.StepEnum.S05_Bacnet:
                    return Keys.FileMonitor.Compile.Bacnet;
                case FileMonitorEvent.StepEnum.S06_Validation:
                    return Keys.FileMonitor.Compile.Validation;
                case FileMonitorEvent.StepEnum.S30_GroupUploading:
                    return Keys.FileMonitor.Upload.GroupUploading;
                case FileMonitorEvent.StepEnum.S31_Preparing:
                    return Keys.FileMonitor.Upload.Preparing;
                case FileMonitorEvent.StepEnum.S32_CreatingKey:
                    return Keys.FileMonitor.Upload.CreatingKey;
                case FileMonitorEvent.StepEnum.S33_FileTransferring:
                    return Keys.FileMonitor.Upload.FileTransferring;
                case FileMonitorEvent.StepEnum.S34_DeletingKey:
                    return Keys.FileMonitor.Upload.DeletingKey;
                case FileMonitorEvent.StepEnum.S35_DeletingTemporary:
                    return Keys.FileMonitor.Upload.DeletingTemporary;
                case FileMonitorEvent.StepEnum.S36_OpeningFile:
                    return Keys.FileMonitor.Upload.OpeningFile;
                case FileMonitorEvent.StepEnum.S37_GatheringChangedData:
                    return Keys.FileMonitor.Upload.GatheringChangedData;
                case FileMonitorEvent.StepEnum.S38_EndUploading:
                    return Keys.FileMonitor.Upload.EndUploading;
                case FileMonitorEvent.StepEnum.S20_GroupSaving:
                    return Keys.FileMonitor.Save.GroupSaving;
                case FileMonitorEvent.StepEnum.S21_BackupFirst:
                    return Keys.FileMonitor.Save.BackupFirst;
                case FileMonitorEvent.StepEnum.S22_SaveFileReference:
                    return Keys.FileMonitor.Save.SaveFileReference;
                case FileMonitorEvent.StepEnum.S23_SaveConfigurationSettings:
                    return Keys.FileMonitor.Save.SaveConfigurationSettings;
                case FileMonitorEvent.StepEnum.S24_SaveProjectFiles:
                    return Keys.FileMonitor.Save.SaveProjectFiles;
                case FileMonitorEvent.StepEnum.S25_SaveDrivers:
                    return Keys.FileMonitor.Save.SaveDrivers;
                case FileMonitorEvent.StepEnum.S26_SaveProperties:
                    return Keys.FileMonitor.Save.SaveProperties;
                case FileMonitorEvent.StepEnum.S27_ZipFiles:
                    return Keys.FileMonitor.Save.ZipFiles;
                case FileMonitorEvent.StepEnum.S28_BackupSecond:
                    return Keys.FileMonitor.Save.BackupSecond;
                case FileMonitorEvent.StepEnum.S40_GroupLoading:
                    return Keys.FileMonitor.Load.GroupLoading;
                case FileMonitorEvent.StepEnum.S41_CreateWorkspace:
                    return Keys.FileMonitor.Load.CreateWorkspace;
                case FileMonitorEvent.StepEnum.S42_UnzipFiles:
                    return Keys.FileMonitor.Load.UnzipFiles;
                case FileMonitorEvent.StepEnum.S43_OpendDb:
                    return Keys.FileMonitor.Load.OpendDb;
                case FileMonitorEvent.StepEnum.S44_LoadConfigurationSettings:
                    return Keys.FileMonitor.Load.LoadConfigurationSettings;
                case FileMonitorEvent.StepEnum.S45_LoadDrivers:
                    return Keys.FileMonitor.Load.LoadDrivers;
                case FileMonitorEvent.StepEnum.S46_FindItems:
                    return Keys.FileMonitor.Load.FindItems;
                case FileMonitorEvent.StepEnum.S47_RestoreItems:
                    return Keys.FileMonitor.Load.RestoreItems;
                case FileMonitorEvent.StepEnum.S48_CreateItems:
                    return Keys.FileMonitor.Load.CreateItems;
                case FileMonitorEvent.StepEnum.S49_PrepareData:
                    return Keys.FileMonitor.Load.PrepareData;
                case FileMonitorEvent.StepEnum.S90_LoadViews:
                    return Keys.FileMonitor.Load.LoadViews;
                case FileMonitorEvent.StepEnum.S60_GroupDownloading:
                    return Keys.FileMonitor.Download.GroupDownloading;
                case FileMonitorEvent.StepEnum.S61_KeyCreating:
                    return Keys.FileMonitor.Download.KeyCreating;
                case FileMonitorEvent.StepEnum.S62_FileTransferring:
                    return Keys.FileMonitor.Download.FileTransferring;
                case FileMonitorEvent.StepEnum.S63_KeyDelating:
                    return Keys.FileMonitor.Download.KeyDelating;
                case FileMonitorEvent.StepEnum.S64_FilePreparing:
                    return Keys.FileMonitor.Download.FilePreparing;
                case FileMonitorEvent.StepEnum.S65_Opening:
                    return Keys.FileMonitor.Download.Opening;
                case FileMonitorEvent.StepEnum.S66_Deleting:
                    return Keys.FileMonitor.Download.Deleting;
                case FileMonitorEvent.StepEnum.S67_LoadingElements:
                    return Keys.FileMonitor.Download.LoadingElements;
                case FileMonitorEvent.StepEnum.S68_LoadingFunction:
                    return Keys.FileMonitor.Download.LoadingFunction;
                case FileMonitorEvent.StepEnum.S68_Linking:
                    return Keys.FileMonitor.Download.Linking;
                case FileMonitorEvent.StepEnum.S69_Restoring:
                    return Keys.FileMonitor.Download.Restoring;
                case FileMonitorEvent.StepEnum.S70_LoadingModbus:
                    return Keys.FileMonitor.Download.LoadingModbus;
                case FileMonitorEvent.StepEnum.S71_Storage:
                    return Keys.FileMonitor.Download.Storage;
                case FileMonitorEvent.StepEnum.S72_WebServer:
                    return Keys.FileMonitor.Download.WebServer;
                case FileMonitorEvent.StepEnum.S73_Services:
                    return Keys.FileMonitor.Download.Services;
                case FileMonitorEvent.StepEnum.S74_AddressingHsBus:
                    return Keys.FileMonitor.Download.AddressingHsBus;
                case FileMonitorEvent.StepEnum.S75_ProgrammingHsBus:
                    return Keys.FileMonitor.Download.ProgrammingHsBus;
                case FileMonitorEvent.StepEnum.S76_ProgrammingDct:
                    return Keys.FileMonitor.Download.ProgrammingDct;
                case FileMonitorEvent.StepEnum.S77_Gathering:
                    return Keys.FileMonitor.Download.Gathering;
                case FileMonitorEvent.StepEnum.S78_Reporting:
                    return Keys.FileMonitor.Download.Reporting;
                case FileMonitorEvent.StepEnum.S79_EndDownload:
                    return Keys.FileMonitor.Download.EndDownload;
                case FileMonitorEvent.StepEnum.S80_GroupCreateNew:
                    return Keys.FileMonitor.Create.GroupCreateNew;
                case FileMonitorEvent.StepEnum.S81_CreateNew:
                    return Keys.FileMonitor.Create.CreatingNew;
                case FileMonitorEvent.StepEnum.S82_CreateNewReady:
                    return Keys.FileMonitor.Create.CreateNewReady;
                case FileMonitorEvent.StepEnum.S100_FirmwareUpgrade:
                    return Keys.FileMonitor.Firmware.FirmwareUpgrade;
                case FileMonitorEvent.StepEnum.S101_FirmwarePrepare:
                    return Keys.FileMonitor.Firmware.FirmwarePrepare;
                case FileMonitorEvent.StepEnum.S102_FirmwareDownload:
                    return Keys.FileMonitor.Firmware.FirmwareDownload;
                case FileMonitorEvent.StepEnum.S103_StartFirmwareUpgrade:
                    return Keys.FileMonitor.Firmware.StartFirmwareUpgrade;
                case FileMonitorEvent.StepEnum.S104_FirmwareReboot:
                    return Keys.FileMonitor.Firmware.FirmwareReboot;
                case FileMonitorEvent.StepEnum.S1000_Ready:
                    return Keys.FileMonitor.GroupReady.Ready;
                default:
                    // Unknown step ids give an empty string rather than null.
                    return String.Empty;
            }
        }

        /// <summary>
        /// Each call loads the image again through the object type manager instead of reusing one.
        /// </summary>
        public ImageSource GetStepIcon(StatusEnum state)
        {
            ImageSource imageSource = null;
            switch (state)
            {
                case StatusEnum.ToDo:
                    imageSource = ObjManager.LoadImage("MainPanel/FileMonitor/ToDo.svg");
                    break;
                case StatusEnum.InProgress:
                    imageSource = ObjManager.LoadImage("MainPanel/FileMonitor/InProgress.svg");
                    break;
                case StatusEnum.Done:
                    imageSource = ObjManager.LoadImage("MainPanel/FileMonitor/DoneOk.svg");
                    break;
                case StatusEnum.Warning:
                    imageSource = ObjManager.LoadImage("MainPanel/FileMonitor/DoneWarning.svg");
                    break;
                case StatusEnum.Failure:
                    imageSource = ObjManager.LoadImage("MainPanel/FileMonitor/DoneError.svg");
                    break;
            }
            // Error and any status not listed above give a null image.
            return imageSource;
        }
        #endregion
    }
    #endregion
}
