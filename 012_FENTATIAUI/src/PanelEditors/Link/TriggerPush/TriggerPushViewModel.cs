/*
 * Edits a push-trigger link as five flags: inverted, rising, click, long and very long. Each hook
 * copies the same five values in one direction. OnReload and OnDefault copy them from a
 * LinkTriggerPush into the properties, OnCopyFrom copies them from another TriggerPushViewModel,
 * and OnSave writes them from the properties back to the link. The properties raise
 * PropertyChanged only when a value actually changes.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.UI.PanelEditors.Link.TriggerPush
{
    public class TriggerPushViewModel : LinkPanelBaseViewModel
    {
        #region Fields

        private bool _Inverted;
        private bool _Rising;
        private bool _Click;
        private bool _Long;
        private bool _VeryLong;

        #endregion


        #region Constructor Function
        public TriggerPushViewModel(BaseLink link, FnBase fun) : base(link, fun, null)
        {
            // No signal is passed to the base; unlike SwitchViewModel, which copies values in its
            // constructor, this one calls the inherited Reload.
            Reload();
        }

        #endregion


        #region Protected Functions

        protected override void OnReload()
        {
            // If the link is not a LinkTriggerPush, the properties keep whatever values they
            // already hold.
            LinkTriggerPush obj = _LinkBase as LinkTriggerPush;
            if (obj == null)
            {
                return;
            }

            Inverted = obj.Inverted;
            Rising = obj.Rising;
            Click = obj.Click;
            Long = obj.Long;
            VeryLong = obj.VeryLong;
        }

        protected override void OnDefault()
        {
            // Unlike OnReload, a failed cast does not return. A new LinkTriggerPush is used
            // instead, so the flags take that class's initial values.
            LinkTriggerPush obj = _fun.GeDefaultLinkCommandPush() as LinkTriggerPush;
            if (obj == null)
            {
                obj = new LinkTriggerPush();
            }

            Inverted = obj.Inverted;
            Rising = obj.Rising;
            Click = obj.Click;
            Long = obj.Long;
            VeryLong = obj.VeryLong;
        }

        protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
        {
            // A source of any other panel type leaves every flag unchanged.
            TriggerPushViewModel cvb = vb as TriggerPushViewModel;
            if (cvb == null)
            {
                return;
            }

            Inverted = cvb.Inverted;
            Rising = cvb.Rising;
            Click = cvb.Click;
            Long = cvb.Long;
            VeryLong = cvb.VeryLong;
        }

        protected override void OnSave()
        {
            // Writes all five flags back; a link of another type is not touched.
            LinkTriggerPush obj = _LinkBase as LinkTriggerPush;
            if (obj == null)
            {
                return;
            }

            obj.Inverted = Inverted;
            obj.Rising = Rising;
            obj.Click = Click;
            obj.Long = Long;
            obj.VeryLong = VeryLong;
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

        public bool Click
        {
            get { return _Click; }
            set
            {
                if (_Click == value)
                    return;
                _Click = value;

                OnPropertyChanged("Click");
            }
        }

        public bool Long
        {
            get { return _Long; }
            set
            {
                if (_Long == value)
                    return;
                _Long = value;

                OnPropertyChanged("Long");
            }
        }

        public bool VeryLong
        {
            get { return _VeryLong; }
            set
            {
                if (_VeryLong == value)
                    return;
                _VeryLong = value;

                OnPropertyChanged("VeryLong");
            }
        }


        #endregion
    }
}
