using System;
using FENTATIA.Model.Settings;
using FENTATIA.Model.WorkSpace.Upgrade;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace FENTATIA.Tests.IDE
{
    /// <summary>
    /// The desktop start's first step: the appsettings.json that ships beside the program, read into
    /// the settings classes as App's static constructor does, then the release its titles show.
    /// </summary>
    public class StartupSettingsTests
    {
        [Fact]
        public void ShippedSettingsGiveTheRelease()
        {
            var configuration = new ConfigurationBuilder()
                .SetBasePath(AppContext.BaseDirectory)
                .AddJsonFile("appsettings.json")
                .Build();

            Settings.SetupSettings(configuration.GetSection("AppSettings").Get<SettingsApplication>(),
                configuration.GetSection("DefaultSettings").Get<SettingsDefault>());
            var release = new ToolRelease(Settings.Application.FullVersionString);

            Assert.True(release.Valid);
            Assert.False(string.IsNullOrEmpty(release.MainTxt + release.DateTxt));
        }
    }
}
