/*
 * Hands out temporary function ids by counting down from int.MaxValue in one shared instance.
 * RestoreUid can move the counter down to a given id, and Reset puts it back at the top.
 */
using NLog;
using System;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.Model.Helpers
{
    public class TemporaryFunctionUniqueIdentifierHelper : IUniqueIdentifierHelper, IResettable
    {
        #region Singleton

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private static readonly TemporaryFunctionUniqueIdentifierHelper _helper;

        static TemporaryFunctionUniqueIdentifierHelper()
        {
            if (_helper == null)
                _helper = new TemporaryFunctionUniqueIdentifierHelper();
        }
        #endregion

        public static TemporaryFunctionUniqueIdentifierHelper GetInstance()
        {
            return _helper;
        }

        int _currentId = Int32.MaxValue;

        internal bool AllowGeneratioNewId { get; set; }

        public int GetNewId()
        {
            try
            {
                // The counter is lowered before it is returned, so the first id after init or
                // Reset is int.MaxValue - 1.
                _currentId--;
            }
            catch (Exception ex)
            {
                logger.Error($"UID helper fx temporanee: errore su generazione nuovo id: { ex }");
            }

            return _currentId;
        }

        private TemporaryFunctionUniqueIdentifierHelper()
        {
            OnInit();
        }

        /// <summary>
        /// contrario di generate id (controlli non previsti in helper generazione id)
        /// </summary>
        public void RestoreUid(int restoredId, int? previousId = null)
        {
            // OnInit sets this flag to true. A restore takes effect only after internal code sets
            // it to false.
            if (AllowGeneratioNewId)
                return;

            LogController.AddLogTrace(logger, $"UID Helper: ripristinato Uid: {restoredId}", "Model", "Helper", "UniqueIdIdentifier");

            // This only lowers the counter. If it is at 2147483640 and 2147483600 is restored, the
            // next GetNewId returns 2147483599. Restoring a higher id changes nothing.
            if (_currentId > restoredId)
            {
                _currentId = restoredId;
            }
        }

        private void OnInit()
        {
            _currentId = int.MaxValue;
            AllowGeneratioNewId = true;
        }

        public void Reset()
        {
            // Only the counter is reset, and AllowGeneratioNewId keeps its value.
            _currentId = int.MaxValue;
        }

        public void RevertLastSnapshot()
        {
        }

        public void TakeSnapshot()
        {
        }
    }
}
