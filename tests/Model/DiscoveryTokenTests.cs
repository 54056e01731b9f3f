using System.Collections.Generic;
using System.Net;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Discovery;
using FENTATIA.Model.Management.Discovery.Tokens.Response;
using FENTATIA.Model.WorkSpace.Device;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// Discovery requests built by their token factory and answered by the discovery manager: a
    /// found web server is completed with its SFTP access, other models and a missing network card
    /// come back with a warning.
    /// </summary>
    public class DiscoveryTokenTests
    {
        [Fact]
        public void FoundWebServerComesBackWithItsAccessAndOtherModelsAreRefused()
        {
            var found = new InfoDevice { ModelName = ModelNames.SH2WEB24, IpAddress = IPAddress.Loopback, Name = "web" };
            var request = TokenFactory.GetFullInfoDevice(found);

            var response = Assert.IsType<GetFullInfoDeviceResponse>(DiscoveryManager.Instance.ProcessToken(request));

            Assert.Same(request, response.Request);
            Assert.Equal(string.Empty, response.Status);
            var full = response.InfoDevice;
            Assert.Equal((ModelNames.SH2WEB24, IPAddress.Loopback, "web", 52326, "modbususer", "installation_driver.xml"),
                (full.ModelName, full.IpAddress, full.Name, full.Port, full.UserName, full.FileName));

            found.ModelName = ModelNames.UWP23WEB;
            var refused = (GetFullInfoDeviceResponse)DiscoveryManager.Instance.ProcessToken(TokenFactory.GetFullInfoDevice(found));
            Assert.Null(refused.InfoDevice);
            Assert.NotEmpty(refused.Status);

            var noCard = (StartDiscoveryResponse)DiscoveryManager.Instance.ProcessToken(TokenFactory.StartDiscovery(null, IPAddress.Loopback, new List<ModelNames>(), DiscoverType.NetWork));
            Assert.Null(noCard.ListInfoDevice);
            Assert.NotEmpty(noCard.DiscoveryStatus);
        }
    }
}
