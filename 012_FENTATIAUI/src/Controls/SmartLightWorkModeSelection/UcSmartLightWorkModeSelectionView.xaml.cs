/*
 * Keeps the control's SelectedWorkMode dependency property and the grid view model's
 * VmSelectedWorkMode in step in both directions. A view model change is copied into the property,
 * and a property change, such as one from a binding, is written back to the view model. WPF runs
 * the change callback only when the value really changes, so the echo from the other side ends the
 * round trip.
 */
using System;
using System.ComponentModel;
using System.Windows;

using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.UI.Controls.SmartLightWorkModeSelection
{
    public partial class UcSmartLightWorkModeSelectionView
    {

        #region Class

        protected UcSmartLightWorkModeSelectionViewModel GridViewModel { get; set; }

        public static readonly DependencyProperty SelectedWorkModeProperty = DependencyProperty.Register("SelectedWorkMode", typeof(SmartLightWorkModes), typeof(UcSmartLightWorkModeSelectionView), new PropertyMetadata(default(SmartLightWorkModes), OnSelectedWorkModePropertyChanged));
        #endregion

        #region Constructors and Destructor
        public UcSmartLightWorkModeSelectionView()
        {
            InitializeComponent();

            // Once InitializeComponent has run, the grid's DataContext must already be this view
            // model type. Otherwise the cast gives null and the subscription on the next line
            // throws.
            this.GridViewModel = this.ucRootGrid.DataContext as UcSmartLightWorkModeSelectionViewModel;
            this.GridViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        #endregion

        #region Events

        void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // This is a prefix match, so any property name that starts with VmSelectedWorkMode
            // triggers the copy.
            if (e.PropertyName.StartsWith(@"VmSelectedWorkMode"))
            {
                this.SelectedWorkMode = this.GridViewModel.VmSelectedWorkMode;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the SelectedWorkMode value.
        /// </summary>
        public SmartLightWorkModes SelectedWorkMode
        {
            get
            {
                return (SmartLightWorkModes)GetValue(SelectedWorkModeProperty);
            }
            set
            {
                SetValue(SelectedWorkModeProperty, value);
            }
        }
        #endregion

        #region Unscripted Methods

        static void OnSelectedWorkModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var uc = d as UcSmartLightWorkModeSelectionView;
            // The callback is static, so the instance comes from d. The new value is turned into
            // text and parsed back into SmartLightWorkModes before it reaches the view model.
            uc.GridViewModel.VmSelectedWorkMode = (SmartLightWorkModes)Enum.Parse(typeof(SmartLightWorkModes), e.NewValue.ToString());
        }

        #endregion
    }
}
