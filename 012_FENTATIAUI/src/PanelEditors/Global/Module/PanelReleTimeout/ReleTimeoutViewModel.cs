/*
 * Edits a single relay timeout, stored as an index into a fixed list of choices. Nothing is cached
 * at load. Undo, default and save each cast Option to ReleTimeout again and skip their work when
 * that fails. Copy reads the timeout from another panel of the same type.
 */
using System;
using System.Collections.Generic;

using FENTATIA.Localization;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.OptionModels.Modules.ReleTimeout;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelReleTimeout
{
    public class ReleTimeoutViewModel : GlobalPanelBaseSinViewModel
    {
        private IDictionary<int, string> _TimeoutList;
        private int _Timeout;

        /// <summary>
        /// Seconds symbol fetched once per instance from the engineering-unit singleton and used to
        /// build the timeout labels.
        /// </summary>
        private readonly string sec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec", false);

        public ReleTimeoutViewModel()
            : base()
        {
            // Keys 0 to 5 are what Timeout stores. Key 0 shows Disabled, and key 1 shows "5 " plus
            // the seconds symbol.
            this.TimeoutList = new Dictionary<int, string>();
            this.TimeoutList.Add(0, "Disabled");
            this.TimeoutList.Add(1, "5 " + sec);
            this.TimeoutList.Add(2, "10 " + sec);
            this.TimeoutList.Add(3, "20 " + sec);
            this.TimeoutList.Add(4, "30 " + sec);
            this.TimeoutList.Add(5, "60 " + sec);
        }

        /// <summary>
        /// Left empty because each hook below casts Option itself instead of relying on a field set
        /// here.
        /// </summary>
        protected override void OnLoad()
        {

        }

        protected override void OnUndo()
        {
            // Casting at call time means the hook follows whatever Option holds now; a null or
            // other type makes undo a no-op.
            ReleTimeout opt = Option as ReleTimeout;

            if (opt == null)
                return;

            this.Timeout = opt.Timeout.Value;
        }

        protected override void OnDefault()
        {
            ReleTimeout opt = Option as ReleTimeout;

            if (opt == null)
                return;

            this.Timeout = opt.Timeout.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Copies only from a panel whose view model is a ReleTimeoutViewModel, and other cases
            // return with no change.
            ReleTimeoutViewModel vm = gp.GetViewModel() as ReleTimeoutViewModel;

            if (vm == null)
                return;

            this.Timeout = vm.Timeout;
        }

        protected override void OnSave()
        {
            ReleTimeout opt = Option as ReleTimeout;

            if (opt == null)
                return;

            // Writes the selected list key, not a time in seconds, into the option.
            opt.Timeout.Value = this.Timeout;
        }

        public IDictionary<int, string> TimeoutList
        {
            get
            {
                return _TimeoutList;
            }
            set
            {
                if (object.Equals(_TimeoutList, value))
                    return;

                _TimeoutList = value;
                OnPropertyChanged("TimeoutList");
            }
        }

        public int Timeout
        {
            get
            {
                return _Timeout;
            }
            set
            {
                // Skips the notification when the index is unchanged.
                if (_Timeout == value)
                    return;

                _Timeout = value;
                OnPropertyChanged("Timeout");
            }
        }
    }
}
