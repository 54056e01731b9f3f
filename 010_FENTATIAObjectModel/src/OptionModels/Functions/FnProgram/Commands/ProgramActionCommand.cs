using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using FENTATIA.Assets.Commands;
using FENTATIA.ObjectModel.OptionModels.OptionCommands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.Commands
{
    /// <summary>
    /// Classe del comando ProgramAction
    /// </summary>
    public class ProgramActionCommand : OptionCommand
    {
        /// <summary>
        /// Only the request is exposed as a command; the action's string value cannot be sent
        /// through this class.
        /// </summary>
        public ProgramActionCommand()
        {
            //Adaptiamo tutti gli asset command alla nostra classe
            AddCommand(new AssetCommandInt(ProgramAction.AssetRequest));
        }

        /// <summary>
        /// The parameter id ties the command to one ProgramAction option.
        /// </summary>
        public ProgramActionCommand(int parameterId) : this()
        {
            ParameterId = parameterId;
        }

        /// <summary>
        /// Looks up the command by the same key the ProgramAction asset uses.
        /// </summary>
        public AssetCommandInt Request
        {
            get { return GetCommand(ProgramAction.AssetRequest) as AssetCommandInt; }            
        }

        /// <summary>
        /// Metodo per la generazione di un comando per la serializzazione
        /// </summary>
        public override CommandForSerialization GetAsCommandForSerialization()
        {
            // Only the parameter id and the request code go out.
            return new ProgramActionCommandForSerialization(ParameterId, Request.Value);
        }
        /// <summary>
        /// Metodo per l'inizializzazione dei comandi a partire da un comando per la serializzazione
        /// </summary>
        /// <param name="cmd">Comandi acquisiti</param>
        public override void SetFromCommandForSerialization(JToken cmd)
        {
            // Both the parameter id and the request are taken from the token, so the command's
            // previous target is replaced.
            var command = cmd.ToObject<ProgramActionCommandForSerialization>();
            ParameterId = command.uniqueId;
            Request.Value = command.Request;
        }
    }

    /// <summary>
    /// Classe per la serializzazione del comando
    /// </summary>
    public class ProgramActionCommandForSerialization : CommandForSerialization
    {
        /// <summary>
        /// uniqueId and the base parameter id are both set to paramId, so the two always agree
        /// after this constructor runs.
        /// </summary>
        public ProgramActionCommandForSerialization(int paramId, int request) : base(paramId)
        {
            uniqueId = paramId;
            Request = request;
        }

        /// <summary>
        /// The parameterless constructor sets id -1 and request 0, which are the values left when a
        /// token lacks the keys.
        /// </summary>
        public ProgramActionCommandForSerialization() : this(-1, 0) { }

        [Newtonsoft.Json.JsonProperty(PropertyName = "request")]
        public int Request { get; set; }
    }

    /// <summary>
    /// Turns every element of a scheduler activity's command array into a program action command,
    /// one per token.
    /// </summary>
    public class ProgramActivityActionCommandDeserializer : IActivityCommandsDeserializer
    {
        /// <summary>
        /// An empty array gives an empty list; a token that cannot be read stops the whole call
        /// with an exception.
        /// </summary>
        public IEnumerable<OptionCommand> GetCommands(JArray jCmds)
        {
            List<ProgramActionCommand> commands = new List<ProgramActionCommand>();
            foreach (JToken  cToken in jCmds)
            {
                // A fresh command per token, so no id or request carries over from the one before.
                ProgramActionCommand cmd = new ProgramActionCommand();
                cmd.SetFromCommandForSerialization(cToken);
                commands.Add(cmd);

            }
            return commands;
        }
    }
}
