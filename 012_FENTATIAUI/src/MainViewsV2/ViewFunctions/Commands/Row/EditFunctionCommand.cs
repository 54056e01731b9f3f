/*
 * Handles a row command in the functions view in one of two ways, chosen by whether the owning
 * view model has live data enabled. Without live data, the parameter becomes an int id, and the
 * installation element with that id is opened for editing through the wizard helper. With live
 * data, the same id is used to look up the installed function, and at most one command is sent for
 * it per 500 ms. Smart light, switch and program functions have values written to their action and
 * then sent through the option manager by parameter id. The other listed part numbers send a live
 * command through the installation's communication manager, and part numbers that are not listed
 * send nothing.
 */
using System;
using FENTATIA.Localization;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.UI.Wizards;
using FENTATIA.Model.Interfaces;
using System.Windows;
using FENTATIA.Model;
using FENTATIA.ObjectModel.OptionModels.Functions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Row
{
    public class EditFunctionCommand : BaseRowCommand<RowFunctionViewModel>
    {
        /// <summary>
        /// Time of the last accepted live command, shared by all calls on this instance. Because it
        /// starts at construction time, a live call within 500 ms of creating the command is
        /// dropped too.
        /// </summary>
        private DateTime _lastLightCommandForFxStatus = DateTime.Now;
        public EditFunctionCommand(UcFunctionViewModel ucFunctionViewModel, RowFunctionViewModel rowFunctionViewModel) : base(ucFunctionViewModel, rowFunctionViewModel)
        {
        }

        /// <summary>
        /// A null parameter does nothing in either mode. Otherwise the parameter must convert
        /// through Convert.ToInt32, for example a boxed 7 or the string "7", and both branches use
        /// the resulting id.
        /// </summary>
        public override void Execute(object parameter)
        {
            if (parameter != null)
            {
                if (_ucFunctionViewModel.IsLiveDataEnabled == false)
                {
                    int tmpLocID = Convert.ToInt32(parameter);
                    WizardHelper.EditElement(Installation.GetInstance()[tmpLocID]);
                }
                else
                {
                    int tmpLocID = Convert.ToInt32(parameter);
                    UpdateLiveFunctionState(tmpLocID);
                }
            }
        }

        /// <summary>
        /// Debounces repeated clicks: with the last accepted call at 10.000 s, a call at 10.300 s
        /// (300 ms gap) returns at once, while one at 10.600 s (600 ms gap) goes on.
        /// </summary>
        private void UpdateLiveFunctionState(int tmpLocID)
        {
            DateTime now = DateTime.Now;

            TimeSpan diffD = now.Subtract(_lastLightCommandForFxStatus);

            if (diffD.TotalMilliseconds < 500)
            {
                return;
            }

            // The timestamp is updated before the function is looked up. A call that ends up
            // sending nothing, because of an unlisted part number, a typed function that cannot be
            // obtained or no default live command, still starts a new 500 ms window.
            _lastLightCommandForFxStatus = DateTime.Now;

            IFunction fx = Installation.GetInstance().GetInstalled(tmpLocID) as IFunction;

            // The part number string decides how the command is built. A part number with no case
            // falls out of the switch without sending anything.
            switch (fx.PartNumber)
            {
                //FN__SmartLight
                case "FN__SmartLight":
                    // The typed wrapper is taken from the generic function; if it cannot be
                    // obtained, the method returns without sending.
                    var fnSmartLight = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FENTATIA.Model.PredefinedFunctions.FnSmartLight>(fx);

                    if (fnSmartLight == null)
                    {
                        return;
                    }
                    //FnLightSwitch command = light meant to test in the UI.
                    fnSmartLight.S1Action.Level.Value = 1;//On
                    fnSmartLight.S1Action.Colour.Value = -1;//OI - Activate definite colour
                    fnSmartLight.S1Action.Option.Value = FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightOptionSet.OI_YOU_OVERRIDE;
                    fnSmartLight.S1Action.Enable.Value = FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnableAutomationSet.ENA_OR_ENABLED;
                    // All four values are written before the send, which passes only the action's
                    // parameter id.
                    OptionManager.Instance.SendParameterDataToController(fnSmartLight.S1Action.ParameterId.Value);
                    break;

                // FN__Switch
                case "FN__Switch":
                    var fnLightSwitch = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FENTATIA.Model.PredefinedFunctions.FnSwitch>(fx);
                    if (fnLightSwitch == null)
                    {
                        return;
                    }
                    fnLightSwitch.Action.Content.Value = "toggle";//toggle -> toggle state (on->off->on)
                    // As with the smart light, the value is written to the action first, and then
                    // only its parameter id is sent.
                    OptionManager.Instance.SendParameterDataToController(fnLightSwitch.Action.ParameterId.Value);
                    break;

                case "FN__Program":
                    var fnProgram = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FENTATIA.Model.PredefinedFunctions.FnProgram>(fx);
                    if (fnProgram == null)
                    {
                        return;
                    }
                    // The Ctrl member of the enum is stored as its integer value.
                    fnProgram.Action.CommandAction.Value =
                        Convert.ToInt32(FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.Actions.Ctrl);//C - Control (bitfield value) 
                    OptionManager.Instance.SendParameterDataToController(fnProgram.Action.ParameterId.Value);
                    break;

                #region Generic Commands

                // FN__LGT002
                case "FN__LGT002":
                case "FN_LightGroupCommand001":
                    //Backward compatibility for new light model (equal to R18/DE12)
                    foreach (LiveCommand liveCommand in fx.AvailableLiveCommands.Values)
                    {
                        // Only the first live command flagged as default, in the collection's
                        // enumeration order, is sent, and the method then returns. With no default
                        // command, nothing is sent.
                        if (liveCommand.IsDefault)
                        {
                            CurrInstallation.CommunicationManager.SendCommand(
                                liveCommand
                                    .GetSmartDuplineCommand());
                            return;
                        }
                    }

                    break;
                // FN__LGT005 - similar to relays
                case "FN__LGT005":
                case "FN__LGT004":

                    // The row's principal state picks the direction. Any value above zero, such as
                    // 0.5 or 1, sends the TurnOff command, while zero or below sends the first
                    // default command instead.
                    if (_rowBaseViewModel.PrincipalFunctionStateAsDouble > 0)
                    {
                        //relays is just on/off actually: TURN IT OFF
                        CurrInstallation.CommunicationManager.SendCommand(
                            fx.AvailableLiveCommands[FENTATIA.Model.LiveCommands.Commands.TurnOff]
                                .GetSmartDuplineCommand());
                    }
                    else
                    {
                        //relays is just on/off actually: TURN IT ON
                        foreach (LiveCommand liveCommand in fx.AvailableLiveCommands.Values)
                        {
                            if (liveCommand.IsDefault)
                            {
                                CurrInstallation.CommunicationManager.SendCommand(
                                    liveCommand
                                        .GetSmartDuplineCommand());
                                return;
                            }
                        }
                    }
                    break;

                // FN__LGT014
                case "FN__LGT014":
                // FN__DPO001
                case "FN__Dpo001":
                // FN__MZC001
                case "FN__Mzc001":
                //Backward compatibility for new irrigation model (equal to IR05)
                case "FN__TempReg001":
                case "FN__TempSys001":
                case "FN__TempSys002":
                case "FN__TempSys003":
                case "FN__WindSpeed001":
                case "FN__SmokeAlarm001":
                case "FN__WaterAlarm001":
                case "FN__CarHeating001":
                case "FN__IntruderSec002":
                case "FN__Rollerblind001":
                case "FN__Rollerblind002":
                case "FN__Rollerblind010":
                case "FN__FastDisplay001":
                case "FN__Sequence001":
                case "FN__FnIndicator001":
                case "FN__IntruderMain001":
                case "FN__HourCounting001":
                case "FN__HumidityLevel001":
                case "FN__WindowControl001":
                case "FN__WindowControl010":
                case "FN__TwinAnalogueOutput001":
                case "FN__TwinAnalogueOutputGroup001":
                case "FN__TwinDigitalOutput001":
                case "FN__TwinDigitalOutputGroup001":
                case "FN__TemperatureRegulation010":
                    // Every part number grouped above follows the same rule: send the first
                    // default live command, if there is one.
                    foreach (LiveCommand liveCommand in fx.AvailableLiveCommands.Values)
                    {
                        if (liveCommand.IsDefault)
                        {
                            CurrInstallation.CommunicationManager.SendCommand(
                                liveCommand
                                    .GetSmartDuplineCommand());
                            return;
                        }
                    }

                    break;

                case "FN__TempZone001":
                {
                    // The zone function is read as its concrete type so that its current heating
                    // or cooling mode can be checked against the default command.
                    var fnTemperatureZone = PredefinedFunctionHelper.GetAsPredefinedFunction(fx) as FENTATIA.Model.PredefinedFunctions.FnTemperatureZone001;

                    foreach (LiveCommand liveCommand in fx.AvailableLiveCommands.Values)
                    {
                        if (liveCommand.IsDefault)
                        {
                            // A default command is sent only when it matches the zone's mode:
                            // Cool_TOff while cooling, or Heat_TOff while heating. A default
                            // command matching neither lets the loop go on to later entries, and
                            // the call may end with nothing sent.
                            if (liveCommand.Command == FENTATIA.Model.LiveCommands.Commands.Cool_TOff && fnTemperatureZone.IsInCoolingMode())
                            {
                                CurrInstallation.CommunicationManager.SendCommand(
                                    liveCommand
                                        .GetSmartDuplineCommand());
                                return;
                            }
                            if (liveCommand.Command == FENTATIA.Model.LiveCommands.Commands.Heat_TOff && fnTemperatureZone.IsInHeatingMode())
                            {
                                CurrInstallation.CommunicationManager.SendCommand(
                                    liveCommand
                                        .GetSmartDuplineCommand());
                                return;
                            }
                        }
                    }
                    break;
                }
                    
                #endregion
                // FN__SIREN001
                // FN__Timer001
                case "FN__SIREN001":
                case "FN__Timer001":
                case "FN__Timer002":
                case "FN__Timer003":
                case "FN__TempSysHeat002":
                case "FN__TempSysCool001":
                case "FN__Playback001":
                case "FN__SimulatedHabitation001":
                    // Same first-default-command rule as the generic group, kept as a separate
                    // list of part numbers.
                    foreach (LiveCommand liveCommand in fx.AvailableLiveCommands.Values)
                    {
                        if (liveCommand.IsDefault)
                        {
                            CurrInstallation.CommunicationManager.SendCommand(
                                liveCommand
                                    .GetSmartDuplineCommand());
                            return;
                        }
                    }

                    break;
            }
        }
    }
}
