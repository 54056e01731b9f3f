/*
 * Declares one read-only flag, IsNullVersion, that a version object uses to report whether it is a
 * null version.
 */
#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.CommonReference
{
    public interface IUWP3Version
    {
        #region Properties

        bool IsNullVersion { get; }

        #endregion //Properties
    }
}
