/*
 * The test inserts one room under the root location of a started installation. It then queries the
 * installation twice with these criteria: once with an empty exclusion list and once excluding the
 * room's UId. The room is deleted at the end so the shared installation is left as it was.
 */
using System.Collections.Generic;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The locations the finder offers when an element changes location: every location of the
    /// installation, less the excluded ones.
    /// </summary>
    [Collection("EventService")]
    public class LocationSearchCriteriaTests
    {
        [Fact]
        public void OffersEveryLocationButTheExcludedOnes()
        {
            var installation = InstallationTests.StartedInstallation();
            var room = (ILocation)FactoryMain.GetElement(new LocationInstanceParameter("LC__LOC000", "Room", installation.RootLocation));
            installation.Insert(room);

            // The criteria take UIds. An empty list excludes nothing, so both the room and the
            // root location come back.
            var all = installation.GetElement(new LocationSearchCriteria(new List<int>()));
            var withoutRoom = installation.GetElement(new LocationSearchCriteria(new List<int> { room.UId }));

            Assert.Contains(room, all);
            Assert.Contains(installation.RootLocation, all);
            Assert.DoesNotContain(room, withoutRoom);
            Assert.Contains(installation.RootLocation, withoutRoom);
            installation.Delete(room);
        }
    }
}
