/*
 * Edits the single on/off GuideLed setting of a StandardGuideLed option. OnLoad keeps the option
 * taken from Option. OnUndo and OnDefault set GuideLed from its Value or Default, OnSave writes
 * GuideLed back, and OnCopyFrom takes GuideLed from another view model of this type.
 */
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcStdGuideLightViewModel : GlobalPanelBaseSignalViewModel
    {
        #region Field
        /// <summary>
        /// Null when Option is not a StandardGuideLed, which makes Undo, Default and Save do
        /// nothing.
        /// </summary>
        private StandardGuideLed _opt;
        private bool _guideLed;
        #endregion

        #region Event handler
        protected override void OnLoad()
        {
            _opt = Option as StandardGuideLed;
        }

        protected override void OnUndo()
        {
            if (_opt == null) return;

            GuideLed = _opt.GuideLed.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null) return;

            GuideLed = _opt.GuideLed.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // A view model of another type, or a null one, leaves GuideLed unchanged.
            if (gp.GetViewModel() is not UcStdGuideLightViewModel std) return;

            GuideLed = std.GuideLed;
        }

        protected override void OnSave()
        {
            if (_opt == null) return;

            _opt.GuideLed.Value = GuideLed;
        }
        #endregion

        #region Properies

        public bool GuideLed
        {
            get { return _guideLed; }
            set
            {
                // Assigning the current value raises no notification.
                if (Equals(_guideLed, value)) return;
                _guideLed = value;
                OnPropertyChanged(nameof(GuideLed));
            }
        }
        #endregion

    }
}
