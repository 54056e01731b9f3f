/*
 * Builds the editing view model for a car heating function, around one FnCarHeating model. The
 * model is either converted from a passed function or newly created. The constructor then wires an
 * editor, four link pages (inputs, commands, outputs, feedbacks), a local calendar and six option
 * pages. Each page pairs a user control with a group. The protected overrides fill in hooks of
 * FunctionManagerBaseViewModel. Saving writes the note and icon back to the model, then has the
 * editor, link pages and calendar save themselves. Dispose unbinds the link pages and the
 * calendar. Signal rows carry the custom option flags in and out through the SigCustom1 row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating;
using FENTATIA.UI.FunctionManagers.FxCarHeating.Editor;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.FxCarHeating.Pages;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.MainView;
using CalendarUc = FENTATIA.UI.FunctionManagers.FxCarHeating.Pages.CalendarUc;

namespace FENTATIA.UI.FunctionManagers.FxCarHeating;

public class CarHeatingViewModel : FunctionManagerBaseViewModel
{
    #region Properties
    /// <summary>
    /// The typed model every page, link page and editor of this view model reads and writes; it is
    /// set only in the constructor.
    /// </summary>
    public FnCarHeating FxModel { get; }

    private FunctionManagerPageViewModel _pageOptions;
    public FunctionManagerPageViewModel PageOptions
    {
        get { return _pageOptions; }
        set
        {
            if (Equals(_pageOptions, value)) return;
            _pageOptions = value;
            OnPropertyChanged(nameof(PageOptions));
        }
    }

    private FunctionManagerPageViewModel _pageCommandSignals;
    public FunctionManagerPageViewModel PageCommandSignals
    {
        get { return _pageCommandSignals; }
        set
        {
            if (Equals(_pageCommandSignals, value)) return;
            _pageCommandSignals = value;
            OnPropertyChanged(nameof(PageCommandSignals));
        }
    }

    private FunctionManagerPageViewModel _pageTemperatureSignals;
    public FunctionManagerPageViewModel PageTemperatureSignals
    {
        get { return _pageTemperatureSignals; }
        set
        {
            if (Equals(_pageTemperatureSignals, value)) return;
            _pageTemperatureSignals = value;
            OnPropertyChanged(nameof(PageTemperatureSignals));
        }
    }

    private FunctionManagerPageViewModel _pageFeedbackSignals;
    public FunctionManagerPageViewModel PageFeedbackSignals
    {
        get { return _pageFeedbackSignals; }
        set
        {
            if (Equals(_pageFeedbackSignals, value)) return;
            _pageFeedbackSignals = value;
            OnPropertyChanged(nameof(PageFeedbackSignals));
        }
    }

    private FunctionManagerPageViewModel _pageOutputSignals;
    public FunctionManagerPageViewModel PageOutputSignals
    {
        get { return _pageOutputSignals; }
        set
        {
            if (Equals(_pageOutputSignals, value)) return;
            _pageOutputSignals = value;
            OnPropertyChanged(nameof(PageOutputSignals));
        }
    }

    private FunctionManagerPageViewModel _pageLocalCalendar;
    public FunctionManagerPageViewModel PageLocalCalendar
    {
        get { return _pageLocalCalendar; }
        set
        {
            if (Equals(_pageLocalCalendar, value)) return;
            _pageLocalCalendar = value;
            OnPropertyChanged(nameof(PageLocalCalendar));
        }
    }

    private LinkPageViewModel _linkPageCommands;
    public LinkPageViewModel LinkPageCommands
    {
        get { return _linkPageCommands; }
        set
        {
            if (Equals(_linkPageCommands, value)) return;
            _linkPageCommands = value;
            OnPropertyChanged(nameof(LinkPageCommands));
        }
    }

    private LinkPageViewModel _linkPageFeedbacks;
    public LinkPageViewModel LinkPageFeedbacks
    {
        get { return _linkPageFeedbacks; }
        set
        {
            if (Equals(_linkPageFeedbacks, value)) return;
            _linkPageFeedbacks = value;
            OnPropertyChanged(nameof(LinkPageFeedbacks));
        }
    }

    private LocalCalendarViewModel _calendarContent;

    public LocalCalendarViewModel CalendarContent
    {
        get { return _calendarContent; }
        set
        {
            if (Equals(_calendarContent, value)) return;
            _calendarContent = value;
            OnPropertyChanged(nameof(CalendarContent));
        }
    }

    private LinkPageViewModel _linkPageOutputs;
    public LinkPageViewModel LinkPageOutputs
    {
        get { return _linkPageOutputs; }
        set
        {
            if (Equals(_linkPageOutputs, value)) return;
            _linkPageOutputs = value;
            OnPropertyChanged(nameof(LinkPageOutputs));
        }
    }

    private LinkPageViewModel _linkPageInputs;
    public LinkPageViewModel LinkPageInputs
    {
        get { return _linkPageInputs; }
        set
        {
            if (Equals(_linkPageInputs, value)) return;
            _linkPageInputs = value;
            OnPropertyChanged(nameof(LinkPageInputs));
        }
    }
    #endregion

    #region CTor
    public CarHeatingViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
    {
        // An existing function is turned into a typed FnCarHeating by FunHelper. A null argument
        // builds a fresh model and raises NewCreated instead.
        if (iFun != null) FxModel = FunHelper.GetAsPredefinedTypedFunction<FnCarHeating>(iFun);
        else
        {
            FxModel = new FnCarHeating();
            NewCreated = true;
        }

        // Hands the model to the base class as FxBaseModel before anything that may rely on it is
        // built.
        FxBaseModel = FxModel;
        // The note starts from the stored value; OnSaveViewModel copies the edited UserNote back
        // into the same field.
        UserNote = FxModel.UserNote.Content.Value;

        Editor = new EditorViewModel(FxModel);

        // Each link page binds one local group of the model with a filter from LocalGroupHelper.
        // The inputs page uses the temperature-signal filter and passes false as its fourth
        // argument where the other three pass true.
        LinkPageInputs = new LinkPageViewModel(FxModel.LocalInputs, LocalGroupHelper.GetFilterTemperatureSignals(), this, false, true);
        LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false), this, true, true);
        LinkPageOutputs = new LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this, true, true);
        LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this, true, true);

        // The calendar gets both the model's RtcLocal part and the whole model.
        CalendarContent = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);

        // These four link pages are registered with the base here, saved in OnSaveViewModel and
        // unbound in OnDisposePages. A new link page needs all three places.
        AddToPageLinks(LinkPageInputs);
        AddToPageLinks(LinkPageCommands);
        AddToPageLinks(LinkPageOutputs);
        AddToPageLinks(LinkPageFeedbacks);

        // Options and ready-time pages take no link page. Each signal page gets its matching link
        // page, so the temperature page works on LinkPageInputs.
        PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
        PageLocalCalendar = new FunctionManagerPageViewModel(new CalendarUc(), GroupReadyTime, this);
        PageTemperatureSignals = new FunctionManagerPageViewModel(new ProbeUc(), GroupTemperature, LinkPageInputs, this);
        PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
        PageOutputSignals = new FunctionManagerPageViewModel(new OutputUc(), GroupOutput, LinkPageOutputs, this);
        PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);

        // The options page is the one shown first.
        PageOptions.IsSelected = true;

        // PostLoad runs last, once the editor, link pages, calendar and pages all exist.
        PostLoad();
    }
    #endregion

    #region Save Model
    /// <summary>
    /// The note and icon are written first. Then each part saves its own state; the
    /// null-conditional calls skip any part that was never created.
    /// </summary>
    protected override void OnSaveViewModel()
    {
        FxModel.UserNote.Content.Value = UserNote;
        FxModel.Icon.Content.Value = IconSelected.Key;

        Editor?.Save();
        
        // All four link pages save with false; what the flag selects lives in LinkPageViewModel.
        LinkPageInputs?.Save(false);
        LinkPageCommands?.Save(false);
        LinkPageOutputs?.Save(false);
        LinkPageFeedbacks?.Save(false);

        CalendarContent?.Save();
    }
    #endregion

    #region Dispose Model
    /// <summary>
    /// Unbinds the link pages and the calendar; the editor is not touched here.
    /// </summary>
    protected override void OnDisposePages()
    {
        LinkPageCommands?.Unbind();
        LinkPageFeedbacks?.Unbind();

        CalendarContent?.Unbind();

        LinkPageOutputs?.Unbind();
        LinkPageInputs?.Unbind();
    }
    #endregion

    #region Overrides from ViewModel Base
    protected override void OnLoadIcons()
    {
        // Only two icons are offered, keyed CarHeating0 and CarHeating1, each loaded through
        // CustomIconHelper.
        IconList.Add(new KeyValuePair<string, System.Windows.Media.ImageSource>("CarHeating0", ResourceLoader.Images.CustomIconHelper.GetIcon("CarHeating0")));
        IconList.Add(new KeyValuePair<string, System.Windows.Media.ImageSource>("CarHeating1", ResourceLoader.Images.CustomIconHelper.GetIcon("CarHeating1")));

        // The selection is matched by the key stored in the model. If the stored key matches
        // neither entry, FirstOrDefault yields the default pair whose Key is null.
        IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
    }

    protected override void OnLoadFunctionSignals()
    {
        // Clearing first keeps repeated loads from stacking duplicate rows.
        SignalList.Clear();

        // SigMain and SigState rows are built with 0. Each row is followed by AddSignalLinks for
        // the same signal.
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain, 0));
        AddSignalLinks(FxModel.SigMain);

        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState, 0));
        AddSignalLinks(FxModel.SigState);

        // The custom row is seeded with the stored CustomOptions value and the state-bit map from
        // CarHeatingEnum. OnSaveFunctionSignals reads the edited flags back from this row.
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, CarHeatingEnum.GetMapStateBit()));
        AddSignalLinks(FxModel.SigCustom1);
    }

    protected override void OnSaveFunctionSignals()
    {
        // The custom row is found by matching RowId to SigCustom1's UId. If the list holds no such
        // row, CustomOptions keeps its old value.
        var getSig = SignalList.FirstOrDefault(o=> o.RowId == FxModel.SigCustom1.UId);
        if (getSig != null)
        {
            FxModel.CustomOptions.Content.Value = getSig.GetFlags();
        }
    }
    #endregion

    #region Editor ViewModel
    private EditorViewModel _editor;
    public EditorViewModel Editor
    {
        get { return _editor; }
        set
        {
            if (Equals(_editor, value)) return;
            _editor = value;
            OnPropertyChanged(nameof(Editor));
        }
    }
    #endregion
}
