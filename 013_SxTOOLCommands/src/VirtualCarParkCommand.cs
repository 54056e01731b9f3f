/*
 * Opens the virtual car park window as a modal dialog centred on the screen. The command's
 * availability is tied to the view model's ExecuteVirtualCarPark flag through the two overridden
 * properties.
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
    class VirtualCarParkCommand : MainViewCommand
    {
        #region Constructors
        public VirtualCarParkCommand(MainViewViewModel mainViewViewModel)

            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Properties

        protected override bool MainViewProperty
        {
            // The value is read live from the view model on each access and is not stored by this
            // command.
            get { return this.MainViewViewModel.ExecuteVirtualCarPark; }
        }

        protected override string MainViewPropertyName
        {
            // This literal must name the property read above exactly; renaming one without the
            // other breaks the pairing silently.
            get { return "ExecuteVirtualCarPark"; }
        }

        #endregion



        #region Public Methods


        public override void Execute(object parameter)
        {
            // A new window instance is created on every execution, so no state carries over
            // between openings.
            Window virtualCarParkWindow = new FENTATIA.UI.Windows.VirtualCarPark.VirtualCarParkWindow();
            // The start location must be set before ShowDialog; setting it afterwards would have
            // no effect on where the window first appears.
            virtualCarParkWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;//Se indica la ubicación inicial de la ventana
            virtualCarParkWindow.ShowDialog();
        }

        #endregion

    }
}
