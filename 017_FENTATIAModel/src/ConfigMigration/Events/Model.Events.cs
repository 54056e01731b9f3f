/*
 * Named event carrying the available migration destinations as a map from dispatcher client name
 * to friendly name, set once by the constructor.
 */
using System.Collections.Generic;
using FENTATIA.Events;

namespace FENTATIA.Model.ConfigMigration.Events
{
    public class DestinationsUpdate : FENTATIA.Events.BaseEventModel
    {
        public const string Name = "UWP.Model.ConfigMigration.Events.DestinationsUpdate";

        public IDictionary<string, string> AvailableDestinations { get; private set; }

        public DestinationsUpdate(IDictionary<string, string> availableDestinations) : base(Name) 
        {
            this.AvailableDestinations = availableDestinations;
        }
    }
}
