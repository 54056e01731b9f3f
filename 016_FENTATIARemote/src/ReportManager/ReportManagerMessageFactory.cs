/*
 * Builds version 1 request messages for the report manager. Each method fills a Message with its
 * type name, a request header and the matching body.
 */
using System.Collections.Generic;
using FENTATIA.Remote.ReportManager.MessageBodies;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;

namespace FENTATIA.Remote.ReportManager
{
    public static class ReportManagerMessageFactory
    {
        /// <summary>
        /// Every builder calls this without an argument, so all messages go to
        /// "SdsDispatcherClient" with kind REQ.
        /// </summary>
        private static IHeaderV1 GetDefaultHeader(string targetProcess = "SdsDispatcherClient")
        {
            return new Header { kind = Header.KindTypes.REQ, destination = targetProcess };
        }

        /// <summary>
        /// Copies the given rules into the body's own dictionaries instead of keeping the caller's.
        /// A null argument leaves that dictionary empty. The body starts empty and the source keys
        /// are unique, so Add meets no duplicate key.
        /// </summary>
        public static IMessage GetSetupInputMessage(string configurationGuid, IDictionary<string, Rule> relationshipRules, IDictionary<int, Rule> itemRules = null)
        {
            var message = new Message
            {
                type = "ReportManagerSetupInputMessage",
                version = 1,
                header = GetDefaultHeader()
            };

            var body = new MsgBodyReportManagerSetupInput
            {
                ConfigurationGuid = configurationGuid,
            };
            if (relationshipRules != null) foreach (var keyValuePair in relationshipRules) body.RelationshipRules.Add(keyValuePair.Key, keyValuePair.Value);
            if (itemRules != null) foreach (var keyValuePair in itemRules) body.ItemRules.Add(keyValuePair.Key, keyValuePair.Value);

            message.body = body;
            return message;
        }

        /// <summary>
        /// Sends a default body, so ResetType stays 0; this method offers no way to choose another
        /// reset type.
        /// </summary>
        public static IMessage SetReportReset()
        {
            var message = new Message
            {
                type = "ReportResetInputMessage",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyReportResetInput()
            };

            return message;
        }

        /// <summary>
        /// Passes delay through unchanged, with no range check.
        /// </summary>
        public static IMessage GetStartReportManagerInput(int delay)
        {
            var message = new Message
            {
                type = "StartReportManagerInputMessage",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyStartReportManager { Delay = delay }
            };

            return message;
        }

        public static IMessage GetStopReportManagerInput(bool finishCurrentReport)
        {
            var message = new Message
            {
                type = "StopReportManagerInputMessage",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyStopReportManager { FinishCurrentReport = finishCurrentReport }
            };

            return message;
        }


    }
}
