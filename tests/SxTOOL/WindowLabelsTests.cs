using System;
using FENTATIA.Localization.Keys;
using FENTATIA.Localization.OldKeys;
using SxTOOL;
using Xunit;

namespace FENTATIA.Tests.SxTOOL
{
    public class WindowLabelsTests
    {
        /// <summary>
        /// The main view model's command texts (GetContent) come from these labels: each must find
        /// its own key among the window's label keys, not a missing-translation placeholder.
        /// </summary>
        [Fact]
        public void EveryWindowLabelFindsItsKey()
        {
            foreach (MainWindowsLables label in Enum.GetValues(typeof(MainWindowsLables)))
            {
                var key = label.ToLocalizationKey();

                Assert.IsType<MainWindowsLabels.Key>(key);
                Assert.Equal(label.ToString(), ((BaseKey)key).InnerKey);
            }
        }
    }
}
