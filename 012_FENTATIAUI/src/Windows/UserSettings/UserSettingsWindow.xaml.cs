/*
 * Lets the user choose which groups of saved user settings to restore from a file. The constructor
 * stores the file path, loads the layout, sets captions and then sets up the ten toggles, all of
 * which start checked. The installed tool version decides which toggles are shown and how big the
 * window is. On confirm, each toggle's checked state goes to the deserializer as a restore flag,
 * and a dialog reports whether reading the file failed.
 */
using System;
using System.Windows;

using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

using DevExpress.Xpf.Core;

namespace FENTATIA.UI.Windows.UserSettings
{
    /// <summary>
    /// Interação lógica para UserSettingsWindow.xaml
    /// </summary>
    
    public partial class UserSettingsWindow : DXWindow
    {
        #region Properties

        /// <summary>
        /// Set once by the constructor; an empty or null value makes confirm skip the restore.
        /// </summary>
        private string FilePath { get; set; }

        /// <summary>
        /// Current installation instance
        /// </summary>
        internal Installation Installation => Installation.GetInstance();

        #endregion

        #region Constructors
        public UserSettingsWindow(string filePath)
        {
            FilePath = filePath;

            // Must come first, because LocalizeComponent and SetupUi write to named controls that
            // only exist once the markup is loaded.
            InitializeComponent();
            LocalizeComponent();
            SetupUi();
        }

        #endregion Constructors
        
        #region Private Control Methods

        /// <summary>
        /// Hidden toggles are also unchecked, because confirm sends every IsChecked value to the
        /// restore, whether or not the toggle is visible.
        /// </summary>
        private void SetupUi()
        {
            // Default is restore everything; the switch below only narrows the version-specific
            // BACnet, car park and Sofia groups.
            rbCarParkSettings.IsChecked = rbSofiaSettings.IsChecked = rbBacnetSetup.IsChecked = rbDefinedLocations.IsChecked = rbFtppushPull.IsChecked = rbModuleTags.IsChecked = rbAdvancedSettings.IsChecked = rbComunicationSettings.IsChecked = rbUserInformation.IsChecked = rbMailSmsSetup.IsChecked = true;

            switch (Installation.CurrentToolVersion.ToolType)
            {
                // V3: only BACnet of the three is offered, so the window drops to 500 pixels high.
                case ToolVersionType.V3:
                    rbBacnetSetup.IsChecked = true;
                    rbCarParkSettings.IsChecked = rbSofiaSettings.IsChecked = false;
                    rbBacnetSetup.Visibility = Visibility.Visible;
                    rbCarParkSettings.Visibility = Visibility.Collapsed;
                    rbSofiaSettings.Visibility = Visibility.Collapsed;
                    settingsWindow.Height = 500;
                    settingsWindow.Width = 300;
                    break;
                // V4: BACnet and Sofia are offered, car park is hidden and unchecked; 550 high.
                case ToolVersionType.V4:
                    rbBacnetSetup.IsChecked = true;
                    rbCarParkSettings.IsChecked = false;
                    rbSofiaSettings.IsChecked = true;
                    rbBacnetSetup.Visibility = Visibility.Visible;
                    rbCarParkSettings.Visibility = Visibility.Collapsed;
                    rbSofiaSettings.Visibility = Visibility.Visible;
                    settingsWindow.Height = 550;
                    settingsWindow.Width = 300;
                    break;
                // V5 and V6 offer all three groups, so the window is tallest at 600.
                case ToolVersionType.V5:
                case ToolVersionType.V6:
                    rbBacnetSetup.IsChecked = rbCarParkSettings.IsChecked = rbSofiaSettings.IsChecked = true;
                    rbBacnetSetup.Visibility = Visibility.Visible;
                    rbCarParkSettings.Visibility = Visibility.Visible;
                    rbSofiaSettings.Visibility = Visibility.Visible;
                    settingsWindow.Height = 600;
                    settingsWindow.Width = 300;
                    break;
                // V7 offers none of the three; 450 high.
                case ToolVersionType.V7:
                    rbBacnetSetup.IsChecked = rbCarParkSettings.IsChecked = rbSofiaSettings.IsChecked = false;
                    rbBacnetSetup.Visibility = Visibility.Collapsed;
                    rbCarParkSettings.Visibility = Visibility.Collapsed;
                    rbSofiaSettings.Visibility = Visibility.Collapsed;
                    settingsWindow.Height = 450;
                    settingsWindow.Width = 300;
                    break;

                // Every toggle stays checked, and visibility and size keep their markup values.
                case ToolVersionType.NONE:
                default:
                    break;
            }
        }
        private void LocalizeComponent()
        {
            // Only V7 changes the mail toggle's caption, dropping SMS; every other version gets
            // the mail and SMS caption.
            switch (Installation.CurrentToolVersion.ToolType)
            {
                case ToolVersionType.V7:
                    rbMailSmsSetup.YesCaption = UILabels.MailSetup.Localize();
                    break;
                case ToolVersionType.NONE:
                case ToolVersionType.V3:
                case ToolVersionType.V4:
                case ToolVersionType.V5:
                case ToolVersionType.V6:
                default:
                    rbMailSmsSetup.YesCaption =  UILabels.MailSmsSetup.Localize();
                    break;
            }

            settingsWindow.Title = UILabels.ChooseWhichSettingsRestore.Localize();
            btnConfirm.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
            btnClose.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;
            rbUserInformation.YesCaption = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.PageTitle;
            rbComunicationSettings.YesCaption = UILabels.ComunicationSettings.Localize();
            rbAdvancedSettings.YesCaption = UILabels.AdvancedSettings.Localize();
            rbModuleTags.YesCaption = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.PageName;
            rbDefinedLocations.YesCaption = UILabels.DefineLocations.Localize();
            rbFtppushPull.YesCaption = UILabels.FtpPushPull.Localize();
            rbBacnetSetup.YesCaption = UILabels.BACNetSetup.Localize();
            rbCarParkSettings.YesCaption = UILabels.CarParkSettings.Localize();
            rbSofiaSettings.YesCaption = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.PageName;
        }

