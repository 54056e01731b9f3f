/*
 * Base for building a module's configuration commands, grouped by purpose in a dictionary of
 * command lists keyed by fixed strings. The constructor creates an empty list for each of nine
 * keys. GenerateCommands then runs the generation hooks in a fixed order, and subclasses implement
 * the abstract hooks to append commands through the typed properties. The string methods
 * afterwards flatten a list into one string by concatenating each command's ToString output. The
 * diagnostics hook builds one diagnostic table per compatible firmware revision from the module's
 * diagnosable signals. Lists are not cleared here, so each run appends to whatever earlier runs
 * left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Serializations.ModuleConfiguration.Commands;

namespace FENTATIA.Model.Serializations.ModuleConfiguration.Configurators {
    internal abstract class Configurator {

        #region Constructors

        /// <summary>
        /// Every key that a typed property reads is registered here; a property reading a missing
        /// key would throw KeyNotFoundException. CMD_ADDRESS and CMD_MODULE_FWREVTEST get no list,
        /// so GetCommandToString returns an empty string for them.
        /// </summary>
        public Configurator(Module theModule) {
            Module = theModule;
            FullCommands = new Dictionary<string, IList<ICommand>>();
            FullCommands.Add(CMD_SET_ADDRESS, new List<ICommand>());
            FullCommands.Add(CMD_CONFIGURE, new List<ICommand>());
            FullCommands.Add(CMD_MODULE_FAMILY, new List<ICommand>());
            FullCommands.Add(CMD_MODULE_SUBFAMILY, new List<ICommand>());
            FullCommands.Add(CMD_MODULE_MINFWREVISION, new List<ICommand>());
            FullCommands.Add(CMD_EEPROMTABLE, new List<ICommand>());
            FullCommands.Add(CMD_EEPROMWRITEMASK, new List<ICommand>());
            FullCommands.Add(CMD_EEPROMTABLES, new List<ICommand>());
            FullCommands.Add(CMD_DIAGNOSTICTABLES, new List<ICommand>());
        }

        #endregion

        #region Properties

        /// <summary>
        /// Both static accessors call GetInstance on every read rather than keeping the instance in
        /// this class.
        /// </summary>
        internal static FENTATIA.Model.Installation.Installation Installation => FENTATIA.Model.Installation.Installation.GetInstance();
        internal static Configurations.Helpers.FileSerializationHelper ConfigurationStructureHelper => FENTATIA.Model.Configurations.Helpers.FileSerializationHelper.GetInstance();

        /// <summary>
        /// Set for each instance from the manager's static Instance before the constructor body
        /// runs.
        /// </summary>
        protected FENTATIA.Model.Management.ModulesEEprom.ModuleEepromManager EepromManager = FENTATIA.Model.Management.ModulesEEprom.ModuleEepromManager.Instance;

        /// <summary>
        /// Set only by the constructor; the generation hooks read the module's revision and signals
        /// through it.
        /// </summary>
        protected Module Module { get; private set; }

        public IList<ICommand> CommandsConfigureAddress {
            get {
                return FullCommands[CMD_SET_ADDRESS];
            }
        }
        public IList<ICommand> CommandsConfigure {
            get {
                return FullCommands[CMD_CONFIGURE];
            }
        }
        public IList<ICommand> CommandsModuleFamily {
            get {
                return FullCommands[CMD_MODULE_FAMILY];
            }
        }
        public IList<ICommand> CommandsModuleSubFamily {
            get {
                return FullCommands[CMD_MODULE_SUBFAMILY];
            }
        }
        public IList<ICommand> CommandsModuleMinFwRevision {
            get {
                return FullCommands[CMD_MODULE_MINFWREVISION];
            }
        }

        public IList<ICommand> CommandsEEPromTable {
            get {
                return FullCommands[CMD_EEPROMTABLE];
            }
        }

        public IList<ICommand> CommandsEEPromWriteMask
        {
            get
            {
                return FullCommands[CMD_EEPROMWRITEMASK];
            }
        }

        public IList<ICommand> CommandsEEPromTables {
            get {
                return FullCommands[CMD_EEPROMTABLES];
            }
        }
        public IList<ICommand> CommandsDiagnosticsTables
        {
            get
            {
                return FullCommands[CMD_DIAGNOSTICTABLES];
            }
        }

        #endregion

        #region Static Members
        /// <summary>
        /// Returned by GetDuplineChannel when a signal has no compiled channel.
        /// </summary>
        protected static byte DEFAULTBYTEVALUE = 0xff;
        internal static string CMD_SET_ADDRESS = "COMMAND_SET_ADDRESS";
        internal static string CMD_CONFIGURE = "COMMAND_CONFIGURE";

        internal static string CMD_ADDRESS = "COMMAND_ADDRESS";
        internal static string CMD_MODULE_FAMILY = "COMMAND_MODULEFAMILY";
        internal static string CMD_MODULE_SUBFAMILY = "COMMAND_MODULESUBFAMILY";
        internal static string CMD_MODULE_MINFWREVISION = "COMMAND_MIN_FW_REVISION";
        internal static string CMD_MODULE_FWREVTEST = "CMD_MODULE_FWREVTEST";
        internal static string CMD_EEPROMTABLE = "EEPROM_TABLE";
        internal static string CMD_EEPROMWRITEMASK = "EEPROM_WRITEMASK";
        internal static string CMD_EEPROMTABLES = "EEPROM_TABLES";
        internal static string CMD_DIAGNOSTICTABLES = "DIAGNOSTIC";
        #endregion

        /// <summary>
        /// Returns the signal's compiled channel as a byte: channel 12 becomes 12, and no channel
        /// becomes 0xff. Convert.ToByte throws OverflowException for a channel below 0 or above
        /// 255.
        /// </summary>
        protected static byte GetDuplineChannel(Interfaces.ISignal iSignal)
        {
            byte result = DEFAULTBYTEVALUE;
            if (iSignal.GetCompiledChannel().HasValue)
            {
                int? compiledChannel = iSignal.GetCompiledChannel();
                if (compiledChannel != null)  result = Convert.ToByte((int)compiledChannel);
       
            }
            return result;
        }
        #region Methods


        /// <summary>
        /// Empty, so the separator appends in the string methods add nothing and commands are
        /// joined end to end.
        /// </summary>
        protected const string CMD_SEP = "";

        /// <summary>
        /// The write-mask hook is not part of this sequence, and nothing in this class fills the
        /// configure list.
        /// </summary>
        public void GenerateCommands() {
            OnGenerateSetAddressCommands();
            OnGenerateModuleFamilyCommand();
            OnGenerateModuleSubFamilyCommand();
            OnGenerateModuleMinFwRevisionCommand();
            OnGenerateEepromTablesCommands();
            OnGenerateDiagnosticsCommands();
        }

        protected virtual void OnGenerateEEPromWriteMaskCommand()
        {
            // Appends one write-mask command per call, so two calls leave two entries.
            Commands.CommandBase cb = new CommandBase(AvailableCommands.None, 13);
            CommandsEEPromWriteMask.Add(cb);
        }

        protected abstract void OnGenerateSetAddressCommands();
        protected abstract void OnGenerateEepromTablesCommands();
        protected abstract void OnGenerateModuleFamilyCommand();
        protected abstract void OnGenerateModuleSubFamilyCommand();
        protected abstract void OnGenerateModuleMinFwRevisionCommand();


        internal Dictionary<string, IList<ICommand>> FullCommands;

        /// <summary>
        /// Joins one group's commands by their ToString output; commands printing 01 and A2 give
        /// 01A2. An unknown key or an empty list yields an empty string. The separator test
        /// compares each command's first index in this list with the size of the set-address list,
        /// not with this list.
        /// </summary>
        public string GetCommandToString(string key) {
            if (!FullCommands.ContainsKey(key)) {
                return string.Empty;
            }

            IList<ICommand> cmds = FullCommands[key];
            StringBuilder sbLongCmd = new StringBuilder();
            foreach (ICommand theCmd in cmds) {
                sbLongCmd.Append(theCmd.ToString());
                if (cmds.IndexOf(theCmd) < CommandsConfigureAddress.Count) {
                    sbLongCmd.Append(CMD_SEP);
                }
            }

            return sbLongCmd.ToString();
        }
        
        /// <summary>
        /// Builds the same joined string as GetCommandToString, then parses it as a decimal
        /// integer, so 0012 comes back as 12. A missing key returns empty text without parsing. An
        /// empty list gives empty text, which Convert.ToInt32 rejects with FormatException;
        /// non-digit text also throws FormatException, and values beyond int range throw
        /// OverflowException.
        /// </summary>
        public string GetCommandToStringForFirmware(string key)
        {
            if (!FullCommands.ContainsKey(key))
            {
                return string.Empty;
            }

            IList<ICommand> cmds = FullCommands[key];
            StringBuilder sbLongCmd = new StringBuilder();
            foreach (ICommand theCmd in cmds)
            {
                sbLongCmd.Append(theCmd.ToString());
                if (cmds.IndexOf(theCmd) < CommandsConfigureAddress.Count)
                {
                    sbLongCmd.Append(CMD_SEP);
                }
            }

            int value = Convert.ToInt32(sbLongCmd.ToString());
            return value.ToString();
        }


        #endregion

        /// <summary>
        /// Reads two hex digits at each even offset, so 0AFF gives {0x0A, 0xFF}. Null or empty
        /// input gives an empty array. With an odd length, the last Substring runs past the end and
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            if (String.IsNullOrEmpty(hex))
            {
                return new byte[0];
            }
            return Enumerable.Range(0, hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
        }

        /// <summary>
        /// Same joining as the keyed overload, for a list that need not be one of the stored
        /// groups.
        /// </summary>
        internal string GetCommandToString(IList<ICommand> cmds)
        {          
            StringBuilder sbLongCmd = new StringBuilder();
            foreach (ICommand theCmd in cmds)
            {
                sbLongCmd.Append(theCmd.ToString());
                if (cmds.IndexOf(theCmd) < CommandsConfigureAddress.Count)
                {
                    sbLongCmd.Append(CMD_SEP);
                }
            }

            return sbLongCmd.ToString();
        }

        #region Diagnostics
        /// <summary>
        /// Adds one diagnostics table per firmware revision in the module's compatibility list,
        /// even when no signal contributes an error bit.
        /// </summary>
        protected virtual void OnGenerateDiagnosticsCommands()
        {
            foreach (string fwRev in this.Module.Revision.Compatibility)
            {
                Commands.CommandDiagnosticsTable diagnosticsCommand = new Commands.CommandDiagnosticsTable();
                diagnosticsCommand.FwRevision = fwRev;
                               
                // Only signals stored under the Unknown direction are scanned.
                foreach (Interfaces.ISignal iSignal in this.Module.ProvidedSignals[Common.SignalDirections.Unknown])
                {
                    if (iSignal is Interfaces.ISignalDiagnosable)
                    {
                        var diagSignal = iSignal as FENTATIA.Model.Interfaces.ISignalDiagnosable;
                        // Only digital-module diagnostics produce an error bit, built from the
                        // memory start address, the bit value and the error type for the signal's
                        // current work mode. A null error type falls back to the enum's default
                        // value.
                        if (diagSignal.Diagnostic is FENTATIA.Model.Diagnostics.DiagnosticInfoDigitalModule)
                        {
                            var protocol = Helpers.DiagnosticNameHelper.GetInstance().GetDiagnosticErrorTypeByCurrentWorkMode(iSignal);
                            var diagInfo = diagSignal.Diagnostic as FENTATIA.Model.Diagnostics.DiagnosticInfoDigitalModule;
                            diagnosticsCommand.ErrorBits.Add(new Commands.ErrorBit(diagInfo.MemoryStartAddress, diagInfo.BitValue, protocol??default(Diagnostics.DiagnosticInfoDigitalModule.ErrorsType)));
                        }
                    }
                }                
                this.CommandsDiagnosticsTables.Add(diagnosticsCommand);
            }

            
        }
        #endregion
    }
}
