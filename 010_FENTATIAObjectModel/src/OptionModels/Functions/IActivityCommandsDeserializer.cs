/*
 * Turns a Json.NET JArray of commands into a sequence of OptionCommand objects through one method,
 * GetCommands.
 */
using FENTATIA.ObjectModel.OptionModels.OptionCommands;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;

namespace FENTATIA.ObjectModel.OptionModels.Functions
{
    public interface IActivityCommandsDeserializer
    {
        #region Methods

        IEnumerable<OptionCommand> GetCommands(JArray cmds);

        #endregion //Methods
    }
}
