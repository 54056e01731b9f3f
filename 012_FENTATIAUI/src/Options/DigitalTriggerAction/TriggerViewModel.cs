/*
 * Holds the bindable state of one digital trigger: its system name, checked flag, visibility and
 * its list of action rows. Each setter raises PropertyChanged only on a real change. AddAction
 * builds action rows with localized labels and ignores any name already in the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Options.DigitalTriggerAction
{
    public class TriggerViewModel : BaseViewModel
    {
        private string _systemName;
        private bool _isChecked;
        /// <summary>
        /// Visibility.Visible is the enum's default value, so a trigger that is never filled stays
        /// visible.
        /// </summary>
        private Visibility _isVisible;
        private ObservableCollection<ActionViewModel> _actions;

        public TriggerViewModel()
        {
            // Actions is created here so that AddAction can query it right away without a null
            // check.
            Actions = new ObservableCollection<ActionViewModel>();
        }

        public string SystemName
        {
            get => _systemName;
            set
            {
                // The comparison is ordinal, so names that differ only in case or culture still
                // count as a change.
                if (string.Equals(_systemName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _systemName = value;
                OnPropertyChanged(nameof(SystemName));
            }
        }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        public Visibility IsVisible
        {
            get => _isVisible;
            set
            {
                if (_isVisible == value)
                {
                    return;
                }

                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        public ObservableCollection<ActionViewModel> Actions
        {
            get => _actions;
            set
            {
                if (Equals(_actions, value))
                {
                    return;
                }

                _actions = value;
                OnPropertyChanged(nameof(Actions));
            }
        }

        /// <summary>
        /// A second call with an existing name is dropped and leaves that row untouched. For
        /// example, AddAction("A", true) followed by AddAction("A", false) keeps IsEnable true.
        /// Names are compared with case-sensitive Equals.
        /// </summary>
        public void AddAction(string sysName, bool isEnable = false, bool isChecked = false, string ownerPartNumber = "")
        {
            if (Actions.Any(a => a.SystemName.Equals(sysName)))
            {
                return;
            }

            // The label is looked up from the owning part number and the action name, so one
            // action name can show different text for different parts.
            string actLabel = LocalizationActionHelper.GetActionLocalization(ownerPartNumber, sysName);

            var actionVm = new ActionViewModel
            {
                SystemName = sysName,
                IsEnable = isEnable,
                IsChecked = isChecked,
                Label = actLabel
            };

            Actions.Add(actionVm);
        }
    }
}
