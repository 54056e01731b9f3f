// Stand-in for the controller, a device these machines lack (not its software): a plain program on 127.0.0.1,
// written from what 017 CtrlManager, the 016 clients and the 003 framing send and wait for. JSON messages framed
// ":->{json}<-:" go over the plain port 10002 (the uuid greeting, then SxTOOL's requests) and over TLS-PSK on port
// 10000 (the desktop program's requests), answered alike, with the live pushes; port 10000 also serves 005
// CommunicationManager's plain commands (Commands.cs).
// Files travel through Debian's openssh-server that sftp.sh starts on port 52326, chrooted in <dir>/sftp, reading the
// authorized keys that this program writes to <dir>/keys/<user>.
// Usage: Controller [dir]   (dir as given to sftp.sh, /srv/fentatia-controller by default)
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace FENTATIA.Controller
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var controller = new Controller(args.Length > 0 ? args[0] : "/srv/fentatia-controller");
            Listen(10000, controller.Serve);
            Listen(10002, controller.ServePlain);
            Console.WriteLine("Controller stand-in on 127.0.0.1:10002 (plain) and :10000 (TLS-PSK and plain commands), uuid " + controller.Uuid);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Serves each tool that connects on its own thread.</summary>
        private static void Listen(int port, Action<NetworkStream> serve)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() =>
                    {
                        try { using (client) serve(client.GetStream()); }
                        catch (Exception e) { Console.WriteLine($"port {port}: {e.Message}"); }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }
    }
}
