/*
 * Renders a configuration-state notification as separator-delimited text rows for logging, plus a
 * matching header line. ToFormattedString writes one row per program device state. Each row
 * repeats the notification's timestamp, counter, result, device count and one-hot
 * configuration-state columns, then gives the device's id, address, name, one-hot state and
 * sixteen 0/1 flags. An empty device list yields a single row without device columns. Every piece
 * comes from a private head/body template pair, so header and row columns line up only while both
 * strings of a pair change together.
 */
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.IO.RemoteCommands.Notifications.Configuration;
using System;
using System.Linq;


namespace FENTATIA.IO.Extensions
{
    public static class NotifyConfigurationStateExtensions
    {
        /// <summary>
        /// In each pair '#' marks where the separator goes, and the body's underscores only pad
        /// placeholders under their header names in source. Every user strips all '_' before
        /// formatting, so the nth placeholder of a body fills the nth column of its head.
        /// </summary>
        private const string _headConfigStateMsg = "TimeStamp# MsgCounter# ExecutionResult# NumOfDeviceState#";
        private const string _bodyConfigStateMsg = "{0}# ______{1}# _______{2}# ____________{3}# {4}# {5}#";

        private const string _headConfigStateFlags = "NoActiveConfiguration# NotSynchronized# GetNetworkInfo# UpdateNetworkInfo# WiredConfiguration# WirelessConfiguration# MixedConfiguration# Completed# StandardMode#";
        private const string _bodyConfigStateFlags = "{0}# __________________{1}# ____________{2}# ___________{3}# _____________{4}# _______________{5}# __________________{6}# _______________{7}# ______{8}#";

        private const string _headProgramDeviceStateMsg = "DeviceId# SinAddress# UserName#";
        private const string _bodyProgramDeviceStateMsg = "{0}# _____{1}# _______{2}# {3}# {4}#";

        private const string _headGetDeviceFlags = "IsModule# IsSubnet# IsVirtual# IsBridge# IsPresent# IsSmartDupline# IsWiDup# IsDupline# IsCarpark# IsDali# IsLoRa# HasSin# HasFamilySubfamily# HasNetworkAddress# HasEepromTables# HasErrorsFlag#";
        private const string _bodyGetDeviceFlags = "{0}# _____{1}# _____{2}# ______{3}# _____{4}# ______{5}# ___________{6}# ____{7}# ______{8}# ______{9}# ___{10}# __{11}# __{12}# ______________{13}# _____________{14}# ___________{15}#";

        /// <summary>
        /// The trailing "# " in both strings makes device-state output end with a separator plus
        /// space, which ToFormattedString later folds into the following separator.
        /// </summary>
        private const string _headGetDeviceState = "WaitingCfgStart# Configuring# ConfiguredOk# ConfiguredWithErrors# NotPresent# ";
        private const string _bodyGetDeviceState = "{0}# ____________{1}# ________{2}# _________{3}# _________________{4}# ";

        /// <summary>
        /// Concatenates the heads in the same order the rows use: four notification fields, nine
        /// configuration flags, device id/address/name, five device states and sixteen device
        /// flags, 37 columns in all. With ';' the line starts "TimeStamp; MsgCounter;
        /// ExecutionResult;".
        /// </summary>
        public static string GetConfigStateMsgHeader(char separator = ';')
        {
            return $"{_headConfigStateMsg}{_headConfigStateFlags}{_headProgramDeviceStateMsg}{_headGetDeviceState}{_headGetDeviceFlags}"
                .Replace('#', separator);
        }

