/*
 * Hosts the send-configuration control with its view model as data context. Closing only hides the
 * window, and on load the title-bar buttons are made invisible and unclickable, so the same
 * instance can be shown again.
 */
using System.ComponentModel;
using System.Windows;
using static FENTATIA.Localization.Keys.Windows;
using FENTATIA.Localization.Keys;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Core;
using System.Windows.Controls;

namespace FENTATIA.UI.Windows.CyvatiaSendConfiguration
{
    public partial class CyvatiaSendConfigurationWindow : DXWindow
    {
        /// <summary>
        /// Cancelling the close and calling Hide keeps the window object and its view model alive,
        /// so the same instance can be shown again with its state.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            //window don't be closed, only hide
            e.Cancel = true;
            Hide();
        }

        public CyvatiaSendConfigurationWindow()
        {
          
            InitializeComponent();

           
            this.DataContext = this.ucCyvatiaSendConfiguration.ViewModel;
        }

        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Opacity 0 hides each button while IsHitTestVisible false stops clicks reaching it;
            // the buttons keep their layout space. Each lookup is cast and used directly, so every
            // named part must exist in the template.
            Button closeButton = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_CloseButton.ToString());
            closeButton.IsHitTestVisible = false;
            closeButton.Opacity = 0;

            Button hideButton = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Minimize.ToString());
            hideButton.IsHitTestVisible = false;
            hideButton.Opacity = 0;

            Button maximizedButton = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Maximize.ToString());
            maximizedButton.IsHitTestVisible = false;
            maximizedButton.Opacity = 0;

            Button minimizedButton = (Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_Minimize.ToString());
            minimizedButton.IsHitTestVisible = false;
            minimizedButton.Opacity = 0;

            Button restoreButton = (Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_Restore.ToString());
            restoreButton.IsHitTestVisible = false;
            restoreButton.Opacity = 0;
        }
    }
}
