/*
 * Resets the shared ContextHelper singleton when executed, ignoring the parameter. The wizard
 * commands in this folder read LastSelectedLocation from that same instance, so they see its state
 * after the reset.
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

namespace SxTOOL.Commands
{
    class RemoveContextCommand : MainViewCommand
    {
        #region Constructors
        public RemoveContextCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }
        #endregion


        #region Public Methods
        public override void Execute(object parameter)
        {
            ContextHelper.GetInstance().Reset();
        }

        #endregion

    }
}
