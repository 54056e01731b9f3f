/*
 * Live editor for sequence B of a smart-light function, built on the LiveEditorBaseViewModel
 * hooks. OnBind casts the bound function to FnSmartLight, OnLoadData wraps it in an
 * EditorSequenceViewModel, and the modified check and the save are passed to that editor.
 * OnLoadData uses FxModel, so it needs OnBind to have run.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorSequence;
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorSequenceB;

public class LiveEditorSequenceBViewModel : LiveEditorBaseViewModel
{
    private EditorSequenceViewModel _Editor;
    public EditorSequenceViewModel Editor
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

    public LiveEditorSequenceBViewModel()
    {
        this.Title = Localization.Keys.Function.SmartLight.Parameters.Sequence.TitleB.Localize();
    }

    protected override void OnBind()
    {
        this.FxModel = this.FxBase as FnSmartLight;
    }

    protected override void OnLoadData()
    {
        // This is the same editor type as sequence A's; the only difference is 1 instead of 0 as
        // the third argument.
        this.Editor = new EditorSequenceViewModel(FxModel, null, 1, true);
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
