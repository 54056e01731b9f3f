/*
 * Shows a set of dimmer options as ticked entries in the cbeAvailableAutomations editor, and
 * converts between that selection and one stored integer. SetupData stores the option-to-text map
 * and decodes the integer. SetupDataCurrentValue only re-decodes it, and SaveData unbinds the
 * editor and returns the sum of the ticked values. Both setup methods refill the same list in
 * place and bind the editor to this control only after the list is complete. A plain list raises
 * no change events, so the rebinding is what makes the editor show the new ticks.
 */
using DevExpress.Xpf.Editors.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls
{
    public partial class UWPDimmerOptionsSet : UserControl
    {
        /// <summary>
        /// Backing list shared with the editor binding; the setup methods clear and refill this one
        /// instance rather than replace it.
        /// </summary>
        private List<object> _selectedOptionsSet;

        public Dictionary<SmartLightOptionSet, string> AvailableOptionsSet { get; set; }

        public List<object> SelectedOptionsSet
        {
            get => _selectedOptionsSet;

            // Assignment raises no change notification, so a new list only reaches the editor when
            // its DataContext is set again.
            set
            {
                if (_selectedOptionsSet != value)
                {
                    _selectedOptionsSet = value;
                }
            }
        }

        public UWPDimmerOptionsSet()
        {
            InitializeComponent();

            AvailableOptionsSet = new Dictionary<SmartLightOptionSet, string>();
            // Starting with an empty list lets SaveData return 0 before any setup call.
            SelectedOptionsSet = new List<object>();
        }

        internal void SetupDataCurrentValue(int optValue)
        {
            // Unbinding first makes the final assignment below a real change, so the editor
            // re-reads the refilled list.
            cbeAvailableAutomations.DataContext = null;
            SelectedOptionsSet.Clear();

            // A negative value is not clamped here and is cast to the enum unchanged.
            SmartLightOptionSet optSet = (SmartLightOptionSet)Convert.ToInt32(optValue);

            // Each test appends the flag only when all of its bits are present in the stored
            // value, and the order of the tests sets the order of the list.
            if (optSet.HasFlag(SmartLightOptionSet.UseColorDimmer))
                SelectedOptionsSet.Add(SmartLightOptionSet.UseColorDimmer);

            if (optSet.HasFlag(SmartLightOptionSet.UseOnlyOnLumDec))
                SelectedOptionsSet.Add(SmartLightOptionSet.UseOnlyOnLumDec);

            if (optSet.HasFlag(SmartLightOptionSet.UseOptimizedDimmer))
                SelectedOptionsSet.Add(SmartLightOptionSet.UseOptimizedDimmer);

            if (optSet.HasFlag(SmartLightOptionSet.SendAlwaysTempAndLum))
                SelectedOptionsSet.Add(SmartLightOptionSet.SendAlwaysTempAndLum);

            if (optSet.HasFlag(SmartLightOptionSet.DimmOperation))
                SelectedOptionsSet.Add(SmartLightOptionSet.DimmOperation);

            if (optSet.HasFlag(SmartLightOptionSet.CmdCorrectLumwhenReceived))
                SelectedOptionsSet.Add(SmartLightOptionSet.CmdCorrectLumwhenReceived);

            if (optSet.HasFlag(SmartLightOptionSet.NotPersist))
                SelectedOptionsSet.Add(SmartLightOptionSet.NotPersist);

            cbeAvailableAutomations.DataContext = this;
        }

        internal void SetupData(Dictionary<SmartLightOptionSet, string> availableAutomations, int optValue)
        {
            // The caller's dictionary is kept by reference, not copied.
            AvailableOptionsSet = availableAutomations;

            int data = optValue;

            // Negative input is treated as 0, so -5 decodes exactly as 0 does.
            if (data < 0)
            {
                data = 0;
            }

            SelectedOptionsSet.Clear();

            SmartLightOptionSet optSet = (SmartLightOptionSet)Convert.ToInt32(data);

            if (optSet.HasFlag(SmartLightOptionSet.UseColorDimmer))
                SelectedOptionsSet.Add(SmartLightOptionSet.UseColorDimmer);

            if (optSet.HasFlag(SmartLightOptionSet.UseOnlyOnLumDec))
                SelectedOptionsSet.Add(SmartLightOptionSet.UseOnlyOnLumDec);

            if (optSet.HasFlag(SmartLightOptionSet.UseOptimizedDimmer))
                SelectedOptionsSet.Add(SmartLightOptionSet.UseOptimizedDimmer);

            if (optSet.HasFlag(SmartLightOptionSet.SendAlwaysTempAndLum))
                SelectedOptionsSet.Add(SmartLightOptionSet.SendAlwaysTempAndLum);

            if (optSet.HasFlag(SmartLightOptionSet.DimmOperation))
                SelectedOptionsSet.Add(SmartLightOptionSet.DimmOperation);

            if (optSet.HasFlag(SmartLightOptionSet.CmdCorrectLumwhenReceived))
                SelectedOptionsSet.Add(SmartLightOptionSet.CmdCorrectLumwhenReceived);

            if (optSet.HasFlag(SmartLightOptionSet.NotPersist))
                SelectedOptionsSet.Add(SmartLightOptionSet.NotPersist);

            cbeAvailableAutomations.DataContext = this;
        }

        internal int SaveData()
        {
            cbeAvailableAutomations.DataContext = null;

            if (SelectedOptionsSet == null)
                return 0;

            // Sums the ticked values as integers, so ticked values 1 and 4 give 5.
            return SelectedOptionsSet.Cast<int>().Sum(item => item);
        }
    }
}
