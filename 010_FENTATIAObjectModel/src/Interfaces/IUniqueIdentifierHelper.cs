/*
 * Declares id handling: issuing a new id, taking and reverting a snapshot, and restoring an id,
 * plus a reset inherited from IResettable.
 */
#region Using Directives


#endregion //Using Directives

namespace FENTATIA.ObjectModel.Interfaces
{
    public interface IUniqueIdentifierHelper : IResettable
    {
        #region Methods

        int GetNewId();

        void RevertLastSnapshot();

        void TakeSnapshot();

        void RestoreUid(int restoredId, int? previousId = null);

        #endregion //Methods
    }
}
