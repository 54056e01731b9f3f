/*
 * Carries a compile step and its status to feedback event handlers; both are fixed in the
 * constructor and are read-only to code outside the class.
 */
using FENTATIA.Model.Management.Common.EventArgs;
using FENTATIA.Model.Management.CpyDataManager;

namespace FENTATIA.Model.Management.ConfigurationCompile
{
    public class FeedbackCompileEventArgs: FeedbackEventArgs
    {
        #region Construction.
        public FeedbackCompileEventArgs(Steps step, Status status)
        {
            CurrentStep = step;
            CurrentStatus = status;
        }
        #endregion Construction.

        #region Properties

        public Steps CurrentStep { get; private set; }

        public Status CurrentStatus { get; private set; }
        #endregion Properties
    }
}
