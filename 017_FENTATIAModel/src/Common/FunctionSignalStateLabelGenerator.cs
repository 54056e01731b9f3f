using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Turns the state values of a function into the labels shown to the user: the state an
    /// event sets, the tilt an event sets, a level, a live value and a live command. Each function
    /// kind supplies its own generator; the labels come from the state values it knows.
    /// </summary>
    public abstract class FunctionSignalStateLabelGenerator
    {
        public string GetEventLabel(double state)
        {
            return OnGetEventLabel(state);
        }

        /// <summary>
        /// The label of an event for a given function, for generators whose labels depend on the
        /// function's own settings.
        /// </summary>
        public string GetEventLabel(double state, IFunction function)
        {
            return OnGetEventLabel(state, function);
        }

        public string GetLevelLabel(double state)
        {
            return OnGetLevelLabel(state);
        }

        public string GetLiveLabel(double state)
        {
            return OnGetLiveLabel(state);
        }

        /// <summary>
        /// The label of the state a function reports live.
        /// </summary>
        public virtual string GetLiveLabel(LiveSignalInfo_BaseFunction liveData)
        {
            return GetLiveLabel(liveData.LiveObjectState);
        }

        /// <summary>
        /// The label of a command the user can send to the function live; the spelling "Lable" is
        /// the one its callers use.
        /// </summary>
        public string GetLiveCommandLable(LiveCommand command)
        {
            return OnGetLiveCommandLabel(command);
        }

        /// <summary>
        /// The label of a live command for a function of the given part number, for callers that
        /// hold no live command object.
        /// </summary>
        public static string GetLiveCommandLabel(CommandsLocalization command, string partNumber)
        {
            return command.Localize(partNumber);
        }

        protected abstract string OnGetEventLabel(double state);

        protected virtual string OnGetEventLabel(double state, IFunction function)
        {
            return OnGetEventLabel(state);
        }

        protected abstract string OnGetEventTiltLabel(double state);

        protected abstract string OnGetLevelLabel(double state);

        /// <summary>
        /// Unless a generator says otherwise, a live value reads like the state an event sets.
        /// </summary>
        protected virtual string OnGetLiveLabel(double state)
        {
            return OnGetEventLabel(state);
        }

        protected virtual string OnGetLabel(FunctionSignalStateOptions stateOpt)
        {
            return stateOpt.Localize();
        }

        /// <summary>
        /// The command's localized name, specific to the owner function's part number where one
        /// exists.
        /// </summary>
        protected virtual string OnGetLiveCommandLabel(LiveCommand cmd)
        {
            return cmd.CommandsLocalization.Localize(cmd.OwnerFunction.PartNumber);
        }
    }
}
