/*
 * A user control that edits a set of smart-light flags through the combo box
 * cbeAvailableAutomations, which binds to this control through its DataContext. SetupData stores
 * the dictionary of available options with their captions, decodes a flag value into
 * SelectedOptionsSet, and then binds the combo box. SetupDataCurrentValue does the same decoding
 * but keeps the current available options. SaveData unbinds the combo box and returns the selected
 * flags summed into one int. A working cycle is therefore one setup call, the user's edits, then
 * SaveData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using System.Linq.Expressions;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPDimmerOptionsSetOnCommand.xaml
    /// </summary>
    public partial class UWPDimmerOptionsSetOnCommand : UserControl
    {
        /// <summary>
        /// Backing field for SelectedOptionsSet. It holds boxed SmartLightOptionSet values, which
        /// SaveData casts back to int.
        /// </summary>
        private List<object> _selectedOptionsSet;
        public UWPDimmerOptionsSetOnCommand()
        {
            InitializeComponent();
            this.AvailableOptionsSet = new Dictionary<SmartLightOptionSet, string>();
            // Both collections exist from construction, so Clear and Add in the setup methods
            // never meet null unless a caller has assigned null.
            this.SelectedOptionsSet = new List<object>();
        }

        public Dictionary<SmartLightOptionSet, string> AvailableOptionsSet
        {
            get;
            set;
        }

        public List<object> SelectedOptionsSet
        {
            get
            {
                return this._selectedOptionsSet;
            }
            set
            {
                // Only compares references. Assigning the same list does nothing, and no change
                // event is raised either way.
                if(this._selectedOptionsSet != value)
                {
                    this._selectedOptionsSet = value;
                }
            }
        }

        /// <summary>
        /// This rebuilds the selection from a flag value in the fixed order Red, Green, Blue,
        /// White, Yellow, Cyan and Magenta. Like SetupData, it assigns DataContext last.
        /// </summary>
        internal void SetupDataCurrentValue(int optValue)
        {
            // The list is cleared in place, not replaced, so anything holding this list instance
            // sees the new contents.
            this.SelectedOptionsSet.Clear();
            // Bits that match none of the seven flags are dropped. HasFlag is true only when all
            // bits of the tested flag are set. For example, a value holding the Red and Blue bits
            // yields [Red, Blue].
            var value = (SmartLightOptionSet)Convert.ToInt32(optValue);

            if (value.HasFlag(SmartLightOptionSet.Red))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Red);
            }

            if (value.HasFlag(SmartLightOptionSet.Green))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Green);
            }

            if (value.HasFlag(SmartLightOptionSet.Blue))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Blue);
            }

            if (value.HasFlag(SmartLightOptionSet.White))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.White);
            }

            if (value.HasFlag(SmartLightOptionSet.Yellow))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Yellow);
            }

            if (value.HasFlag(SmartLightOptionSet.Cyan))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Cyan);
            }

            if (value.HasFlag(SmartLightOptionSet.Magenta))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Magenta);
            }

            // WPF raises no change when a dependency property is set to the value it already has.
            // So if DataContext is still this, the bindings do not refresh; SaveData clears it to
            // null so the next setup rebinds.
            this.cbeAvailableAutomations.DataContext = this;
        }



        /// <summary>
        /// The caller's dictionary is stored by reference and is not copied, so later changes the
        /// caller makes to it show up here.
        /// </summary>
        internal void SetupData(Dictionary<SmartLightOptionSet, string> availableAutomations, int optValue)
        {
            this.AvailableOptionsSet = availableAutomations;

            this.SelectedOptionsSet.Clear();
            var value = (SmartLightOptionSet)Convert.ToInt32(optValue);

            if (value.HasFlag(SmartLightOptionSet.Red))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Red);
            }

            if (value.HasFlag(SmartLightOptionSet.Green))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Green);
            }

            if (value.HasFlag(SmartLightOptionSet.Blue))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Blue);
            }

            if (value.HasFlag(SmartLightOptionSet.White))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.White);
            }

            if (value.HasFlag(SmartLightOptionSet.Yellow))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Yellow);
            }

            if (value.HasFlag(SmartLightOptionSet.Cyan))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Cyan);
            }

            if (value.HasFlag(SmartLightOptionSet.Magenta))
            {
                this.SelectedOptionsSet.Add(SmartLightOptionSet.Magenta);
            }

            this.cbeAvailableAutomations.DataContext = this;
        }

        /// <summary>
        /// After this call the combo box is unbound, and SetupData or SetupDataCurrentValue must
        /// run again before it shows data.
        /// </summary>
        internal int SaveData()
        {
            this.cbeAvailableAutomations.DataContext = null;
            // An empty selection gives 0. When the flags are distinct single bits, the sum equals
            // their OR, so SetupData(x) followed by SaveData returns x limited to the seven flags.
            return this.SelectedOptionsSet.Cast<int>().Sum(item=>item);
        }
    }
}
