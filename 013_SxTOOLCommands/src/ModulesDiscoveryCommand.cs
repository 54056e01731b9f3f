/*
 * Opens the module discovery window in Location mode as a modal dialog. The command's availability
 * is tied to the view model's ExecuteModulesDiscoveryCommand flag through the two overridden
 * properties.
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
    class ModulesDiscoveryCommand : MainViewCommand
    {
        #region Constructors
        public ModulesDiscoveryCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }
        #endregion



        #region Properties

        protected override bool MainViewProperty
        {
            // The value comes straight from the view model each time it is read, so it is never
            // cached here.
            get { return this.MainViewViewModel.ExecuteModulesDiscoveryCommand; }
        }

        protected override string MainViewPropertyName
        {
            // This string must spell the property read above exactly. Renaming either one without
            // the other breaks the pairing, and the compiler cannot catch it because this is a
            // literal.
            get { return "ExecuteModulesDiscoveryCommand"; }
        }

        #endregion



        #region Public Methods


        public override void Execute(object parameter)
        {
            // DiscoveryMode.Location is used here, whereas OrphanModulesDiscoveryCommand opens the
            // same window with ModuleInLocation.
            DiscoveryModuleWindow discoveryModuleWindow = new DiscoveryModuleWindow(DiscoveryMode.Location);
            discoveryModuleWindow.ShowDialog();
        }

        #endregion

    }
}