        public static string ToFormattedString(
            this Notify_ConfigurationState csm,
            INameHelper nameHelper = null,
            char separator = ';')
        {
            // With ';' the row template becomes "{0}; {1}; {2}; {3}; {4}; {5};".
            var bodyMdsg = _bodyConfigStateMsg.Replace("_", string.Empty).Replace('#', separator);
            // Taken once per call, so every row of one notification shares the same time; "hh" is
            // the 12-hour clock with no AM/PM marker.
            var datetime = DateTime.Now.ToString("hh:mm:ss");
            var devicesMessages = string.Empty;
            // Nested fields end with their own separator, so joining them makes runs. With ';',
            // configuration flags ending "0;" plus "; " give ";;", and a device state ending "0; "
            // plus "; " gives "; ; ". Device flags ending ";" plus the device template's ";" plus
            // the row's ";" give ";;;". Each run is replaced by the separator and a space. The
            // triple run must be replaced before the double one, or ";;;" would leave "; ;".
            var spacedDoubleSeparator = $"{separator} {separator} ";
            var tripleSeparator = $"{separator}{separator}{separator}";
            var doubleSeparator = $"{separator}{separator}";
            var separatorAndSpace = $"{separator} ";

            if (csm.ProgramDeviceStates.Any())
            {
                foreach (var pds in csm.ProgramDeviceStates)
                {
                    var message = string.Format(
                        bodyMdsg,
                        datetime,
                        csm.CommandCounter,
                        csm.ExecutionResult.ToString(),
                        csm.NumOfDeviceStates.ToString(),
                        GetConfigurationStateEnum(csm.ConfigurationState, separator),
                        pds.GetProgramDeviceState(nameHelper, separator))
                        .Replace(spacedDoubleSeparator, separatorAndSpace)
                        .Replace(tripleSeparator, separatorAndSpace)
                        .Replace(doubleSeparator, separatorAndSpace);
                    // Each row, the last included, ends with Environment.NewLine.
                    devicesMessages += message + Environment.NewLine;
                }
            }
            else
            {
                // With no device states, {5} is empty, so the row carries only the notification
                // and configuration columns.
                var message = string.Format(
                    bodyMdsg,
                    datetime,
                    csm.CommandCounter,
                    csm.ExecutionResult.ToString(),
                    csm.NumOfDeviceStates.ToString(),
                    GetConfigurationStateEnum(csm.ConfigurationState, separator),
                    "")
                    .Replace(spacedDoubleSeparator, separatorAndSpace)
                    .Replace(tripleSeparator, separatorAndSpace)
                    .Replace(doubleSeparator, separatorAndSpace);
                devicesMessages += message + Environment.NewLine;
            }

            return devicesMessages;
        }

