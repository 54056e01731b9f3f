/*
 * Base class for per-network bus compilers. The constructor resolves the network element from the
 * project by id. Compile does nothing when that element is not an INet; otherwise it runs a reset,
 * the OnCompileStart hook and another reset, all of which subclasses fill in by overriding.
 */
using FENTATIA.Common;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Modules
{
    public abstract class BusBase
    {
        #region Private fields

        protected int SubId;
        protected INet Isub;
        private StatusEnum _status;

        #endregion

        #region Constructors

        protected BusBase(int submasterId)
        {
            SubId = submasterId;
            Isub = Project.GetElement(SubId) as INet;
        }

        #endregion

        #region Methods

        public void Compile()
        {
            if (Isub == null)
            {
                return;
            }

            _status = StatusEnum.OK;
            Reset();
            OnCompileStart();
            Reset();
        }

        protected virtual void OnCompileStart()
        {
        }

        public void Reset()
        {
            OnReset();
        }

        protected virtual void OnReset()
        {
        }

        /// <summary>
        /// Returns whichever of the given status and the stored status has the higher integer
        /// value.
        /// </summary>
        public StatusEnum GetWorseStatus(StatusEnum status)
        {
            if ((int)status < (int)_status)
            {
                return _status;
            }

            return status;
        }

        #endregion

        #region Properties

        protected static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        #endregion
    }
}
