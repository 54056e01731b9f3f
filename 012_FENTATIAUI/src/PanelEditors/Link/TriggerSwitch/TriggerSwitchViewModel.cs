/*
 * Edits a trigger-switch link as three flags: inverted, rising and falling. OnReload and OnDefault
 * copy them from a LinkTriggerSwitch, and OnCopyFrom copies them from another
 * TriggerSwitchViewModel. OnSave writes the same three values back into the link.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.UI.PanelEditors.Link.TriggerSwitch
{
    public class TriggerSwitchViewModel : LinkPanelBaseViewModel
    {
        #region Fields
        private bool _Inverted;
        private bool _Rising;
        private bool _Falling;
        #endregion

        #region Constructor Function        
        public TriggerSwitchViewModel(BaseLink link, FnBase fun) : base(link, fun, null)
        {
            // No signal is passed to the base; the constructor calls the inherited Reload.
            Reload();
        }

        #endregion

        #region Protected Functions
        protected override void OnReload()
        {
            // A link of another type returns early and leaves the flags as they are.
            LinkTriggerSwitch obj = _LinkBase as LinkTriggerSwitch;
            if (obj == null)
            {
                return;
            }

            Inverted = obj.Inverted;
            Rising = obj.Rising;
            Falling = obj.Falling;
        }

        protected override void OnDefault()
        {
            // The default comes from GeDefaultLinkCommandSwitch, the same call that
            // SwitchViewModel casts to LinkSwitch. If the result is not a LinkTriggerSwitch, a new
            // LinkTriggerSwitch supplies the values.
            LinkTriggerSwitch obj = _fun.GeDefaultLinkCommandSwitch() as LinkTriggerSwitch;
            if (obj == null)
            {
                obj = new LinkTriggerSwitch();
            }

            Inverted = obj.Inverted;
            Rising = obj.Rising;
            Falling = obj.Falling;
        }

        protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
        {
            // Flags are copied only from another TriggerSwitchViewModel; any other source changes
            // nothing.
            TriggerSwitchViewModel cvb = vb as TriggerSwitchViewModel;
            if (cvb == null)
            {
                return;
            }

            Inverted = cvb.Inverted;
            Rising = cvb.Rising;
            Falling = cvb.Falling;
        }

        protected override void OnSave()
        {
            // Writes the three flags back only when the link is a LinkTriggerSwitch.
            LinkTriggerSwitch obj = _LinkBase as LinkTriggerSwitch;
            if (obj == null)
            {
                return;
            }

            obj.Inverted = Inverted;
            obj.Rising = Rising;
            obj.Falling = Falling;
        }

        #endregion


        #region Public Property

        public bool Inverted
        {
            get { return _Inverted; }
            set
            {
                if (_Inverted == value)
                    return;
                _Inverted = value;

                OnPropertyChanged("Inverted");
            }
        }

        public bool Rising
        {
            get { return _Rising; }
            set
            {
                if (_Rising == value)
                    return;
                _Rising = value;

                OnPropertyChanged("Rising");
            }
        }

        public bool Falling
        {
            get { return _Falling; }
            set
            {
                if (_Falling == value)
                    return;
                _Falling = value;

                OnPropertyChanged("Falling");
            }
        }


        #endregion
    }
}
