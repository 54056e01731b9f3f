using System.Collections.Generic;
using System.Linq;

using FENTATIA.Model.Common;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainView.RecentFile;

/// <summary>
///     Represents the view model for the recent file view of the application.
/// </summary>
public class RecentFileViewModel : BaseViewModel
{
    #region Fields

    private PanelCommand fPanelCmd;
    private AsyncObservableCollection<RecentFileRowViewModel> fRecentFilesList;
    private RecentFileRowViewModel fCurrentSelectedRecentFileRow;
    private readonly MainViewViewModel _vm;
    private int _recentMaxFiles;

    #endregion

    #region Constructors

    /// <summary>
    ///     Instance of <see cref="RecentFileViewModel" />.
    /// </summary>
    public RecentFileViewModel(MainViewViewModel vm)
    {
        _vm = vm;

        PanelCmd = new PanelCommand(this);

        RecentFilesList = new AsyncObservableCollection<RecentFileRowViewModel>();

        Reload();

    }


    #endregion


    /// <summary>
    /// Lädt die zuletzt verwendeten Dateiliste in die RecentFilesList-Collection, geordnet nach angehefteten und nicht angehefteten Dateien.
    /// </summary>
    /// <remarks>
    /// Die Methode leert zunächst die aktuelle Liste und erstellt eine neue, die die zuletzt geöffneten Dateien des Benutzers enthält.
    /// Zuerst werden die angehefteten Dateien hinzugefügt, gefolgt von den nicht angehefteten.
    /// Die Anzahl der hinzugefügten Dateien ist durch den RecentMaxFiles-Wert begrenzt.
    /// Nicht angeheftete Dateien werden absteigend nach der Nummer sortiert.
    /// </remarks>
    public void Reload()
    {
        // Reads the cap first so the pinned and unpinned passes both stop at the same
        // RecentMaxFiles value.
        RecentMaxFiles = WorkSpace.GetToolSettings().RecentMaxFiles;

        // Notifications stay off while the list is rebuilt, so bound views get a single refresh at
        // the end instead of one per Clear and Add.
        RecentFilesList.IsNotificationEnabled = false;
        RecentFilesList.Clear();

        var count = 0;
        // Pinned entries are taken in stored order and are never sorted, and they alone can use up
        // the whole cap.
        foreach (var element in WorkSpace.GetToolSettings().Recents.Recents.Where(o => o.IsPinned))
        {

            RecentFilesList.Add(new RecentFileRowViewModel(element));

            count++;
            // Pinned files count against the cap: with a cap of 5 and 5 pinned entries, no
            // unpinned file is shown.
            if (count >= RecentMaxFiles)
                break;
        }

        var rfList =
            from o in WorkSpace.GetToolSettings().Recents.Recents
            where !o.IsPinned
            select o;

        // Row view models for every unpinned entry are built before checking whether any room is
        // left.
        List<RecentFileRowViewModel> list = new();
        foreach (var element in rfList)
        {
            list.Add(new RecentFileRowViewModel(element));
        }

        if (count < RecentMaxFiles)
        {
            // Sorts by descending Number, e.g. numbers 3, 7, 5 become 7, 5, 3; the subtraction
            // form assumes the difference fits in an int.
            list.Sort((p1, p2) => p2.Number - p1.Number);

            foreach (var element in list)
            {
                RecentFilesList.Add(element);
                count++;
                if (count >= RecentMaxFiles)
                    break;
            }

        }

        // Notifications are turned back on before the refresh so the refresh reaches the bindings.
        RecentFilesList.IsNotificationEnabled = true;
        RecentFilesList.RefreshBoundData();
    }

    public PanelCommand PanelCmd
    {
        get => fPanelCmd;
        set
        {
            if (Equals(fPanelCmd, value))
                return;
            fPanelCmd = value;
            OnPropertyChanged("PanelCmd");
        }
    }

    /// <summary>
    ///     Represents the list of recent files.
    /// </summary>
    public AsyncObservableCollection<RecentFileRowViewModel> RecentFilesList
    {
        get => fRecentFilesList;
        set
        {
            if (Equals(fRecentFilesList, value))
                return;
            fRecentFilesList = value;
            OnPropertyChanged("RecentFilesList");
        }
    }

    /// <summary>
    ///     Represents the currently selected recent file row in the <see cref="RecentFileViewModel" /> class.
    /// </summary>
    public RecentFileRowViewModel CurrentSelectedRecentFileRow
    {
        get => fCurrentSelectedRecentFileRow;
        set
        {
            if (Equals(fCurrentSelectedRecentFileRow, value))
                return;
            fCurrentSelectedRecentFileRow = value;
            OnPropertyChanged("CurrentSelectedRecentFileRow");
        }
    }

    /// <summary>
    /// The setter writes the new cap back to the tool settings and reloads, so changing it from the
    /// UI trims or extends the list immediately.
    /// </summary>
    public int RecentMaxFiles
    {
        get => _recentMaxFiles;
        set
        {
            if (_recentMaxFiles == value)
                return;
            if (value == RecentMaxFiles) return;
            _recentMaxFiles = value;
            OnPropertyChanged(nameof(RecentMaxFiles));

            // Reload assigns this property from the settings; this check stops that assignment
            // from writing back and reloading again.
            if (WorkSpace.GetToolSettings().RecentMaxFiles != RecentMaxFiles)
            {
                WorkSpace.GetToolSettings().RecentMaxFiles = RecentMaxFiles;

                Reload();
            }
        }
    }

    /// <summary>
    /// Loads the configuration from the selected recent file row.
    /// </summary>
    /// <remarks>
    /// This method closes the application menu by setting the ApplicationMenuIsOpen property to false,
    /// then asks the main panel to open the PathFileName of the currently selected recent file row.
    /// </remarks>
    internal void LoadConfig()
    {
        // Throws if no row is selected; callers must ensure CurrentSelectedRecentFileRow is set.
        _vm.ApplicationMenuIsOpen = false;
        _vm.MainPanel.FileRequest(FileRequestEnum.FileOpen, CurrentSelectedRecentFileRow.PathFileName);
    }

    #region Commands

    /// <summary>
    ///     Executes the specified command.
    /// </summary>
    public void PanelCmdExecute(string cmd)
    {
        // Null or empty parameters are ignored, and unknown command names match no case and do
        // nothing.
        if (string.IsNullOrEmpty(cmd))
            return;

        // -------------------------------------------------------------
        switch (cmd)
        {

            case "Delete":
                if (CurrentSelectedRecentFileRow == null)
                    return;
                // Removes the entry from the persisted settings list, not just the view, then
                // rebuilds the view from the settings.
                WorkSpace.GetToolSettings().Recents.Recents.Remove(CurrentSelectedRecentFileRow.RecentElement);

                Reload();
                break;

            case "PinToggle":
                if (CurrentSelectedRecentFileRow == null)
                    return;
                // Flips the pin on the stored element itself, so the change persists through the
                // settings and the reload moves the row to its new group.
                CurrentSelectedRecentFileRow.RecentElement.IsPinned = !CurrentSelectedRecentFileRow.RecentElement.IsPinned;

                Reload();
                break;

        }
    }

    #endregion

    #region Proterties

    private static WorkSpace WorkSpace => WorkSpace.Instance;

    #endregion



}
