/*
 * Connects a timer recycle function model to the function manager screen. The constructor either
 * wraps an existing function as FnTimerRecycle or creates a new one marked NewCreated. It then
 * builds the editor, three link pages over the model's local commands, outputs and feedbacks, and
 * four pages, and calls PostLoad last. The overrides load and save the icon and the signal rows.
 * The custom signal row carries flag bits that are read from CustomOptions and written back to it.
 * OnSaveViewModel pushes the note and icon into the model and has the editor and each link page
 * save itself. OnDisposePages unbinds the link pages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle;
using FENTATIA.UI.FunctionManagers.FxTimerRecycle.Editor;
using FENTATIA.UI.FunctionManagers.FxTimerRecycle.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.FunctionManagers.FxTimerRecycle;

public class TimerRecycleViewModel : FunctionManagerBaseViewModel
{
    /// <summary>
    /// Backing fields for the bindable properties below; each setter raises PropertyChanged only
    /// when the new value differs by Equals.
    /// </summary>
    private EditorViewModel _editorViewModel;
    private LinkPageViewModel _linkPageCommands;
    private LinkPageViewModel _linkPageFeedbacks;
    private LinkPageViewModel _linkPageOutputs;
    private FunctionManagerPageViewModel _pageOptions;
    private FunctionManagerPageViewModel _pageCommandSignals;
    private FunctionManagerPageViewModel _pageOutputSignals;
    private FunctionManagerPageViewModel _pageFeedbackSignals;

    /// <summary>
    /// Registers three icon keys and selects the one whose key equals the stored icon value. If
    /// none matches, FirstOrDefault returns the default pair, whose Key is null, and
    /// OnSaveViewModel later writes that Key back.
    /// </summary>
    protected override void OnLoadIcons()
    {
        IconList.Add(new KeyValuePair<string, ImageSource>("TimerRecycle0",
            ResourceLoader.Images.CustomIconHelper.GetIcon("TimerRecycle0")));
        IconList.Add(new KeyValuePair<string, ImageSource>("TimerRecycle1",
            ResourceLoader.Images.CustomIconHelper.GetIcon("TimerRecycle1")));
        IconList.Add(new KeyValuePair<string, ImageSource>("TimerRecycle2",
            ResourceLoader.Images.CustomIconHelper.GetIcon("TimerRecycle2")));


        IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
    }

    protected override void OnLoadFunctionSignals()
    {
        // Cleared first so that loading the rows again does not append duplicate rows.
        SignalList.Clear();
        // Add Main Signal
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain, 0));
        AddSignalLinks(FxModel.SigMain);

        // Add State Signal
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState, 0));
        AddSignalLinks(FxModel.SigState);

        // Add Additional Signal
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value,
            TimerRecycleEnum.GetMapStateBit()));
        AddSignalLinks(FxModel.SigCustom1);
    }


    protected override void OnSaveFunctionSignals()
    {
        // The custom row is matched by the custom signal's UId. If no row matches, CustomOptions
        // keeps its old value.
        var row = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
        if (row != null)
            FxModel.CustomOptions.Content.Value = row.GetFlags();
    }


    public EditorViewModel Editor
    {
        get => _editorViewModel;
        set
        {
            if (Equals(_editorViewModel, value))
                return;
            _editorViewModel = value;
            OnPropertyChanged(nameof(Editor));
        }
    }

    public FnTimerRecycle FxModel { get; }


    /// <summary>
    /// A null iFun means a new function: a fresh FnTimerRecycle is created and NewCreated is set.
    /// Otherwise the given function is converted to the typed model.
    /// </summary>
    public TimerRecycleViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
    {
        if (iFun != null)
            FxModel = FunHelper.GetAsPredefinedTypedFunction<FnTimerRecycle>(iFun);
        else
        {
            FxModel = new FnTimerRecycle();
            NewCreated = true;
        }

        // The same instance is also exposed through the base property FxBaseModel, so base and
        // derived code work on one model.
        FxBaseModel = FxModel;

        UserNote = FxModel.UserNote.Content.Value;

        // The editor and link pages are built only after FxModel is set, because each of them is
        // constructed from it.
        Editor = new EditorViewModel(FxModel);

        // Each link page works on one local group of the model and uses the filter for the
        // matching signal kind.
        LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(), this, true, true);
        LinkPageOutputs = new LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this, true, true);
        LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this, true, true);

        AddToPageLinks(LinkPageCommands);
        AddToPageLinks(LinkPageOutputs);
        AddToPageLinks(LinkPageFeedbacks);

        // The options page has no link page. Each signal page pairs its user control and group
        // with the link page built above.
        PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
        PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
        PageOutputSignals = new FunctionManagerPageViewModel(new OutputUc(), GroupOutput, LinkPageOutputs, this);
        PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);

        // The options page is the one shown first.
        PageOptions.IsSelected = true;

        // PostLoad runs only after every page and link page exists.
        PostLoad();
    }

    protected override void OnSaveViewModel()
    {
        FxModel.UserNote.Content.Value = UserNote;
        // If no icon matched on load, this stores a null key.
        FxModel.Icon.Content.Value = IconSelected.Key;

        // Null-conditional calls, so saving still runs if a page was never created.
        Editor?.Save();

        LinkPageCommands?.Save();
        LinkPageOutputs?.Save();
        LinkPageFeedbacks?.Save();
    }


    public LinkPageViewModel LinkPageCommands
    {
        get => _linkPageCommands;
        set
        {
            if (Equals(_linkPageCommands, value))
                return;
            _linkPageCommands = value;
            OnPropertyChanged(nameof(LinkPageCommands));
        }
    }

    public LinkPageViewModel LinkPageFeedbacks
    {
        get => _linkPageFeedbacks;
        set
        {
            if (Equals(_linkPageFeedbacks, value))
                return;
            _linkPageFeedbacks = value;
            OnPropertyChanged(nameof(LinkPageFeedbacks));
        }
    }

    public LinkPageViewModel LinkPageOutputs
    {
        get => _linkPageOutputs;
        set
        {
            if (Equals(_linkPageOutputs, value))
                return;
            _linkPageOutputs = value;
            OnPropertyChanged(nameof(LinkPageOutputs));
        }
    }

    public FunctionManagerPageViewModel PageOptions
    {
        get => _pageOptions;
        set
        {
            if (Equals(_pageOptions, value))
                return;
            _pageOptions = value;
            OnPropertyChanged(nameof(PageOptions));
        }
    }

    public FunctionManagerPageViewModel PageCommandSignals
    {
        get => _pageCommandSignals;
        set
        {
            if (Equals(_pageCommandSignals, value))
                return;
            _pageCommandSignals = value;
            OnPropertyChanged(nameof(PageCommandSignals));
        }
    }

    public FunctionManagerPageViewModel PageOutputSignals
    {
        get => _pageOutputSignals;
        set
        {
            if (Equals(_pageOutputSignals, value))
                return;
            _pageOutputSignals = value;
            OnPropertyChanged(nameof(PageOutputSignals));
        }
    }

    public FunctionManagerPageViewModel PageFeedbackSignals
    {
        get => _pageFeedbackSignals;
        set
        {
            if (Equals(_pageFeedbackSignals, value))
                return;
            _pageFeedbackSignals = value;
            OnPropertyChanged(nameof(PageFeedbackSignals));
        }
    }

    /// <summary>
    /// Unbinds each link page. Null-conditional calls cover pages that were never built.
    /// </summary>
    protected override void OnDisposePages()
    {
        LinkPageCommands?.Unbind();
        LinkPageFeedbacks?.Unbind();
        LinkPageOutputs?.Unbind();
    }
}
