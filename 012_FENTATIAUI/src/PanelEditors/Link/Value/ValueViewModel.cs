/*
 * Edits a value link made of high and low thresholds plus two nested action panels that hold the
 * rising and falling commands. The thresholds are plain properties copied to and from the link.
 * Work on the commands is forwarded to the nested ActionPanelViewModel instances for reload,
 * default, refresh, copy and save. The panels are created only in the constructor; if the link is
 * not a LinkValue they stay null, and the null-conditional calls simply skip them.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.PanelEditors.Link.Value;

public class ValueViewModel : LinkPanelBaseViewModel
{
    private double _high;//high表示開[安全讀,0,1range]
    private double _low;//low表示關[安全讀,0,1range]
    private ActionPanelViewModel _actionRising;//Rising處理結果
    private ActionPanelViewModel _actionFalling;//Falling處理結果

    public ValueViewModel(BaseLink link, FENTATIA.Model.Core.Functions.FnBase fun)
        : base(link, fun)
    {
        // The fields and the action panels are loaded here directly; OnReload only reloads panels
        // that already exist and never creates them.
        if (_LinkBase is not LinkValue l)
            return;

        High = l.High;
        Low = l.Low;
        ActionRising = LinkEditorHelper.LoadCommand(_fun, l.Rising);
        ActionFalling = LinkEditorHelper.LoadCommand(_fun, l.Falling);


    }

    protected override void OnReload()
    {
        if (_LinkBase is not LinkValue l)
            return;

        High = l.High;
        Low = l.Low;

        ActionRising?.Reload();
        ActionFalling?.Reload();

    }

    protected override void OnDefault()
    {
        // No fallback object is made here: a missing default, or one of another type, leaves every
        // value unchanged.
        if (_fun?.GeDefaultLinkCommandValue() is not LinkValue l)
            return;


        High = l.High;
        Low = l.Low;
        ActionRising?.PasteCommand(l.Rising);
        ActionFalling?.PasteCommand(l.Falling);
    }


    protected override void OnRefresh()
    {
        ActionRising?.Refresh();
        ActionFalling?.Refresh();
    }

    protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
    {
        if (vb is not ValueViewModel v)
            return;

        High = v.High;
        Low = v.Low;
        // Copies into this editor's own panels rather than taking over the source's panel
        // instances.
        ActionRising?.CopyFrom(v.ActionRising);
        ActionFalling?.CopyFrom(v.ActionFalling);
    }

    protected override void OnSave()
    {
        if (_LinkBase is not LinkValue l)
            return;

        l.High = this.High;
        l.Low = this.Low;
        // A null panel stores a null command in the link.
        l.Rising = this.ActionRising?.SaveAndGetCommand();
        l.Falling = this.ActionFalling?.SaveAndGetCommand();
    }

    public double High
    {
        get { return _high; }
        set
        {
            if (_high == value)
                return;
            _high = value;
            OnPropertyChanged(nameof(High));
        }
    }

    public double Low
    {
        get { return _low; }
        set
        {
            if (_low == value)
                return;
            _low = value;
            OnPropertyChanged(nameof(Low));
        }
    }

    public ActionPanelViewModel ActionRising
    {
        get { return _actionRising; }
        set
        {
            if (Equals(_actionRising, value))
                return;
            _actionRising = value;
            OnPropertyChanged(nameof(ActionRising));
        }
    }

    public ActionPanelViewModel ActionFalling
    {
        get { return _actionFalling; }
        set
        {
            if (Equals(_actionFalling, value))
                return;
            _actionFalling = value;
            OnPropertyChanged(nameof(ActionFalling));
        }
    }


}
