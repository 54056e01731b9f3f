/*
 * Live view model that adapts the base live-editor lifecycle to the auxiliary editor. OnBind
 * narrows the bound function to a temperature zone, and OnLoadData wraps it in an
 * EditorAuxiliaryViewModel. OnCheckChanged and OnSave then delegate to that editor.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorAuxiliary;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveAuxiliary;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FnTemperatureZone? _FxModel;
    private EditorAuxiliaryViewModel? _Editor;

    protected FnTemperatureZone? FxModel
    {
        get => _FxModel;
        set
        {
            // A repeated assignment of the same value returns early, so bindings get no redundant
            // PropertyChanged.
            if (Equals(_FxModel, value)) return;
            _FxModel = value;
            OnPropertyChanged();
        }
    }

    public EditorAuxiliaryViewModel? Editor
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
        // The 'as' cast leaves FxModel null when the bound function is not an FnTemperatureZone.
        FxModel = FxBase as FnTemperatureZone;
    }

    protected override void OnLoadData()
    {
        // This relies on OnBind having set FxModel; a null model is passed through unchecked to
        // the editor constructor.
        Editor = new EditorAuxiliaryViewModel(FxModel!, null, 0, true);
    }

    protected override void OnCheckChanged()
    {
        // IsModified takes whatever CheckData reports; it stays unchanged until an editor exists.
        if (Editor != null) IsModified = Editor.CheckData();
    }

    protected override void OnSave()
    {
        // Nothing is saved if OnLoadData never created an editor.
        Editor?.Save();
    }
}
