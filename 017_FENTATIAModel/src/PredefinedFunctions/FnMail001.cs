/*
 * Defines a predefined mail function as a model Function named "FN_Mail001" and exposes its parts
 * through typed accessors. OnSetupFunction builds the Function with the mail label generator, adds
 * a single hidden state signal, limits the info event and level ranges to -1..1, and registers two
 * function items keyed by enum name. SignalStatus and the GsmConfiguration and SendMail properties
 * read back what the setup stored, so they depend on it having run. The SendMail item lets up to
 * 500 status signals be chosen, leaves out a fixed list of predefined modalities, and offers a
 * mail send option on them.
 */
using System.Collections.Generic;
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
    public class FnMail001 : FnBase
    {
        /// <summary>
        /// Holds the concrete Function built in OnSetupFunction. RawFunction reads and writes this
        /// same field.
        /// </summary>
        private Function _function;

        public FnMail001(IFunction fun = null)
            : base(fun)
        {

        }

        /// <summary>
        /// Each member's name is the key in FunctionItems and its position is the numeric item id,
        /// so GsmConfiguration is 0 and SendMail is 1. Setup adds items for only these two members.
        /// </summary>
        public enum FItems
        {
            GsmConfiguration,
            SendMail,

            ReportManageHystory,
            ReportManageEvent
        }

        //===================================================
        public override IFunction RawFunction
        {
            get
            {
                return _function;
            }
            // The `as` cast stores null whenever the assigned IFunction is not a Function, which
            // would break the accessors below.
            protected set
            {
                _function = value as Function;
            }
        }

        protected override void OnSetupFunction()
        {
            this._function = new Function(
                "FN_Mail001",
                ElementFamilies.Function__Mail,
                new FnMail001SignalStateLabelGenerator(),
                false);

            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Mail));
            // Index 0 is valid here because this is the first and only State signal added just
            // above. SignalStatus relies on the same position.
            _function.ProvidedSignals[SignalDirections.State][0].Visibility = Visibilities.HiddenToTheUser;

            // The -1..1 bounds match the values FnMail001SignalStateLabelGenerator labels: -1 no
            // action, 0 off or no action, and 1 on or automation disabled.
            _function.StateOption.InfoEvent.MinValue =  -1;
            _function.StateOption.InfoEvent.MaxValue = 1;

            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;

            // The keys are the enum names, and the accessor properties look the items up by those
            // same strings.
            this._function.FunctionItems.Add(FItems.GsmConfiguration.ToString(), GetFunctionItem_GsmConfiguration(_function));
            this._function.FunctionItems.Add(FItems.SendMail.ToString(), GetFunctionItem_SendMail(_function));
        }

        public override FENTATIA.Model.Interfaces.ISignal SignalStatus
        {
            get
            {
                // Throws if setup has not added the state signal first.
                return _function.ProvidedSignals[SignalDirections.State][0];
            }
        }

        public FunctionItemGsmConfiguration GsmConfiguration
        {
            get
            {
                // The `as` cast returns null, not an exception, if the item stored under this key
                // is of another type.
                return this._function.FunctionItems[FItems.GsmConfiguration.ToString()] as FunctionItemGsmConfiguration;
            }
        }

        public FunctionItemSignal SendMail
        {
            get
            {
                return this._function.FunctionItems[FItems.SendMail.ToString()] as FunctionItemSignal;
            }
        }

        private static FunctionItem GetFunctionItem_GsmConfiguration(Function f)
        {
            // MasterItem is set to null, so this item has no master item.
            FunctionItem rsp = new FunctionItemGsmConfiguration(
                f,
                (int)FItems.GsmConfiguration,
                FItems.GsmConfiguration.ToString())
            {
                Family = ElementFamilies.FunctionItem__Gsm_Configuration,
                MasterItem = null
            };

            return rsp;
        }

        private static FunctionItem GetFunctionItem_SendMail(Function f)
        {
            FunctionItemSignal rsp = new FunctionItemSignal(
                f,
                (int)FItems.SendMail,
                FItems.SendMail.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_SendMail
            };

            // Zero to 500 signals may be selected. Candidates are matched by the Status_Fx
            // modality criterion, and the true argument is passed along to the filter as given.
            rsp.SignalsToFilter.MinNumOfSignals = 0;
            rsp.SignalsToFilter.MaxNumOfSignals = 500;
            rsp.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx, true);

            // Each modality in this list is excluded even when it would otherwise meet the
            // Status_Fx criterion. To offer or withhold a modality for mail, edit this list.
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Database);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Sms);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Pos_Rollerblind_CurrentPositions);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Pos_Window_CurrentPositions);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Delta_value);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Feedback_Status);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_TwinAnalogueOutputGroup);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_TwinDigitalOutputGroup);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_TwinOutput);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_TwinOutput);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Pid_input_value);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Pid_value);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Pid);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_MathAnalogue);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_RemoteModbusVariable);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Min_Input);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Max_Input);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Diff_ab_Input);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Avg_OffsetConverted);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Dpo);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_FastDisplay);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_EntryExitCounter);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_EntryCounter);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_ExitCounter);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Mzc);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_LinearizedMinOutValue);
            rsp.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_LinearizedMaxOutValue);

            IList<Option> lstOpts;

            lstOpts = new List<Option>();
            lstOpts.Add(FactoryOption.GetOption(OptionFamilies.MailActionOptionSend, rsp));

            // The send option list is registered under Status_Fx, the same root modality used as
            // the selection criterion above.
            rsp.OptionsByRootMode.Add(SignalModalities.Status_Fx, lstOpts);

            return rsp;
        }
    }
}
