/*
 * Hands out integer ids that no earlier call or resumed id holds, and a shared Instance is built
 * once in the static constructor. GetNextId steps the counter up or down by Mode and skips every
 * id in the used set. ResumeId puts ids that are already taken into that set so they are not
 * handed out again. Reset empties the set and puts the counter back to its start.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Modbus.Slave
{
    /// <summary>
    /// Process-wide ids of the Modbus slave maps and their contents. An id handed out or resumed is
    /// not handed out again until Reset; the counter wraps within 1..Int32.MaxValue.
    /// </summary>
    internal class ModbusSlaveManagerUIdHelper : IModbusSlaveManagerUIdHelper
    {
        private readonly HashSet<int> _usedIds = new HashSet<int>();
        private int _currentUId;

        static ModbusSlaveManagerUIdHelper()
        {
            if (Instance == null)
            {
                Instance = new ModbusSlaveManagerUIdHelper();
            }
        }

        public static ModbusSlaveManagerUIdHelper Instance { get; private set; }

        public ReleaseMode Mode { get; set; }

        public int GetNextId()
        {
            do
            {
                if (Mode == ReleaseMode.Incremental)
                {
                    // Counting up from 0 after Reset, the first id is 1; after Int32.MaxValue the
                    // next id is 1.
                    _currentUId = _currentUId == int.MaxValue ? 1 : _currentUId + 1;
                }
                else
                {
                    // Any other mode counts down: from 0 or 1 the counter jumps to Int32.MaxValue,
                    // so the first id after Reset is Int32.MaxValue.
                    _currentUId = _currentUId <= 1 ? int.MaxValue : _currentUId - 1;
                }
            } while (_usedIds.Contains(_currentUId));

            _usedIds.Add(_currentUId);
            return _currentUId;
        }

        public void ResumeId(int idToResume)
        {
            _usedIds.Add(idToResume);
            // Only when counting up does the counter move forward to a larger resumed id. With the
            // counter at 3, resuming 10 makes the next id 11, and 4..9 come back only after a
            // wrap.
            if (Mode == ReleaseMode.Incremental && idToResume > _currentUId)
            {
                _currentUId = idToResume;
            }
        }

        public void Reset()
        {
            _usedIds.Clear();
            // Zero is never handed out, so either direction starts from its own end.
            _currentUId = 0;
        }
    }
}
