/*
 * Code-behind for the digital thermostat command view; its constructor only builds the layout
 * defined in the matching XAML through InitializeComponent, and no other logic lives here.
 */
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineDigitalThermostatFunction
{
    /// <summary>
    /// CommandView for DuplineDigitalthermostat
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class UcDuplineDigitalThermostatCommand : UserControl
    {
        public UcDuplineDigitalThermostatCommand()
        {
            InitializeComponent();
        }
    }
}
