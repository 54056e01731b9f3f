/*
 * Live view model for the control-mode editor. Binding casts the function to a temperature zone,
 * and loading creates an EditorControlModeViewModel from it. Modification checks and saves are
 * delegated to that editor. Unlike the auxiliary, basic and set-point variants, this one passes
 * false as the final constructor argument.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorControlMode;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveControlMode;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FnTemperatureZone? _FxModel;
    private EditorControlModeViewModel? _Editor;

    protected FnTemperatureZone? FxModel
    {
        get => _FxModel;
        set
        {
            // Reassigning the same model raises no notification.
            if (Equals(_FxModel, value)) return;
            _FxModel = value;
            OnPropertyChanged();
        }
    }

    public EditorControlModeViewModel? Editor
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
        // A function of another type yields a null FxModel.
        FxModel = FxBase as FnTemperatureZone;
    }

    protected override void OnLoadData()
    {
        // FxModel is expected to be set by OnBind already; the final argument here is false.
        Editor = new EditorControlModeViewModel(FxModel!, null, 0, false);
    }

    protected override void OnCheckChanged()
    {
        // IsModified mirrors CheckData and is left as it was while no editor exists.
        if (Editor != null) IsModified = Editor.CheckData();
    }

    protected override void OnSave()
    {
        // Saving does nothing before an editor has been loaded.
        Editor?.Save();
    }
}
