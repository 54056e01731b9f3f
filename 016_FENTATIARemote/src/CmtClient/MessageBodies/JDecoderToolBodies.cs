/*
 * Registers, in its constructor, the body class to use for each Tool message type, so that this
 * JsonBodyDecoder can turn an incoming body of a known type into the matching MsgBody object. Each
 * line pairs one type string with one class through the FluentJsonBodyDecoder syntax. The literal
 * strings have to match those in CmtClientMessageFactory character for character. A rename on one
 * side breaks the pairing and would not show up until a message of that type is handled.
 */
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.FluentSyntax;
using FENTATIA.Remote.ResetDb.MessageBodies;

namespace FENTATIA.Remote.CmtClient.MessageBodies
{
    /// <summary>
    /// Internal, so this decoder can only be created inside this assembly.
    /// </summary>
    internal class JDecoderToolBodies : JsonBodyDecoder
    {
        public JDecoderToolBodies()
        {
            // SystemName is assigned before any registration is made.
            SystemName = "JDecoderToolBodies";
            // Every line has the same shape: WillDecode(this) targets this decoder, BodyOfMessage
            // gives the type string, and Using.Class<T>() names the body class. Adding a message
            // type means adding a line here and a builder with the same string in the factory.
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolHardwareReset").Using.Class<MsgBodyToolHardwareReset>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolSetNetworkSettings").Using.Class<MsgBodyToolSetNetworkSettings>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolGetNetworkSettings").Using.Class<MsgBodyToolGetNetworkSettings>();
            // MsgBodyToolSetDateTime, like several classes listed here, has no parameterless
            // constructor. Its properties can only be filled from constructor arguments or
            // setters.
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolSetDateTime").Using.Class<MsgBodyToolSetDateTime>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolNotifyMassStorage").Using.Class<MsgBodyToolNotifyMassStorage>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolGetDateTime").Using.Class<MsgBodyToolGetDateTime>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolSetDynDns").Using.Class<MsgBodyToolSetDynDns>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolGetDynDns").Using.Class<MsgBodyToolGetDynDns>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolChangeProtection").Using.Class<MsgBodyToolChangeProtection>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolNotifyLock").Using.Class<MsgBodyToolNotifyLock>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolUnlock").Using.Class<MsgBodyToolUnlock>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolRemoveProtection").Using.Class<MsgBodyToolRemoveProtection>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolSetProtection").Using.Class<MsgBodyToolSetProtection>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolPrepareFirmwareUpgrade").Using.Class<MsgBodyToolPrepareFirmwareUpgrade>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolStartFirmwareUpgrade").Using.Class<MsgBodyToolStartFirmwareUpgrade>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolFirmwareUpgradeFeedback").Using.Class<MsgBodyToolFirmwareUpgradeFeedback>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolGetAclSettings").Using.Class<MsgBodyToolGetAclSettings>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolSetAclSettings").Using.Class<MsgBodyToolSetAclSettings>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolGetHttpsSettings").Using.Class<MsgBodyToolGetHttpsSettings>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolSetHttpsSettings").Using.Class<MsgBodyToolSetHttpsSettings>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolPrepareConfigurationFile").Using.Class<MsgBodyToolPrepareConfigurationFile>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolResetConfiguration").Using.Class<MsgBodyToolResetConfiguration>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolFactoryReset").Using.Class<MsgBodyToolFactoryReset>();
            // Uses the same static MsgType field that EncryptData in the factory reads, so both
            // sides see the same type name.
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage(MsgBodyToolEncryptData.MsgType).Using.Class<MsgBodyToolEncryptData>();
            // Same pattern as the line above, using MsgBodyToolDecryptData.MsgType.
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage(MsgBodyToolDecryptData.MsgType).Using.Class<MsgBodyToolDecryptData>();
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("ToolResetDb").Using.Class<MsgBodyToolResetDb>();
            // GetResetDbStatus is the only type registered here without the Tool prefix.
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("GetResetDbStatus").Using.Class<MsgBodyGetResetDbStatus>();
        }
    }
}
