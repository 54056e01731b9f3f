/*
 * Live editor for the TableTc part of a smart-light function, built on the LiveEditorBaseViewModel
 * hooks. OnBind casts the bound function to FnSmartLight, OnLoadData builds an
 * EditorTableTcViewModel over it, and the modified check and the save go through that editor.
 * OnLoadData reads FxModel, so OnBind has to run before it.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorTableTc;
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorTableTc;

public class LiveEditorTableTcViewModel : LiveEditorBaseViewModel
{
    private EditorTableTcViewModel _Editor;

    public EditorTableTcViewModel Editor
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

    public LiveEditorTableTcViewModel()
    {
        this.Title = Localization.Keys.Function.SmartLight.Parameters.TableTc.Title.Localize();
    }

    protected override void OnBind()
    {
        this.FxModel = this.FxBase as FnSmartLight;
    }

    protected override void OnLoadData()
    {
        this.Editor = new EditorTableTcViewModel(FxModel, null, 0, true);
    }

    protected override void OnCheckChanged()
    {
        // IsModified is left untouched while the editor has not been built yet.
        if (this.Editor is not null) this.IsModified = this.Editor.CheckData();
    }

    protected override void OnSave()
    {
        this.Editor?.Save();
    }
}
