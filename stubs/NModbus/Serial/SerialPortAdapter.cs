// Stand-in for NModbus.Serial (not served by any registry): written from its callers in 016/017, with
// only the members they call.
using System;
using System.IO.Ports;

namespace NModbus.Serial
{
    /// <summary>Lets a Modbus RTU master use an open serial port; reads wait up to the port's ReadTimeout.</summary>
    public class SerialPortAdapter
    {
        private readonly SerialPort _port;

        public SerialPortAdapter(SerialPort port)
        {
            _port = port ?? throw new ArgumentNullException(nameof(port));
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            return _port.Read(buffer, offset, count);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            _port.Write(buffer, offset, count);
        }

        public void DiscardInBuffer()
        {
            _port.DiscardInBuffer();
        }
    }
}
