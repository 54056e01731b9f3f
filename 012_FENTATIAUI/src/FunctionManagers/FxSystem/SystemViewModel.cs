/*
 * Drives the function manager screen for a FnSystem function. It takes an existing function or
 * creates a new one, and shares that single model with its EditorViewModel and the options page.
 * The constructor sets the model first, then builds the editor and the selected options page, and
 * calls PostLoad last. The overrides fill the icon and signal lists from the model. Saving writes
 * the user note and the icon key back to the model before the editor saves its own fields.
 */
using ResourceLoader.Images;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using DevExpress.Utils;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.FunctionManagers.FxSystem.Editor;
using FENTATIA.UI.FunctionManagers.FxSystem.Pages;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.FunctionManagers.FxSystem;

public class SystemViewModel : FunctionManagerBaseViewModel
{
    protected override void OnLoadIcons()
    {
        IconList.Add(new KeyValuePair<string, ImageSource>("System0", CustomIconHelper.GetIcon("System0")));
        // Only the "System0" icon exists here; if the model's icon key matches nothing,
        // IconSelected is the default pair with a null key.
        IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
    }

    protected override void OnLoadFunctionSignals()
    {
        // Clearing first keeps repeated loads from adding the diagnostic-bits signal twice.
        SignalList.Clear();
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigDiagBits));
        AddSignalLinks(FxModel.SigDiagBits);
    }

    private EditorViewModel? _editor = null;
    public EditorViewModel? Editor
    {
        get => _editor;
        set
        {
            if (Equals(_editor, value)) return;
            _editor = value;
            OnPropertyChanged();
        }
    }

    public FnSystem FxModel { get; }

    public SystemViewModel(MainViewViewModel mvvm, IFunction? iFun) : base(mvvm)
    {
        if (iFun != null)
            FxModel = FunHelper.GetAsPredefinedTypedFunction<FnSystem>(iFun);
        else
        {
            // Vytvoření nové funkce
            FxModel = new FnSystem();
            NewCreated = true;
        }

        FxBaseModel = FxModel;
        UserNote = FxModel.UserNote.Content.Value;

        Editor = new EditorViewModel(FxModel);
        PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
        PageOptions.IsSelected = true;
        PageCurrent = PageOptions;
        PostLoad();
    }

    protected override void OnSaveViewModel()
    {
        FxModel.UserNote.Content.Value = UserNote;
        FxModel.Icon.Content.Value = IconSelected.Key;
        Editor?.Save();
    }

    private FunctionManagerPageViewModel _pageOptions;
    public FunctionManagerPageViewModel PageOptions
    {
        get => _pageOptions;
        set
        {
            if (Equals(_pageOptions, value)) return;
            _pageOptions = value;
            OnPropertyChanged();
        }
    }

    protected override void OnDisposePages()
    {
    }
}
