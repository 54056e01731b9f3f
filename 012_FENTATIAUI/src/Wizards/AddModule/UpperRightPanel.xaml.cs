/*
 * Wizard part that shows the current module's part number and image and opens its data sheet when
 * the image is clicked. It reacts to custom actions from other wizard steps. ActionSetModuleInfo
 * updates the part number, the image and the stored module information.
 * ActionSetModuleInfoVisibility shows or hides the whole panel. The bindable values are WPF
 * dependency properties.
 */
using System.Windows;
using System.Windows.Controls;
using NLog;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core;

namespace FENTATIA.UI.Wizards.AddModule
{
    /// <summary>
    /// Interaction logic for UpperRightPanel.xaml
    /// </summary>
    public partial class UpperRightPanel : WizardStepPage
    {
        /// <summary>
        /// Registered without metadata, so each of these properties starts as null until an action
        /// sets it.
        /// </summary>
        public static readonly DependencyProperty PartNumberProperty =
            DependencyProperty.Register("PartNumber", typeof(string), typeof(UpperRightPanel));

        public static readonly DependencyProperty PartNumberToolTipProperty = DependencyProperty.Register(nameof(PartNumberToolTip),
            typeof(string), typeof(UpperRightPanel));

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(string), typeof(UpperRightPanel));

        public string PartNumber
        {
            get => (string)GetValue(PartNumberProperty);
            set => SetValue(PartNumberProperty, value);
        }

        public string PartNumberToolTip
        {
            get => (string)GetValue(PartNumberToolTipProperty);
            set => SetValue(PartNumberToolTipProperty, value);
        }

        public string ImageSource
        {
            get => (string)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public string PartName { get; set; }

        public UpperRightPanel()
        {
            InitializeComponent();

            Part = WizardParts.UpperRightPanel;
            PartName = "UPPER_RIGHT_PANEL".ToUserString();
        }

        public WizardParts Part { get; private set; }

        /// <summary>
        /// Each action is cast to both types with `as`. A mismatched cast yields null and that
        /// handler returns at once, so only the matching handler acts.
        /// </summary>
        public void CustomActionResponse(WizardCustomActionArgs args)
        {
            ProcessModuleInfoAction(args as ActionSetModuleInfo);
            ProcessModuleInfoVisibility(args as ActionSetModuleInfoVisibility);
        }

        private void ProcessModuleInfoVisibility(ActionSetModuleInfoVisibility actionVisibility)
        {
            if (actionVisibility == null) return;

            if (actionVisibility.IsVisible)
            {
                Visibility = Visibility.Visible;
            } else
            {
                // Hidden, not Collapsed, keeps the panel's layout space while it is invisible.
                Visibility = Visibility.Hidden;
            }
        }

        public void CustomActionNotify(WizardCustomActionArgs args)
        {
        }

        private DescriptiveInformations CurrentModuleInfo { get; set; }

        private  void OnBtnModuleImageClicked(object sender, RoutedEventArgs e)
        {
            // Relies on CurrentModuleInfo having been set by an earlier ActionSetModuleInfo.
            CurrentModuleInfo.ShowDataSheet();
        }

        private void ProcessModuleInfoAction(ActionSetModuleInfo actionSetModuleInfo)
        {
            if (actionSetModuleInfo == null) { return; }

            // The part number, the stored information and the image path all come from the same
            // Module, so the panel stays consistent with the module the steps last announced.
            PartNumber = actionSetModuleInfo.Module.PartNumber.ToUserString();
            CurrentModuleInfo = actionSetModuleInfo.Module.Informations;
            ImageSource = CurrentModuleInfo.ImageFileInfo.FullName;
        }
    }
}
