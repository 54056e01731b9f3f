using System.Collections.ObjectModel;

namespace FENTATIA.Model.Helpers.ModbusFrames
{
    /// <summary>
    /// A Modbus frame shared by the installation's bridge functions (ModbusAddressHelper.ModbusFrames):
    /// its id, the name the frame editor shows and its ordered commands.
    /// </summary>
    public class ModbusFrame
    {
        public ModbusFrame()
        {
            ModbusFrameCommands = new ObservableCollection<ModbusFrameCommand>();
        }

        public int FrameId { get; set; }

        public string FriendlyName { get; set; }

        public ObservableCollection<ModbusFrameCommand> ModbusFrameCommands { get; set; }
    }

    /// <summary>
    /// One command of a shared Modbus frame: its data, the format the data is written in ("dec", ...)
    /// and its place in the frame.
    /// </summary>
    public class ModbusFrameCommand
    {
        public string Content { get; set; }

        public string DataFormat { get; set; }

        public int Ordinal { get; set; }
    }
}
