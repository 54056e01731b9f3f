/*
 * Turns a consumed digital-input or push-button signal into input links on a function, one link
 * per configured edge or pulse event. The management method finds the first matching work-mode
 * option on the consumed signal and tests four option families in a fixed order: push-button type
 * 2, digital-input type 1, push-button type 2 toggle-only, and digital-input type 1 toggle-only.
 * For each event that option assigns, it gets a prepared link from the creation method, sets the
 * event and the command, and adds it to the function. The creation method reads the signal from
 * the current installation again and fills in the part number, output number, inversion, delay and
 * inhibition.
 */
using System;
using System.Linq;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using ConsumedSignalObject = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// Base Abstract definition for "PredefinedFunctions"
    /// </summary>
    abstract partial class FCPredefinedBaseFunction<T> : IFCPredefined
    {
        #region Protected Methods

        /// <summary>
        /// Function manages an input link for Digital Input or Push Button signal.
        /// </summary>
        /// <param name="fun">FCFunction</param>
        /// <param name="conSig">ConsumedSignalObject</param>
        /// <param name="functionConfigurationTagsContent">inpute type</param>
        /// <param name="forceOutputUpdate">output update config</param>
        protected void Manage_InputLinkForDigitalInputOrPushButton(
            FCFunction fun,
            ConsumedSignalObject conSig,
            FunctionConfigurationTagsContent functionConfigurationTagsContent,
            bool forceOutputUpdate = false)
        {
            // SingleOrDefault throws if more than one configured option has this family, and gives
            // null if none has it. The as cast also gives null when the matching option is not an
            // OptionPushButtonType2WorkMode, so both cases skip this branch.
            var optionPushButtonType2WorkMode =
                conSig.ConfiguredOptions.SingleOrDefault(o =>
                    o.OptionFamily == OptionFamilies.Signal_PushButtonType2WorkMode) as
                    OptionPushButtonType2WorkMode;

            // This custom option represents multiple paths:
            //  - linkFunctioning for Rising
            //  - linkFunctionning for Falling
            //  - linkToggle
            var signal = CurrentInstallation[conSig.SignalId] as Signal;

            // Only this first branch also requires the installation to resolve the signal id to a
            // Signal. If the push-button type 2 option is present but the signal is not a Signal,
            // control falls through to the later option families instead of returning.
            if (optionPushButtonType2WorkMode != null && signal != null)
            {
                // Each of the four switches in this branch adds at most one link. A selected value
                // that matches none of the Off, On and Toggle cases adds nothing for that event.
                // For example, with Rising=Toggle, ShortPulse=On, LongPulse=Off and
                // VeryLongPulse=Toggle, four links are added: on_rising/toggle,
                // on_short_pulse/turn_on, on_long_pulse/turn_off and on_very_long_pulse/toggle.
                switch (optionPushButtonType2WorkMode.SelectedRisingOption)
                {
                    // Rising edge mapped to the turn-off command. Every case in this method
                    // repeats the same pattern and differs only in the event and the command it
                    // writes.
                    case WorkModeEventCommands.Off:
                        // A fresh link is created for every event, so each event gets its own link
                        // object. The result is null when the signal has related signals, and then
                        // the event is silently skipped.
                        var linkFunctioningRising1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising1 != null)
                        {
                            // OutputEvent keeps the tag value itself, while InputCommand below is
                            // stored as the tag's string form.
                            linkFunctioningRising1.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            // The force-update value comes from the consumed signal together with
                            // the caller's flag, which defaults to false. The helper that combines
                            // them decides the final priority.
                            linkFunctioningRising1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            // The function receives the link together with whether the signal's
                            // provider is active and whether the signal comes from a simple
                            // dupline module. The function decides how to use both flags when it
                            // adds the link.
                            fun.Add(linkFunctioningRising1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    // Rising edge mapped to the turn-on command.
                    case WorkModeEventCommands.On:
                        var linkFunctioningRising2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising2 != null)
                        {
                            linkFunctioningRising2.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningRising2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningRising2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    // Rising edge mapped to the toggle command.
                    case WorkModeEventCommands.Toggle:
                        var linkFunctioningRising3 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising3 != null)
                        {
                            linkFunctioningRising3.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningRising3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningRising3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                }

                // The short-pulse setting is independent of the rising setting, so a single press
                // configuration can produce both a rising link and a short-pulse link.
                switch (optionPushButtonType2WorkMode.SelectedShortPulseOption)
                {
                    case WorkModeEventCommands.Off:
                        // The names say falling, but this switch reads the short-pulse option and
                        // writes the on_short_pulse event.
                        var linkFunctioningFalling1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling1 != null)
                        {
                            linkFunctioningFalling1.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            linkFunctioningFalling1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.On:
                        var linkFunctioningFalling2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling2 != null)
                        {
                            linkFunctioningFalling2.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningFalling2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.Toggle:
                        var linkFunctioningFalling3 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling3 != null)
                        {
                            linkFunctioningFalling3.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningFalling3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                }

                // The long-pulse setting adds a link with the on_long_pulse event. This switch is
                // independent of the rising and short-pulse switches.
                switch (optionPushButtonType2WorkMode.SelectedLongPulseOption)
                {
                    case WorkModeEventCommands.Off:
                        var linkFunctioningLong1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong1 != null)
                        {
                            linkFunctioningLong1.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                            linkFunctioningLong1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            linkFunctioningLong1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.On:
                        var linkFunctioningLong2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong2 != null)
                        {
                            linkFunctioningLong2.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                            linkFunctioningLong2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningLong2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;


                    case WorkModeEventCommands.Toggle:
                        var linkFunctioningLong3 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong3 != null)
                        {
                            linkFunctioningLong3.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                            linkFunctioningLong3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningLong3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                }

                // The very-long-pulse setting uses the on_very_long_pulse event. The variable
                // names are the same as in the previous switch, which compiles because each switch
                // body is its own scope.
                switch (optionPushButtonType2WorkMode.SelectedVeryLongPulseOption)
                {
                    case WorkModeEventCommands.Off:
                        var linkFunctioningLong1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong1 != null)
                        {
                            linkFunctioningLong1.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            linkFunctioningLong1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            linkFunctioningLong1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.On:
                        var linkFunctioningLong2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong2 != null)
                        {
                            linkFunctioningLong2.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            linkFunctioningLong2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningLong2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.Toggle:
                        var linkFunctioningLong3 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong3 != null)
                        {
                            linkFunctioningLong3.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            linkFunctioningLong3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningLong3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                }

                // Returning here means that no other option family is examined once the
                // push-button type 2 option has been handled, even if it produced no links.
                return;
            }

            // This lookup is reached only when the first branch did not run. Like the first one,
            // it throws on duplicate options of this family.
            var optionDigitalInputAndFunctionType1WorkMode =
                conSig.ConfiguredOptions.SingleOrDefault(o =>
                    o.OptionFamily == OptionFamilies.Signal_DigitalInputAndFunctionType1WorkMode) as
                    OptionDigitalInputAndFunctionType1WorkMode;
            // This family has only two events, rising and falling, so it adds at most two links.
            if (optionDigitalInputAndFunctionType1WorkMode != null)
            {
                // Rising cases in this branch assign OutputNumber again after creation. The value
                // comes from the same method and argument that the creation method already used.
                switch (optionDigitalInputAndFunctionType1WorkMode.SelectedRisingOption)
                {
                    case WorkModeEventCommands.Off:
                        var linkFunctioningRising1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising1 != null)
                        {
                            linkFunctioningRising1.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            // Assigned from the multigate output-number helper, the same value the
                            // link already received when it was created.
                            linkFunctioningRising1.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            linkFunctioningRising1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningRising1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.On:
                        var linkFunctioningRising2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising2 != null)
                        {
                            linkFunctioningRising2.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningRising2.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            linkFunctioningRising2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningRising2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.Toggle:
                        var linkFunctioningRising3 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising3 != null)
                        {
                            linkFunctioningRising3.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningRising3.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            linkFunctioningRising3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningRising3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                }

                // The falling option is written with the on_short_pulse event. For example,
                // Rising=On and Falling=Off give links on_rising/turn_on and
                // on_short_pulse/turn_off.
                switch (optionDigitalInputAndFunctionType1WorkMode.SelectedFallingOption)
                {
                    case WorkModeEventCommands.Off:
                        var linkFunctioningFalling1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling1 != null)
                        {
                            // Falling cases do not reassign OutputNumber, so they keep the value
                            // set by the creation method.
                            linkFunctioningFalling1.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            linkFunctioningFalling1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    // Falling edge mapped to the turn-on command.
                    case WorkModeEventCommands.On:
                        var linkFunctioningFalling2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling2 != null)
                        {
                            linkFunctioningFalling2.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningFalling2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    // Falling edge mapped to the toggle command.
                    case WorkModeEventCommands.Toggle:
                        var linkFunctioningFalling3 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling3 != null)
                        {
                            linkFunctioningFalling3.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningFalling3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                }

                // Ends the method so that the toggle-only families below are not examined as well.
                return;
            }

            // Third family in priority order. It is reached only when neither the push-button type
            // 2 option nor the digital-input type 1 option was handled.
            var optionPushButtonType2OnlyToggleWorkMode =
            conSig.ConfiguredOptions.SingleOrDefault(
                o => o.OptionFamily == OptionFamilies.Signal_PushButtonType2OnlyToggleWorkMode) as OptionPushButtonType2OnlyToggleWorkMode;
            // The toggle-only push-button option exposes the same four events as the full type 2
            // option and maps them in the same way.
            if (optionPushButtonType2OnlyToggleWorkMode != null)
            {
                // All three command cases are handled here even though the option is toggle-only,
                // so the commands that are produced depend only on the selected values.
                switch (optionPushButtonType2OnlyToggleWorkMode.SelectedRisingOption)
                {
                    case WorkModeEventCommands.Off:
                        var linkFunctioningRising1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising1 != null)
                        {
                            linkFunctioningRising1.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            linkFunctioningRising1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningRising1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.On:
                        var linkFunctioningRising2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising2 != null)
                        {
                            linkFunctioningRising2.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningRising2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningRising2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;

                    case WorkModeEventCommands.Toggle:
                        var linkFunctioningRising3 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising3 != null)
                        {
                            linkFunctioningRising3.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningRising3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningRising3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                }

                // The short-pulse choice again maps to the on_short_pulse event, independently of
                // the rising choice.
                switch (optionPushButtonType2OnlyToggleWorkMode.SelectedShortPulseOption)
                {
                    case WorkModeEventCommands.Off:
                        var linkFunctioningFalling1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling1 != null)
                        {
                            linkFunctioningFalling1.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            linkFunctioningFalling1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.On:
                        var linkFunctioningFalling2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling2 != null)
                        {
                            linkFunctioningFalling2.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningFalling2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.Toggle:
                        var linkFunctioningFalling3 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling3 != null)
                        {
                            linkFunctioningFalling3.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningFalling3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                }

                // Long-pulse choice, written with the on_long_pulse event.
                switch (optionPushButtonType2OnlyToggleWorkMode.SelectedLongPulseOption)
                {
                    case WorkModeEventCommands.Off:
                        var linkFunctioningLong1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong1 != null)
                        {
                            linkFunctioningLong1.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                            linkFunctioningLong1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            linkFunctioningLong1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.On:
                        var linkFunctioningLong2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong2 != null)
                        {
                            linkFunctioningLong2.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                            linkFunctioningLong2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningLong2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.Toggle:
                        var linkFunctioningLong3 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong3 != null)
                        {
                            linkFunctioningLong3.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                            linkFunctioningLong3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningLong3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                }

                // Very-long-pulse choice, written with the on_very_long_pulse event. Names reused
                // from the previous switch are scoped to their own switch body.
                switch (optionPushButtonType2OnlyToggleWorkMode.SelectedVeryLongPulseOption)
                {
                    case WorkModeEventCommands.Off:
                        var linkFunctioningLong1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong1 != null)
                        {
                            linkFunctioningLong1.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            linkFunctioningLong1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            linkFunctioningLong1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.On:
                        var linkFunctioningLong2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong2 != null)
                        {
                            linkFunctioningLong2.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            linkFunctioningLong2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningLong2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.Toggle:
                        var linkFunctioningLong3 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningLong3 != null)
                        {
                            linkFunctioningLong3.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            linkFunctioningLong3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningLong3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningLong3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                }

                // Returns so that the last family is not checked after this one has been handled.
                return;
            }

            // Last family checked. If this lookup also finds nothing, the method ends without
            // adding any link to the function.
            var optionDigitalInputAndFunctionType1OnlyToggleWorkMode =
                conSig.ConfiguredOptions.SingleOrDefault(o =>
                    o.OptionFamily == OptionFamilies.Signal_DigitalInputAndFunctionType1OnlyToggleWorkMode) as
                    OptionDigitalInputAndFunctionType1OnlyToggleWorkMode;
            // Mirrors the digital-input type 1 branch with only rising and falling events, so at
            // most two links are added.
            if (optionDigitalInputAndFunctionType1OnlyToggleWorkMode != null)
            {
                // Off and On reassign OutputNumber after creation, with the same value that
                // creation already set.
                switch (optionDigitalInputAndFunctionType1OnlyToggleWorkMode.SelectedRisingOption)
                {
                    case WorkModeEventCommands.Off:
                        var linkFunctioningRising1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising1 != null)
                        {
                            linkFunctioningRising1.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            // Reassigned from the same helper and consumed signal that the
                            // creation method used.
                            linkFunctioningRising1.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            linkFunctioningRising1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningRising1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.On:
                        var linkFunctioningRising2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising2 != null)
                        {
                            linkFunctioningRising2.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningRising2.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            linkFunctioningRising2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningRising2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    // The toggle case here does not reassign OutputNumber, so it keeps the value
                    // from creation.
                    case WorkModeEventCommands.Toggle:
                        var linkFunctioningRising3 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningRising3 != null)
                        {
                            linkFunctioningRising3.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            linkFunctioningRising3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningRising3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningRising3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                }

                // The falling choice is written with the on_short_pulse event, as in the
                // non-toggle digital-input branch.
                switch (optionDigitalInputAndFunctionType1OnlyToggleWorkMode.SelectedFallingOption)
                {
                    case WorkModeEventCommands.Off:
                        var linkFunctioningFalling1 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling1 != null)
                        {
                            linkFunctioningFalling1.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling1.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            linkFunctioningFalling1.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling1, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.On:
                        var linkFunctioningFalling2 = CreateInputLinkStandardForFunction(conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling2 != null)
                        {
                            linkFunctioningFalling2.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling2.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            linkFunctioningFalling2.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        break;
                    case WorkModeEventCommands.Toggle:
                        // Same creation call as in the other cases. The line break inside the call
                        // changes nothing.
                        var linkFunctioningFalling3 = CreateInputLinkStandardForFunction
                        (conSig, functionConfigurationTagsContent);
                        if (linkFunctioningFalling3 != null)
                        {
                            linkFunctioningFalling3.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            linkFunctioningFalling3.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            linkFunctioningFalling3.ForceOutputUpdate = this.GetForceUpdatePriority(conSig, forceOutputUpdate);
                            fun.Add(linkFunctioningFalling3, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
                        }
                        // After this switch the method simply ends, because no further option
                        // family follows.
                        break;
                }
            }
        }

        /// <summary>
        /// Function determine if the current signal is a simple dupline signal
        /// </summary>
        /// <param name="signal">Signal configured in software</param>
        /// <returns>True if signal is a simple dupline signal</returns>
        protected bool IsSimpleDuplineSignal(ISignal signal)
        {
            // Gives true only when the provider implements IModule and its network family is
            // SimpleDupline. Any other provider type gives false without reading a network family.
            return (signal.Provider is IModule) && (signal.Provider as IModule).NetFamily == NetworkFamilies.SimpleDupline;
        }

        /// <summary>
        /// Create FCInputLinkStandard
        /// </summary>
        /// <param name="conSig">ConsumedSignalObject</param>
        /// <param name="functionConfigurationTagsContent">inputtype</param>
        /// <returns>FCInputLinkStandard</returns>
        protected FCInputLink CreateInputLinkStandardForFunction(ConsumedSignalObject conSig, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            // Looks the signal up again from the consumed signal's id rather than receiving it
            // from the caller, so each call resolves it independently.
            var signal = CurrentInstallation[conSig.SignalId] as Signal;

            // A link is built only for a signal with no related signals. With one or more related
            // signals the method returns null, and every caller then skips adding a link for that
            // event.
            if (signal.RelatedSignals.Count <= 0)
            {
                // The UId is passed to the constructor and then assigned again on the next line.
                // The debug name is taken from the signal.
                FCInputLink fCInputLink = new FCInputLink(signal.UId) { DebugName = signal.GetDebugName() };
                fCInputLink.UId = signal.UId;

                // Applies the diagnostic state handling for this consumed signal to the new link
                // before the provider data is copied.
                this.ManageInlinkFxStateDiagnostic(fCInputLink, conSig);

                // Both the raw and the display part number are copied from the signal's provider.
                fCInputLink.PartNumber = signal.Provider.PartNumber;
                fCInputLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                // Sets OutputNumber here, so links that the management method does not touch later
                // still carry this value.
                fCInputLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                // The inversion flag is taken from the consumed signal's options through this
                // helper.
                fCInputLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                // The tag that the caller passed in becomes the link's input type unchanged.
                fCInputLink.InputType = functionConfigurationTagsContent;

                // Only a provider whose part number equals this exact literal gets the command
                // output type. Every other provider leaves OutputType at whatever the link already
                // holds.
                if (signal.Provider.PartNumber == "FN__SCHEDULER002")
                {
                    fCInputLink.OutputType = FunctionConfigurationTagsContent.command;
                }

                // The value from the delay helper is stored in DelayOff.
                fCInputLink.DelayOff = this.GetDelayOnOff(conSig);

                // The helper receives the link and fills in its inhibition data from the signal
                // and its part number. Its return value, if any, is not used here.
                this.GetInhibitionProperty(signal, fCInputLink, signal.Provider.PartNumber);

                // The link returned here has not yet been added to any function. The caller sets
                // the event and the command and then adds it.
                return fCInputLink;
            }

            return null;
        }
        #endregion
    }
}
