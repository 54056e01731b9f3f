/*
 * Hands out integer ids from one shared instance. While new-id generation is allowed, ids come
 * from a rising maximum. While it is not allowed, GetNewId gives falling negative ids, and
 * RestoreUid records saved ids so that later ids stay above them. TakeSnapshot and
 * RevertLastSnapshot save and restore the maximum in a stack.
 */
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.Interfaces;
using NLog;
using FENTATIA.Model.Parameters.v2;

namespace FENTATIA.Model.Helpers
{
    public class UniqueIdentifierHelper : IUniqueIdentifierHelper, IResettable
    {
        private static readonly Logger logger;
        static UniqueIdentifierHelper()
        {
            logger = LogManager.GetCurrentClassLogger();
            if (_helper == null)
            {
                _helper = new UniqueIdentifierHelper();
            }
        }

        internal bool AllowGeneratioNewId { get; set; }

        #region Members
        private static readonly UniqueIdentifierHelper _helper;
        #endregion

        #region Constructors

        public static UniqueIdentifierHelper GetInstance()
        {
            return _helper;
        }
        /// <summary>
        /// _minUsedId counts down from -1 to supply negative ids. _maxUsedId is the highest id
        /// assigned or restored so far.
        /// </summary>
        private int _minUsedId = -1;
        private int _maxUsedId;
        private Stack<int> _maxUsedIdSnapshots;

        private UniqueIdentifierHelper()
        {
            OnInit();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// While generation is not allowed, this returns -1, then -2, and so on, because of the
        /// post-decrement. Otherwise it increments the maximum and returns it: the first id is 0
        /// after construction and 1 after Reset.
        /// </summary>
        public int GetNewId()
        {
            if (AllowGeneratioNewId == false)
            {
                return _minUsedId--;
            }
            try
            {
                _maxUsedId++;
            }
            catch (Exception ex)
            {
                logger.Error("UID helper: errore su generazione nuovo id: " + ex);
            }

            return _maxUsedId;
        }

        /// <summary>
        /// This does nothing while generation is allowed. Otherwise it raises the maximum to the
        /// restored id and, when a previous id is given, re-points option owners from the previous
        /// id to the restored one.
        /// </summary>
        public void RestoreUid(int restoredId, int? previousId = null)
        {
            if (AllowGeneratioNewId)
            {
                return;
            }
            LogController.AddLogTrace(logger, $"UID Helper: ripristinato Uid: {restoredId}",
                new[] { "Model", "Helper", "UniqueIdIdentifier" });
            if (_maxUsedId < restoredId)
            {
                _maxUsedId = restoredId;
            }

            // riassocio l'id
            if (previousId.HasValue)
            {
                OptionManager.Instance.ReplaceOwnerId(restoredId, previousId.Value);
            }
        }

        /// <summary>
        /// Each snapshot should be matched by one RevertLastSnapshot, because Stack.Pop throws
        /// InvalidOperationException on an empty stack.
        /// </summary>
        public void TakeSnapshot()
        {
            _maxUsedIdSnapshots.Push(_maxUsedId);
        }

        public int GetMaxUid()
        {
            return _maxUsedId;
        }

        public void RevertLastSnapshot()
        {
            _maxUsedId = _maxUsedIdSnapshots.Pop();
        }

        public void Reset()
        {
            OnInit(true);
        }

        /// <summary>
        /// Generation is switched back on and the snapshots are cleared. The maximum starts at -1
        /// on construction but at 0 on Reset, which shifts the first id handed out.
        /// </summary>
        private void OnInit(bool isReset = false)
        {
            AllowGeneratioNewId = true;
            if (_maxUsedIdSnapshots == null)
            {
                _maxUsedIdSnapshots = new Stack<int>();
            }
            _maxUsedIdSnapshots.Clear();
            _maxUsedId = isReset ? 0 : -1;
            _minUsedId = -1;
        }

        #endregion Methods
    }
}
