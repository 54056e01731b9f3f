/*
 * Builds CP3 request messages. Each static method fills a body object and wraps it in a Message
 * with a fixed type string, version 1 and a request header from GetDefaultHeader. Display value,
 * display configuration and bay category messages go to "SdsDispatcherClient". Manager setup and
 * event messages go to "CP3Manager". The class keeps no state, so the methods can be called in any
 * order.
 */
using System.Collections.Generic;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using FENTATIA.Remote.CP3Client.MessageBodies;

namespace FENTATIA.Remote.CP3Client
{
    
    public class CP3ClientMessageFactory
    {
        /// <summary>
        /// Return a SDF_DISP_VAL message
        /// </summary>
        /// <param name="moduleId">Module id</param>
        public static IMessage GetCP3MsgDispValMsg(int moduleId, int valToDisplay)
        {
            // Timestamp is left unset and stays 0; only the id and the integer value change per
            // call.
            CP3MsgDispValBody msgBody = new CP3MsgDispValBody
            {
                Value = valToDisplay,
                Id = moduleId
            };

            return new Message()
            {
                type = "CP3MsgDispVal",
                version = 1,
                header = GetDefaultHeader(),
                body = msgBody
            };
        }
        public static IMessage GetCP3MsgDispCfgMsg(int moduleId)
        {
            // Only Id is set here. Value comes from the body's constructor as a fixed string, so
            // every configuration message carries the same payload.
            CP3MsgDispCfgBody msgBody = new CP3MsgDispCfgBody
            {
                Id = moduleId
            };

            return new Message()
            {
                type = "CP3MsgDispCfg",
                version = 1,
                header = GetDefaultHeader(),
                body = msgBody
            };
        }

        public static IMessage GetCP3MsgChangeCategory(int moduleId)
        {
            CP3MsgChangeBaysCategory msgBody = new CP3MsgChangeBaysCategory
            {
                Id = moduleId
            };

            // The type string is not derived from the body class name, so renaming the class
            // leaves "CP3ChngBaysCat" unchanged.
            return new Message()
            {
                type = "CP3ChngBaysCat",
                version = 1,
                header = GetDefaultHeader(),
                body = msgBody
            };
        }

        public static IMessage GetCP3ManagerSetup(string ip, string mac)
        {
            CP3ManagerSetupBody msgBody = new CP3ManagerSetupBody
            {
                IpAdd = ip,
                MacAdd = mac
            };

            return new Message()
            {
                type = "CP3ManagerSetup",
                version = 1,
                header = GetDefaultHeader("CP3Manager"),
                body = msgBody
            };
        }

        public static IMessage GetCP3SendEvent(List<Event> events)
        {
            // The caller's list is assigned directly, so the body and the caller share one list
            // instance; a null list is stored as null.
            Cp3SendEventBody msgBody = new Cp3SendEventBody
            {
                Events = events
            };

            return new Message()
            {
                type = "CP3SendEvents",
                version = 1,
                header = GetDefaultHeader("CP3Manager"),
                body = msgBody
            };
        }

        /// <summary>
        /// Sets only kind and destination; unlike the DbManagement factory, no header id is
        /// assigned.
        /// </summary>
        private static IHeaderV1 GetDefaultHeader(string targetProcess = "SdsDispatcherClient")
        {
            return new Header() { kind = Header.KindTypes.REQ, destination = targetProcess };
        }
    }
}
