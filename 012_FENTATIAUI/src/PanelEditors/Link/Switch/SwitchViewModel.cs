/*
 * Edits a switch link as an inverted flag plus two action panels, one for the rising command and
 * one for the falling command. The constructor builds both panels once from the link's commands.
 * The later reload, default, refresh, copy and save hooks only update or read those same panel
 * instances. When the link is not a LinkSwitch, both panels stay null, and each panel call below
 * is guarded with a null-conditional so it is skipped.
 */
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.UI.PanelEditors.Link.Switch
{
    public class SwitchViewModel : LinkPanelBaseViewModel
    {
        #region Fields

        private bool _Inverted;
        private ActionPanelViewModel? _ActionRising;
        private ActionPanelViewModel? _ActionFalling;

        #endregion

        #region Constructor Function
        /// <summary>
        /// No signal is passed to the base, and Reload is not called here; the starting values come
        /// from the direct copy below.
        /// </summary>
        public SwitchViewModel(BaseLink link, FnBase fun) : base(link, fun, null)
        {
            LinkSwitch obj = _LinkBase as LinkSwitch;
            if (obj != null)
            {
                Inverted = obj.Inverted;
                // The panels are created only here, so later hooks work on these instances rather
                // than replacing them.
                ActionRising = LinkEditorHelper.LoadCommand(_fun, obj.Rising,null);
                ActionFalling = LinkEditorHelper.LoadCommand(_fun, obj.Falling, null);
            }            
        }

        
        #endregion


        #region Protected Functions

        protected override void OnReload()
        {
            LinkSwitch obj = _LinkBase as LinkSwitch;
            if (obj == null)
            {
                return;
            }

            Inverted = obj.Inverted;            
            ActionRising?.Reload();
            ActionFalling?.Reload();
        }

        protected override void OnDefault()
        {
            // _fun is null-checked here, and a default that is not a LinkSwitch leaves the flag
            // and both panels unchanged.
            LinkSwitch obj = _fun?.GeDefaultLinkCommandSwitch() as LinkSwitch;
            if (obj == null)
            {
                return;
            }

            Inverted = obj.Inverted;
            // Commands are pasted into the existing panels, while Inverted is assigned directly.
            ActionRising?.PasteCommand(obj.Rising);
            ActionFalling?.PasteCommand(obj.Falling);
        }

        protected override void OnRefresh()
        {
            ActionRising?.Refresh();
            ActionFalling?.Refresh();
        }

        protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
        {
            // Nothing is copied unless the source is also a SwitchViewModel.
            SwitchViewModel cvb = vb as SwitchViewModel;
            if (cvb == null)
            {
                return;
            }

            Inverted = cvb.Inverted;
            ActionRising?.CopyFrom(cvb.ActionRising);
            ActionFalling?.CopyFrom(cvb.ActionFalling);            
        }

        protected override void OnSave()
        {
            LinkSwitch obj = _LinkBase as LinkSwitch;
            if (obj == null)
            {
                return;
            }

            obj.Inverted = Inverted;
            // If a panel is null, null is written to the command it would have supplied.
            obj.Rising = ActionRising?.SaveAndGetCommand();
            obj.Falling = ActionFalling?.SaveAndGetCommand();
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

        public ActionPanelViewModel? ActionRising
        {
            get { return _ActionRising; }
            set
            {
                if (Equals(_ActionRising, value))
                    return;
                _ActionRising = value;

                OnPropertyChanged("ActionRising");
            }
        }

        public ActionPanelViewModel? ActionFalling
        {
            get { return _ActionFalling; }
            set
            {
                if (Equals(_ActionFalling, value))
                    return;
                _ActionFalling = value;

                OnPropertyChanged("ActionFalling");
            }
        }

        #endregion
    }
}
