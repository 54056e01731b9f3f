/*
 * Builds the input links that connect a roller blind or window function's push-button and switch
 * signals to its command inputs. Each consumed signal is resolved in CurrentInstallation and its
 * work mode option is read. The selected short option, then the selected long option, is turned
 * into FCInputLink objects that go to fun.Add. Every link follows the same order: create it, run
 * the state diagnostic for switch signals only, set event, input type and command, set
 * StepPercentage where needed, call GetInhibitionProperty, then fun.Add. A signal adds between
 * zero and three links, three only when its long option is a hold pair.
 */
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.Model.Management;
using FENTATIA.Model.Helpers;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    #region C1FCPredefinedBaseFunction

    /// <summary>
    /// Abstract base class implementing predefined function for core applications
    /// </summary>
    internal abstract partial class FCPredefinedBaseFunction<T> : IFCPredefined
    {
        /// <summary>
        /// Builds the input links for each signal consumed by functionItemSignal from that signal's
        /// roller blind/window work mode option. It makes one pass over the selected short option
        /// and one over the selected long option, and each pass adds zero, one or two links to fun.
        /// A signal that does not resolve, or that has no such option, adds nothing.
        /// </summary>
        protected void Manage_SignalControlInputLink(FCFunction fun, FunctionItemSignal functionItemSignal, string partNumbersEnum = null)
            {
            // Each consumed signal is handled on its own. Nothing here checks whether the same
            // SignalId appears more than once.
            foreach (var consumedSignalObject in functionItemSignal.ConsumedSignals())
                {

                // The installation indexer result is cast with as, so an entry that is not a
                // Signal yields null just like a missing one.
                Signal pushbotton = (CurrentInstallation as Installation)[consumedSignalObject.SignalId] as Signal;
                // Consumed signals that do not resolve to a Signal are skipped without notice, and
                // the remaining consumed signals are still processed.
                if (pushbotton == null)
                    continue;
                // Every link built for this signal targets the resolved Signal's UId, not the
                // SignalId used for the lookup above.
                int linkedDeviceId = pushbotton.UId;

                // SingleOrDefault returns null when no option has family
                // Signal_RollerblindWindowWorkMode. It throws InvalidOperationException when two
                // or more do, which ends the whole loop, so a consumed signal must hold at most
                // one such option. The as cast also gives null when the option of that family is
                // not an OptionRollerblindWindowWorkMode, and that case is handled like a missing
                // option.
                OptionRollerblindWindowWorkMode rollerWorkMode = consumedSignalObject.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RollerblindWindowWorkMode) as OptionRollerblindWindowWorkMode;

                // Without a work mode option this signal adds no links. Neither the short nor the
                // long block runs for it.
                if (rollerWorkMode != null)
                    {
                    #region Short

                    // The short and long options are evaluated independently, so one signal can
                    // receive links from both blocks. Position 0 maps to the up inputs (reset_up,
                    // full_up, step_move_up, move_up) and position 100 to the down ones. Tilt
                    // toward 0 maps to clock inputs and tilt toward 100 to anticlock inputs.
                    switch (rollerWorkMode.SelectedShortOption)
                        {
                        // Short reset toward 0. For example, a push-button whose signal resolves
                        // to UId 12 gets one link on device 12 with on_short_pulse, reset_up and
                        // toggle. A switch with the same option gets on_rising, reset_up and
                        // toggle, and also the state diagnostic.
                        case RollerblindWindowsOptions.Short_ResetpositionTo0:
                            #region Short_ResetpositionTo0
                            {
                            // Push-button signals react to on_short_pulse. Other signals react to
                            // on_rising and also get the state diagnostic in the else branch.
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                // Each link gets a new FCInputLink instance. No instance is passed
                                // to fun.Add twice in this method.
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                // on_short_pulse is the event for every push-button link in the
                                // short block, whatever the input type.
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                // reset_up is the reset input for the 0 side.
                                // Short_ResetPositionTo100 below uses reset_down with otherwise
                                // identical settings.
                                muinputlink.InputType = FunctionConfigurationTagsContent.reset_up;
                                // InputCommand takes the ToString() text of the tag, while
                                // OutputEvent and InputType take the tag itself.
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // GetInhibitionProperty runs after event, type and command are set
                                // and before fun.Add, so the link already has its inhibition
                                // settings when it is added. It receives the provider's part
                                // number, not the signal's.
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                // Every link of one signal is added with the same two flags: the
                                // provider's IsActive value and the result of
                                // IsSimpleDuplineSignal for that signal.
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                // A new link is built in each branch. The variable names are
                                // reused across cases, but each variable exists only inside its
                                // own braces, so no link object passes from one case to another.
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                // Only the switch branches, where IsPushButtonSignal is false,
                                // call ManageInlinkFxStateDiagnostic. They do so right after the
                                // link is created and before its fields are set. Push-button links
                                // never get a state diagnostic in this method.
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                // on_rising is the event for every switch link in the short block.
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reset_up;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // The inhibition call receives the Signal found in the
                                // installation, not consumedSignalObject, together with its
                                // provider's PartNumber.
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                // The provider's IsActive is read again for each link rather than
                                // once per signal.
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            // Leaving the short switch here does not skip the long block. The long
                            // option is evaluated next for the same signal.
                            break;
                        // Short stop. A push-button gets on_short_pulse, stop and toggle. A switch
                        // gets the diagnostic, then on_rising, stop and toggle.
                        case RollerblindWindowsOptions.Short_Stop:
                            #region Short_Stop
                            {
                            // IsPushButtonSignal is read from the work mode option, not from the
                            // Signal. Which branch runs therefore depends on how the option is
                            // configured for this signal.
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var stopinputlink = new FCInputLink(linkedDeviceId);
                                stopinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                // StepPercentage is never assigned for stop links. The same holds
                                // for all reset, full movement, full tilt and reverse cases.
                                stopinputlink.InputType = FunctionConfigurationTagsContent.stop;
                                stopinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, stopinputlink, pushbotton.Provider.PartNumber);
                                // fun.Add receives the link only after all its fields are set.
                                // Nothing in this method touches the link after it has been added.
                                fun.Add(stopinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var stopinputlink = new FCInputLink(linkedDeviceId);
                                // For a switch, the stop link gets the state diagnostic first,
                                // like every other switch link in this method.
                                ManageInlinkFxStateDiagnostic(stopinputlink, consumedSignalObject);
                                stopinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                stopinputlink.InputType = FunctionConfigurationTagsContent.stop;
                                stopinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, stopinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(stopinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Short reset toward 100 is the reset_down counterpart of
                        // Short_ResetpositionTo0, with the same event for each signal kind.
                        case RollerblindWindowsOptions.Short_ResetPositionTo100:
                            #region Short_ResetPositionTo100
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.reset_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.reset_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        // Short full movement toward 0. For example, a switch with this short
                        // option adds one link that fires on on_rising with full_up and toggle.
                        case RollerblindWindowsOptions.Short_FullPositionTo0:
                            #region Short_FullPositionTo0
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                // full_up here, against reset_up in the reset case. The two cases
                                // differ only in this input type.
                                muinputlink.InputType = FunctionConfigurationTagsContent.full_up;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                muinputlink.InputType = FunctionConfigurationTagsContent.full_up;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        // Short full movement toward 100 uses full_down, mirroring the case above.
                        case RollerblindWindowsOptions.Short_FullPositionTo100:
                            #region Short_FullPositionTo100
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                // full_down pairs with the full_up of the case above. The rest of
                                // the link is the same.
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Short full movement with reverse. Both signal kinds send
                        // reverse_full_movement, and neither branch sets StepPercentage.
                        case RollerblindWindowsOptions.Short_FullPositionTo0AndReverse:
                            #region Short_FullPositionTo0AndReverse
                            {
                            // The test is inverted compared with the neighbouring cases, so the
                            // switch branch comes first. The mapping is the same as elsewhere:
                            // switch signals get the state diagnostic and on_rising, and
                            // push-buttons get on_short_pulse.
                            if (!rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                // A switch sends reverse_full_movement on on_rising. Each rising
                                // edge produces one toggle of that input.
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_full_movement;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_full_movement;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }

                            }
                            #endregion
                            break;
                        // Short step toward 0. For example, with StepPosition0 = 10 this case adds
                        // one step_move_up link whose StepPercentage is 10, for either kind of
                        // signal.
                        case RollerblindWindowsOptions.Short_StepPositionTo0:
                            #region Short_StepPositionTo0
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                // step_move_up is the stepped form of movement toward 0. Its step
                                // size is assigned a few lines below.
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_move_up;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // StepPercentage is taken as stored in StepPosition0, with no
                                // scaling or range check here. Any limits on the value come from
                                // the option.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepPosition0;
                                // StepPercentage is set before GetInhibitionProperty. Every
                                // command field is on the link before the inhibition settings and
                                // fun.Add.
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_move_up;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // The switch branch uses the same StepPosition0 value as the
                                // push-button branch. Only the event kind and the diagnostic
                                // differ.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepPosition0;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Short step toward 100. For example, StepPosition100 = 25 gives one
                        // step_move_down link with StepPercentage 25, whatever StepPosition0
                        // holds.
                        case RollerblindWindowsOptions.Short_StepPositionTo100:
                            #region Short_StepPositionTo100
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_move_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // The short step-down reads StepPosition100, so the step size up
                                // and the step size down are set independently.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepPosition100;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_move_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // The switch branch uses the same StepPosition100 value as the
                                // push-button branch.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepPosition100;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        // Short full tilt toward 0. The link only names full_clock with toggle and
                        // sets no step value.
                        case RollerblindWindowsOptions.Short_FullTiltTo0Stop:
                            #region Short_FullTiltTo0Stop
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                // Tilting fully toward 0 is sent as full_clock. The short and long
                                // tilt cases follow the same 0-to-clock and 100-to-anticlock
                                // pairing.
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_clock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                // ManageInlinkFxStateDiagnostic is given consumedSignalObject,
                                // while GetInhibitionProperty is given the resolved Signal. The
                                // two calls work on different objects for the same signal.
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_clock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Short full tilt toward 100 is the full_anticlock mirror of the case
                        // above.
                        case RollerblindWindowsOptions.Short_FullTiltTo100Stop:
                            #region Short_FullTiltTo100Stop
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                // Tilting fully toward 100 is sent as full_anticlock.
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_anticlock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_anticlock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Short reset and revert adds one reverse_reset toggle link with no
                        // StepPercentage.
                        case RollerblindWindowsOptions.Short_ResetAndRevert:
                            #region Short_ResetAndRevert
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                // reverse_reset carries no direction. The choice of direction is
                                // left to the receiver of the input type.
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_reset;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_reset;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;

                        // Short full tilt with reverse adds one reverse_full_tilt link for each
                        // signal. The long block handles the same label too, with on_falling for a
                        // switch.
                        case RollerblindWindowsOptions.Short_FullTiltTo100AndReverse:
                            #region Short_FullTiltTo100AndReverse
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                // reverse_full_tilt likewise carries no direction or step value,
                                // only the event and the toggle command.
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_full_tilt;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_full_tilt;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Short step tilt toward 0. For example, StepTilt0 = 5 gives one
                        // step_tilt_clock link with StepPercentage 5 for either kind of signal.
                        case RollerblindWindowsOptions.Short_StepTiltTo0:
                            #region Short_StepTiltTo0
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                // step_tilt_clock is the stepped tilt toward 0, and full_clock is
                                // the unstepped one.
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_tilt_clock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // The short tilt step toward 0 uses step_tilt_clock with the
                                // StepTilt0 step size.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepTilt0;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_tilt_clock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepTilt0;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Short step tilt toward 100. For example, StepTilt100 = 5 gives one
                        // step_tilt_anticlock link with StepPercentage 5.
                        case RollerblindWindowsOptions.Short_StepTiltTo100:
                            #region Short_StepTiltTo100
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_tilt_anticlock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // The short tilt step toward 100 uses step_tilt_anticlock with the
                                // StepTilt100 step size.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepTilt100;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_tilt_anticlock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // The switch branch uses the same StepTilt100 value as the
                                // push-button branch.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepTilt100;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        // The target is packed into StepPercentage by MovementAndTiltHelper rather
                        // than set directly. The field therefore holds a packed word here, not a
                        // step size.
                        case RollerblindWindowsOptions.Short_MovementToXXYY:
                            #region Short_MovementToXXYY
                            {
                            // The CurrentFunction test is repeated in each branch. A change to
                            // that name rule must be made in both branches here, in both branches
                            // of the long block's Short_MovementToXXYY case, and in both branches
                            // of Long_MovementToXXYY.
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.set_position;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // Only the function named exactly "FN__Rollerblind001" packs the
                                // tilt value YY into StepPercentage together with the movement
                                // value XX. The == test is an ordinal, case-sensitive string
                                // comparison. Every other function passes the movement value
                                // alone, so ShortMovementToTiltYY has no effect there.
                                if (rollerWorkMode.CurrentFunction == "FN__Rollerblind001")
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.ShortMovementToMovementXX, rollerWorkMode.ShortMovementToTiltYY);
                                else
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.ShortMovementToMovementXX);
                                // As with the plain step values, the packed word is on the link
                                // before the inhibition call.
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            else
                                {
                                // The switch branch calls the helper with the same short movement
                                // and tilt settings as the push-button branch. Only the diagnostic
                                // and the on_rising event differ.
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                muinputlink.InputType = FunctionConfigurationTagsContent.set_position;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // Same function-name rule as in the push-button branch: the tilt
                                // value is packed only for "FN__Rollerblind001".
                                if (rollerWorkMode.CurrentFunction == "FN__Rollerblind001")
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.ShortMovementToMovementXX, rollerWorkMode.ShortMovementToTiltYY);
                                else
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.ShortMovementToMovementXX);
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            // The long option is still processed after a short set-position link,
                            // so one signal can get a set_position link from each block.
                            break;
                        // None of the Long_ values has a case in the short block. Such a value
                        // selected as the short option, or any other unlisted value, adds no short
                        // link.
                        default:
                            break;
                        }
                    #endregion

                    #region Long

                    // Long options come from the same RollerblindWindowsOptions values as the
                    // short ones, so most cases in this block keep their Short_ names. For switch
                    // signals every case here fires on on_falling, while the short block fires on
                    // on_rising. That lets one switch trigger its short option on one edge and its
                    // long option on the opposite edge. If either block's event kind is changed to
                    // match the other, both options fire on the same edge.
                    switch (rollerWorkMode.SelectedLongOption)
                        {
                        // First case of the long block. For example, a push-button with short
                        // option Short_StepPositionTo0 (StepPosition0 = 10) and long option
                        // Long_StartMovementTo0Stop gets three links: on_short_pulse step_move_up
                        // with step 10, on_very_long_pulse move_up turn_on, and on_falling move_up
                        // turn_off.
                        case RollerblindWindowsOptions.Short_ResetpositionTo0:
                            #region Short_ResetpositionTo0
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                // For push-buttons, the Short_ cases in this block copy the short
                                // block exactly, including on_short_pulse. Choosing the same
                                // Short_ value as both short and long option gives one signal two
                                // identical links.
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reset_up;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                // Switch branches in the long block use on_falling, the opposite
                                // edge of the on_rising used by the short block.
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reset_up;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        // Long stop for a switch fires on on_falling. For example, a switch whose
                        // short option is Short_ResetpositionTo0 resets toward 0 on its rising
                        // edge and stops on its falling edge.
                        case RollerblindWindowsOptions.Short_Stop:
                            #region Short_Stop
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var stopinputlink = new FCInputLink(linkedDeviceId);
                                stopinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                stopinputlink.InputType = FunctionConfigurationTagsContent.stop;
                                stopinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, stopinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(stopinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            else
                                {
                                var stopinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(stopinputlink, consumedSignalObject);
                                stopinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                stopinputlink.InputType = FunctionConfigurationTagsContent.stop;
                                stopinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, stopinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(stopinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Long reset toward 100 uses reset_down, with on_falling for a switch.
                        case RollerblindWindowsOptions.Short_ResetPositionTo100:
                            #region Short_ResetPositionTo100
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.reset_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.reset_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        // For a switch, this case builds the same link as Long_StartMovementTo0
                        // below: diagnostic, on_falling, full_up and toggle. For a push-button the
                        // two differ in event: on_short_pulse here and on_very_long_pulse there.
                        case RollerblindWindowsOptions.Short_FullPositionTo0:
                            #region Short_FullPositionTo0
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.full_up;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                muinputlink.InputType = FunctionConfigurationTagsContent.full_up;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        // For a switch, this case builds the same link as Long_StartMovementTo100.
                        // For a push-button it uses on_short_pulse instead of on_very_long_pulse.
                        case RollerblindWindowsOptions.Short_FullPositionTo100:
                            #region Short_FullPositionTo100
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Long full movement with reverse adds one reverse_full_movement toggle
                        // link. A switch fires it on its falling edge, while the short block fires
                        // it on the rising edge.
                        case RollerblindWindowsOptions.Short_FullPositionTo0AndReverse:
                            #region Short_FullPositionTo0AndReverse
                            {
                            // Inverted test as in the short block. The switch branch comes first
                            // and fires on on_falling, and the push-button branch carries no
                            // diagnostic.
                            if (!rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_full_movement;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_full_movement;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }

                            }
                            #endregion
                            break;
                        // Long step toward 0. For example, StepPosition0 = 10 and
                        // LongStepPosition0 = 30 give a push-button a step of 10 and a switch a
                        // step of 30.
                        case RollerblindWindowsOptions.Short_StepPositionTo0:
                            #region Short_StepPositionTo0
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_move_up;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // For a push-button, the step-up link in the long block reads
                                // StepPosition0, while the switch branch below reads
                                // LongStepPosition0.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepPosition0;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_move_up;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // The long step-up for a switch reads LongStepPosition0, a setting
                                // separate from the StepPosition0 used by the short step-up.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).LongStepPosition0;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Long step toward 100. For example, StepPosition100 = 10 and
                        // LongStepPosition100 = 30 give a push-button a step of 10 and a switch a
                        // step of 30.
                        case RollerblindWindowsOptions.Short_StepPositionTo100:
                            #region Short_StepPositionTo100
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                // The push-button branch reads StepPosition100, the same field the
                                // short block's step-down reads.
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_move_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepPosition100;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_move_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // The long step-down for a switch reads LongStepPosition100,
                                // separate from the short StepPosition100.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).LongStepPosition100;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        // Long full tilt toward 0 sends full_clock with toggle. For a switch it
                        // builds the same link as Long_FullTiltTo0. For a push-button it uses
                        // on_short_pulse rather than on_very_long_pulse.
                        case RollerblindWindowsOptions.Short_FullTiltTo0Stop:
                            #region Short_FullTiltTo0Stop
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_clock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_clock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Long full tilt toward 100 sends full_anticlock. A switch gets the same
                        // link that Long_FullTiltTo100 builds.
                        case RollerblindWindowsOptions.Short_FullTiltTo100Stop:
                            #region Short_FullTiltTo100Stop
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_anticlock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_anticlock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        // Long reset and revert adds one reverse_reset toggle link, on on_falling
                        // for a switch.
                        case RollerblindWindowsOptions.Short_ResetAndRevert:
                            #region Short_ResetAndRevert
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_reset;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_reset;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;

                        // A switch gets the reverse_full_tilt link on its falling edge here, and
                        // on its rising edge from the short block's case with the same label.
                        case RollerblindWindowsOptions.Short_FullTiltTo100AndReverse:
                            #region Short_FullTiltTo100AndReverse
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_full_tilt;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                muinputlink.InputType = FunctionConfigurationTagsContent.reverse_full_tilt;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Long step tilt toward 0. For example, StepTilt0 = 5 and LongStepTilt0 =
                        // 15 give a push-button a step of 5 and a switch a step of 15.
                        case RollerblindWindowsOptions.Short_StepTiltTo0:
                            #region Short_StepTiltTo0
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                // The push-button branch reads StepTilt0, the short tilt step,
                                // just as the long step cases read the short steps for
                                // push-buttons.
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_tilt_clock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepTilt0;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_tilt_clock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // The long tilt step toward 0 for a switch reads LongStepTilt0,
                                // separate from the short StepTilt0.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).LongStepTilt0;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Long step tilt toward 100. For example, StepTilt100 = 5 and
                        // LongStepTilt100 = 15 give a push-button a step of 5 and a switch a step
                        // of 15.
                        case RollerblindWindowsOptions.Short_StepTiltTo100:
                            #region Short_StepTiltTo100
                            {
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                // The push-button branch reads StepTilt100, the short tilt step.
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_tilt_anticlock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).StepTilt100;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.step_tilt_anticlock;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // The long tilt step toward 100 for a switch reads
                                // LongStepTilt100, separate from the short StepTilt100.
                                mdinputlink.StepPercentage = (rollerWorkMode as OptionRollerblindWindowWorkMode).LongStepTilt100;
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Both branches of the long set-position case read the Long movement and
                        // tilt settings, never the Short ones.
                        case RollerblindWindowsOptions.Short_MovementToXXYY:
                            #region Short_MovementToXXYY
                            {
                            // Under this Short_ label a push-button fires on on_short_pulse and a
                            // switch on on_falling. Long_MovementToXXYY below builds the same
                            // switch link.
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.set_position;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // Only the exact function name "FN__Rollerblind001" adds
                                // LongMovementToTiltYY to the packed word. Any other function
                                // sends the movement alone.
                                if (rollerWorkMode.CurrentFunction == "FN__Rollerblind001")
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.LongMovementToMovementXX, rollerWorkMode.LongMovementToTiltYY);
                                else
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.LongMovementToMovementXX);
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                muinputlink.InputType = FunctionConfigurationTagsContent.set_position;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                if (rollerWorkMode.CurrentFunction == "FN__Rollerblind001")
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.LongMovementToMovementXX, rollerWorkMode.LongMovementToTiltYY);
                                else
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.LongMovementToMovementXX);
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            break;
                        // Hold-to-move pair, for push-buttons only. The first link sends turn_on
                        // to move_up on on_very_long_pulse. The second sends turn_off to the same
                        // move_up input on on_falling, so the movement runs while the button is
                        // held and ends on release. The two links must be added together: with
                        // only the first, nothing built in this method ends the movement when the
                        // button is let go. For switch signals the break inside the block leaves
                        // the switch, so this option adds no link at all.
                        case RollerblindWindowsOptions.Long_StartMovementTo0Stop:
                            #region Long_StartMovementTo0stop
                            {
                            //If the signal is not "push-button" the favorite function I exit, because it is only available for push-button signals
                            if (!rollerWorkMode.IsPushButtonSignal)
                                break;

                            // The hold pairs are the only links in this method that use turn_on
                            // and turn_off; every other link sends toggle.
                            var muinputlink = new FCInputLink(linkedDeviceId);
                            // on_very_long_pulse starts the hold. The pair is added start link
                            // first and release link second.
                            muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            muinputlink.InputType = FunctionConfigurationTagsContent.move_up;
                            muinputlink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            // The release link gets its own GetInhibitionProperty call. Without
                            // it, the stop on release would not carry the inhibition settings that
                            // the start link carries.
                            var muinputlinkFalling = new FCInputLink(linkedDeviceId);
                            // The release link reuses linkedDeviceId, so both links of the pair
                            // target the same resolved signal.
                            muinputlinkFalling.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            muinputlinkFalling.InputType = FunctionConfigurationTagsContent.move_up;
                            // turn_off undoes the turn_on that the start link sends to the same
                            // move_up input.
                            muinputlinkFalling.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            GetInhibitionProperty(pushbotton, muinputlinkFalling, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlinkFalling, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            }
                            #endregion
                            break;
                        // Hold-to-move pair toward 100, for push-buttons only. turn_on to
                        // move_down on on_very_long_pulse starts the movement, and turn_off on
                        // on_falling ends it on release. Switch signals add nothing.
                        case RollerblindWindowsOptions.Long_StartMovementTo100Stop:
                            #region Long_StartMovementTo100stop
                            {
                            //If the signal is not "push-button" the favorite function I exit, because it is only available for push-button signals
                            if (!rollerWorkMode.IsPushButtonSignal)
                                break;

                            // For example, a push-button held long enough to raise
                            // on_very_long_pulse sends turn_on to move_down. Releasing it raises
                            // on_falling, which turns move_down off.
                            var muinputlink = new FCInputLink(linkedDeviceId);
                            muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            muinputlink.InputType = FunctionConfigurationTagsContent.move_down;
                            muinputlink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            // The release link repeats move_down so that the turn_off reaches the
                            // same input the hold started.
                            var muinputlinkFalling = new FCInputLink(linkedDeviceId);
                            // Both links of the pair get the same fun.Add flags, because the
                            // signal and its provider are the same.
                            muinputlinkFalling.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            muinputlinkFalling.InputType = FunctionConfigurationTagsContent.move_down;
                            muinputlinkFalling.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            GetInhibitionProperty(pushbotton, muinputlinkFalling, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlinkFalling, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            }
                            #endregion
                            break;
                        // Hold pair on reverse_movement, for push-buttons only. The start and
                        // release links must stay paired so that letting go ends the movement.
                        // Switch signals add nothing.
                        case RollerblindWindowsOptions.Long_StartMovementTo0AndReverse:
                            #region Long_StartMovementTo0AndReverse
                            {
                            //If the signal is not "push-button" the favorite function I exit, because it is only available for push-button signals
                            if (!rollerWorkMode.IsPushButtonSignal)
                                break;

                            // reverse_movement is sent with no direction, so the To0 in the option
                            // name is not carried by the link itself.
                            var muinputlink = new FCInputLink(linkedDeviceId);
                            muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            muinputlink.InputType = FunctionConfigurationTagsContent.reverse_movement;
                            muinputlink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            // The release link repeats reverse_movement so that the turn_off
                            // reaches the same input the hold started.
                            var muinputlinkFalling = new FCInputLink(linkedDeviceId);
                            muinputlinkFalling.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            muinputlinkFalling.InputType = FunctionConfigurationTagsContent.reverse_movement;
                            muinputlinkFalling.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            GetInhibitionProperty(pushbotton, muinputlinkFalling, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlinkFalling, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            }
                            #endregion
                            // This is one of six long cases that add nothing for a switch:
                            // Long_StartMovementTo0Stop, Long_StartMovementTo100Stop,
                            // Long_StartMovementTo0AndReverse, Long_FullTiltTo0Stop,
                            // Long_FullTiltTo100Stop and Long_StartTiltTo100AndReverse. A switch
                            // with any of them as its long option reacts only to its short option.
                            break;
                        case RollerblindWindowsOptions.Long_StartMovementTo0:
                            #region Long_StartMovementTo0
                            {
                            // Unlike the ...Stop variants, a push-button gets a single toggle
                            // full_up link on on_very_long_pulse and no release link. Once
                            // started, the movement is not ended from here when the button is let
                            // go. Switch signals are not excluded in this case: they get a full_up
                            // link on on_falling.
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                // Long_ cases give push-buttons on_very_long_pulse, keeping them
                                // apart from the on_short_pulse links built for the short option
                                // of the same signal.
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.full_up;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                muinputlink.InputType = FunctionConfigurationTagsContent.full_up;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        case RollerblindWindowsOptions.Long_StartMovementTo100:
                            #region Long_StartMovementTo100
                            {
                            // Same shape as Long_StartMovementTo0, going down: one toggle
                            // full_down link with no release link for a push-button, and an
                            // on_falling link for a switch.
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var mdinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(mdinputlink, consumedSignalObject);
                                mdinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                mdinputlink.InputType = FunctionConfigurationTagsContent.full_down;
                                mdinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, mdinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(mdinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                                }
                            }
                            #endregion
                            // Long_StartMovementTo0, Long_StartMovementTo100, Long_FullTiltTo0 and
                            // Long_FullTiltTo100 are the Long_ values that still give a switch a
                            // link. Each builds the same switch link as the matching Short_ label
                            // earlier in this block.
                            break;
                        // Hold pair for tilting toward 0, for push-buttons only. It sends turn_on
                        // to tilt_clock on on_very_long_pulse and turn_off on release.
                        case RollerblindWindowsOptions.Long_FullTiltTo0Stop:
                            #region Long_FullTiltTo0stop
                            {
                            //If the signal is not "push-button" the favorite function I exit, because it is only available for push-button signals
                            if (!rollerWorkMode.IsPushButtonSignal)
                                break;

                            // tilt_clock is a separate input from the full_clock and
                            // step_tilt_clock used elsewhere. The hold pair drives it with turn_on
                            // and turn_off instead of a single toggle.
                            var muinputlink = new FCInputLink(linkedDeviceId);
                            muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            muinputlink.InputType = FunctionConfigurationTagsContent.tilt_clock;
                            muinputlink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            // The release link repeats the tilt_clock input type so that the
                            // turn_off reaches the same input the hold started.
                            var muinputlinkFalling = new FCInputLink(linkedDeviceId);
                            muinputlinkFalling.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            muinputlinkFalling.InputType = FunctionConfigurationTagsContent.tilt_clock;
                            muinputlinkFalling.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            GetInhibitionProperty(pushbotton, muinputlinkFalling, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlinkFalling, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            }
                            #endregion
                            break;
                        // Hold pair for tilting toward 100, for push-buttons only. It sends
                        // turn_on to tilt_anticlock on on_very_long_pulse and turn_off on release.
                        case RollerblindWindowsOptions.Long_FullTiltTo100Stop:
                            #region Long_FullTiltTo100stop
                            {
                            //If the signal is not "push-button" the favorite function I exit, because it is only available for push-button signals
                            if (!rollerWorkMode.IsPushButtonSignal)
                                break;

                            // For example, holding the button sends turn_on to tilt_anticlock, and
                            // releasing it sends turn_off to the same input.
                            var muinputlink = new FCInputLink(linkedDeviceId);
                            muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            muinputlink.InputType = FunctionConfigurationTagsContent.tilt_anticlock;
                            muinputlink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            // The release link repeats the tilt_anticlock input type so that the
                            // turn_off reaches the same input the hold started.
                            var muinputlinkFalling = new FCInputLink(linkedDeviceId);
                            muinputlinkFalling.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            muinputlinkFalling.InputType = FunctionConfigurationTagsContent.tilt_anticlock;
                            muinputlinkFalling.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            GetInhibitionProperty(pushbotton, muinputlinkFalling, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlinkFalling, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            }
                            #endregion
                            break;
                        case RollerblindWindowsOptions.Long_FullTiltTo0:
                            #region Long_FullTiltTo0
                            {
                            // Same shape as Long_StartMovementTo0, for tilt: a push-button gets
                            // one toggle full_clock link on on_very_long_pulse and no release
                            // link, and a switch gets on_falling.
                            if (rollerWorkMode.IsPushButtonSignal)
                                {

                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.full_clock;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                muinputlink.InputType = FunctionConfigurationTagsContent.full_clock;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        case RollerblindWindowsOptions.Long_FullTiltTo100:
                            #region Long_FullTiltTo100
                            {
                            // Mirror of Long_FullTiltTo0 using full_anticlock. It keeps the
                            // single-link push-button form with no release link.
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.full_anticlock;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                muinputlink.InputType = FunctionConfigurationTagsContent.full_anticlock;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            break;
                        // Hold pair on reverse_tilt, for push-buttons only. A switch signal adds
                        // no long link for this option.
                        case RollerblindWindowsOptions.Long_StartTiltTo100AndReverse:
                            #region Long_StartTiltTo100AndReverse
                            {
                            //If the signal is not "push-button" the favorite function I exit, because it is only available for push-button signals
                            if (!rollerWorkMode.IsPushButtonSignal)
                                break;

                            // reverse_tilt is distinct from reverse_full_tilt used by
                            // Short_FullTiltTo100AndReverse. Here the tilt runs only while the
                            // button is held.
                            var muinputlink = new FCInputLink(linkedDeviceId);
                            muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            muinputlink.InputType = FunctionConfigurationTagsContent.reverse_tilt;
                            muinputlink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            // The release link repeats reverse_tilt so that the turn_off reaches
                            // the same input the hold started.
                            var muinputlinkFalling = new FCInputLink(linkedDeviceId);
                            muinputlinkFalling.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            muinputlinkFalling.InputType = FunctionConfigurationTagsContent.reverse_tilt;
                            muinputlinkFalling.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            GetInhibitionProperty(pushbotton, muinputlinkFalling, pushbotton.Provider.PartNumber);
                            fun.Add(muinputlinkFalling, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));

                            }
                            #endregion
                            break;
                        // For push-buttons the long set-position fires on on_very_long_pulse, and
                        // for switches on on_falling. Both read the Long movement and tilt
                        // settings.
                        case RollerblindWindowsOptions.Long_MovementToXXYY:
                            #region Long_MovementToXXYY
                            {
                            // Unlike the Short_MovementToXXYY case in this block, a push-button
                            // here fires on on_very_long_pulse. The two labels give different
                            // push-button links but the same switch link.
                            if (rollerWorkMode.IsPushButtonSignal)
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                muinputlink.InputType = FunctionConfigurationTagsContent.set_position;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                // Same function-name rule: only "FN__Rollerblind001" packs
                                // LongMovementToTiltYY with LongMovementToMovementXX.
                                if (rollerWorkMode.CurrentFunction == "FN__Rollerblind001")
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.LongMovementToMovementXX, rollerWorkMode.LongMovementToTiltYY);
                                else
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.LongMovementToMovementXX);
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            else
                                {
                                var muinputlink = new FCInputLink(linkedDeviceId);
                                ManageInlinkFxStateDiagnostic(muinputlink, consumedSignalObject);
                                muinputlink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                // The switch branch uses the same set_position input as the
                                // push-button branch. Only the event differs: on_falling instead
                                // of on_very_long_pulse.
                                muinputlink.InputType = FunctionConfigurationTagsContent.set_position;
                                muinputlink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                if (rollerWorkMode.CurrentFunction == "FN__Rollerblind001")
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.LongMovementToMovementXX, rollerWorkMode.LongMovementToTiltYY);
                                else
                                    muinputlink.StepPercentage = MovementAndTiltHelper.GetWordFromMoveAndTilt(rollerWorkMode.LongMovementToMovementXX);
                                GetInhibitionProperty(pushbotton, muinputlink, pushbotton.Provider.PartNumber);
                                fun.Add(muinputlink, pushbotton.Provider.IsActive, this.IsSimpleDuplineSignal(pushbotton));
                                }
                            }
                            #endregion
                            // This is the last case. After it the current signal is done and the
                            // loop moves to the next consumed signal.
                            break;
                        // An option value without a case here adds no long link. The short-side
                        // value Short_FullTiltTo100AndReverse is handled above and so does reach
                        // this block.
                        default:
                            break;
                        }
                    #endregion
                    }
                }
        }
    }

    #endregion
}
