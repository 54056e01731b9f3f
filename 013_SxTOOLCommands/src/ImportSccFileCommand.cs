/*
 * Starts the SCC file import through MainViewHelper.ImportSccFile, passing true. The command
 * parameter is ignored and nothing is checked beforehand.
 */
using FENTATIA.Helpers;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class ImportSccFileCommand : MainViewExecuteGenericCommand
    {
        #region Constructors
        public ImportSccFileCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            MainViewHelper.ImportSccFile(true);
        }

        #endregion

    }
}
