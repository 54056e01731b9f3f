/*
 * A signal-providing function element that carries a live state, the text of that state, and a
 * live command.
 */
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.Model.Core.Functions
{
    public interface IFunction : ISignalProvider
    {
        int LiveState { get; set; }
        string LiveStateTxt { get; set; }

        BaseAction LiveCmd { get; set; }
   }

}
