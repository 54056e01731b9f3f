/*
 * Defines a predefined multigate function: it builds a Function carrying one state signal and
 * three named items (Outputs, Inputs and PortMode) and exposes them through typed properties.
 * OnSetupFunction creates the Function, adds the state signal and registers each item under its
 * FItems name, so the properties can read it back with the same string key. The Inputs item
 * accepts up to 100 digital, analogue, diagnostic or status signals and attaches options per root
 * modality. The Outputs item accepts up to 50 digital output signals and gives each an inversion
 * option. PortMode starts with AND selected.
 */
using System.Collections.Generic;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{

    /// <summary>
    /// All state lives in _function, so every property below reads null or fails until
    /// OnSetupFunction has run or RawFunction has been set.
    /// </summary>
    public class FnMultigate001 : FnBase
    {
        #region Public Methods

        public FnMultigate001(IFunction fun = null) : base(fun) { }

        #endregion 

        #region Public Types

        /// <summary>
        /// The enum names, turned into strings with ToString, are the keys used both to register
        /// and to look up the items in FunctionItems.
        /// </summary>
        public enum FItems
        {
            Inputs,
            Outputs,
            PortMode
        }

        #endregion

        #region Public Properties

        public override IFunction RawFunction
        {
            get { return _function; }
            // Because the value is cast with as, assigning an IFunction that is not a Function
            // leaves _function null.
            protected set { _function = value as Function; }
        }

        public override ISignal SignalStatus
        {
            // Index 0 is the single state signal that OnSetupFunction adds.
            get { return _function.ProvidedSignals[SignalDirections.State][0]; }
        }

        public FunctionItemSignal Outputs
        {
            // The as cast yields null if the item stored under this key is not a
            // FunctionItemSignal.
            get { return _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal; }
        }

        public FunctionItemValuedMultigateOption PortMode
        {
            get { return _function.FunctionItems[FItems.PortMode.ToString()] as FunctionItemValuedMultigateOption; }
        }

        public FunctionItemSignal Inputs
        {
            get { return _function.FunctionItems[FItems.Inputs.ToString()] as FunctionItemSignal; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The state signal is added before the items, and each item builder receives the new
        /// Function so it can bind itself to it and copy its UId into its filter.
        /// </summary>
        protected override void OnSetupFunction()
        {
            _function = new Function(
                "FN__Multigate001",
                ElementFamilies.Function__Multigate,
                new FnMultigate001SignalStateLabelGenerator());

            _function.ProvidedSignals[SignalDirections.State].Add(
                FactorySignal.GetSignalState(
                    _function,
                    SignalModalities.Status_Fx_Predefined_Digital_Multigate));

            // Items are added in the order Outputs, Inputs, PortMode, while the numbers passed to
            // their constructors are 1, 0 and 2.
            _function.FunctionItems.Add(FItems.Outputs.ToString(), GetFunctionItem_Outputs(_function));
            _function.FunctionItems.Add(FItems.Inputs.ToString(), GetFunctionItem_Inputs(_function));
            _function.FunctionItems.Add(FItems.PortMode.ToString(), GetFunctionItem_PortMode(_function));
        }

        #endregion

        #region Private Fields

        private Function _function;

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the input filter: it takes signals matching the criteria or belonging to a listed
        /// root modality, drops any in the exclusion list, and is limited to functions with this
        /// Function's UId.
        /// </summary>
        private static FunctionItem GetFunctionItem_Inputs(Function f)
        {
            var item = new FunctionItemSignal(f, 0, FItems.Inputs.ToString());

            item.Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Command;

            // A minimum of 0 lets the multigate be saved with no inputs selected.
            item.SignalsToFilter.MinNumOfSignals = 0;
            item.SignalsToFilter.MaxNumOfSignals = 100;

            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx, true);
            item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            item.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue);
            item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Analogue);

            // These exclusions remove specific modalities that would otherwise be accepted through
            // the broader In_Real_Analogue, In_Real_Digital and Status_Fx roots.
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Command);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            item.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            item.SignalsToFilter.Direction = SignalDirections.Input;
            item.SignalsToFilter.FunctionId = f.UId;


            // The analogue roots get empty option lists, so signals under them offer no options,
            // whereas the digital and status roots below each offer Signal_Inverted.
            item.OptionsByRootMode.Add(SignalModalities.In_Real_Analogue, new List<Option>());
            item.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());

            item.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Status_Fx].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            item.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // SMS options are keyed by exact modality in OptionsByMode rather than by root
            // modality, unlike the entries above.
            item.OptionsByMode.Add(SignalModalities.In_Remote_Sms, new List<Option>());
            var opt = FactoryOption.GetOption(OptionFamilies.Signal_SMS) as OptionSmsSignal;
            // If the factory does not return an OptionSmsSignal, the SMS mode keeps an empty
            // option list and no commands are offered.
            if (opt != null)
            {
                opt.SetAvailableCommands(new[]
                {
                    FunctionRemoteCommands.In_AskStatus,
                    FunctionRemoteCommands.In_SwitchOn,
                    FunctionRemoteCommands.In_SwitchOff
                });
                item.OptionsByMode[SignalModalities.In_Remote_Sms].Add(opt);
            }
            return item;
        }

        /// <summary>
        /// Builds the output filter, which matches output-direction signals of this Function and
        /// sets ExcludeUsedOutputs.
        /// </summary>
        private static FunctionItem GetFunctionItem_Outputs(Function f)
        {
            // The nested SignalsToFilter initializer sets members on the existing filter object
            // instead of replacing it.
            var item = new FunctionItemSignal(f, 1, FItems.Outputs.ToString()) {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter = {
                    MinNumOfSignals        = 0,
                    MaxNumOfSignals        = 50,
                    Direction              = SignalDirections.Output,
                    FunctionId             = f.UId,
                    ExcludeUsedOutputs     = true
                }
            };

            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);

            // Out_Real_Digital is added as a root while Status_Fx is taken out of the roots, so
            // status signals are not matched as outputs.
            item.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            item.SignalsToFilter.RemoveRootModality(SignalModalities.Status_Fx);

            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            // Every accepted output modality, the four exact ones and the Out_Real_Digital root,
            // gets its own list holding a Signal_Inverted option.
            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Rele, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Rele].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Led].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_White, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Led_White].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_Blue, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Led_Blue].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));


            return item;
        }

        /// <summary>
        /// Builds the gate-mode selector; the Family value is FunctionItem__Range.
        /// </summary>
        private static FunctionItem GetFunctionItem_PortMode(Function f)
        {
            var item = new FunctionItemValuedMultigateOption(f, 2, FItems.PortMode.ToString());

            item.Family = ElementFamilies.FunctionItem__Range;

            // Only And is set true, so a newly created multigate starts in AND mode.
            item.And.CurrentValue = true;
            item.Not.CurrentValue = false;
            item.Or.CurrentValue = false;
            item.Xor.CurrentValue = false;
            item.Nor.CurrentValue = false;
            item.Xor.CurrentValue = false;

            return item;
        }

        #endregion
    }
}
