/*
 * Carries the IP and MAC strings for the CP3Manager setup request, without validation.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.CP3Client.MessageBodies
{
    public class CP3ManagerSetupBody: IBody
    {
        public string IpAdd { get; set; }
        public string MacAdd { get; set; }
    }
}
