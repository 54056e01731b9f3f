/*
 * Live view model that runs the basic temperature-zone editor through the base live-editor
 * lifecycle. Binding casts the function to FnTemperatureZone, and loading builds an
 * EditorBasicViewModel around it. Change checks and saves are forwarded to that editor.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorBasic;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveBasic;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FnTemperatureZone? _FxModel;
    private EditorBasicViewModel? _Editor;

    protected FnTemperatureZone? FxModel
    {
        get => _FxModel;
        set
        {
            // PropertyChanged fires only when the stored model actually changes.
            if (Equals(_FxModel, value)) return;
            _FxModel = value;
            OnPropertyChanged();
        }
    }

    public EditorBasicViewModel? Editor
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
        // The result is null for any function that is not a temperature zone.
        FxModel = FxBase as FnTemperatureZone;
    }

    protected override void OnLoadData()
    {
        // OnBind must run first, because FxModel is passed with the null-forgiving operator.
        Editor = new EditorBasicViewModel(FxModel!, null, 0, true);
    }

    protected override void OnCheckChanged()
    {
        // Without an editor, the previous IsModified value is kept.
        if (Editor != null) IsModified = Editor.CheckData();
    }

    protected override void OnSave()
    {
        // Saving is a no-op until an editor has been loaded.
        Editor?.Save();
    }
}
