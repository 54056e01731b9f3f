/*
 * Opens the configuration upload task dialog. When the project has unsaved changes beyond the
 * default elements, the user may first save them. The command's availability is tied to the view
 * model's ExecuteReceiveConfigurationFromControllerCommand flag.
 */
using SxTOOL.Commands;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Helpers;
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.UI.Reports;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Windows;
using Keys = FENTATIA.Localization.Keys;

namespace SxTOOL.Commands
{
    class ReceiveConfigurationFromControllerCommand : MainViewCommand
    {
        #region Constructors
        public ReceiveConfigurationFromControllerCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Properties

        protected override bool MainViewProperty
        {
            get { return MainViewViewModel.ExecuteReceiveConfigurationFromControllerCommand; }
        }

        protected override string MainViewPropertyName
        {
            // This must match the property name read above, character for character, since it is
            // an unchecked string.
            get { return "ExecuteReceiveConfigurationFromControllerCommand"; }
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            // No prompt appears when nothing needs saving or when only default elements exist; the
            // upload dialog then opens directly.
            if (ConfigurationModel.Instance.NeedToBeSaved() && !InstalledElementsHelper.OnlyDefaultElements())
            {
                bool? result = CommandBase.ConfigurationModel.Dialog.ShowDialogInfo(Keys.Configuration.UserMessages.Questions.SaveProjectChanges, DialogChoices.YesNoCancel);
                // Cancel produces null and aborts the whole command, so the upload dialog does not
                // open.
                if (!result.HasValue) { return; }

                if (result.Value)
                {
                    bool resultSave = false;
                    if (!InstalledElementsHelper.OnlyDefaultElements())
                    {
                        resultSave = MainViewHelper.SaveConfiguration();
                    }
                    // Answering Yes continues only if SaveConfiguration returned true; a failed or
                    // abandoned save stops here. Answering No skips saving and goes straight to
                    // the upload.
                    if (!resultSave) { return; }
                }
            }
            // The dialog comes from TasksFactory. ShowDialog blocks until that task window is
            // closed.
            TasksFactory.GetTaskConfigurationUpload().ShowDialog();
        }

        #endregion

    }
}
