/*
 * Hands out integer ids from one shared instance: ordinary ids count up from 1, temporary ids
 * count down from -1. RestoreMaxId lifts the upward counter after ids are loaded, and Reset
 * restores both starting values.
 */
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.Model.Project
{
    public class IdHelper : IIdHelper
    {
        private IdHelper()
        {
            OnInit();
        }

        private void OnInit()
        {
            AllowGeneratioNewId = true;
            _maxUsedId = 1;
            _minUsedId = -1;
        }

        private static readonly IdHelper _helper;

        static IdHelper()
        {
            _helper ??= new IdHelper();
        }

        public static IdHelper GetInstance()
        {
            return _helper;
        }

        /// <summary>
        /// The downward counter is used when AllowGeneratioNewId is false or temp is true, and a
        /// null temp counts as false. For example, from a fresh state GetNewId() returns 1, then
        /// GetNewId(true) returns -1.
        /// </summary>
        public int GetNewId(bool? temp = false)
        {
            if (AllowGeneratioNewId == false)
            {
                return _minUsedId--;
            }
            if (temp != null && temp.Value)
            {
                return _minUsedId--;
            }

            return _maxUsedId++;
        }

        /// <summary>
        /// Only raises the counter, so a smaller restoredId is ignored.
        /// </summary>
        public void RestoreMaxId(int restoredId)
        {
            if (_maxUsedId < restoredId)
            {
                _maxUsedId = restoredId;
            }

            AllowGeneratioNewId = true;
        }

        public int GetMaxUid()
        {
            return _maxUsedId;
        }

        public void Reset()
        {
            OnInit();
        }

        internal bool AllowGeneratioNewId
        {
            get;
            set;
        }

        private int _maxUsedId = 1;

        private int _minUsedId = -1;
    }
}
