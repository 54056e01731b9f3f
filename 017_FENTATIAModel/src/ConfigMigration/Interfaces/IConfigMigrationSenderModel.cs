/*
 * Extends the migration base with two sends. One takes destinations, item names and an optional
 * encoder, which is null when omitted; the other takes a list of elements.
 */
using System.Collections.Generic;
using FENTATIA.Model.ConfigMigration.Encoders;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.ConfigMigration.Interfaces
{
    public interface IConfigMigrationSenderModel : IConfigMigrationModelBase
    {
        void SendConfigMigrationMessage(IEnumerable<string> msgDestinations, IEnumerable<string> migrationItemNames, IMigrationEncoder encoder = null);
        void SendConfigMigrationMessage(IList<IElement> elements);
    }
}
