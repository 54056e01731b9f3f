/*
 * A process-wide counter that hands out connection UIds through the single Instance created in the
 * static constructor.
 */
using NLog;
using FENTATIA.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Modbus.Master.Connections
{
    internal class ModbusTcpIpConnectionManagerUIdHelper : IResettable
    {
        private int _currentUId;

        static ModbusTcpIpConnectionManagerUIdHelper()
        {
            if (Instance == null)
            {
                Instance = new ModbusTcpIpConnectionManagerUIdHelper();
            }
        }

        /// <summary>
        /// Pre-increments, so the first id after Reset is 1.
        /// </summary>
        public int GetNextId()
        {
            return ++_currentUId;
        }

        /// <summary>
        /// Only raises the counter: at 5, ResumeId(9) makes the next id 10, while ResumeId(3)
        /// changes nothing and the next id is 6.
        /// </summary>
        public void ResumeId(int idToResume)
        {
            if (idToResume > _currentUId)
            {
                _currentUId = idToResume;
            }
        }

        /// <summary>
        /// This method must be used only in case of problems into UId generations.
        /// </summary>
        public void ResetLastId()
        {
            _currentUId--;
        }

        public void Reset()
        {
            _currentUId = 0;
        }

        public static ModbusTcpIpConnectionManagerUIdHelper Instance { get; private set; }
    }
}
