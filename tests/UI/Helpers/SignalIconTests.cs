using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Tests.Model;
using FENTATIA.UI.Common;
using Xunit;

namespace FENTATIA.Tests.UI.Helpers
{
    /// <summary>
    /// The work-mode icon of a signal (the signal grids' icon column): a push button of a module
    /// takes the icon named after the module's part number and the signal's position.
    /// </summary>
    [Collection("EventService")]
    public class SignalIconTests
    {
        [Fact]
        public void APushButtonInputTakesTheIconOfItsModuleAndPosition()
        {
            var installation = InstallationTests.StartedInstallation();
            var module = (ISignalProvider)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Switch", installation.RootLocation));
            var push = module.ProvidedSignals[SignalDirections.Input].First(s => s.CurrentWorkMode == SignalModalities.In_Real_Digital_PushButton);

            Assert.Equal($"pack://application:,,,/UWP.UI;component/Resources/sign_push_b4x_ls4_u_{push.OrdinalCounter}.png",
                         push.GetWorkModeImagePath());
        }
    }
}
