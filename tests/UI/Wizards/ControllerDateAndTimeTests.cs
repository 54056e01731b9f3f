using System;
using System.Collections.Generic;
using FENTATIA.UI.Wizards.ControllerDateAndTime;
using Xunit;

namespace FENTATIA.Tests.UI.Wizards
{
    // The controller date and time wizard: while the time follows the PC the date, time and zone
    // controls are locked; unlocking them lets the user pick another zone, locking again returns
    // to the PC's zone.
    public class ControllerDateAndTimeTests
    {
        [Fact]
        public void StartsInSyncWithThePcWithLockedControls()
        {
            var info = new DateTimeInfoUI();

            Assert.True(info.IsSyncWithPc);
            Assert.False(info.AreControlsEnabled);
            Assert.Equal(TimeZoneInfo.Local, info.SelectedFuse);
        }

        [Fact]
        public void LeavingSyncEnablesTheControlsAndKeepsTheChosenZone()
        {
            var info = new DateTimeInfoUI();
            var changed = new List<string>();
            info.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            var other = TimeZoneInfo.CreateCustomTimeZone("Test+3", TimeSpan.FromHours(3), "Test+3", "Test+3");

            info.IsSyncWithPc = false;
            info.SelectedFuse = other;

            Assert.True(info.AreControlsEnabled);
            Assert.Contains("AreControlsEnabled", changed);
            Assert.Same(other, info.SelectedFuse);
        }

        [Fact]
        public void ReturningToSyncResetsTheZoneToThePcZone()
        {
            var info = new DateTimeInfoUI();
            info.IsSyncWithPc = false;
            info.SelectedFuse = TimeZoneInfo.CreateCustomTimeZone("Test-5", TimeSpan.FromHours(-5), "Test-5", "Test-5");

            info.IsSyncWithPc = true;

            Assert.Equal(TimeZoneInfo.Local, info.SelectedFuse);
            Assert.False(info.AreControlsEnabled);
        }
    }
}
