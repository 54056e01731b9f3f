/*
 * Edits a fire damper module's frame timeout. Bind copies the timeout choices and the current
 * selection from the options object into the view model. The user changes SelectedTimeout here,
 * and RestoreEditableValues later writes it back to the bound options. UnBind drops the link, so
 * any write after it does nothing.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Interfaces;
using FireDamperOptions = FENTATIA.ObjectModel.OptionModels.FireDamper.FireDamperModuleOptions;

namespace FENTATIA.UI.Options.FireDamperModuleOptions
{
    /// <summary>
    /// Offers the module's frame timeout choices and writes the chosen one back to SelectedTimeout.
    /// </summary>
    public class FireDamperModuleOptionsViewModel : BaseViewModel, IEditableViewModel
    {
        private FireDamperOptions _currentBoundOption;
        private List<FireDamperOptions.FrameTimeoutInfo> _framesTimeout;
        private int _selectedTimeout;

        public List<FireDamperOptions.FrameTimeoutInfo> FramesTimeout
        {
            get => _framesTimeout;
            set { _framesTimeout = value; OnPropertyChanged(nameof(FramesTimeout)); }
        }

        public int SelectedTimeout
        {
            get => _selectedTimeout;
            set { _selectedTimeout = value; OnPropertyChanged(nameof(SelectedTimeout)); }
        }

        public void Bind(IEditable elemToEdit)
        {
            // The cast gives null for any other editable type, so the old choices and selection
            // stay on screen while nothing is bound for writing back.
            _currentBoundOption = elemToEdit as FireDamperOptions;
            if (_currentBoundOption != null)
            {
                FramesTimeout = _currentBoundOption.FramesTimeout.FrameTimeoutInfos;
                // Only the number is copied, so a change to SelectedTimeout does not reach the
                // options until RestoreEditableValues runs.
                SelectedTimeout = _currentBoundOption.SelectedTimeout.Value;
            }
        }

        public void UnBind()
        {
            _currentBoundOption = null;
        }

        public void RestoreEditableValues()
        {
            if (_currentBoundOption != null)
            {
                // This is the only write to the model, and it happens only while Bind has kept a
                // matching options object.
                _currentBoundOption.SelectedTimeout.Value = SelectedTimeout;
            }
        }
    }
}
