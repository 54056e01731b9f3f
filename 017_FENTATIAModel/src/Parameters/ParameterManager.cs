using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Parameters
{
    /// <summary>
    /// The parameters and states of the installed functions that the controller exposes: the
    /// functions' options with a parameter name (available while enabled, else unavailable), their
    /// additional states and their state signals. The lists are built again by
    /// <see cref="CheckParameters"/>. There is one, reached with GetInstance.
    /// </summary>
    public class ParameterManager : IParameterManager, INotifyPropertyChanged
    {
        private static readonly ParameterManager _instance = new ParameterManager();

        private bool _allowUserToEditParameters;

        private ParameterManager()
        {
            AvailableParameters = new List<IParameter>();
            UnavailableParameters = new List<IParameter>();
            AvailableFunctionStates = new List<ISignalState>();
            AvailableAdditionalFunctionStates = new List<IAdditionalState>();
        }

        public static ParameterManager GetInstance()
        {
            return _instance;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IList<IParameter> AvailableParameters { get; private set; }

        public IList<IParameter> UnavailableParameters { get; private set; }

        public IList<ISignalState> AvailableFunctionStates { get; private set; }

        public IList<IAdditionalState> AvailableAdditionalFunctionStates { get; private set; }

        /// <summary>
        /// Set while live data runs: the parameter editors then write to the controller.
        /// </summary>
        public bool AllowUserToEditParameters
        {
            get { return _allowUserToEditParameters; }
            set
            {
                if (_allowUserToEditParameters == value)
                    return;
                _allowUserToEditParameters = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AllowUserToEditParameters)));
            }
        }

        /// <summary>
        /// Builds the lists again from the installed functions. With checkForNegativeStructure a
        /// parameter still holding a temporary (negative) id gets a new one.
        /// </summary>
        public void CheckParameters(bool checkForNegativeStructure = false)
        {
            Reset();
            foreach (var function in Installation.Installation.GetInstance().AllFunctions)
            {
                var core = function as Core.Function;
                if (core != null)
                {
                    foreach (var option in core.Options.Values.Where(o => !string.IsNullOrEmpty(o.ParameterSystemName)))
                        (option.IsEnabled ? AvailableParameters : UnavailableParameters).Add(option);
                }

                foreach (var state in function.AdditionalStates.Values)
                {
                    var parameter = state as IParameter;
                    if (parameter == null)
                        AvailableAdditionalFunctionStates.Add(state);
                    else if (!AvailableParameters.Contains(parameter) && !UnavailableParameters.Contains(parameter))
                        (parameter.IsEnabled ? AvailableParameters : UnavailableParameters).Add(parameter);
                }

                IList<ISignal> states;
                if (function.ProvidedSignals != null && function.ProvidedSignals.TryGetValue(SignalDirections.State, out states))
                    foreach (var signalState in states.OfType<ISignalState>())
                        AvailableFunctionStates.Add(signalState);
            }

            if (checkForNegativeStructure)
            {
                foreach (var parameter in AvailableParameters.Concat(UnavailableParameters).Where(p => p.UId < 0))
                    parameter.ResetUId();
            }
        }

        /// <summary>
        /// Gives every parameter a new id.
        /// </summary>
        public void RefreshParametersId()
        {
            foreach (var parameter in AvailableParameters.Concat(UnavailableParameters))
                parameter.ResetUId();
        }

        /// <summary>
        /// The available or unavailable parameter with that id; null when there is none.
        /// </summary>
        public IParameter GetParameter(int parameterId)
        {
            return AvailableParameters.Concat(UnavailableParameters).FirstOrDefault(p => p.UId == parameterId);
        }

        /// <summary>
        /// The function state signal with that id; null when there is none.
        /// </summary>
        public ISignalState GetState(int stateId)
        {
            return AvailableFunctionStates.FirstOrDefault(s => s.UId == stateId);
        }

        /// <summary>
        /// The additional function state with that id; null when there is none.
        /// </summary>
        public IAdditionalState GetAdditionalState(int stateId)
        {
            return AvailableAdditionalFunctionStates.FirstOrDefault(s => s.UId == stateId);
        }

        public void Reset()
        {
            AvailableParameters.Clear();
            UnavailableParameters.Clear();
            AvailableFunctionStates.Clear();
            AvailableAdditionalFunctionStates.Clear();
        }
    }
}
