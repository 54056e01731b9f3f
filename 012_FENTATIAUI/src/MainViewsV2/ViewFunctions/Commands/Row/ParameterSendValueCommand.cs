/*
 * Sends the edited value of one function parameter row to the controller while live data is on.
 * Execute picks a path by the owning function's part number. SmartLight and AstronomicalClock rows
 * with certain system names open a modal live editor window instead. Other rows of those
 * functions, and every Switch and Program row, go through SendParameter and the option manager.
 * Rows of any other function are packed into a Param_SetValue command and sent through the
 * installation's communication manager. Unless Execute returns early, it then marks the
 * installation as needing compiling and the configuration as changed.
 */
using System;
using System.Globalization;
using System.Windows;

using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Params;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Row;
using FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveSmartAction;
using FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveStepSequence;
using FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveRtc;
using FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveTableTc;
using FENTATIA.UI.LiveDataControls.Functions.AstronomicalClock.GrpCompass;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Row
{
    /// <summary>
    /// Row command bound to one parameter sub-row. The view model and the row come from
    /// BaseRowCommand as _ucFunctionViewModel and _rowBaseViewModel.
    /// </summary>
    public class ParameterSendValueCommand : BaseRowCommand<SubRowFunctionParameterViewModel>
    {
        #region COSTRUTTORI

        public ParameterSendValueCommand(UcFunctionViewModel ucFunctionViewModel,
                                         SubRowFunctionParameterViewModel rowParameterViewModel)
            : base(ucFunctionViewModel, rowParameterViewModel)
        {
        }

        #endregion

        #region METODI

        /// <summary>
        /// Esegue l'operazione associata al comando.
        /// </summary>
        /// <param name="parameter">oggetto parametro necessario all'esecuzione del comando</param>
        public override void Execute(object parameter)
        {
            // With live data off the command does nothing at all, so neither the compiling flag
            // nor the changed flag is set.
            if (!_ucFunctionViewModel.IsLiveDataEnabled) return;

            // Part numbers are compared as exact strings. A row whose part number is not listed
            // here falls through to the generic Param_SetValue branch at the end.
            if (_rowBaseViewModel.OwnerFunction.FxPartNumber == "FN__SmartLight")
            {
                // The typed SmartLight function is loaded from the installation by the owner's
                // FxId before any branch runs, including the SendParameter fallback, which does
                // not use it.
                FnSmartLight smLight = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnSmartLight>(CurrInstallation[(_rowBaseViewModel.OwnerFunction.FxId)] as IFunction);
                if (_rowBaseViewModel.ParameterSystemName == "SmartLightS2Action")
                {
                    // S2 to S5 actions open with the predefined-scene action type. ShowDialog blocks
                    // until the window closes, and the flags at the end of Execute are set only
                    // after that.
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.S2Action, SmartLightActionTypes.ActionType3_predefinedScene).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightS3Action")
                {
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.S3Action, SmartLightActionTypes.ActionType3_predefinedScene).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightS4Action")
                {
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.S4Action, SmartLightActionTypes.ActionType3_predefinedScene).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightS5Action")
                {
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.S5Action, SmartLightActionTypes.ActionType3_predefinedScene).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightSeqA1")
                {
                    // Sequence windows take the sequence object first and the FxId second, the
                    // reverse of the action window's argument order.
                    new SmartLightLiveSeqWindow(smLight.SmartLightSeqA1, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightSeqA2")
                {
                    new SmartLightLiveSeqWindow(smLight.SmartLightSeqA2, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightSeqA3")
                {
                    new SmartLightLiveSeqWindow(smLight.SmartLightSeqA3, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightSeqA4")
                {
                    new SmartLightLiveSeqWindow(smLight.SmartLightSeqA4, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightSeqB1")
                {
                    new SmartLightLiveSeqWindow(smLight.SmartLightSeqB1, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightSeqB2")
                {
                    new SmartLightLiveSeqWindow(smLight.SmartLightSeqB2, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightSeqB3")
                {
                    new SmartLightLiveSeqWindow(smLight.SmartLightSeqB3, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightSeqB4")
                {
                    new SmartLightLiveSeqWindow(smLight.SmartLightSeqB4, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightTableTc1")
                {
                    // Each of the eight TableTc names opens the table window on the matching table
                    // property of the SmartLight function.
                    new SmartLightLiveTableTcWindow(smLight.SmartLightTableTc1, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightTableTc2")
                {
                    new SmartLightLiveTableTcWindow(smLight.SmartLightTableTc2, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightTableTc3")
                {
                    new SmartLightLiveTableTcWindow(smLight.SmartLightTableTc3, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightTableTc4")
                {
                    new SmartLightLiveTableTcWindow(smLight.SmartLightTableTc4, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightTableTc5")
                {
                    new SmartLightLiveTableTcWindow(smLight.SmartLightTableTc5, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightTableTc6")
                {
                    new SmartLightLiveTableTcWindow(smLight.SmartLightTableTc6, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightTableTc7")
                {
                    new SmartLightLiveTableTcWindow(smLight.SmartLightTableTc7, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightTableTc8")
                {
                    new SmartLightLiveTableTcWindow(smLight.SmartLightTableTc8, _rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightEnergySaveActionA")
                {
                    // Energy-save timer actions use the energy-save action type, not the scene one.
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.EnergySaveTimerActionA, SmartLightActionTypes.ActionType5_energySave).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightEnergySaveActionB")
                {
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.EnergySaveTimerActionB, SmartLightActionTypes.ActionType5_energySave).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightRoomPresenceOn")
                {
                    // Room presence on/off actions use the room-presence action type.
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.SmartLightRoomPresenceOn, SmartLightActionTypes.ActionType6_roomPresence).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightRoomPresenceOff")
                {
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.SmartLightRoomPresenceOff, SmartLightActionTypes.ActionType6_roomPresence).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightDayOnAction")
                {
                    // Day and night on/off actions use the day/night action type.
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.SmartLightDayOnAction, SmartLightActionTypes.ActionType7_dayNight).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightDayOffAction")
                {
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.SmartLightDayOffAction, SmartLightActionTypes.ActionType7_dayNight).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightNightOnAction")
                {
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.SmartLightNightOnAction, SmartLightActionTypes.ActionType7_dayNight).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "SmartLightNightOffAction")
                {
                    new SmartLightLiveSmartActionWindow(_rowBaseViewModel.OwnerFunction.FxId, smLight.SmartLightNightOffAction, SmartLightActionTypes.ActionType7_dayNight).ShowDialog();
                }
                else if (_rowBaseViewModel.ParameterSystemName == "rtcActivity")
                {
                    // The RTC window gets only the function id and no part of smLight.
                    new SmartLightLiveRtcWindow( _rowBaseViewModel.OwnerFunction.FxId ).ShowDialog();
                }
                else
                {
                    // Any other SmartLight parameter is sent as a plain option value through
                    // SendParameter.
                    SendParameter(_rowBaseViewModel);
                }
            }
            else if (_rowBaseViewModel.OwnerFunction.FxPartNumber == "FN__AstronomicalClock")
            {
                // Only the GrpCompass parameter of the astronomical clock gets its own window.
                if (_rowBaseViewModel.ParameterSystemName == "GrpCompass")
                {
                    new AstronomicalClockGrpCompassWindow(_rowBaseViewModel.OwnerFunction.FxId).ShowDialog();
                }
                else
                {
                    SendParameter(_rowBaseViewModel);
                }
            }
            else if (_rowBaseViewModel.OwnerFunction.FxPartNumber == "FN__Switch" ||
                     _rowBaseViewModel.OwnerFunction.FxPartNumber == "FN__Program")
            {
                // Switch and Program rows always take the option-manager path and never open a
                // window.
                SendParameter(_rowBaseViewModel);
            }
            else
            {
                // A null value returns here, before the flags at the end of Execute are set, so
                // nothing is marked as changed.
                if (_rowBaseViewModel.ParameterCurrentValue == null)
                    return;

                Param_SetValue paramSetValue = new Param_SetValue();
                // The command carries the parameter id and its value as text.
                paramSetValue.ParamId = _rowBaseViewModel.ParameterId;
                // A refresh_timeout in minutes is sent unchanged, while any other minutes value is
                // converted to seconds below.
                if (_rowBaseViewModel.ParameterSystemName == "refresh_timeout" &&
                    _rowBaseViewModel.MeasureUnit == FENTATIA.Common.MeasureUnits.tempo_min)
                {
                    paramSetValue.ParamData = Convert.ToDouble(_rowBaseViewModel.ParameterCurrentValue).ToString(CultureInfo.InvariantCulture).Replace(",", ".");
                }
                else if (_rowBaseViewModel.MeasureUnit == FENTATIA.Common.MeasureUnits.tempo_min)
                {
                    // Minutes become seconds: 2.5 becomes 150. It is formatted with
                    // InvariantCulture, so the decimal separator is a dot.
                    paramSetValue.ParamData = (Convert.ToDouble(_rowBaseViewModel.ParameterCurrentValue) * 60.0).ToString(CultureInfo.InvariantCulture).Replace(",", ".");
                }
                else
                {
                    paramSetValue.ParamData = Convert.ToDouble(_rowBaseViewModel.ParameterCurrentValue).ToString(CultureInfo.InvariantCulture).Replace(",", ".");
                }

                // Here CheckUserChange runs before the stored value is updated, whereas
                // SendParameter does these two steps in the opposite order.
                _rowBaseViewModel.CheckUserChange();
                _rowBaseViewModel.ParameterCurrentValueStored = _rowBaseViewModel.ParameterCurrentValue;
                // The command is built by CommunicationManagerFactory and sent through the
                // installation's CommunicationManager; no reply is read here.
                CurrInstallation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ParameterSetValue(paramSetValue));
            }
            // Every path that did not return early reaches this point, including the ones that
            // only showed a dialog.
            CurrInstallation.IsNecessaryCompiling = true;
            ConfigurationModel.Instance.SetIsChanged(true);
        }

        /// <summary>
        /// Copies the row's current value into the option that OptionManager holds under the same
        /// ParameterId, then asks the manager to send it to the controller. Only int, bool and
        /// double function options are handled. Any other option type, or a null option, leaves
        /// everything unsent.
        /// </summary>
        private static void SendParameter(SubRowFunctionParameterViewModel rowParameterViewModel)
        {
            // The stored value is updated even when no option matches or the current value is null
            // and nothing is sent.
            rowParameterViewModel.ParameterCurrentValueStored = rowParameterViewModel.ParameterCurrentValue;

            rowParameterViewModel.CheckUserChange();

            OptionManager optionManager = OptionManager.Instance;
            // If Get returns null, none of the type tests below match and the method ends without
            // sending.
            FENTATIA.ObjectModel.OptionModels.OptionBase option = optionManager.Get(rowParameterViewModel.ParameterId);
            if (option is FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt)
            {
                FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt opInt = option as FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;
                if (rowParameterViewModel.ParameterCurrentValue != null)
                {
                    // TimeEditor values become whole seconds. A TimeSpan of 01:30:15 gives 5415. A
                    // DateTime keeps only its time of day, so 14:05:00 on any date gives 50700.
                    // Fractions of a second are dropped by the int cast.
                    if (rowParameterViewModel.ParameterEditor == "TimeEditor")
                    {
                        // Any exception during conversion or sending is swallowed. A value that is
                        // neither TimeSpan nor DateTime leaves the option value as it was, but it
                        // is still sent.
                        try
                        {
                            if (rowParameterViewModel.ParameterCurrentValue is TimeSpan)
                            {
                                TimeSpan ts = (TimeSpan)rowParameterViewModel.ParameterCurrentValue;
                                opInt.Content.Value = (int)ts.TotalSeconds;
                            }
                            else if (rowParameterViewModel.ParameterCurrentValue is DateTime)
                            {
                                DateTime dt = (DateTime)rowParameterViewModel.ParameterCurrentValue;
                                TimeSpan ts = new TimeSpan(dt.Hour, dt.Minute, dt.Second);
                                opInt.Content.Value = (int)ts.TotalSeconds;
                            }
                            optionManager.SendParameterDataToController(rowParameterViewModel.ParameterId);
                        }
                        catch { }
                    }
                    else
                    {
                        // Convert.ToInt32 rounds a double to the nearest even integer, so 2.5
                        // becomes 2 and 3.5 becomes 4. This call is outside any try, so a failed
                        // conversion propagates out of Execute.
                        opInt.Content.Value = Convert.ToInt32(rowParameterViewModel.ParameterCurrentValue);
                        optionManager.SendParameterDataToController(rowParameterViewModel.ParameterId);
                    }
                }                
                return;
            }
            else if (option is FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionBool)
            {
                FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionBool opBool = option as FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionBool;
                if (rowParameterViewModel.ParameterCurrentValue != null)
                {
                    // Convert.ToBoolean treats any non-zero number as true and accepts the strings
                    // "True" and "False" in any letter case.
                    opBool.Content.Value = Convert.ToBoolean(rowParameterViewModel.ParameterCurrentValue);
                    optionManager.SendParameterDataToController(rowParameterViewModel.ParameterId);
                }
                return;
            }
            else if (option is FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionDouble)
            {
                FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionDouble opDouble = option as FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionDouble;
                if (rowParameterViewModel.ParameterCurrentValue != null)
                {
                    opDouble.Content.Value = Convert.ToDouble(rowParameterViewModel.ParameterCurrentValue);
                    optionManager.SendParameterDataToController(rowParameterViewModel.ParameterId);
                }
                return;
            }
        }

        /// <summary>
        /// Writes one field of a SmartLight TableTc option, chosen by ParameterKeyId, then sends
        /// the whole option to the controller. Only the Point1 keys are handled; for any other key
        /// nothing is written, but the option is still sent. A null value or a non-TableTc option
        /// sends nothing.
        /// </summary>
        private static void SentParameterTableTc(SubRowFunctionParameterViewModel rowParameterViewModel)
        {
            OptionManager optionManager = OptionManager.Instance;
            FENTATIA.ObjectModel.OptionModels.OptionBase option = optionManager.Get(rowParameterViewModel.ParameterId);
            if (option is SmartLightTableTc && rowParameterViewModel.ParameterCurrentValue != null)
            {
                SmartLightTableTc opInt = option as SmartLightTableTc;
                if (rowParameterViewModel.ParameterKeyId == "Point1Enable")
                {
                    opInt.Enable.Value = Convert.ToBoolean(rowParameterViewModel.ParameterCurrentValue);
                }
                else if (rowParameterViewModel.ParameterKeyId == "Point1Time")
                {
                    // This uses the same time conversion as SendParameter: a TimeSpan, or the time
                    // of day of a DateTime, becomes whole seconds, and exceptions are swallowed.
                    if (rowParameterViewModel.ParameterEditor == "TimeEditor")
                    {
                        try
                        {
                            if (rowParameterViewModel.ParameterCurrentValue is TimeSpan)
                            {
                                TimeSpan ts = (TimeSpan)rowParameterViewModel.ParameterCurrentValue;
                                opInt.Time.Value = (int)ts.TotalSeconds;
                            }
                            else if (rowParameterViewModel.ParameterCurrentValue is DateTime)
                            {
                                DateTime dt = (DateTime)rowParameterViewModel.ParameterCurrentValue;
                                TimeSpan ts = new TimeSpan(dt.Hour, dt.Minute, dt.Second);
                                opInt.Time.Value = (int)ts.TotalSeconds;
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        opInt.Time.Value = Convert.ToInt32(rowParameterViewModel.ParameterCurrentValue);
                    }
                }
                else if (rowParameterViewModel.ParameterKeyId == "Point1Tc")
                {
                    // Tc goes through Convert.ToInt32 with no time handling, so a double is
                    // rounded to the nearest even integer.
                    opInt.Tc.Value = Convert.ToInt32(rowParameterViewModel.ParameterCurrentValue);
                }
                // The send runs after any of the three key branches, and also when the key matched
                // none of them.
                optionManager.SendParameterDataToController(rowParameterViewModel.ParameterId);
            }
        }
        #endregion
    }
}
