/*
 * Shows the live basic editor for a temperature system function in a DevExpress window.
 * BindFunction goes to the DataContext view model, which casts the bound function to
 * FnTemperatureSystem in OnBind. It builds an EditorBasicViewModel over that model in OnLoadData.
 * It then exposes the editor's CheckData as IsModified and hands saving to the editor's Save.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorBasic;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.EditorsLive.EditorLiveBasic;

public partial class LiveEditorUc : DXWindow
{
    public LiveEditorUc()
    {
        InitializeComponent();
    }

    public LiveEditorBaseViewModel? ViewModel => DataContext as LiveEditorBaseViewModel;

    /// <summary>
    /// DataContext must already be a LiveEditorBaseViewModel; otherwise ViewModel is null and this
    /// call throws.
    /// </summary>
    public void BindFunction(FnBase fun)
    {
        ViewModel.BindFunction(fun);
    }
}

/// <summary>
/// ViewModel pro LiveEditorUc – płynnie spina změny z Editoru
/// do chování LiveEditorBase (IsModified).
/// </summary>
public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FENTATIA.Model.Core.Functions.v2.FnTemperatureSystem? _fxModel;
    private EditorBasicViewModel? _editor;

    protected FENTATIA.Model.Core.Functions.v2.FnTemperatureSystem? FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged();
        }
    }

    public EditorBasicViewModel? Editor
    {
        get => _editor;
        set
        {
            if (Equals(_editor, value)) return;
            _editor = value;
            OnPropertyChanged();
        }
    }

    protected override void OnBind()
    {
        FxModel = FxBase as FENTATIA.Model.Core.Functions.v2.FnTemperatureSystem;
    }

    protected override void OnLoadData()
    {
        Editor = new EditorBasicViewModel(FxModel);
    }

    /// <summary>
    /// IsModified stays unchanged while Editor is null, which holds until OnLoadData has run.
    /// </summary>
    protected override void OnCheckChanged()
    {
        if (Editor != null)
            IsModified = Editor.CheckData();
    }

    protected override void OnSave()
    {
        Editor?.Save();
    }
}
