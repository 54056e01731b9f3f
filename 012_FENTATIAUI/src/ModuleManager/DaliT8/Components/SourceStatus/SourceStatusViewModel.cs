/*
 * Bindable state for a three-way source indicator. The constructor sets a fixed caption for each
 * of three rows. Reload turns a ControlGearSourceEnum value into three numeric flags that pair
 * with those captions by position. Every setter raises a change notification only when the new
 * value differs, so bound views refresh only on real changes.
 */
using System;
using System.Windows;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DaliT8.Components.SourceStatus
{
    public class SourceStatusViewModel : BaseViewModel
    {
        /// <summary>
        /// The captions are fixed in Field, Gateway, Project order, which is the same order Reload
        /// uses for R0, R1 and R2.
        /// </summary>
        public SourceStatusViewModel()
        {
            R0Txt = Keys.ModuleManager.DaliT8.Source.Field;
            R1Txt = Keys.ModuleManager.DaliT8.Source.Gateway;
            R2Txt = Keys.ModuleManager.DaliT8.Source.Project;
        }

        /// <summary>
        /// Exactly one flag is set to 1 for a known source and all stay 0 for any other value, each
        /// under its own caption.
        /// </summary>
        public void Reload(ControlGearSourceEnum diag)
        {
            R0 = diag == ControlGearSourceEnum.Field ? 1 : 0;
            R1 = diag == ControlGearSourceEnum.Gateway ? 1 : 0;
            R2 = diag == ControlGearSourceEnum.Project ? 1 : 0;
        }

        /// <summary>
        /// When set through Reload, each of the three flag fields holds only 0 or 1.
        /// </summary>
        private int _r0;

        public int R0
        {
            get => _r0;
            set
            {
                if (_r0 == value)
                    return;

                _r0 = value;
                OnPropertyChanged();
            }
        }

        private int _r1;

        public int R1
        {
            get => _r1;
            set
            {
                if (_r1 == value)
                    return;

                _r1 = value;
                OnPropertyChanged();
            }
        }

        private int _r2;

        public int R2
        {
            get => _r2;
            set
            {
                if (_r2 == value)
                    return;

                _r2 = value;
                OnPropertyChanged();
            }
        }

        private string _r0Txt;

        public string R0Txt
        {
            get => _r0Txt;
            set
            {
                // An ordinal comparison means a caption that differs only in letter case still
                // counts as a change and is re-raised.
                if (string.Equals(_r0Txt, value, StringComparison.Ordinal))
                    return;

                _r0Txt = value;
                OnPropertyChanged();
            }
        }

        private string _r1Txt;

        public string R1Txt
        {
            get => _r1Txt;
            set
            {
                if (string.Equals(_r1Txt, value, StringComparison.Ordinal))
                    return;

                _r1Txt = value;
                OnPropertyChanged();
            }
        }

        private string _r2Txt;

        public string R2Txt
        {
            get => _r2Txt;
            set
            {
                if (string.Equals(_r2Txt, value, StringComparison.Ordinal))
                    return;

                _r2Txt = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts collapsed, and nothing in this class changes it, so showing the data is left to
        /// whoever holds this view model.
        /// </summary>
        private Visibility _dataVisibility = Visibility.Collapsed;

        public Visibility DataVisibility
        {
            get => _dataVisibility;
            set
            {
                if (_dataVisibility == value)
                    return;

                _dataVisibility = value;
                OnPropertyChanged();
            }
        }
    }
}
