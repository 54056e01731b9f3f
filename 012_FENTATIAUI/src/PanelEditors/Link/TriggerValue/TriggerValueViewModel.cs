/*
 * Edits the high and low thresholds and the rising and falling flags of a trigger-value link. The
 * four hooks move the same four values in different directions: OnReload copies them from the
 * link, OnDefault from the function's default link, OnCopyFrom from another editor of this type,
 * and OnSave writes them back into the link. Each hook returns without any change when its source
 * or target is not of the expected type.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.UI.PanelEditors.Link.TriggerValue;

public class TriggerValueViewModel : LinkPanelBaseViewModel
{
    private double _high;//high表示開[安全讀,0,1range]
    private double _low;//low表示關[安全讀,0,1range]
    private bool _rising;//Rising處理結果
    private bool _falling;//Falling處理結果
    public TriggerValueViewModel(BaseLink link, FENTATIA.Model.Core.Functions.FnBase fun)
        : base(link, fun)
    {
        // Fills the properties as soon as the view model is built, through the base class's
        // Reload.
        Reload();
    }

    protected override void OnReload()
    {
        if (_LinkBase is not LinkTriggerValue l)
            return;

        High = l.High;
        Low = l.Low;
        Rising = l.Rising;
        Falling = l.Falling;
    }

    protected override void OnDefault()
    {
        // Falls back to a new LinkTriggerValue when the function's default is missing or of
        // another type, so the properties take that new object's initial values instead of keeping
        // their current ones.
        var l = _fun.GeDefaultLinkCommandValue() as LinkTriggerValue ?? new LinkTriggerValue();

        High = l.High;
        Low = l.Low;
        Rising = l.Rising;
        Falling = l.Falling;
    }




    /// <summary>
    /// Only values from another TriggerValueViewModel are taken; any other editor type leaves this
    /// one unchanged.
    /// </summary>
    protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
    {
        if (vb is not TriggerValueViewModel m)
            return;

        High = m.High;
        Low = m.Low;
        Rising = m.Rising;
        Falling = m.Falling;
    }

    protected override void OnSave()
    {
        if (_LinkBase is not LinkTriggerValue l)
            return;

        l.High = High;
        l.Low = Low;
        l.Rising = Rising;
        l.Falling = Falling;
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

    public bool Rising
    {
        get { return _rising; }
        set
        {
            if (_rising == value)
                return;
            _rising = value;
            OnPropertyChanged(nameof(Rising));
        }
    }

    public bool Falling
    {
        get { return _falling; }
        set
        {
            if (_falling == value)
                return;
            _falling = value;
            OnPropertyChanged(nameof(Falling));
        }
    }
}
