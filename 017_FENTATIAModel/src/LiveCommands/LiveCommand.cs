/*
 * Base class for live commands. It records the owner function a command belongs to, the command,
 * its editor type and an optional numeric value. It turns itself into a communication command
 * through GetSmartDuplineCommand. That public call delegates to the virtual OnGetDuplineCommand,
 * which subclasses override to add arguments; the base sends only the command name and the owner's
 * UId.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommand : IDisposable
    {
        #region .ctor
        public LiveCommand(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, FENTATIA.Model.Common.ParameterEditorTypes editorType, double? value, bool isDefault, Nullable<CommandsLocalization> cmdLocalized = null)
        {
            // Each instance gets a fresh id from the shared UniqueIdentifierHelper instance.
            this.UId = UniqueIdentifierHelper.GetInstance().GetNewId();
            this.OwnerFunction = ownerFunction;
            this.Command = cmd;
            this.IsDefault = isDefault;
            this.EditorType = editorType;
            this.Value = value;
            // An explicit localization wins. Otherwise the command's enum name is matched,
            // ignoring case, against CommandsLocalization, and if nothing matches the property
            // keeps its default.
            if (cmdLocalized != null)
            {
                CommandsLocalization = cmdLocalized.Value;
            }
            else
            {
                CommandsLocalization cmdlocal;
                if (Enum.TryParse(cmd.ToString(), true, out cmdlocal))
                {
                    CommandsLocalization = cmdlocal;
                }
            }
        }
        public LiveCommand(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, FENTATIA.Model.Common.ParameterEditorTypes editorType, bool isDefault, Nullable<CommandsLocalization> cmdLocalized = null) : this(ownerFunction, cmd, editorType, null, isDefault, cmdLocalized)
        {
        }
        #endregion

        #region ILiveCommand Members

        public int UId { get; protected set; }

        public bool IsDefault { get; protected set; }

        public double? Value { get; set; }

        public Commands Command { get; private set; }
        public CommandsLocalization CommandsLocalization { get; private set; }

        public ParameterEditorTypes EditorType { get; private set; }

        public FENTATIA.Model.Interfaces.IFunction OwnerFunction { get; private set; }

        public int ParameterModbusOffset { get; protected set; }

        public FENTATIA.Model.Interfaces.IParameter InvolvedParameter { get; internal set; }
        #endregion

        #region IDisposable Member
        /// <summary>
        /// Only drops references. Afterwards OwnerFunction is null, so building a request from this
        /// object throws.
        /// </summary>
        public void Dispose()
        {
            this.InvolvedParameter = null;
            this.OwnerFunction = null;
        }
        #endregion

        public FENTATIA.IO.IBaseCommand GetSmartDuplineCommand()
        {
            return OnGetDuplineCommand();
        }
        protected virtual FENTATIA.IO.IBaseCommand OnGetDuplineCommand()
        {
            string sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(this.Command);
            // Passes null instead of an argument dictionary; subclasses that need values build
            // their own dictionary.
            return FENTATIA.IO.CommunicationManagerFactory.GetCommand_LiveFunctionsExecuteAction(this.OwnerFunction.UId, sCommandName, null);
        }
    }
}
