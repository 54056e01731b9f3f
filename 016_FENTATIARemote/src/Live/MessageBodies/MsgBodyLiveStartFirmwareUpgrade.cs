/*
 * Body that starts a firmware upgrade: the constructor sets the firmware file name and whether to
 * use the old firmware, and Executed stays false until set.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveStartFirmwareUpgrade : IBody
    {
        public bool Executed { get; set; }
        public string FirmwareFileName { get; set; }
        public bool UseOldFirmware { get; set; }
        public MsgBodyLiveStartFirmwareUpgrade(string firmwareFileName, bool useOldFirmware)
        {
            FirmwareFileName = firmwareFileName;
            UseOldFirmware = useOldFirmware;
        }
    }
}
