/*
 * Live view model for the fan-coil editor. OnBind narrows the function to FnTemperatureZone, and
 * OnLoadData builds an EditorFanCoilViewModel over it with false as the last argument. Change
 * checks and saves both pass through to that editor.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorFanCoil;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveFanCoil;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FnTemperatureZone? _FxModel;
    private EditorFanCoilViewModel? _Editor;

    protected FnTemperatureZone? FxModel
    {
        get => _FxModel;
        set
        {
            // This guard skips notification when the same instance is assigned again.
            if (Equals(_FxModel, value)) return;
            _FxModel = value;
            OnPropertyChanged();
        }
    }

    public EditorFanCoilViewModel? Editor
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
        // The value is null unless the bound function is an FnTemperatureZone.
        FxModel = FxBase as FnTemperatureZone;
    }

    protected override void OnLoadData()
    {
        // This depends on OnBind having run; the model is passed unchecked to the constructor.
        Editor = new EditorFanCoilViewModel(FxModel!, null, 0, false);
    }

    protected override void OnCheckChanged()
    {
        // IsModified is updated only once an editor exists.
        if (Editor != null) IsModified = Editor.CheckData();
    }

    protected override void OnSave()
    {
        // Nothing happens when no editor has been created.
        Editor?.Save();
    }
}
