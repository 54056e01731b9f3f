/*
 * Lets a user pick a combination of SmartLightOptionSet flags in the DevExpress editor
 * cbeAvailableDimmerSet. DimmerOptionSetMask decides which flags are offered, and changing it
 * rebuilds the items through UpdateDataSource. DimmerOptionSetSelected holds the chosen
 * combination. A new value is split into a list of int flag values for the editor's EditValue, and
 * edits coming back from the editor are OR-ed into a new value.
 */
namespace FENTATIA.UI.Controls.ComboDimmerOptionSet
{
    #region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.ObjectModel.Extensions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;


    #endregion Using Directives

    /// <summary>
    /// Interaction logic for UcComboDimmerOptionSet.xaml
    /// </summary>
    public partial class UcComboDimmerOptionSet : UserControl
    {
        public UcComboDimmerOptionSet()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Lists each enum member except NoAllowed that passes HasFlag against the mask, meaning
        /// all of its bits are set in the mask. Example: with a mask of 6, members 2 and 4 are
        /// listed and member 1 is not; a member equal to 6 would be listed too.
        /// </summary>
        public void UpdateDataSource()
        {
            var dimmerOptionSetMask = DimmerOptionSetMask;

            var dctDimmerOptionSet = new Dictionary<int, string>();
            foreach (SmartLightOptionSet enableValue in Enum.GetValues(typeof(SmartLightOptionSet)))
            {
                if (enableValue == SmartLightOptionSet.NoAllowed) continue;
                if (dimmerOptionSetMask.HasFlag(enableValue))
                {
                    // Names that share a value (the enum's aliases) give one item.
                    dctDimmerOptionSet[(int)enableValue] = enableValue.Localize();
                }
            }

            // Keys are the int flag values, the same form that EditValue lists hold, so selections
            // line up with items.
            cbeAvailableDimmerSet.ItemsSource = dctDimmerOptionSet;

        }

        #region DimmerOptionSetSelected

        public SmartLightOptionSet DimmerOptionSetSelected
        {
            get { return (SmartLightOptionSet)GetValue(DimmerOptionSetSelectedProperty); }
            set { SetValue(DimmerOptionSetSelectedProperty, value); }
        }

        public static readonly DependencyProperty DimmerOptionSetSelectedProperty =
            DependencyProperty.Register("DimmerOptionSetSelected",
                typeof(SmartLightOptionSet),
                typeof(UcComboDimmerOptionSet),
                new FrameworkPropertyMetadata(OnDimmerOptionSetSelectedPropertyChanged));


        /// <summary>
        /// Mirrors the new selection into the editor as a list of boxed ints, one for each enum
        /// member it contains. Example: a value of 5 yields [1, 4] when the enum has members 1 and
        /// 4. If the editor reports this as an edit, the handler writes back the same combination,
        /// and WPF does not call this callback again for an unchanged value.
        /// </summary>
        private static void OnDimmerOptionSetSelectedPropertyChanged(
            DependencyObject source,
            DependencyPropertyChangedEventArgs e)
        {
            var ctrlWithProperty = source as UcComboDimmerOptionSet;
            
            var optionSet = (SmartLightOptionSet)e.NewValue;

            var dctDimmerOptionSet = new List<object>();
            foreach (SmartLightOptionSet enableValue in Enum.GetValues(typeof(SmartLightOptionSet)))
            {
                if (enableValue == SmartLightOptionSet.NoAllowed) continue;
                if (optionSet.HasFlag(enableValue))
                {
                    dctDimmerOptionSet.Add((int)enableValue);
                }
            }

            if (ctrlWithProperty != null) ctrlWithProperty.cbeAvailableDimmerSet.EditValue = dctDimmerOptionSet;
              
        }


        #endregion DimmerOptionSetSelected

        #region MaskProperty values

        public SmartLightOptionSet DimmerOptionSetMask
        {
            get { return (SmartLightOptionSet)GetValue(DimmerOptionSetMaskProperty); }
            set { SetValue(DimmerOptionSetMaskProperty, value); }
        }

        public static readonly DependencyProperty DimmerOptionSetMaskProperty =
            DependencyProperty.Register("DimmerOptionSetMask",
                typeof(SmartLightOptionSet),
                typeof(UcComboDimmerOptionSet),
                new FrameworkPropertyMetadata(OnDimmerOptionSetMaskPropertyChanged));


        /// <summary>
        /// A new mask rebuilds the offered items; the current selection is left as it is.
        /// </summary>
        private static void OnDimmerOptionSetMaskPropertyChanged(
            DependencyObject source,
            DependencyPropertyChangedEventArgs e)
        {
           var ctrlWithProperty = source as UcComboDimmerOptionSet;
           ctrlWithProperty.UpdateDataSource();

        }


        #endregion MaskProperty values


        #region CheckEdit

        /// <summary>
        /// Turns the editor's value back into flags. Null means nothing is selected and gives
        /// NoAllowed. Otherwise the value must be a List&lt;object&gt;, and each entry is converted
        /// with Convert.ToInt32 and OR-ed in. Example: [2, 4] gives 6.
        /// </summary>
        private void cbeAvailableDimmerSet_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
               this.DimmerOptionSetSelected = SmartLightOptionSet.NoAllowed;
            }
            else
            {
                var enabledDimmerValues = (List<object>)e.NewValue;
                var dimmerSelected = SmartLightOptionSet.NoAllowed;
                foreach (var val in enabledDimmerValues)
                {
                    var convVal = (SmartLightOptionSet)Convert.ToInt32(val);
                    dimmerSelected |= convVal;
                }

                this.DimmerOptionSetSelected = dimmerSelected;
            }
        }

        #endregion CheckEdit
    }
}
