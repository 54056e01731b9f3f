/*
 * Opens the module discovery window in ModuleInLocation mode as a modal dialog. The command's
 * availability follows the view model's ExecuteOrphanModulesDiscoveryCommand flag through the two
 * overridden properties.
 */
using SxTOOL.Commands;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Helpers;
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.UI.Reports;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Windows;
using FENTATIA.UI.Windows.DiscoveryModule;

namespace SxTOOL.Commands
{
    class OrphanModulesDiscoveryCommand : MainViewCommand
    {
        #region Constructors
        public OrphanModulesDiscoveryCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }
        #endregion



        #region Properties

        protected override bool MainViewProperty
        {
            // The flag is read live from the view model on every access.
            get { return this.MainViewViewModel.ExecuteOrphanModulesDiscoveryCommand; }
        }

        protected override string MainViewPropertyName
        {
            // This literal must match the name of the property read above. Nothing checks the
            // match at compile time, so a rename must update both.
            get { return "ExecuteOrphanModulesDiscoveryCommand"; }
        }

        #endregion



        #region Public Methods


        public override void Execute(object parameter)
        {
            // The window opens in ModuleInLocation mode, unlike ModulesDiscoveryCommand, which
            // passes Location.
            DiscoveryModuleWindow discoveryModuleWindow = new DiscoveryModuleWindow(DiscoveryMode.ModuleInLocation);
            discoveryModuleWindow.ShowDialog();
        }

        #endregion

    }
}