        /// <summary>
        /// With a path set, restores the groups whose toggles are checked, shows one result dialog,
        /// and closes the window in every case.
        /// </summary>
        private void btConfirm_Click(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(FilePath))
            {
                // A new deserializer is made on each click, so its error flag reflects only this
                // restore.
                Model.Serializations.UserSettings.UserSettingsDeserializer file = new Model.Serializations.UserSettings.UserSettingsDeserializer();

                // The flags are positional and follow the deserializer's parameter order; the
                // tenth is always passed as false and has no toggle here.
                file.RestoreUserSettings(FilePath, rbMailSmsSetup.IsChecked, rbUserInformation.IsChecked, rbComunicationSettings.IsChecked, rbAdvancedSettings.IsChecked, rbModuleTags.IsChecked, rbDefinedLocations.IsChecked, rbFtppushPull.IsChecked, rbBacnetSetup.IsChecked, rbCarParkSettings.IsChecked, false, rbSofiaSettings.IsChecked);

                // The deserializer reports failure through this flag rather than through the
                // call's result.
                if (file.ErrorOnUploadFile)
                {
                    ConfigurationModel.DialogHelper.ShowDialogError(FENTATIA.Localization.Keys.UserMessages.Settings.Errors.ErrorHappenedReadingFile);
                }
                else
                {
                    ConfigurationModel.DialogHelper.ShowDialogInfo(FENTATIA.Localization.Keys.UserMessages.Settings.Infos.FileReadCorrectly);
                }
            }

            // Runs after the result dialog, or straight away when no path was given.
            Close();
        }

        /// <summary>
        /// Closes without restoring anything.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion

    }
}
