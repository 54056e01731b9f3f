/*
 * Builds the header and the rows of a separator-delimited dump of configuration download commands.
 * Both come from templates that use '#' as the separator, which is swapped for the chosen
 * character before use. The two templates list the same seven columns in the same order, so a
 * change to one must be matched in the other.
 */
using System;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Configuration;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Formats a configuration download command as one separator-delimited row of the dump file.
    /// </summary>
    public static class ConfigurationDownloadExtension
    {
        /// <summary>
        /// With ';' the header becomes "TimeStamp; MsgCounter; Overwrite; Activate;
        /// SubnetToProgram; SubnetOptions; SubnetProgramFilter; ". Every column, the last included,
        /// ends with the separator and a space, and no line break is added.
        /// </summary>
        private const string _headConfigDownloadMsg = "TimeStamp# MsgCounter# Overwrite# Activate# SubnetToProgram# SubnetOptions# SubnetProgramFilter# ";
        private const string _bodyConfigDownloadMsg = "{0}# {1}# {2}# {3}# {4}# {5}# {6}# ";

        public static string GetConfigStateMsgHeader(char separator = ';')
        {
            return _headConfigDownloadMsg.Replace('#', separator);
        }

        public static string ToFormattedString(this Configuration_Download cDownload, INameHelper nameHelper = null, char separator = ';')
        {
            // The '#' swap happens before string.Format, so {0} to {6} fill the seven columns in
            // template order. The time is the local clock when formatting, not a value from the
            // command. "hh" is a 12-hour clock with no AM/PM marker, so 13:05:00 prints as
            // 01:05:00.
            return string.Format(_bodyConfigDownloadMsg.Replace('#', separator),
                DateTime.Now.ToString("hh:mm:ss"),
                cDownload.CommandCounter,
                cDownload.OverwriteExistinFile,
                cDownload.ActivateConfiguration,
                cDownload.SubnetConfigOption.SubnetToProgram,
                cDownload.SubnetConfigOption.SubnetOptions,
                cDownload.SubnetConfigOption.SubnetProgramFilter) + Environment.NewLine;
        }
    }
}