        /// <summary>
        /// One-hot encoding over the nine columns of _headConfigStateFlags, e.g. Completed gives
        /// "0; 0; 0; 0; 0; 0; 0; 1; 0;". A value that matches no case returns the fallback text as
        /// a single field, so that row has eight fewer columns than the header.
        /// </summary>
        private static string GetConfigurationStateEnum(ConfigurationStates st, char separator = ';')
        {
            var format = _bodyConfigStateFlags.Replace("_", string.Empty).Replace('#', separator);
            var message = "unable to get ConfigurationState debug message";
            switch (st)
            {
                case ConfigurationStates.NoActiveConfiguration:
                    message = string.Format(format, "1", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case ConfigurationStates.NotSynchronized:
                    message = string.Format(format, "0", "1", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case ConfigurationStates.GetNetworkInfo:
                    message = string.Format(format, "0", "0", "1", "0", "0", "0", "0", "0", "0");
                    break;
                case ConfigurationStates.UpdateNetworkInfo:
                    message = string.Format(format, "0", "0", "0", "1", "0", "0", "0", "0", "0");
                    break;
                case ConfigurationStates.WiredConfiguration:
                    message = string.Format(format, "0", "0", "0", "0", "1", "0", "0", "0", "0");
                    break;
                case ConfigurationStates.WirelessConfiguration:
                    message = string.Format(format, "0", "0", "0", "0", "0", "1", "0", "0", "0");
                    break;
                case ConfigurationStates.MixedConfiguration:
                    message = string.Format(format, "0", "0", "0", "0", "0", "0", "1", "0", "0");
                    break;
                case ConfigurationStates.Completed:
                    message = string.Format(format, "0", "0", "0", "0", "0", "0", "0", "1", "0");
                    break;
                case ConfigurationStates.StandardMode:
                    message = string.Format(format, "0", "0", "0", "0", "0", "0", "0", "0", "1");
                    break;
            }
            return message;
        }

        private static string GetProgramDeviceState(
            this ProgramDeviceState pds,
            INameHelper nameHelper = null,
            char separator = ';')
        {
            // Builds the device part: id, address and name, then the nested state and flag
            // strings, matching _headProgramDeviceStateMsg followed by the state and flag heads.
            var format = _bodyProgramDeviceStateMsg.Replace("_", string.Empty).Replace('#', separator);
            // Without a nameHelper the name column reads "--".
            var userName = "--";
            if(nameHelper != null)
            {
                userName = nameHelper.GetName(pds.DeviceId);
            }
            var sinAddr = pds.GetSinAddress();
            // An empty or null address prints "___:___:___". These underscores survive because
            // stripping applies to the template, not to the values put into it.
            return string.Format(
                format,
                pds.DeviceId,
                (string.IsNullOrEmpty(pds.GetSinAddress()))? "___:___:___":pds.GetSinAddress(),
                userName,
                GetDeviceState(pds.State, separator),
                GetDeviceFlags(pds.DeviceFlag, separator));
        }

        /// <summary>
        /// Each of the sixteen flags is tested on its own with HasFlag, so several columns can be
        /// "1" at once. The argument order below must follow _headGetDeviceFlags.
        /// </summary>
        private static string GetDeviceFlags(DeviceFlags df, char separator = ';')
        {
            var format = _bodyGetDeviceFlags.Replace("_", string.Empty).Replace('#', separator);
            var isModule = df.HasFlag(DeviceFlags.IsModule) ? "1" : "0";
            var isSubnet = df.HasFlag(DeviceFlags.IsSubnet) ? "1" : "0";
            var isVirtual = df.HasFlag(DeviceFlags.IsVirtual) ? "1" : "0";
            var isBridge = df.HasFlag(DeviceFlags.IsBridge) ? "1" : "0";
            var isPresent = df.HasFlag(DeviceFlags.IsPresent) ? "1" : "0";
            var isSmartDupline = df.HasFlag(DeviceFlags.IsSmartDupline) ? "1" : "0";
            var isWidup = df.HasFlag(DeviceFlags.IsWiDup) ? "1" : "0";
            var isDupline = df.HasFlag(DeviceFlags.IsDupline) ? "1" : "0";
            var isCarpark = df.HasFlag(DeviceFlags.IsCarpark) ? "1" : "0";
            var isDali = df.HasFlag(DeviceFlags.IsDali) ? "1" : "0";
            var isLora = df.HasFlag(DeviceFlags.IsLoRa) ? "1" : "0";
            var hasSin = df.HasFlag(DeviceFlags.HasSin) ? "1" : "0";
            var hasFamisub = df.HasFlag(DeviceFlags.HasFamilySubfamily) ? "1" : "0";
            var hasNetAddr = df.HasFlag(DeviceFlags.HasNetworkAddress) ? "1" : "0";
            var hasEepromTable = df.HasFlag(DeviceFlags.HasEepromTables) ? "1" : "0";
            var hasErrorsFlag = df.HasFlag(DeviceFlags.HasErrorsFlag) ? "1" : "0";
            return string.Format(
                format,
                isModule, isSubnet, isVirtual, isBridge, isPresent, isSmartDupline, isWidup, isDupline, isCarpark, isDali, isLora,
                hasSin, hasFamisub, hasNetAddr, hasEepromTable, hasErrorsFlag);
        }

        /// <summary>
        /// Uses the same one-hot scheme as the configuration state, over five columns; e.g.
        /// ConfiguredOk gives "0; 0; 1; 0; 0; ". A value that matches no case returns the fallback
        /// text as one field.
        /// </summary>
        private static string GetDeviceState(DeviceState ds, char separator = ';')
        {
            var format = _bodyGetDeviceState.Replace("_", string.Empty).Replace('#', separator);
            var message = "unable to get DeviceFlags debug message";
            switch (ds)
            {
                case DeviceState.WaitingCfgStart:
                    message = string.Format(format, "1", "0", "0", "0", "0");
                    break;
                case DeviceState.Configuring:
                    message = string.Format(format, "0", "1", "0", "0", "0");
                    break;
                case DeviceState.ConfiguredOk:
                    message = string.Format(format, "0", "0", "1", "0", "0");
                    break;
                case DeviceState.ConfiguredWithErrors:
                    message = string.Format(format, "0", "0", "0", "1", "0");
                    break;
                case DeviceState.NotPresent:
                    message = string.Format(format, "0", "0", "0", "0", "1");
                    break;
            }
            return message;
        }

    }
}
