/*
 * Gives the ids it subscribes to and receives each live signal update through UpdateElementStatus.
 */
using System.Collections.Generic;
using FENTATIA.IO.LiveSignals;

namespace FENTATIA.Model.Interfaces {
    public interface ILiveSubscriber {
        void UpdateElementStatus(LiveSignalData lvData);
        IEnumerable<int> GetIdsToSubscribe();
    }
}
