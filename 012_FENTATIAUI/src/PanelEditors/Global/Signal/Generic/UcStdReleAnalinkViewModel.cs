/*
 * View model for a panel that offers a two-entry work-mode list for binding. Whenever visibility
 * is updated, it copies the valid minimum, maximum and resolution from _optSig into the base-class
 * properties. A flag blocks re-entry while those values are being applied.
 */
using System.Collections.Generic;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    /// <summary>
    /// View model principale del pannello standard.
    /// </summary>
    public class UcStdReleAnalinkViewModel : GlobalPanelBaseSignalViewModel
    {
        private IDictionary<int, string> _workModeList;
        /// <summary>
        /// Re-entry guard: if setting ValidMin, ValidMax or Resolution calls back into
        /// OnUpdateVisibility, the nested call returns at once.
        /// </summary>
        private bool _applyingModeRange;

        public UcStdReleAnalinkViewModel()
        {
            WorkModeList = new Dictionary<int, string>();

            // Keys 0 and 1 are the work-mode values, and each maps to its display text.
            WorkModeList.Add(0, Keys.Tags.VarName.DigitalOutput.Rel);
            WorkModeList.Add(1, "Analink");
        }

        public IDictionary<int, string> WorkModeList
        {
            get { return _workModeList; }
            set
            {
                // Dictionary instances compare by reference, so assigning a new dictionary with
                // the same content still raises the change notification.
                if (Equals(_workModeList, value))
                    return;

                _workModeList = value;
                OnPropertyChanged("WorkModeList");
            }
        }

        protected override void OnUpdateVisibility()
        {
            if (_applyingModeRange || _optSig == null)
                return;

            _applyingModeRange = true;

            try
            {
                ValidMin = _optSig.ValueMin.Value;
                ValidMax = _optSig.ValueMax.Value;
                Resolution = (int)_optSig.Resolution.Value;
            }
            finally
            {
                // The finally block clears the flag even if reading a range value throws, so later
                // updates are not skipped.
                _applyingModeRange = false;
            }
        }
    }
}
