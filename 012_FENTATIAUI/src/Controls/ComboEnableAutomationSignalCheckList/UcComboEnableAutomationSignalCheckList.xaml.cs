/*
 * Lets a user pick a combination of SmartLightEnableAutomationSet flags in the DevExpress editor
 * cbeAvailableDimmerSet. EnableAutomationSignalCheckListMask decides which flags are offered, and
 * changing it rebuilds the items through UpdateDataSource. EnableAutomationSignalCheckListSelected
 * holds the chosen combination. A new value is split into a list of int flag values for the
 * editor's EditValue, and the editor's EditValueChanged handler OR-s the checked values back into
 * a new value. Mask and selection are independent: a selection may hold flags the mask does not
 * offer.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.ObjectModel.Extensions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;


#endregion Using Directives

namespace FENTATIA.UI.Controls.ComboEnableAutomationSignalCheckList
{
    /// <summary>
    /// Interaction logic for UcComboEnableAutomationSignalCheckList.xaml
    /// </summary>
    public partial class UcComboEnableAutomationSignalCheckList : UserControl
    {
        public UcComboEnableAutomationSignalCheckList()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Offers each enum member except NoAllowed whose bits all lie inside the mask, as HasFlag
        /// tests. Example: with a mask of 3, members 1 and 2 are offered, member 4 is not, and a
        /// member equal to 3 would be offered too.
        /// </summary>
        public void UpdateDataSource()
        {
            var dimmerOptionSetMask = EnableAutomationSignalCheckListMask;

            var dctDimmerOptionSet = new Dictionary<int, string>();
            foreach (SmartLightEnableAutomationSet enableValue in Enum.GetValues(typeof(SmartLightEnableAutomationSet)))
            {
                if (enableValue == SmartLightEnableAutomationSet.NoAllowed) continue;
                if (dimmerOptionSetMask.HasFlag(enableValue))
                {
                    // Names that share a value (the enum's aliases) give one item.
                    dctDimmerOptionSet[(int)enableValue] = enableValue.Localize();
                }
            }

            // The dictionary replaces the previous items; its int keys are the values that
            // EditValue lists hold, so checked entries match items.
            cbeAvailableDimmerSet.ItemsSource = dctDimmerOptionSet;

        }

        #region EnableAutomationSignalCheckListSelected

        public SmartLightEnableAutomationSet EnableAutomationSignalCheckListSelected
        {
            get { return (SmartLightEnableAutomationSet)GetValue(EnableAutomationSignalCheckListSelectedProperty); }
            set { SetValue(EnableAutomationSignalCheckListSelectedProperty, value); }
        }

        public static readonly DependencyProperty EnableAutomationSignalCheckListSelectedProperty =
            DependencyProperty.Register("EnableAutomationSignalCheckListSelected",
                typeof(SmartLightEnableAutomationSet),
                typeof(UcComboEnableAutomationSignalCheckList),
                new FrameworkPropertyMetadata(OnEnableAutomationSignalCheckListSelectedPropertyChanged));


        /// <summary>
        /// Splits the new selection into one boxed int for each enum member it contains and hands
        /// that list to the editor. Example: a value of 6 yields [2, 4] when the enum has members 2
        /// and 4. If the editor reports the assignment as an edit, the handler writes back the same
        /// combination, and WPF skips this callback for an unchanged value.
        /// </summary>
        private static void OnEnableAutomationSignalCheckListSelectedPropertyChanged(
            DependencyObject source,
            DependencyPropertyChangedEventArgs e)
        {
            var ctrlWithProperty = source as UcComboEnableAutomationSignalCheckList;
            
            var optionSet = (SmartLightEnableAutomationSet)e.NewValue;

            var dctDimmerOptionSet = new List<object>();
            foreach (SmartLightEnableAutomationSet enableValue in Enum.GetValues(typeof(SmartLightEnableAutomationSet)))
            {
                if (enableValue == SmartLightEnableAutomationSet.NoAllowed) continue;
                if (optionSet.HasFlag(enableValue))
                {
                    dctDimmerOptionSet.Add((int)enableValue);
                }
            }

            // Checked after the list is built; when the sender is not this control type, nothing
            // is pushed.
            if (ctrlWithProperty != null) ctrlWithProperty.cbeAvailableDimmerSet.EditValue = dctDimmerOptionSet;
              
        }


        #endregion EnableAutomationSignalCheckListSelected

        #region MaskProperty values

        public SmartLightEnableAutomationSet EnableAutomationSignalCheckListMask
        {
            get { return (SmartLightEnableAutomationSet)GetValue(EnableAutomationSignalCheckListMaskProperty); }
            set { SetValue(EnableAutomationSignalCheckListMaskProperty, value); }
        }

        public static readonly DependencyProperty EnableAutomationSignalCheckListMaskProperty =
            DependencyProperty.Register("EnableAutomationSignalCheckListMask",
                typeof(SmartLightEnableAutomationSet),
                typeof(UcComboEnableAutomationSignalCheckList),
                new FrameworkPropertyMetadata(OnEnableAutomationSignalCheckListMaskPropertyChanged));


        private static void OnEnableAutomationSignalCheckListMaskPropertyChanged(
            DependencyObject source,
            DependencyPropertyChangedEventArgs e)
        {
           var ctrlWithProperty = source as UcComboEnableAutomationSignalCheckList;
           // The ?. skips the rebuild when the sender is not this control type.
           ctrlWithProperty?.UpdateDataSource();

        }


        #endregion MaskProperty values


        #region CheckEdit

        /// <summary>
        /// Converts the editor's value back into flags. Null, meaning nothing is checked, gives
        /// NoAllowed. Otherwise the value is cast to List&lt;object&gt;, so a value of another type
        /// throws here; each entry goes through Convert.ToInt32 and is OR-ed in. Example: [1, 4]
        /// gives 5.
        /// </summary>
        private void cbeAvailableDimmerSet_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
               this.EnableAutomationSignalCheckListSelected = SmartLightEnableAutomationSet.NoAllowed;
            }
            else
            {
                var enabledDimmerValues = (List<object>)e.NewValue;
                var dimmerSelected = SmartLightEnableAutomationSet.NoAllowed;
                foreach (var val in enabledDimmerValues)
                {
                    var convVal = (SmartLightEnableAutomationSet)Convert.ToInt32(val);
                    dimmerSelected |= convVal;
                }

                this.EnableAutomationSignalCheckListSelected = dimmerSelected;
            }
        }

        #endregion CheckEdit
    }
}
