/*
 * Builds the hardware reset command. Its only payload is one bool, fixed at construction, saying
 * whether the reset must be immediate.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_HardwareReset : ControllerBase
    {
        private bool m_forceImmediateReset;

        public Controller_HardwareReset(bool immediateReset)
            : base(ConfiguratorCommands.Controller_HardwareReset)
        {
            m_forceImmediateReset = immediateReset;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // This flag is the whole parameter block.
            formatter.WriteObjectAs<bool>(m_forceImmediateReset);
        }

    }
}
