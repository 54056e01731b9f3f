/*
 * Live editor for the room-light part of a smart-light function, built on the
 * LiveEditorBaseViewModel hooks. OnBind casts the bound function to FnSmartLight, OnLoadData wraps
 * that model in an EditorRoomLightViewModel, and the modified check and the save both go to that
 * editor. OnLoadData reads FxModel, so it relies on OnBind having run first.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorRoomLight;
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorRoomLight;

public class LiveEditorRoomLightViewModel : LiveEditorBaseViewModel
{
    private EditorRoomLightViewModel _Editor;

    public EditorRoomLightViewModel Editor
    {
        get => this._Editor;

        set
        {
            if (Equals(_Editor, value)) return;
            this._Editor = value;
            this.OnPropertyChanged(nameof(Editor));
        }
    }

    private FnSmartLight _FxModel;

    protected FnSmartLight FxModel
    {
        get => this._FxModel;
        set
        {
            if (Equals(_FxModel, value)) return;

            this._FxModel = value;

            this.OnPropertyChanged(nameof(FxModel));
        }
    }

    public LiveEditorRoomLightViewModel()
    {
        this.Title = Localization.Keys.Function.SmartLight.Parameters.RoomLight.Title.Localize();
    }

    protected override void OnBind()
    {
        // The as cast leaves FxModel null when the bound function is not an FnSmartLight.
        this.FxModel = this.FxBase as FnSmartLight;
    }

    protected override void OnLoadData()
    {
        this.Editor = new EditorRoomLightViewModel(FxModel, null, 0, true);
    }

    protected override void OnCheckChanged()
    {
        if (this.Editor is not null) this.IsModified = this.Editor.CheckData();
    }

    protected override void OnSave()
    {
        this.Editor?.Save();
    }
}
