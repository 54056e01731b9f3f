/*
 * Function-manager view model for an FnTimerInterval function. The constructor either wraps an
 * existing function or creates a new one. It then builds an EditorViewModel, three link pages over
 * the function's local commands, outputs and feedbacks, and four pages that show those link pages,
 * and finally calls PostLoad. The overrides are FunctionManagerBaseViewModel hooks. OnLoadIcons
 * and OnLoadFunctionSignals fill the icon and signal lists from FxModel. OnSaveViewModel and
 * OnSaveFunctionSignals write the user's edits back into FxModel. OnDisposePages unbinds the link
 * pages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.FunctionManagers.FxTimerInterval.Editor;
using FENTATIA.UI.FunctionManagers.FxTimerInterval.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.MainView;
using FENTATIA.UI.FunctionManagers.FxTimerInterval.Editor;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.Assets;


namespace FENTATIA.UI.FunctionManagers.FxTimerInterval;

public class TimerIntervalViewModel : FunctionManagerBaseViewModel
{
    protected override void OnLoadIcons()
    {
        IconList.Add(new KeyValuePair<string, ImageSource>("TimerInterval0", CustomIconHelper.GetIcon("TimerInterval0")));
        IconList.Add(new KeyValuePair<string, ImageSource>("TimerInterval1", CustomIconHelper.GetIcon("TimerInterval1")));
        IconList.Add(new KeyValuePair<string, ImageSource>("TimerInterval2", CustomIconHelper.GetIcon("TimerInterval2")));
        // Selects the entry whose key matches the icon stored on the function. If none of the
        // three keys matches, FirstOrDefault returns the default pair with a null Key, and
        // OnSaveViewModel later writes that Key back.
        IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
    }

    protected override void OnLoadFunctionSignals()
    {
        // Clearing first keeps a repeated load from duplicating rows. Each signal row is followed
        // by its own link rows, so the order of the calls sets the display order.
        SignalList.Clear();
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain));
        AddSignalLinks(FxModel.SigMain);
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState));
        AddSignalLinks(FxModel.SigState);
        // Only the custom row is seeded with the stored CustomOptions flags and a state-bit map,
        // so this row is where those flags get edited.
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval.TimerIntervalEnum.GetMapStateBit()));
        AddSignalLinks(FxModel.SigCustom1);
    }

    protected override void OnSaveFunctionSignals()
    {
        // Finds the custom row by matching its RowId to the signal's UId. If no such row exists,
        // CustomOptions keeps its old value.
        var s1 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
        if (s1 != null)
        {
            FxModel.CustomOptions.Content.Value = s1.GetFlags();
        }
    }

    public EditorViewModel Editor
    {
        get => _editor;
        set
        {
            if (Equals(_editor, value)) return;
            _editor = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Set only in the constructor. The same object is also stored in FxBaseModel.
    /// </summary>
    public FnTimerInterval FxModel { get; }

    public TimerIntervalViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
    {
        if (iFun != null)
        {
            // An existing function is converted to the typed FnTimerInterval through FunHelper.
            FxModel = FunHelper.GetAsPredefinedTypedFunction<FnTimerInterval>(iFun);
        }
        else
        {
            // With no source function, a new model is built and NewCreated marks it as not yet
            // saved.
            FxModel = new FnTimerInterval(iFun, null);
            NewCreated = true;
        }

        // Gives the base class the same model that this class edits through FxModel.
        FxBaseModel = FxModel;

        UserNote = FxModel.UserNote.Content.Value;

        Editor = new EditorViewModel(FxModel);

        // The link pages must exist before the pages below, because three of those pages take them
        // as arguments.
        LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(), this);
        LinkPageOutputs = new LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this);
        LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this);
        AddToPageLinks(LinkPageCommands);
        AddToPageLinks(LinkPageOutputs);
        AddToPageLinks(LinkPageFeedbacks);

        PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
        PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
        PageOutputSignals = new FunctionManagerPageViewModel(new OutputUc(), GroupOutput, LinkPageOutputs, this);
        PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
        // The options page is the one selected when the manager opens.
        PageOptions.IsSelected = true;

        // Runs last, once every page, link page and the editor have been set.
        PostLoad();
    }

    protected override void OnSaveViewModel()
    {
        FxModel.UserNote.Content.Value = UserNote;
        FxModel.Icon.Content.Value = IconSelected.Key;

        // Order of saving: note and icon first, then the editor's values, then each link page. The
        // null checks skip any part that was never created.
        Editor?.Save();

        LinkPageCommands?.Save();
        LinkPageOutputs?.Save();
        LinkPageFeedbacks?.Save();
    }

    private LinkPageViewModel _linkPageCommands;
    private LinkPageViewModel _linkPageFeedbacks;
    private LinkPageViewModel _linkPageOutputs;

    /// <summary>
    /// Like every property setter here, it raises PropertyChanged only when the new value differs
    /// under Equals.
    /// </summary>
    public LinkPageViewModel LinkPageCommands
    {
        get => _linkPageCommands;
        set
        {
            if (Equals(_linkPageCommands, value)) return;
            _linkPageCommands = value;
            OnPropertyChanged("LinkPageCommands");
        }
    }

    public LinkPageViewModel LinkPageFeedbacks
    {
        get => _linkPageFeedbacks;
        set
        {
            if (Equals(_linkPageFeedbacks, value)) return;
            _linkPageFeedbacks = value;
            OnPropertyChanged("LinkPageFeedbacks");
        }
    }

    public LinkPageViewModel LinkPageOutputs
    {
        get => _linkPageOutputs;
        set
        {
            if (Equals(_linkPageOutputs, value)) return;
            _linkPageOutputs = value;
            OnPropertyChanged("LinkPageOutputs");
        }
    }

    private FunctionManagerPageViewModel _pageOptions;
    private FunctionManagerPageViewModel _pageCommandSignals;
    private FunctionManagerPageViewModel _pageOutputSignals;
    private FunctionManagerPageViewModel _pageFeedbackSignals;
    private EditorViewModel _editor;

    public FunctionManagerPageViewModel PageOptions
    {
        get => _pageOptions;
        set
        {
            if (Equals(_pageOptions, value)) return;
            _pageOptions = value;
            OnPropertyChanged("PageOptions");
        }
    }

    public FunctionManagerPageViewModel PageCommandSignals
    {
        get => _pageCommandSignals;
        set
        {
            if (Equals(_pageCommandSignals, value)) return;
            _pageCommandSignals = value;
            OnPropertyChanged("PageCommandSignals");
        }
    }

    public FunctionManagerPageViewModel PageOutputSignals
    {
        get => _pageOutputSignals;
        set
        {
            if (Equals(_pageOutputSignals, value)) return;
            _pageOutputSignals = value;
            OnPropertyChanged("PageOutputSignals");
        }
    }

    public FunctionManagerPageViewModel PageFeedbackSignals
    {
        get => _pageFeedbackSignals;
        set
        {
            if (Equals(_pageFeedbackSignals, value)) return;
            _pageFeedbackSignals = value;
            OnPropertyChanged("PageFeedbackSignals");
        }
    }

    /// <summary>
    /// Unbinds each link page that was created; pages left null are skipped.
    /// </summary>
    protected override void OnDisposePages()
    {
        LinkPageCommands?.Unbind();
        LinkPageFeedbacks?.Unbind();
        LinkPageOutputs?.Unbind();
    }
}
