/*
 * Live view model for the set-point editor. It binds a function as a temperature zone, wraps it in
 * an EditorSetPointsViewModel when data loads, and routes change detection and saving to that
 * editor.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorSetPoints;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveSetPoints;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FnTemperatureZone? _FxModel;
    private EditorSetPointsViewModel? _Editor;

    protected FnTemperatureZone? FxModel
    {
        get => _FxModel;
        set
        {
            // PropertyChanged is raised only when the model actually changes.
            if (Equals(_FxModel, value)) return;
            _FxModel = value;
            OnPropertyChanged();
        }
    }

    public EditorSetPointsViewModel? Editor
    {
        get => _Editor;
        set
        {
            if (Equals(_Editor, value)) return;
            _Editor = value;
            OnPropertyChanged();
        }
    }


    protected override void OnBind()
    {
        // The model becomes null if the function is not a temperature zone.
        FxModel = FxBase as FnTemperatureZone;
    }

    protected override void OnLoadData()
    {
        // FxModel must already be set by OnBind; the last argument is true, as in the auxiliary
        // and basic variants.
        Editor = new EditorSetPointsViewModel(FxModel!, null, 0, true);
    }

    protected override void OnCheckChanged()
    {
        // IsModified keeps its old value while no editor exists.
        if (Editor != null) IsModified = Editor.CheckData();
    }

    protected override void OnSave()
    {
        // Saving is skipped when no editor has been loaded.
        Editor?.Save();
    }
}
