using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core;
using FENTATIA.UI.Extensions;
using Installation = FENTATIA.Model.Installation.Installation;
using LogManager = NLog.LogManager;

namespace FENTATIA.UI.Windows.ModelDialogs.ControllerPassword
{
    /// <summary>
    /// Interaction logic for PasswordDialogWindow.xaml
    /// </summary>
    public partial class PasswordDialogWindow
    {
        #region Fields

        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Construction

        /// <summary>
        /// InitializeComponent must run first because SetupUI and LocalizeComponent set properties
        /// on the named controls it creates.
        /// </summary>
        public PasswordDialogWindow()
        {
            InitializeComponent();

            // Confirm starts disabled because the password box is empty. The TextChanged handler
            // is the only place that turns it on.
            SetupUI();

            LocalizeComponent();
        }

        #endregion

        #region Properties

        internal Installation Installation => Installation.GetInstance();


        internal InstallationCommunicationManager Communication => InstallationCommunicationManager.GetInstance();


        #endregion

        #region Methods

        private void LocalizeComponent()
        {
            windowParameterAccess.Title = UILabels.ControllerPassword.Localize();

            this.btnCancel.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;
            this.btnConfirm.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
            this.lblStandardLevelPassword.Content = UILabels.Password.Localize();
            this.txtStandardLevelPassword.TextBoxInfo = UILabels.Password.Localize();
        }

        /// <summary>
        ///     Gets the access manager.
        /// </summary>
        /// <value>
        ///     The access manager.
        /// </value>
        private Model.AccessPolicies.AccessPolicyManager AccessManager => Model.AccessPolicies.AccessPolicyManager.GetInstance();

        /// <summary>
        ///     Setups the user interface.
        /// </summary>
        private void SetupUI()
        {
            this.btnCancel.IsEnabled = true;
            this.btnConfirm.IsEnabled = false;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Handles the TextChanged event of the txtStandardLevelName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs"/> instance containing the event data.</param>
        private void txtStandardLevelName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Only null or empty text disables Confirm. A whitespace-only password still enables
            // it.
            if (string.IsNullOrEmpty(this.txtStandardLevelPassword.Text))
            {
                this.btnConfirm.IsEnabled = false;
            }
            else
            {
                this.btnConfirm.IsEnabled = true;
            }
        }

        private Installation Intallation => Installation.GetInstance();

        /// <summary>
        ///     Handles the Click event of the btnConfirm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult makes ShowDialog return true. WPF throws
            // InvalidOperationException here if the window was opened with Show instead of
            // ShowDialog.
            this.DialogResult = true;
            Close();
        }

        /// <summary>
        ///     Handles the Click event of the Button_Close control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            // No DialogResult is set, so ShowDialog returns false, the same as closing from the
            // title bar.
            Close();
        }

        #endregion
    }
}
