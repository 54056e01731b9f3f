/*
 * Registers, for each live message type string, the body class that the JsonBodyDecoder base uses
 * to deserialize a body of that type. All registrations happen in the constructor, so the set is
 * fixed once an instance exists. Several types decoded here, such as LivePing, LiveNotifySignal,
 * LiveFirmwareUpgradeFeedback and the Dali2 and DaliT8 notifications, have no builder in
 * LiveMessageFactory. Several types that the factory sends, such as LiveCommand and
 * LiveDali2Action, have no entry here. A received type without an entry gets no body class from
 * this decoder, so adding a new message type means registering it here as well as building it in
 * the factory.
 */
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.FluentSyntax;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Maps each live message type to its body class; the type strings are the ones
    /// LiveMessageFactory sends, as the controller answers with the type of the request.
    /// </summary>
    internal class JDecoderLiveBodies : JsonBodyDecoder
    {
        /// <summary>
        /// The fluent calls only store the string-to-class mappings on this decoder; no decoding
        /// happens until the base class receives a message.
        /// </summary>
        public JDecoderLiveBodies()
        {
            // SystemName is the name this decoder reports to the decoder library.
            SystemName = "JDecoderLiveBodies";
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveGetInfo").Using.Class<MsgBodyLiveGetInfo>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveSignalDetails").Using.Class<MsgBodyLiveSignalDetails>();
            // The LiveCounterReset answer is decoded into MsgBodyCounterReset. The factory's
            // request of the same type carries MsgBodyLiveModuleCommand instead.
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveCounterReset").Using.Class<MsgBodyCounterReset>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveLogElement").Using.Class<MsgBodyLiveLogElement>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveConnectionInfo").Using.Class<MsgBodyLiveConnectionInfo>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveSystemInfo").Using.Class<MsgBodyLiveSystemInfo>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LivePing").Using.Class<MsgBodyLivePing>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveNotifySignal").Using.Class<MsgBodyLiveNotifySignal>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveNotifySignals").Using.Class<MsgBodyLiveNotifySignals>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveNotifyParameter").Using.Class<MsgBodyLiveNotifyParameter>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveNotifyParameters").Using.Class<MsgBodyLiveNotifyParameters>();
            // This answers GetCommandGetAllChangedParameters and uses the same body class that the
            // request sends.
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveNotifyChangedParameters").Using.Class<MsgBodyLiveNotifyChangedParameters>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveNotifyStatus").Using.Class<MsgBodyLiveNotifyStatus>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveNotifyStatusFunctions").Using.Class<MsgBodyLiveNotifyStatusFunctions>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveNotifyStatusModules").Using.Class<MsgBodyLiveNotifyStatusModules>();
            // The factory-reset, protection, reset and firmware entries reuse the request body
            // classes from LiveMessageFactory, so one class has to describe both the request and
            // its answer.
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveFactoryReset").Using.Class<MsgBodyLiveFactoryReset>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveGetProtection").Using.Class<MsgBodyLiveGetProtection>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveResetConfiguration").Using.Class<MsgBodyLiveResetConfiguration>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveResetWebPassword").Using.Class<MsgBodyLiveResetWebPassword>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LivePrepareFirmwareUpgrade").Using.Class<MsgBodyLivePrepareFirmwareUpgrade>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveStartFirmwareUpgrade").Using.Class<MsgBodyLiveStartFirmwareUpgrade>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveFirmwareUpgradeFeedback").Using.Class<MsgBodyLiveFirmwareUpgradeFeedback>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveBackupExecute").Using.Class<MsgBodyLiveBackupExecute>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveRestoreExecute").Using.Class<MsgBodyLiveRestoreExecute>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveGetRecoveryList").Using.Class<MsgBodyLiveGetRecoveryList>();
            // The SFTP key answer is decoded with the same class as the save and delete requests.
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("LiveConfigurationDownloadManageSftpKey").Using.Class<MsgBodyLiveConfigurationDownloadManageSftpKey>();
            // These entries have no "Live" prefix, so their type strings must be written exactly
            // as they appear here.
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ActivationProgress").Using.Class<MsgBodyActivationProgress>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("Dali2Notify").Using.Class<MsgBodyDali2Notify>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("Dali2Item").Using.Class<MsgBodyDali2Item>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("Dali2CmdsProgress").Using.Class<MsgBodyDali2CmdsProgress>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("Dali2GwError").Using.Class<MsgBodyDali2GwError>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("Dali2GwScanProgress").Using.Class<MsgBodyDali2GwScanProgress>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("Dali2GwStatus").Using.Class<MsgBodyDali2GwStatus>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("DaliT8Notify").Using.Class<MsgBodyDaliT8Notify>();
        }
    }
}
