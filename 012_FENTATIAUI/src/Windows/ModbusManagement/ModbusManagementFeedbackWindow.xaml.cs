/*
 * Shows progress for a Modbus load or erase operation in a window whose title depends on the mode.
 * Once the window is loaded, its title-bar buttons are made invisible and stop reacting to clicks,
 * so the window offers no title-bar close, minimize or help action. Progress is pushed in from
 * outside through SetPRogressBarValues. That method updates the bar's caption and value, and its
 * maximum only when one is supplied.
 */
using DevExpress.Xpf.Editors;
using System.Windows;
using static DevExpress.Xpf.Core.Native.LayoutHelper;
using FENTATIA.UI.Common;
using static DevExpress.Xpf.Core.DXWindow;
using FENTATIA.UI.Extensions;
using Button = System.Windows.Controls.Button;
namespace FENTATIA.UI.Windows.ModbusManagement {
    /// <summary>
    /// Interaction logic for ModbusManagementFeedbackWindow.xaml
    /// </summary>
    public partial class ModbusManagementFeedbackWindow : DevExpress.Xpf.Core.DXWindow {

        /// <summary>
        /// isErasingMode only picks the localized title, Erasing or Loading followed by an
        /// ellipsis; the constructor does nothing else with it.
        /// </summary>
        public ModbusManagementFeedbackWindow(bool isErasingMode = false) {
            InitializeComponent();
            if (isErasingMode) {
                Title = UILabels.Erasing.Localize() + "...";
            } else {
                Title = UILabels.Loading.Localize() + "...";
            }

        }

        #region Events

        #region private

        private void DXWindow_Loaded(object sender, RoutedEventArgs e) {
            Button closeButton = (Button)FindElementByName(this, ButtonParts.CloseButton.ToString());
            // Each button is made transparent and non-hit-testable rather than removed, so it
            // keeps its place in the title-bar layout.
            closeButton.IsHitTestVisible = false;
            closeButton.Opacity = 0;
            Button restoreButton = (Button)FindElementByName(this, ButtonParts.RestoreButton.ToString());
            restoreButton.IsHitTestVisible = false;
            restoreButton.Opacity = 0;
            Button minimizeButton = (Button)FindElementByName(this, ButtonParts.MinimizeButton.ToString());
            minimizeButton.IsHitTestVisible = false;
            minimizeButton.Opacity = 0;
            Button maximizeButton = (Button)FindElementByName(this, ButtonParts.RestoreButton.ToString());
            maximizeButton.IsHitTestVisible = false;
            maximizeButton.Opacity = 0;
            Button helpButton = (Button)FindElementByName(this, ButtonParts.HelpButton.ToString());
            helpButton.IsHitTestVisible = false;
            helpButton.Opacity = 0;
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// For example, ("Reading", 3, 10) sets the caption, the value 3 and the maximum 10; a
        /// later call ("Reading", 4) updates the caption and value and keeps the maximum at 10.
        /// </summary>
        public void SetPRogressBarValues(string content, int value, int? maximum = null) {
            progressBar.Content = content;
            progressBar.Value = value;
            if (maximum != null) {
                progressBar.Maximum = maximum.Value;
            }
        }

        #endregion
    }
}
