/*
 * Decodes task messages in two stages. The JsonBodyDecoder base first decodes every body of
 * TaskMessageBody.MsgType into a TaskMessageBody. Because TokenConverter is set to this instance,
 * ToMessageBody then receives the raw JSON and decodes its "Token" object a second time, into the
 * class registered for that token's TokenType. The registrations live in _tokenTypes and are
 * filled only in the constructor, so the mapping is fixed once an instance exists.
 */
using System;
using System.Collections.Generic;
using Dispatcher.Library.Json.Converters;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.FluentSyntax;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.Tasks.Activation;
using FENTATIA.Remote.Tasks.CP3ResetAddress;
using FENTATIA.Remote.Tasks.CP3SetAddress;
using FENTATIA.Remote.Tasks.DiscoveryModules;
using FENTATIA.Remote.Tasks.GetEthAddresses;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.MessageBodies
{
    /// <summary>
    /// Decodes "TaskMessage" bodies, then decodes their token into the class its TokenType names.
    /// A token type that is not registered here stays a plain TaskToken.
    /// </summary>
    internal class JDecoderTaskMessages : JsonBodyDecoder, IJsonDecodeConverter
    {
        /// <summary>
        /// The keys are TokenType strings. Registration assigns through the indexer, so registering
        /// the same key again replaces the earlier class instead of throwing.
        /// </summary>
        private readonly IDictionary<string, Type> _tokenTypes = new Dictionary<string, Type>();

        public JDecoderTaskMessages()
        {
            SystemName = "JDecoderTaskMessages";
            // This hook routes the decoded body through FromInputToken and ToMessageBody; without
            // it, tokens would stay generic.
            TokenConverter = this;
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage(TaskMessageBody.MsgType).Using.Class<TaskMessageBody>();

            WillDecodeToken<ActivationStartToken>(ActivationStartToken.TokenTypeName);
            WillDecodeToken<ActivationProgressToken>(ActivationProgressToken.TokenTypeName);
            WillDecodeToken<ActivationProgressHsBusToken>(ActivationProgressHsBusToken.TokenTypeName);
            WillDecodeToken<ActivationEndToken>(ActivationEndToken.TokenTypeName);
            WillDecodeToken<DiscoveryHsBus.StartToken>(DiscoveryHsBus.StartToken.TokenTypeName);
            WillDecodeToken<DiscoveryHsBus.ProgressToken>(DiscoveryHsBus.ProgressToken.TokenTypeName);
            WillDecodeToken<DiscoveryHsBus.ResultToken>(DiscoveryHsBus.ResultToken.TokenTypeName);
            WillDecodeToken<DiscoveryHsBus.EndToken>(DiscoveryHsBus.EndToken.TokenTypeName);
            // The three Dali start tokens are registered under literal strings instead of
            // TokenTypeName constants. Each literal must equal the TokenType the messages actually
            // carry, or that token decodes as a plain TaskToken.
            WillDecodeToken<Dali2Scan.StartToken>("StartTaskDali2ScanToken");
            WillDecodeToken<Dali2Scan.EndToken>(Dali2Scan.EndToken.TokenTypeName);
            WillDecodeToken<Dali2Cmds.StartToken>("StartTaskDali2CmdsToken");
            WillDecodeToken<Dali2Cmds.EndToken>(Dali2Cmds.EndToken.TokenTypeName);
            WillDecodeToken<Dali2ScanGws.StartToken>("StartTaskDali2ScanGwsToken");
            WillDecodeToken<Dali2ScanGws.EndToken>(Dali2ScanGws.EndToken.TokenTypeName);
            WillDecodeToken<TestMail.ProgressToken>(TestMail.ProgressToken.TokenTypeName);
            WillDecodeToken<TestMail.EndToken>(TestMail.EndToken.TokenTypeName);
            WillDecodeToken<TestModem.ProgressToken>(TestModem.ProgressToken.TokenTypeName);
            WillDecodeToken<TestModem.EndToken>(TestModem.EndToken.TokenTypeName);
            WillDecodeToken<TestSms.ProgressToken>(TestSms.ProgressToken.TokenTypeName);
            WillDecodeToken<TestSms.EndToken>(TestSms.EndToken.TokenTypeName);
            // Input tokens are registered as well, so a message that carries one of these input
            // types also decodes into its own class.
            WillDecodeToken<CP3ResetAddressInputToken>(CP3ResetAddressInputToken.TokenTypeName);
            WillDecodeToken<CP3ResetAddressOutputToken>(CP3ResetAddressOutputToken.TokenTypeName);
            WillDecodeToken<CP3SetAddressInputToken>(CP3SetAddressInputToken.TokenTypeName);
            WillDecodeToken<CP3SetAddressFeedbackToken>(CP3SetAddressFeedbackToken.TokenTypeName);
            WillDecodeToken<CP3SetAddressOutputToken>(CP3SetAddressOutputToken.TokenTypeName);
            WillDecodeToken<SendSmartDuplineCommandsFeedbackToken>(SendSmartDuplineCommandsFeedbackToken.TokenTypeName);
            WillDecodeToken<GetEthAddressesOutputToken>(GetEthAddressesOutputToken.TokenTypeName);
            WillDecodeToken<GetParametersOutputToken>(GetParametersOutputToken.TokenTypeName);
            WillDecodeToken<DiscoveryModulesFeedbackToken>(DiscoveryModulesFeedbackToken.TokenTypeName);
            WillDecodeToken<DiscoveryModulesOutputToken>(DiscoveryModulesOutputToken.TokenTypeName);
        }

        /// <summary>
        /// The TaskToken constraint keeps the cast in ToMessageBody valid for every registered
        /// type.
        /// </summary>
        private void WillDecodeToken<TToken>(string tokenType) where TToken : TaskToken
        {
            _tokenTypes[tokenType] = typeof(TToken);
        }

        /// <summary>
        /// The input item passes through unchanged; all the token work happens in ToMessageBody.
        /// </summary>
        public IJsonTokenItem FromInputToken(IJsonTokenItem item)
        {
            return item;
        }

        /// <summary>
        /// Example: a body whose Token has the TokenType "GetEthAddressesOutputToken" finds that
        /// class in _tokenTypes, and its token becomes a GetEthAddressesOutputToken with MacAddress
        /// and IpAddress filled in. If the JSON has no Token, or no TokenType, or an unregistered
        /// type, the null-conditional lookups stop and the body is returned with its generic token.
        /// If decodedFromJson is not a TaskMessageBody, the result is null.
        /// </summary>
        public IBody ToMessageBody(IJsonTokenItem originalItem, IJsonTokenItem convertedItem, object decodedFromJson)
        {
            var body = decodedFromJson as TaskMessageBody;
            var token = convertedItem.JsonToken?["Token"];
            var tokenType = token?["TokenType"]?.ToObject<string>();
            if (body != null && tokenType != null && _tokenTypes.TryGetValue(tokenType, out var type))
            {
                // The whole token object is deserialized again into the registered type, and the
                // result replaces the generic token already on the body.
                body.Token = (TaskToken)token.ToObject(type);
            }
            return body;
        }
    }
}
