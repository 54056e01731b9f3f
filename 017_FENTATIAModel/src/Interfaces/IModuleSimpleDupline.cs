/*
 * A module that records a requested network and assigns or releases default fast I/O for a given
 * network name.
 */
using System;

namespace FENTATIA.Model.Interfaces {
    public interface IModuleSimpleDupline : IModule {
        string UserRequestedNetwork { get; set; }
        void AssignDefaultFastIO(String net);
        void ReleaseDefaultFastIO(string net);
    }
}
