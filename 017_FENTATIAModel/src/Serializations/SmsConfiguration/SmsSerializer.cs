/*
 * Builds the SMS configuration document from the first SMS predefined function in the download
 * list. Init keeps that function only when it is active, stores its Base64 password when inbound
 * password is on, and calls ManageSMSForSmsFunction. That method turns each outbound observed
 * action into an SmsNotification and each inbound one into a read or write action on smsList.
 * GetCommandActionStringForWriteAction builds the command text a write action carries. GetDocument
 * passes the filled list to SmsList.TranslateToXML, so Init must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Configurations.Helpers;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Serializations.SmsConfiguration
{
    internal class SmsSerializer : Serializer<SmsTags>
    {
        private SmsList smsList { get; set; }
        /// <summary>
        /// Fetched from the singleton on every access.
        /// </summary>
        private FileSerializationHelper ConfigurationStructureHelper
        {
            get
            {
                return FileSerializationHelper.GetInstance();
            }
        }

        public override void Init(FENTATIA.Model.Installation.Installation inst)
        {
            this.smsList = new SmsList();

            // Only the first entry that converts to FnSms001 is used, because both outcomes below
            // break out of the loop. An inactive one leaves smsList with no entries added.
            foreach (var f in ConfigurationStructureHelper.LstFxSearchCritForDownload)
            {
                // Any other conversion result moves on to the next entry.
                var fnPredefinedFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(f as Function);
                if (fnPredefinedFunction is FnSms001)
                {
                    var fSmsFx = fnPredefinedFunction as FnSms001;

                    if (!fSmsFx.RawFunction.IsActive)
                    {
                        break; // exit and do not add an sms configuration file, the gsm function is not active yet.
                    }

                    // Password is set only when inbound password checking is on; otherwise smsList
                    // keeps the Password it was created with.
                    if (fSmsFx.GsmConfiguration.InboundPassword.CurrentValue)
                    {
                        this.smsList.Password = fSmsFx.GsmConfiguration.Password.ToBase64String();
                    }

                    this.ManageSMSForSmsFunction(fSmsFx);


                    break;

                }
                else
                    continue;
            }

        }

        private void ManageSMSForSmsFunction(FnSms001 smsFx)
        {
            // outbount sms
            List<string> recipientMails = smsFx.GsmConfiguration.MailAndPhoneNumbers;

            foreach (var consSignal in smsFx.SendSms.ConsumedSignals())
            {
                // A consumed signal that does not resolve to a Signal is skipped, together with
                // all its actions.
                var signal = this.Installation[consSignal.SignalId] as Signal; //signal chi attiva l'azione

                if (signal != null)
                {
                    // SingleOrDefault throws InvalidOperationException if one consumed signal has
                    // more than one send option. When there is none, opt is null and the signal is
                    // skipped.
                    var opt = consSignal.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.SmsActionOptionSend) as OptionSmsCommandActionSend;

                    if (opt != null)
                    {
                        // Each observed action becomes its own notification, identified by the
                        // action's ParameterId.
                        foreach (var obs in opt.ObsActionsAdded)
                        {                            
                            SmsNotification ntf = new SmsNotification();
                            ntf.AccountId = Model.AccessPolicies.AccountManager.GetInstance().DefaultAmdinistrator.AccountId;
                            ntf.Add(new SmsObjectId() { ObjectId = obs.ParameterId });
                            // {date}, {time} and {newline} stay as unexpanded placeholders, and
                            // the whole text, placeholders included, is then Base64-encoded.
                            ntf.NotificationMsg = "{date} {time}{newline}" + smsFx.GsmConfiguration.SmsLeadText + " " + obs.MessageText + "{newline}";

                            ntf.NotificationMsg = ntf.NotificationMsg.ToBase64String();
                            IFunction fxProvider = this.Installation[obs.FxId] as IFunction;


                            // For FN__LGT004, every command value from 1 to 9 maps to mask 10 and
                            // other values pass through: 3 gives 10, while 0 and 12 stay 0 and 12.
                            if (fxProvider != null && fxProvider.PartNumber == "FN__LGT004")
                            {
                                if (obs.SelectedCommandValue >= 1 && obs.SelectedCommandValue <= 9)
                                {
                                    ntf.NotificationMask = 10;
                                }
                                else
                                {
                                    ntf.NotificationMask = obs.SelectedCommandValue;
                                }
                            }
                            else
                            {
                                // For FN__WindowControl001 and FN__Rollerblind002, the mask
                                // depends on the triggering signal's work mode. In the rollerblind
                                // current-positions mode, the value is converted through
                                // MovementAndTiltHelper.GetWordFromMoveAndTilt; in any other mode,
                                // the raw value is used.
                                if (fxProvider != null && (fxProvider.PartNumber == "FN__WindowControl001" ||
                                   fxProvider.PartNumber == "FN__Rollerblind002"))
                                {
                                    if (signal.CurrentWorkMode == SignalModalities.Status_Fx_Predefined_Analogue_Pos_Rollerblind_CurrentPositions ||
                                        signal.CurrentWorkMode == SignalModalities.Status_Fx_Predefined_Analogue_Pos_Rollerblind_CurrentPositions)
                                    {
                                        ntf.NotificationMask = MovementAndTiltHelper.GetWordFromMoveAndTilt(obs.SelectedCommandValue, null);
                                    }
                                    else
                                    {
                                        ntf.NotificationMask = obs.SelectedCommandValue; 
                                    }                                   
                                }
                                else
                                {
                                    // Unresolved providers and all other part numbers use the raw
                                    // command value.
                                    ntf.NotificationMask = obs.SelectedCommandValue;
                                }
                            }
                            

                            // all_recipients expands to one notify entry per configured mail or
                            // phone number. An empty configured list leaves the notification
                            // without recipients, but the notification is still added.
                            if (obs.TelephoneNumber == "all_recipients")
                            {
                                foreach (var mail in recipientMails)
                                {
                                    SmsNotifyTo notifyTo = new SmsNotifyTo();
                                    notifyTo.NotifyTo = mail;
                                    ntf.Add(notifyTo);
                                }
                            }
                            else
                            {
                                SmsNotifyTo notifyTo = new SmsNotifyTo();
                                notifyTo.NotifyTo = obs.TelephoneNumber;
                                ntf.Add(notifyTo);
                            }

                            smsList.Add(ntf);
                        }
                    }
                }
            }

            // inbound sms
            foreach (var consSignal in smsFx.ReceiveSms.ConsumedSignals())
            {

                // Same SingleOrDefault rule as the outbound loop: more than one receive option on
                // one consumed signal throws.
                var opt = consSignal.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.SmsActionOptionReceive) as OptionSmsCommandActionReceive;

                if (opt != null)
                {
                    foreach (var obs in opt.ObsActionsAdded)
                    {
                        // An action matching the GetFxState command name becomes a read action
                        // that replies with a function's state; any other action becomes a write
                        // action that runs a command.
                        if (obs.SelectedActionString == LiveCommandsHelper.GetCommandName(Commands.GetFxState))
                        {
                            SmsReadAction act = new SmsReadAction();
                            act.AccountId = Model.AccessPolicies.AccountManager.GetInstance().DefaultAmdinistrator.AccountId;
                            // {name} and {state} stay as placeholders in the reply template, which
                            // is then Base64-encoded.
                            act.NotificationMsg = smsFx.GsmConfiguration.SmsLeadText + ModelLabels.FunctionState.Localize() + ": {name} {state}";
                            act.NotificationMsg = act.NotificationMsg.ToBase64String();

                            // UserCmd holds the incoming SMS text that triggers the action,
                            // Base64-encoded.
                            act.UserCmd = obs.MessageText.ToBase64String();

                            SmsObjectId smsObjId = new SmsObjectId();
                            // obs.FxId must resolve to a Function with at least one Status signal,
                            // because neither the cast nor the index is checked; the first Status
                            // signal is the object reported.
                            Function f = this.Installation[obs.FxId] as Function;
                            smsObjId.ObjectId = f.ProvidedSignals[SignalDirections.Status][0].UId;
                            act.Add(smsObjId);

                            // For a read action, every accepted sender is also a reply target.
                            // With all_recipients, each number is added both as a notify target
                            // and as an accepted sender; a single number is added as both.
                            if (obs.TelephoneNumber == "all_recipients")
                            {
                                foreach (var mail in recipientMails)
                                {
                                    SmsNotifyTo notifyTo = new SmsNotifyTo();
                                    notifyTo.NotifyTo = mail;
                                    act.Add(notifyTo);

                                    SmsAcceptFrom acceptFrom = new SmsAcceptFrom();
                                    acceptFrom.AcceptFrom = mail;
                                    act.CmdFilters.Add(acceptFrom);
                                }
                            }
                            else
                            {
                                SmsAcceptFrom acceptFrom = new SmsAcceptFrom();
                                acceptFrom.AcceptFrom = obs.TelephoneNumber;
                                act.CmdFilters.Add(acceptFrom);

                                SmsNotifyTo notifyTo = new SmsNotifyTo();
                                notifyTo.NotifyTo = obs.TelephoneNumber;
                                act.Add(notifyTo);
                            }

                            smsList.Add(act);
                        }
                        else
                        {
                            SmsWriteAction act = new SmsWriteAction();
                            act.AccountId = Model.AccessPolicies.AccountManager.GetInstance().DefaultAmdinistrator.AccountId;

                            act.UserCmd = obs.MessageText.ToBase64String();


                            SmsCmdAction cmdObj = new SmsCmdAction();
                            // If the consumed signal does not resolve to a Signal, cmdObj is still
                            // added, with CmdAction left unset.
                            Signal observedSignal = this.Installation[consSignal.SignalId] as Signal;

                            if (observedSignal != null)
                            {
                                // The value passed as idFx is the UId of the first Status signal
                                // of the observed signal's provider, not obs.FxId, so that
                                // provider must have at least one Status signal.
                                cmdObj.CmdAction = this.GetCommandActionStringForWriteAction(obs, observedSignal.Provider.ProvidedSignals[SignalDirections.Status][0].UId);
                            }

                            act.Add(cmdObj);


                            // Write actions only filter senders; they add no notify targets, so no
                            // reply recipients are listed.
                            if (obs.TelephoneNumber == "all_recipients")
                            {
                                foreach (var mail in recipientMails)
                                {
                                    SmsAcceptFrom acceptFrom = new SmsAcceptFrom();
                                    acceptFrom.AcceptFrom = mail;
                                    act.CmdFilters.Add(acceptFrom);
                                }
                            }
                            else
                            {
                                SmsAcceptFrom acceptFrom = new SmsAcceptFrom();
                                acceptFrom.AcceptFrom = obs.TelephoneNumber;
                                act.CmdFilters.Add(acceptFrom);
                            }

                            smsList.Add(act);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns an empty string when obs.FxId does not resolve to an IFunction. Otherwise the
        /// first matching rule sets the text: Enable or Disable for any function, then
        /// FN__LGT004/FN__LGT005 and FN__HourCounting001, which put the action string in value.
        /// After those come the value-bearing Movement and Percentage forms, used only when
        /// SelectedCommandValue is not -1.
        /// </summary>
        private string GetCommandActionStringForWriteAction(SmsConfigurationOptions obs,int idFx)
        {
            string commandActString = "";
            IFunction fx = this.Installation[obs.FxId] as IFunction;
            if (fx!=null)
            {
                if (LiveCommandsHelper.GetCommandName(Commands.Disable) == obs.SelectedActionString ||
                   LiveCommandsHelper.GetCommandName(Commands.Enable) == obs.SelectedActionString)
                {
                    commandActString = $"param_id={idFx};cmd=live_functions_execute_action;action={obs.SelectedActionString}";
                }
                else if(fx.PartNumber == "FN__LGT004"||
                        fx.PartNumber == "FN__LGT005")
                {
                    commandActString = String.Format("param_id={0};cmd=live_functions_execute_action;action=cmd;value={1}", idFx, obs.SelectedActionString);
                }
                else if (fx.PartNumber == "FN__HourCounting001")
                {
                    commandActString = $"param_id={idFx};cmd=live_functions_execute_action;action=work_hour;value={obs.SelectedActionString}";
				}
                else if (obs.SelectedCommandValue != -1)
                {
                    // For window and rollerblind functions, Movement and Percentage values are
                    // converted through GetWordFromMoveAndTilt, and other actions carry no value.
                    if (fx.PartNumber == "FN__Rollerblind002" ||
                       fx.PartNumber == "FN__WindowControl001")
                    {
                        if(LiveCommandsHelper.GetCommandName(Commands.Movement) == obs.SelectedActionString||
                           LiveCommandsHelper.GetCommandName(Commands.Percentage) == obs.SelectedActionString)
                        {
                            commandActString = $"param_id={idFx};cmd=live_functions_execute_action;action={obs.SelectedActionString};value={ MovementAndTiltHelper.GetWordFromMoveAndTilt(obs.SelectedCommandValue, null) }";
                        }
                        else
                        {
                            commandActString = $"param_id={idFx};cmd=live_functions_execute_action;action={obs.SelectedActionString}";
                        }
                    }
                    else if (LiveCommandsHelper.GetCommandName(Commands.Movement) == obs.SelectedActionString ||
                             LiveCommandsHelper.GetCommandName(Commands.Percentage) == obs.SelectedActionString)
                    {
                        // Other functions carry the raw value. For example, idFx 42, value 30 and
                        // the Movement command name give
                        // param_id=42;cmd=live_functions_execute_action;action=<that
                        // name>;value=30.
                        commandActString = $"param_id={idFx};cmd=live_functions_execute_action;action={obs.SelectedActionString};value={obs.SelectedCommandValue}";
                    }
                    else
                    {
                        commandActString = $"param_id={idFx};cmd=live_functions_execute_action;action={obs.SelectedActionString}";
                    }
                }
                else
                {
                    // When SelectedCommandValue is -1, no value part is written.
                    commandActString = $"param_id={idFx};cmd=live_functions_execute_action;action={obs.SelectedActionString}";
                }
            }
            return commandActString;
        }

        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            // smsList is null until Init has run.
            return SmsList.TranslateToXML(this.smsList);
        }
    }
}
