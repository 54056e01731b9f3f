/*
 * Loads a configuration. When the current one has unsaved changes beyond the default elements, the
 * user is first asked whether to save them. The boolean passed to LoadConfiguration depends on the
 * path taken: false after the prompt, true when no prompt was shown.
 */
using SxTOOL.Commands;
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
    class OpenCommand : MainViewExecuteGenericCommand
    {
        #region Constructors
        public OpenCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            if (ConfigurationModel.Instance.NeedToBeSaved())
            {

                // Changes that touch only default elements do not trigger a prompt; the load then
                // proceeds as if nothing were unsaved.
                if (!InstalledElementsHelper.OnlyDefaultElements())
                {
                    bool? result = CommandBase.ConfigurationModel.Dialog.ShowDialogInfo(Keys.Configuration.UserMessages.Questions.SaveProjectChanges, DialogChoices.YesNoCancel);
                    // Cancel returns null, and then nothing is saved or loaded.
                    if (result.HasValue)
                    {
                        if (result.Value)
                        {
                            // On Yes, the save result is not checked before loading, so the load
                            // still happens if saving did not complete.
                            MainViewHelper.SaveConfiguration();
                            MainViewHelper.LoadConfiguration(false);
                        }
                        else if (!result.Value)
                        {
                            MainViewHelper.LoadConfiguration(false);
                        }
                    }
                }
                else
                {
                    MainViewHelper.LoadConfiguration(true);
                }
            }
            else
            {
                // For example, a project with no changes goes straight here and loads with true,
                // while a changed project answered No loads with false.
                MainViewHelper.LoadConfiguration(true);
            }
        }

        #endregion
    }
}
