/*
 * Backs the flyout that collects options for a new driver-editor group: a phase mode chosen from
 * three mutually exclusive flags, a default phase, a predefined group name and five
 * signal-template switches. Turning one phase flag on clears the other two, and each change
 * recomputes GroupPhaseVisibility, so the phase selector shows only while a mode is chosen.
 * Opening the panel shows the Add button and reloads the name list from the ModbusDrivers
 * singleton. Running the command passes this instance to the editor's AddNewGroup and then marks
 * the editor's data unsaved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using FENTATIA.Localization;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.AddGroup
{
    /// <summary>
    /// Flyout ViewModel for adding a new group to the driver editor.
    /// Holds the group options (GroupPhase*, GroupNamePredefined, signal templates).
    /// </summary>
    public class AddGroupViewModel : FlyOutBaseViewModel
    {
        /// <summary>
        /// Owning editor, which receives this view model when the command runs.
        /// </summary>
        private readonly DriverEditorViewModel _vm;

        /// <summary>
        /// Backing fields for the three phase-mode flags. The public setters keep at most one of
        /// them true.
        /// </summary>
        private bool _GroupPhaseFixed;
        private bool _GroupPhaseFree;
        private bool _GroupPhaseSame;

        public AddGroupViewModel( DriverEditorViewModel vm )
        {
            _vm  = vm;
            Type = "DriverEditorNewGroup";
            Name = Localization.Keys.DriverEditor.FlyOutAddGroupHeader;

            PanelCmdText      = "Add";
            PanelCmdParameter = "NewGroup";

            // The phase choices are the enum names L1, L2 and L3 as strings, with L1 as the
            // starting default.
            GroupPhaseList = new List<string>
            { PhaseIdEnum.L1.ToString(), PhaseIdEnum.L2.ToString(), PhaseIdEnum.L3.ToString() };

            GroupPhaseDefault    = PhaseIdEnum.L1.ToString();
            // All three flags are still false here, so this yields Collapsed. The assignment is
            // needed because the backing field starts as Visibility.Visible, the enum's zero
            // value.
            GroupPhaseVisibility = GroupPhaseFixed || GroupPhaseFree || GroupPhaseSame
                ? Visibility.Visible
                : Visibility.Collapsed;

            // Empty until the panel opens and Reload runs, so bindings never see a null list.
            GroupNameList = new List<string>();
        }

        /// <summary>Updates the predefined name list every time the panel opens.</summary>
        protected override void OnOpenPanel()
        {
            PanelCmdVisibility = Visibility.Visible;
            // Reloading on each open picks up group names added since the flyout was last shown.
            Reload();
        }

        /// <summary>Refresh ComboBox source from Drivers.</summary>
        public void Reload()
        {
            // ToList builds a new list on each call, so the reference comparison in the
            // GroupNameList setter always sees a change, and the view is notified even when the
            // names are the same.
            GroupNameList = Drivers.GetGroupNames().ToList();
        }

        /// <summary>
        /// The cmd argument is not inspected. The editor gets this instance before the data is
        /// marked unsaved.
        /// </summary>
        protected override void OnPanelCmdParameterExecuted( string cmd )
        {
            // update your tree
            _vm.AddNewGroup(this);

            // mark dirty for save
            _vm.SetDataNotSaved();
        }

        // ───────── Bindable props ─────────

        public bool GroupPhaseFixed
        {
            get => _GroupPhaseFixed;
            set
            {
                if (_GroupPhaseFixed == value) return;
                _GroupPhaseFixed = value;
                OnPropertyChanged(nameof(GroupPhaseFixed));
                // Turning Fixed on clears the other two flags through their setters, Same first
                // and then Free, since the chained assignment runs right to left; each of those
                // setters notifies and recomputes visibility itself. Turning Fixed off clears
                // nothing. Example: with Free on, setting Fixed leaves Fixed true, Free and Same
                // false, and the selector Visible.
                if (_GroupPhaseFixed)
                    GroupPhaseFree = GroupPhaseSame = false;
                // Recomputed after the clearing so it reflects the final flags: Visible while any
                // flag is true, Collapsed once all three are false.
                GroupPhaseVisibility = GroupPhaseFixed || GroupPhaseFree || GroupPhaseSame
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        public bool GroupPhaseFree
        {
            get => _GroupPhaseFree;
            set
            {
                if (_GroupPhaseFree == value) return;
                _GroupPhaseFree = value;
                OnPropertyChanged(nameof(GroupPhaseFree));
                // Same exclusion as GroupPhaseFixed: turning Free on clears Same, then Fixed.
                if (_GroupPhaseFree)
                    GroupPhaseFixed = GroupPhaseSame = false;
                GroupPhaseVisibility = GroupPhaseFixed || GroupPhaseFree || GroupPhaseSame
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        public bool GroupPhaseSame
        {
            get => _GroupPhaseSame;
            set
            {
                if (_GroupPhaseSame == value) return;
                _GroupPhaseSame = value;
                OnPropertyChanged(nameof(GroupPhaseSame));
                // Turning Same on clears Fixed, then Free.
                if (_GroupPhaseSame)
                    GroupPhaseFree = GroupPhaseFixed = false;
                GroupPhaseVisibility = GroupPhaseFixed || GroupPhaseFree || GroupPhaseSame
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        private string _groupPhaseDefault;

        public string GroupPhaseDefault
        {
            get => _groupPhaseDefault;
            set
            {
                if (string.Equals(_groupPhaseDefault, value, StringComparison.Ordinal)) return;
                _groupPhaseDefault = value;
                OnPropertyChanged(nameof(GroupPhaseDefault));
            }
        }

        private IList<string> _groupPhaseList;

        public IList<string> GroupPhaseList
        {
            get => _groupPhaseList;
            set
            {
                // Reference comparison, so assigning a different list with equal contents still
                // notifies.
                if (Equals(_groupPhaseList, value)) return;
                _groupPhaseList = value;
                OnPropertyChanged(nameof(GroupPhaseList));
            }
        }

        private Visibility _groupPhaseVisibility;

        public Visibility GroupPhaseVisibility
        {
            get => _groupPhaseVisibility;
            set
            {
                if (_groupPhaseVisibility == value) return;
                _groupPhaseVisibility = value;
                OnPropertyChanged(nameof(GroupPhaseVisibility));
            }
        }

        private IList<string> _groupNameList;

        public IList<string> GroupNameList
        {
            get => _groupNameList;
            set
            {
                if (Equals(_groupNameList, value)) return;
                _groupNameList = value;
                OnPropertyChanged(nameof(GroupNameList));
            }
        }

        private string _groupNamePredefined;

        public string GroupNamePredefined
        {
            get => _groupNamePredefined;
            set
            {
                if (string.Equals(_groupNamePredefined, value, StringComparison.Ordinal)) return;
                _groupNamePredefined = value;
                OnPropertyChanged(nameof(GroupNamePredefined));
            }
        }

        /// <summary>
        /// The five signal-template flags are plain toggles, with no coupling to each other or to
        /// the phase flags.
        /// </summary>
        private bool _signalTemplateL1;

        public bool SignalTemplateL1
        {
            get => _signalTemplateL1;
            set
            {
                if (_signalTemplateL1 == value) return;
                _signalTemplateL1 = value;
                OnPropertyChanged(nameof(SignalTemplateL1));
            }
        }

        private bool _signalTemplateL2;

        public bool SignalTemplateL2
        {
            get => _signalTemplateL2;
            set
            {
                if (_signalTemplateL2 == value) return;
                _signalTemplateL2 = value;
                OnPropertyChanged(nameof(SignalTemplateL2));
            }
        }


        private bool _signalTemplateL3;

        public bool SignalTemplateL3
        {
            get => _signalTemplateL3;
            set
            {
                if (_signalTemplateL3 == value) return;
                _signalTemplateL3 = value;
                OnPropertyChanged(nameof(SignalTemplateL3));
            }
        }

        private bool _signalTemplateSys;

        public bool SignalTemplateSys
        {
            get => _signalTemplateSys;
            set
            {
                if (_signalTemplateSys == value) return;
                _signalTemplateSys = value;
                OnPropertyChanged(nameof(SignalTemplateSys));
            }
        }

        private bool _signalTemplateDc;

        public bool SignalTemplateDc
        {
            get => _signalTemplateDc;
            set
            {
                if (_signalTemplateDc == value) return;
                _signalTemplateDc = value;
                OnPropertyChanged(nameof(SignalTemplateDc));
            }
        }

        /// <summary>
        /// Resolves the singleton on every access instead of holding a reference.
        /// </summary>
        private ModbusDrivers Drivers => ModbusDrivers.Instance;
    }
}
