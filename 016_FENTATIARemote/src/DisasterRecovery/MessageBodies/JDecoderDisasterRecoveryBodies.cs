/*
 * Tells the JSON body decoder which class to build for each disaster recovery message type string.
 * Each FluentJsonBodyDecoder chain binds one type key to one body class on this decoder. The
 * seventeen keys match the seventeen type strings sent by DisasterRecoveryMessageFactory. Some
 * keys come from a body class's MsgType constant and others are literals. Renaming either side of
 * a literal pair therefore breaks decoding for that type without any compiler error.
 */
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.FluentSyntax;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    /// <summary>
    /// Every registration happens in the constructor, so an instance can decode as soon as it
    /// exists. Because the class is internal, only this assembly can create it.
    /// </summary>
    internal class JDecoderDisasterRecoveryBodies : JsonBodyDecoder
    {
        public JDecoderDisasterRecoveryBodies() : base()
        {
            // Set before any mapping is registered; the value is a plain label equal to the class
            // name.
            SystemName = "JDecoderDisasterRecoveryBodies";

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage(MsgBodyDisasterRecoveryRestoreExecute.MsgType)
                .Using.Class<MsgBodyDisasterRecoveryRestoreExecute>();

            // This single entry covers the normal, fast and planned backup builders, since all
            // three send the same type. All of them decode to MsgBodyDisasterRecoveryBackupExecute
            // and differ only in field values.
            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage(MsgBodyDisasterRecoveryBackupExecute.MsgType)
                .Using.Class<MsgBodyDisasterRecoveryBackupExecute>();

            FluentJsonBodyDecoder.WillDecode(this)
               .BodyOfMessage(MsgBodyDisasterRecoveryGetBackupEstimation.MsgType)
               .Using.Class<MsgBodyDisasterRecoveryGetBackupEstimation>();

            // Literal key that must equal the string used by
            // DisasterRecoveryGetRecoverEstimationCommandMsg.
            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage("DisasterRecoveryGetRecoverEstimation")
                .Using.Class<MsgBodyDisasterRecoveryGetRecoverEstimation>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage(MsgBodyDisasterRecoveryGetRecoveryList.MsgType)
                .Using.Class<MsgBodyDisasterRecoveryGetRecoveryList>();

            // The two log keys differ only by the Run suffix, so each must be copied exactly from
            // its matching builder.
            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage("DisasterRecoveryGetBackupLog")
                .Using.Class<MsgBodyDisasterRecoveryGetBackupLog>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage("DisasterRecoveryGetBackupLogRun")
                .Using.Class<MsgBodyDisasterRecoveryGetBackupLogRun>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage("DisasterRecoveryBackupAbort")
                .Using.Class<MsgBodyDisasterRecoveryBackupAbort>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage("DisasterRecoveryGeneratePreSharedKey")
                .Using.Class<MsgBodyDisasterRecoveryGeneratePreSharedKey>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage("DisasterRecoveryServerTest")
                .Using.Class<MsgBodyDisasterRecoveryServerTest>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage("DisasterRecoveryGetStorageSpace")
                .Using.Class<MsgBodyDisasterRecoveryGetStorageSpace>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage("DisasterRecoveryPrepareStorageSpace")
                .Using.Class<MsgBodyDisasterRecoveryPrepareStorageSpace>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage("DisasterRecoveryGetOperationRunning")
                .Using.Class<MsgBodyDisasterRecoveryGetOperationRunning>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage(MsgBodyDisasterRecoverySetPassword.MsgType)
                .Using.Class<MsgBodyDisasterRecoverySetPassword>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage(MsgBodyDisasterRecoveryGetPassword.MsgType)
                .Using.Class<MsgBodyDisasterRecoveryGetPassword>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage(MsgBodyDisasterRecoveryFtpServerPasswordGet.MsgType)
                .Using.Class<MsgBodyDisasterRecoveryFtpServerPasswordGet>();

            FluentJsonBodyDecoder.WillDecode(this)
                .BodyOfMessage(MsgBodyDisasterRecoveryFtpServerPasswordSave.MsgType)
                .Using.Class<MsgBodyDisasterRecoveryFtpServerPasswordSave>();
        }
    }
}
