/*
 * Builds a lane and a line under the root of a started installation and asks the shared
 * CarParkLlpSetupHelper instance which of these locations accept which modules. The second test
 * passes only element families, so it never touches an installation.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers.CarPark;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// Where the module discovery and match may put a module: a car-park bus module (placed by lane,
    /// line and position) only in a module line, any other module anywhere but in a module line; and where
    /// the module match may move a car-park location.
    /// </summary>
    [Collection("EventService")]
    public class CarParkLocationCompatibilityTests
    {
        [Fact]
        public void CarParkModulesGoOnlyInALineAndOthersNever()
        {
            var installation = InstallationTests.StartedInstallation();
            var lane = installation.InsertLocationLane(installation.RootLocation);
            // The line sits under the lane, which sits under the root, so the module checks below
            // can compare a line, its lane parent and the root.
            var line = installation.InsertLocationLine(lane);
            var helper = CarParkLlpSetupHelper.GetInstance();

            // These two checks make sure the inserted element really is a line location, so the
            // answers below are about a line.
            Assert.Equal(ElementFamilies.Location__Line, line.Family);
            Assert.True(line.Family.IsLocation());
            Assert.True(helper.IsCurrentModuleCompatibileWithSelectedLoc(line, PartNumbersString.SBPSUSL));
            // The car-park module is refused even in the lane that holds the line.
            Assert.False(helper.IsCurrentModuleCompatibileWithSelectedLoc(lane, PartNumbersString.SBPSUSL));
            // SH2DUG24 is not a car-park module: the line refuses it, and the root location
            // accepts it.
            Assert.False(helper.IsCurrentModuleCompatibileWithSelectedLoc(line, "SH2DUG24"));
            Assert.True(helper.IsCurrentModuleCompatibileWithSelectedLoc(installation.RootLocation, "SH2DUG24"));
            // A missing location gives false rather than an exception.
            Assert.False(helper.IsCurrentModuleCompatibileWithSelectedLoc(null, PartNumbersString.SBPSUSL));
        }

        [Fact]
        public void AMovedLineGoesUnderALaneOrPlainLocationAndNothingGoesUnderALine()
        {
            var helper = CarParkLlpSetupHelper.GetInstance();

            // The first family is the location being moved and the second is its new parent: a
            // line may go under a lane or a plain location but not a level, a lane goes under a
            // level but not a plain location, and nothing goes under a line.
            Assert.True(helper.IsCurrentLocationCompatibileWithSelectedLoc(ElementFamilies.Location__Line, ElementFamilies.Location__Lane));
            Assert.True(helper.IsCurrentLocationCompatibileWithSelectedLoc(ElementFamilies.Location__Line, ElementFamilies.Location));
            Assert.False(helper.IsCurrentLocationCompatibileWithSelectedLoc(ElementFamilies.Location__Line, ElementFamilies.Location__Level));
            Assert.True(helper.IsCurrentLocationCompatibileWithSelectedLoc(ElementFamilies.Location__Lane, ElementFamilies.Location__Level));
            Assert.False(helper.IsCurrentLocationCompatibileWithSelectedLoc(ElementFamilies.Location__Lane, ElementFamilies.Location));
            Assert.False(helper.IsCurrentLocationCompatibileWithSelectedLoc(ElementFamilies.Location, ElementFamilies.Location__Line));
        }
    }
}
