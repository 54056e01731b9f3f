/*
 * Shows which smart-light automations are enabled as ticked entries in the cbeAvailableAutomations
 * editor, and converts between that selection and one stored integer. SetupData stores the
 * option-to-text map and decodes the integer. SetupDataCurrentValue re-decodes it without touching
 * the map, and SaveData unbinds the editor and returns the sum of the ticked values. Each decode
 * tests eleven flags in a fixed order, appends each flag that is present to the same list
 * instance, and binds the editor to this control only after the list is complete. A call to
 * SaveData leaves the editor unbound until one of the setup methods runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls
{
    public partial class UWPEnableAutomationSignalCheckList : UserControl
    {
        /// <summary>
        /// Single list instance that the editor reads through its binding; both setup methods clear
        /// and refill it in place.
        /// </summary>
        private List<object> _selectedAutomations;

        /// <summary>
        /// Entries the editor offers, keyed by flag with their display text; SetupData replaces the
        /// whole map by reference.
        /// </summary>
        public Dictionary<SmartLightEnableAutomationSet, string> AvailableAutomations { get; set; }

        public List<object> SelectedAutomations
        {
            get => _selectedAutomations;

            // The setter only swaps the reference when it differs and raises no change event, so
            // the editor picks up a new list only when it is rebound.
            set
            {
                if (_selectedAutomations != value)
                {
                    _selectedAutomations = value;
                }
            }
        }

        public UWPEnableAutomationSignalCheckList()
        {
            InitializeComponent();

            AvailableAutomations = new Dictionary<SmartLightEnableAutomationSet, string>();
            // Empty defaults let SaveData return 0 and give the setup methods a list to clear.
            SelectedAutomations = new List<object>();
        }

        /// <summary>
        /// Rebuilds the ticked list from a stored flag value. Like SetupData, it assigns the
        /// DataContext last, so the editor shows the new ticks even after SaveData unbound it.
        /// </summary>
        internal void SetupDataCurrentValue(int optValue)
        {
            // The editor is not unbound first here, so the list is emptied while the editor may
            // still be bound to it.
            SelectedAutomations.Clear();

            // Convert.ToInt32 on an int returns it unchanged, and negative values are not clamped
            // in this control before the cast.
            SmartLightEnableAutomationSet smartLightEnableAutomationSet = (SmartLightEnableAutomationSet)Convert.ToInt32(optValue);

            // Each test appends the flag only when all of its bits are present in the stored
            // value, and the order of the tests sets the order of the list.
            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.LuxAutomation))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.LuxAutomation);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.MotionDetectionAutomation))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.MotionDetectionAutomation);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.PhotoCellAutomation))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.PhotoCellAutomation);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.EnergyAutomation))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.EnergyAutomation);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.SnTimerAutomation))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.SnTimerAutomation);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.ScenesMemory))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.ScenesMemory);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.SocketRelayOnLightDeviceActive))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.SocketRelayOnLightDeviceActive);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.HotKey))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.HotKey);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.OutputControl))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.OutputControl);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.OutputControlRollingCode))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.OutputControlRollingCode);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.OutputControl100Percent))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.OutputControl100Percent);

            // The editor is bound last so that it reads a complete list.
            cbeAvailableAutomations.DataContext = this;
        }

        internal void SetupData(Dictionary<SmartLightEnableAutomationSet, string> availableAutomations, int optValue)
        {
            // The caller's dictionary is kept, not copied, so later changes to it show up here.
            AvailableAutomations = availableAutomations;
            SelectedAutomations.Clear();

            // Same decode as SetupDataCurrentValue; the only difference is that the map is stored
            // first.
            SmartLightEnableAutomationSet smartLightEnableAutomationSet = (SmartLightEnableAutomationSet)Convert.ToInt32(optValue);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.LuxAutomation))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.LuxAutomation);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.MotionDetectionAutomation))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.MotionDetectionAutomation);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.PhotoCellAutomation))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.PhotoCellAutomation);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.EnergyAutomation))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.EnergyAutomation);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.SnTimerAutomation))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.SnTimerAutomation);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.ScenesMemory))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.ScenesMemory);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.SocketRelayOnLightDeviceActive))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.SocketRelayOnLightDeviceActive);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.HotKey))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.HotKey);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.OutputControl))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.OutputControl);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.OutputControlRollingCode))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.OutputControlRollingCode);

            if (smartLightEnableAutomationSet.HasFlag(SmartLightEnableAutomationSet.OutputControl100Percent))
                SelectedAutomations.Add(SmartLightEnableAutomationSet.OutputControl100Percent);

            cbeAvailableAutomations.DataContext = this;
        }

        internal int SaveData()
        {

            // Unbinding detaches the editor from the list before it is read, and it stays detached
            // until the next setup call.
            cbeAvailableAutomations.DataContext = null;

            // SelectedAutomations must not be null here, because Cast throws on a null source;
            // ticked values 2 and 8 sum to 10, and an empty list gives 0.
            return SelectedAutomations.Cast<int>().Sum(item => item);
        }
    }
}
