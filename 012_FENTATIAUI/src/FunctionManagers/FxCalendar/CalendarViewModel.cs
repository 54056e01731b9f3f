/*
 * Holds the view model that edits one calendar function. The constructor wraps a passed function
 * as an FnCalendar, or creates a new one and sets NewCreated. It then builds the editor, the local
 * calendar level and three link pages around that model, followed by four tabbed pages. The link
 * pages for commands, outputs and feedbacks are built before the pages that show them, because
 * each signal page takes its link page as an argument. OnSaveViewModel writes the note and icon
 * into the model and then calls each child's Save. OnDisposePages unbinds the command and feedback
 * link pages and the calendar content.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.FxCalendar.Editor;
using FENTATIA.UI.FunctionManagers.FxCalendar.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendarLevel;
using FENTATIA.UI.MainView;
using ResourceLoader.Images;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar;

namespace FENTATIA.UI.FunctionManagers.FxCalendar;

public class CalendarViewModel : FunctionManagerBaseViewModel
{
    #region Models
    /// <summary>
    /// Set once in the constructor. The editor and calendar content receive this object, and the
    /// link pages receive its local command, output and feedback groups.
    /// </summary>
    public FnCalendar FxModel { get; }

    #region Property Section: PageOptions

    private FunctionManagerPageViewModel _pageOptions;

    /// <summary>
    /// This and the other page, link, editor and content properties share one pattern: the setter
    /// raises PropertyChanged only when the new value is not Equals to the old one, so assigning
    /// the same object again sends no notification.
    /// </summary>
    public FunctionManagerPageViewModel PageOptions
    {
        get => _pageOptions;
        set
        {
            if (Equals(_pageOptions, value)) return;
            _pageOptions = value;
            OnPropertyChanged(nameof(PageOptions));
        }
    }

    #endregion

    #region Property Section: PageCommandSignals

    private FunctionManagerPageViewModel _pageCommandSignals;

    public FunctionManagerPageViewModel PageCommandSignals
    {
        get => _pageCommandSignals;
        set
        {
            if (Equals(_pageCommandSignals, value)) return;
            _pageCommandSignals = value;
            OnPropertyChanged(nameof(PageCommandSignals));
        }
    }

    #endregion

    #region Property Section: PageOutputSignals

    private FunctionManagerPageViewModel _pageOutputSignals;

    public FunctionManagerPageViewModel PageOutputSignals
    {
        get => _pageOutputSignals;
        set
        {
            if (Equals(_pageOutputSignals, value)) return;
            _pageOutputSignals = value;
            OnPropertyChanged(nameof(PageOutputSignals));
        }
    }

    #endregion

    #region Property Section: PageFeedbackSignals

    private FunctionManagerPageViewModel _pageFeedbackSignals;

    public FunctionManagerPageViewModel PageFeedbackSignals
    {
        get => _pageFeedbackSignals;
        set
        {
            if (Equals(_pageFeedbackSignals, value)) return;
            _pageFeedbackSignals = value;
            OnPropertyChanged(nameof(PageFeedbackSignals));
        }
    }

    #endregion

    #region Property Section: LinkPageCommands

    private LinkPageViewModel _linkPageCommands;

    /// <summary>
    /// The same instance is registered through AddToPageLinks and passed to PageCommandSignals, so
    /// the link list and the command page work on one object.
    /// </summary>
    public LinkPageViewModel LinkPageCommands
    {
        get => _linkPageCommands;
        set
        {
            if (Equals(_linkPageCommands, value)) return;
            _linkPageCommands = value;
            OnPropertyChanged(nameof(LinkPageCommands));
        }
    }

    #endregion

    #region Property Section: LinkPageFeedbacks

    private LinkPageViewModel _linkPageFeedbacks;

    public LinkPageViewModel LinkPageFeedbacks
    {
        get => _linkPageFeedbacks;
        set
        {
            if (Equals(_linkPageFeedbacks, value)) return;
            _linkPageFeedbacks = value;
            OnPropertyChanged(nameof(LinkPageFeedbacks));
        }
    }

    #endregion

    #region Property Section: LinkPageOutputs

    private LinkPageViewModel _linkPageOutputs;

    public LinkPageViewModel LinkPageOutputs
    {
        get => _linkPageOutputs;
        set
        {
            if (Equals(_linkPageOutputs, value)) return;
            _linkPageOutputs = value;
            OnPropertyChanged(nameof(LinkPageOutputs));
        }
    }

    #endregion

    /// <summary>
    /// Releases the bindings held by child view models. The null-conditional calls skip any child
    /// that was never set.
    /// </summary>
    protected override void OnDisposePages()
    {
        LinkPageCommands?.Unbind();
        LinkPageFeedbacks?.Unbind();
        CalendarContent?.Unbind();
    }

    protected override void OnLoadIcons()
    {
        // Offers two icon choices. The selection is found by matching a key against the model's
        // stored icon value; if neither key matches, IconSelected stays the default pair with a
        // null key and a null image.
        IconList.Add(new KeyValuePair<string, ImageSource>("Calendar0", CustomIconHelper.GetIcon("Calendar0")));
        IconList.Add(new KeyValuePair<string, ImageSource>("Calendar1", CustomIconHelper.GetIcon("Calendar1")));
        IconSelected = this.IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
    }

    protected override void OnLoadFunctionSignals()
    {
        // Clearing first means the list holds only the three rows added below, even when signals
        // are loaded more than once.
        SignalList.Clear();
        // The main and state signals use the plain row form with 0 as the last argument. Each row
        // added is followed by AddSignalLinks for the same signal.
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain, 0));
        AddSignalLinks(FxModel.SigMain);
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState, 0));
        AddSignalLinks(FxModel.SigState);
        // The custom row starts from the stored CustomOptions value and the bit map from
        // CalendarEnum.GetMapStateBit. OnSaveFunctionSignals reads the flags back from this row.
        SignalList.Add(new(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, CalendarEnum.GetMapStateBit()));
        AddSignalLinks(FxModel.SigCustom1);
    }

    protected override void OnSaveFunctionSignals()
    {
        // Finds the custom row by comparing RowId with SigCustom1's UId. When no row matches,
        // CustomOptions keeps its previous value.
        var sig1 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
        if (sig1 != null)
            FxModel.CustomOptions.Content.Value = sig1.GetFlags();
    }

    #endregion

    #region Editor

    private EditorViewModel _editor;

    public EditorViewModel Editor
    {
        get => _editor;
        set
        {
            if (Equals(_editor, value)) return;
            _editor = value;
            OnPropertyChanged(nameof(Editor));
        }
    }

    #endregion

    #region Local Schedule

    private LocalCalendarLevelViewModel _calendarContent;

    public LocalCalendarLevelViewModel CalendarContent
    {
        get => _calendarContent;
        set
        {
            if (Equals(_calendarContent, value)) return;
            _calendarContent = value;
            OnPropertyChanged(nameof(CalendarContent));
        }
    }

    #endregion

    #region Constructor
    
    public CalendarViewModel(MainViewViewModel mvvm, IFunction iFun) 
        : base(mvvm)
    {
        // A null function means a new calendar is being created; otherwise FunHelper converts the
        // given function to an FnCalendar.
        if (iFun != null)
        {
            FxModel = FunHelper.GetAsPredefinedTypedFunction<FnCalendar>(iFun);
        }
        else
        {
            FxModel = new FnCalendar();
            NewCreated = true;
        }
        // The base class model is the same object as FxModel, so both names refer to one function.
        FxBaseModel = FxModel;

        UserNote = FxModel.UserNote.Content.Value;

        // The editor gets no parent view model (null), type 0 and function-manager mode on.
        Editor = new EditorViewModel(FxModel, null, 0, true);

        CalendarContent = new LocalCalendarLevelViewModel(FxModel.RtcLocalLevel, FxModel);

        // Each link page pairs one local group of the model with its filter from LocalGroupHelper;
        // all three pass the same two true flags.
        LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(), this,true,true);
        LinkPageOutputs = new LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this,true,true);
        LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this,true,true);

        AddToPageLinks(LinkPageCommands);
        AddToPageLinks(LinkPageOutputs);
        AddToPageLinks(LinkPageFeedbacks);

        // The options page takes no link page, while the command, output and feedback pages each
        // take the link page built above, so these lines must come after the link pages are
        // created.
        PageOptions = new FunctionManagerPageViewModel(new OptionUc(), this.GroupOptions, this);
        PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), this.GroupCommand,
            LinkPageCommands, this);
        PageOutputSignals = new FunctionManagerPageViewModel(new OutputUc(), this.GroupOutput,
            LinkPageOutputs, this);
        PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), this.GroupFeedback,
            LinkPageFeedbacks, this);

        // The options tab is the one shown first.
        PageOptions.IsSelected = true;

        // Runs last, once the editor, calendar content and every page exist.
        PostLoad();
    }

    protected override void OnSaveViewModel()
    {
        FxModel.UserNote.Content.Value = UserNote;
        // If no icon matched during loading, IconSelected.Key is null and null is written here.
        FxModel.Icon.Content.Value = IconSelected.Key;

        // Each child writes its own part of the shared model. The note and icon are assigned
        // before these calls.
        Editor?.Save();
        CalendarContent?.Save();

        LinkPageCommands?.Save();
        LinkPageOutputs?.Save();
        LinkPageFeedbacks?.Save();
    }

    #endregion
}
