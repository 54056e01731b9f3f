/*
 * Command with an Execute that performs no action for any parameter. Unlike the discovery commands
 * next to it, it overrides neither MainViewProperty nor MainViewPropertyName, so it inherits
 * whatever the MainViewCommand base defines.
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
    class ModuleInLocationDiscoveredCommand : MainViewCommand
    {
        #region Constructors
        public ModuleInLocationDiscoveredCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }
        #endregion


        #region Public Methods
        public override void Execute(object parameter)
        {

        }

        #endregion

    }
}
