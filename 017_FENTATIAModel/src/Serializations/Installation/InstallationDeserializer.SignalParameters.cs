/*
 * Rebuilds the parameters of one deserialized signal from the child elements of a
 * signal_parameters XML node, and binds that node to a live signal in the model.
 * ResumeSignal_Parameters reads the children in document order. Early tags only fill the
 * SignalInstanceParameters it receives. The owner_uid tag then finds the matching signal, either
 * on the given provider or on the parent signal passed as provider; for the VMODULE_MODBUS_01 and
 * VMODULELORA part numbers it first creates that signal. Every later tag acts on that paired
 * signal: selected mode, options, nested binded signals, and old Modbus register and BACnet
 * entries kept in static dictionaries on DeserializationHelper. Element order therefore decides
 * the outcome, and the method returns false on a wrong tag, a failed pairing check or any
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.XPath;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel.ConfigurationSettings;
using IElement = FENTATIA.Model.Interfaces.IElement;

namespace FENTATIA.Model.Serializations.Installation
{
    /// <summary>
    /// Crea il <see cref="Model.Installation.Installation"/>.
    /// </summary>
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {

        /// <summary>
        /// Effettua la deserializzazione dei parametri.
        /// </summary>
        private bool ResumeSignal_Parameters(XPathNavigator signProperty, IElement provider, SignalInstanceParameters sigParameters)
        {
            // in signProperty c è <signal_parameters><direction id="2">2</direction>...</signal_parameters>

            InstallationTags installationTag = GetInstallationTag(signProperty.Name, "");

            // Only a signal_parameters element is accepted. Any other tag name returns false at
            // once, leaving sigParameters, the provider and the static helper dictionaries
            // untouched.
            if (installationTag != InstallationTags.signal_parameters)
            {
                return false;
            }

            // result is the value returned. It stays true unless one of three things happens: an
            // owner_uid pairing check fails, a nested ResumeSignal call fails, or an exception is
            // caught. Each of these also ends the loop.
            bool result = true;
            // Set only when the owner_uid case reaches its end with no candidate signal and no
            // earlier break. The loop then stops and result is returned unchanged.
            bool exitCyclePairSignalReached = false;
            // The signal that every tag after owner_uid works on. It stays null until owner_uid
            // resolves it, and is cleared again whenever a pairing check rejects the candidate.
            ISignal paired = null;

            XPathNodeIterator xpniSignalParameters = null;
            if (signProperty.IsNode)
            {
                // SelectChildren with the navigator's own node type returns the children of that
                // same node type. For an element navigator, each iteration therefore yields one
                // parameter element such as direction, owner_uid or options.
                xpniSignalParameters = signProperty.SelectChildren(signProperty.NodeType);

                // bindedSignal switches owner_uid to the parent-signal lookup. It becomes true as
                // soon as signal_binded_list_position or signal_bindedparent_id is read, so those
                // tags only count when they precede owner_uid. found records that owner_uid was
                // seen. bindedParentIdentifier stays -1 when no parent id tag is present.
                bool bindedSignal = false;
                bool found = false;
                int bindedParentIdentifier = -1;

                // Exceptions raised anywhere in the loop are caught at the end and turn the result
                // into false. This includes a non-numeric ValueAsInt or a tag that uses paired
                // while it is still null.
                try
                {
                    while (xpniSignalParameters.MoveNext())
                    {
                        // The loop works on a cloned navigator, which moves independently of the
                        // iterator's current node. Later SelectChildren calls on it, in the
                        // options and signals_bindedsignals cases, start from this child element.
                        XPathNavigator signPropertyValue = xpniSignalParameters.Current.Clone();
                        // GetInstallationTag maps the element name to the InstallationTags value
                        // that selects the switch case below; unrecognised names end up in the
                        // default case.
                        InstallationTags parameterTag = GetInstallationTag(signPropertyValue.Name, "");

                        switch (parameterTag)
                        {
                            case InstallationTags.direction:
                                SignalDirections signalDirection;
                                // An unparsable direction becomes NotApplicable instead of
                                // failing. Enum.TryParse also accepts a numeric string, so a value
                                // like "2" maps to the member with that number, even one the enum
                                // does not define.
                                if (!Enum.TryParse(signPropertyValue.Value, out signalDirection))
                                {
                                    signalDirection = SignalDirections.NotApplicable;
                                }
                                sigParameters.Direction = signalDirection;
                                break;

                            case InstallationTags.ordinal_counter:
                                // ValueAsInt converts the element text to an int and throws on
                                // non-numeric text, which the outer catch turns into a false
                                // result. The ordinal counter is later compared with the paired
                                // signal's own counter and used as the index for created signals.
                                sigParameters.OrdinalCounter = signPropertyValue.ValueAsInt;
                                break;

                            case InstallationTags.relative_counter:
                                // relative_counter is stored as CounterByType. The VMODULELORA
                                // diagnostic branches pass it to GetDiagnosticSignal as the
                                // relative index, next to the ordinal counter.
                                sigParameters.CounterByType = signPropertyValue.ValueAsInt;
                                break;

                            case InstallationTags.relationship:
                                // The relationship text goes through FromBase64String before it is
                                // stored. owner_uid later copies it onto the paired signal,
                                // trimming a suffix in the VMODULE_MODBUS_01 branch.
                                sigParameters.Relationship = signPropertyValue.Value.FromBase64String();
                                break;

                            case InstallationTags.signal_key:
                                // The signal key goes through the same FromBase64String step as
                                // the relationship and is only stored on sigParameters here.
                                sigParameters.SignalKey = signPropertyValue.Value.FromBase64String();
                                break;

                            case InstallationTags.energy_meter_measure_tag:
                                // The measure tag is kept as raw text here. It only passes through
                                // FromBase64String when a VMODULELORA In_Real_Analogue_LoRa signal
                                // is created.
                                sigParameters.EnergyMeterMeasureTag = signPropertyValue.Value;
                                break;

                            case InstallationTags.signal_binded_list_position:
                                // Both list-position tags write the same ListPosition field. Only
                                // this one marks the signal as binded, so a later owner_uid looks
                                // in the parent signal's RelatedSignals instead of the provider's
                                // ProvidedSignals.
                                sigParameters.ListPosition = signPropertyValue.ValueAsInt;
                                bindedSignal = true;
                                break;

                            case InstallationTags.signal_bindedparent_id:
                                // The parent id is checked against the UId of the ISignal passed
                                // as provider; without this tag it keeps -1 and that check fails.
                                bindedParentIdentifier = signPropertyValue.ValueAsInt;
                                bindedSignal = true;
                                break;

                            case InstallationTags.signal_provider_list_position:
                                // A provider list position marks nothing as binded, so if no
                                // binded tag was read, owner_uid indexes the provider's
                                // ProvidedSignals with this value.
                                sigParameters.ListPosition = signPropertyValue.ValueAsInt;
                                break;

                            case InstallationTags.currentworkmode:
                                SignalModalities signalModality;
                                // An unparsable work mode falls back to In_Real_Analogue_Modbus.
                                // The work mode decides which signal the VMODULE_MODBUS_01 and
                                // VMODULELORA branches create, so currentworkmode must precede
                                // owner_uid to take effect.
                                if (!Enum.TryParse(signPropertyValue.Value, out signalModality))
                                {
                                    signalModality = SignalModalities.In_Real_Analogue_Modbus;
                                }
                                sigParameters.CurrentWorkMode = signalModality;
                                break;

                            case InstallationTags.owner_uid:
                                // owner_uid is the pairing point: it checks the serialized owner
                                // against the provider, finds or creates the live signal into
                                // paired, and validates it. Direction, counters, list position,
                                // work mode, relationship, measure tag and binded flags must all
                                // appear earlier in the element. A break that leaves paired null
                                // ends the method with false through the found check after the
                                // switch.
                                int currentSignalOwnerIdentifier = signPropertyValue.ValueAsInt;
                                found = true;
                                if (bindedSignal)
                                {
                                    // In the binded path the provider argument is the parent
                                    // signal. If it is not an ISignal, the case exits with paired
                                    // null, which ends the method with false.
                                    ISignal parentSignal = provider as ISignal;
                                    if (parentSignal == null)
                                    {
                                        break;
                                    }

                                    // The owner id is compared with the UId of the parent signal's
                                    // Provider, not with the parent signal itself.
                                    if (parentSignal.Provider.UId != currentSignalOwnerIdentifier)
                                    {
                                        _logger.Error("Il SignalProvider del segnale deserializzato non e' corretto.");
                                        break;
                                    }

                                    if (parentSignal.UId != bindedParentIdentifier)
                                    {
                                        // A parent id mismatch always aborts the pairing and ends
                                        // the method with false. It is only logged when the
                                        // parent's work mode is not In_Real_Analogue_Temp_System.
                                        if (parentSignal.CurrentWorkMode != SignalModalities.In_Real_Analogue_Temp_System)
                                        {
                                            LogController.AddLogError(_logger, string.Format("Il ParentBindedSignal del segnale deserializzato non e' corretto: id: {0}, named: {1}", parentSignal.UId, parentSignal.Name), new string []{"Deserialization", "Model", "Installation"});
                                        }
                                        break;
                                    }

                                    try 
                                    {
                                        // The binded signal is taken from RelatedSignals at
                                        // ListPosition and must match the serialized direction.
                                        // For example, with three related signals, ListPosition 1
                                        // picks the second one, while ListPosition 5 takes the
                                        // else branch. There paired becomes null and the case
                                        // falls through to exitCyclePairSignalReached. Any
                                        // exception raised by the lookup is caught below.
                                        if (parentSignal.RelatedSignals.Count > 0 && parentSignal.RelatedSignals.Count >= sigParameters.ListPosition)
                                        {
                                            paired = parentSignal.RelatedSignals[sigParameters.ListPosition];
                                            if (paired.Direction != sigParameters.Direction)
                                            {
                                                // A direction mismatch clears the candidate before
                                                // leaving the case, so the found check after the
                                                // switch returns false.
                                                paired = null;
                                                _logger.Error("Segnale deserializzato non presente nei BindedSignals.");
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            paired = null;
                                        }
                                    }
                                    catch (Exception exBindedSign)
                                    {
                                        // Clearing paired before the break makes the found check
                                        // after the switch end the method with false.
                                        paired = null;
                                        _logger.Error("{0}; Excpetion: {1}Segnale deserializzato non presente nei BindedSignals", exBindedSign.Message);
                                        break;
                                    }
                                }
                                else
                                {
                                    // In the provider path the argument must be an ISignalProvider
                                    // whose UId equals the serialized owner id. Otherwise paired
                                    // stays null and the method ends with false.
                                    ISignalProvider provider2 = provider as ISignalProvider;
                                    if (provider2 == null)
                                    {
                                        break;
                                    }

                                    if (provider2.UId != currentSignalOwnerIdentifier)
                                    {
                                        _logger.Error("Il SignalProvider del segnale deserializzato non e' corretto.");
                                        break;
                                    }

                                    try
                                    {
                                        // For VMODULE_MODBUS_01 the signal is not expected to
                                        // exist already. A new one is built from the serialized
                                        // work mode and ordinal counter and appended to the
                                        // module's list for the serialized direction. paired is
                                        // then read back at ListPosition from that list. A
                                        // provider that is not a Module, or a work mode outside
                                        // the four Modbus modes, creates nothing and leaves paired
                                        // null.
                                        if (provider2.PartNumber == "VMODULE_MODBUS_01")
                                        {
                                            //Ricrea il provider vuoto
                                            Module mod = provider2 as Module;
                                            if(mod != null)
                                            {
                                                // The ordinal counter is passed as both index
                                                // arguments of GetSignal in all four Modbus
                                                // branches.
                                                int current_idxBacnetMap = sigParameters.OrdinalCounter;
                                                // ricrea il provider vuoto
                                                if (sigParameters.CurrentWorkMode == SignalModalities.In_Real_Digital_Modbus)
                                                {
                                                    // The four Modbus branches differ only in the
                                                    // direction and modality given to GetSignal. Each
                                                    // new signal gets a disabled Module_Analogue_Modbus
                                                    // option, added to its current-mode options and also
                                                    // set as its AnalogInfo.
                                                    ISignal sigAddModbus = FactorySignal.GetSignal(mod, SignalDirections.InputPhysical, SignalModalities.In_Real_Digital_Modbus, OptionFamilies.Signal_ModbusRegisterAddressInfo, current_idxBacnetMap, current_idxBacnetMap, null, true, null);  
                                                    OptionAnalogueSignal oas = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Modbus, mod) as OptionAnalogueSignal;
                                                    oas.IsEnabled = false;
                                                    sigAddModbus.OptionsForCurrentWorkMode.Add(oas);
                                                    sigAddModbus.AnalogInfo = oas;
                                                    // The list the new signal joins is chosen by
                                                    // sigParameters.Direction, not by the direction
                                                    // passed to GetSignal.
                                                    mod.ProvidedSignals[sigParameters.Direction].Add(sigAddModbus);

                                                    // paired is read at ListPosition only when the list
                                                    // holds more entries than that position. Otherwise
                                                    // it stays null and the case ends through
                                                    // exitCyclePairSignalReached.
                                                    if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition)
                                                    {
                                                        paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];

                                                        if (paired is Signal serProvSign)
                                                        {
                                                            if (serProvSign != null && !string.IsNullOrEmpty(sigParameters.Relationship))
                                                            {
                                                                // A trailing "_dct" (4 characters) or "_vmuc" (5
                                                                // characters), matched case-insensitively, is cut
                                                                // off before the relationship is copied. "abc_DCT"
                                                                // becomes "abc", "abc_vmuc" becomes "abc", and other
                                                                // values are copied unchanged. An empty serialized
                                                                // relationship leaves the signal's own value.
                                                                if (sigParameters.Relationship.ToLowerInvariant().EndsWith("_dct"))
                                                                {
                                                                    serProvSign.Relationship = sigParameters.Relationship.Substring(0, sigParameters.Relationship.Length - 4);
                                                                }
                                                                else
                                                                {
                                                                    if (sigParameters.Relationship.ToLowerInvariant().EndsWith("_vmuc"))
                                                                    {
                                                                        serProvSign.Relationship = sigParameters.Relationship.Substring(0, sigParameters.Relationship.Length - 5);
                                                                    }
                                                                    else
                                                                    {
                                                                        serProvSign.Relationship = sigParameters.Relationship;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (sigParameters.CurrentWorkMode == SignalModalities.Out_Real_Digital_Modbus)
                                                {
                                                    // Same steps as the digital input branch, for an
                                                    // OutputPhysical signal in Out_Real_Digital_Modbus
                                                    // mode.
                                                    ISignal sigAddModbus = FactorySignal.GetSignal(mod, SignalDirections.OutputPhysical, SignalModalities.Out_Real_Digital_Modbus, OptionFamilies.Signal_ModbusRegisterAddressInfo, current_idxBacnetMap, current_idxBacnetMap, null, true, null);
                                                    OptionAnalogueSignal oas = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Modbus, mod) as OptionAnalogueSignal;
                                                    oas.IsEnabled = false;
                                                    sigAddModbus.OptionsForCurrentWorkMode.Add(oas);
                                                    sigAddModbus.AnalogInfo = oas;
                                                    mod.ProvidedSignals[sigParameters.Direction].Add(sigAddModbus);

                                                    if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition)
                                                    {
                                                        paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];

                                                        if (paired is Signal serProvSign)
                                                        {
                                                            if (serProvSign != null && !string.IsNullOrEmpty(sigParameters.Relationship))
                                                            {
                                                                if (sigParameters.Relationship.ToLowerInvariant().EndsWith("_dct"))
                                                                {
                                                                    serProvSign.Relationship = sigParameters.Relationship.Substring(0, sigParameters.Relationship.Length - 4);
                                                                }
                                                                else
                                                                {
                                                                    if (sigParameters.Relationship.ToLowerInvariant().EndsWith("_vmuc"))
                                                                    {
                                                                        serProvSign.Relationship = sigParameters.Relationship.Substring(0, sigParameters.Relationship.Length - 5);
                                                                    }
                                                                    else
                                                                    {
                                                                        serProvSign.Relationship = sigParameters.Relationship;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (sigParameters.CurrentWorkMode == SignalModalities.In_Real_Analogue_Modbus)
                                                {
                                                    // Same steps for an InputPhysical signal in
                                                    // In_Real_Analogue_Modbus mode. This is also the
                                                    // mode an unparsable currentworkmode falls back to.
                                                    ISignal sigAddModbus = FactorySignal.GetSignal(mod, SignalDirections.InputPhysical, SignalModalities.In_Real_Analogue_Modbus, OptionFamilies.Signal_ModbusRegisterAddressInfo, current_idxBacnetMap, current_idxBacnetMap, null, true, null);
                                                    OptionAnalogueSignal oas = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Modbus, mod) as OptionAnalogueSignal;
                                                    oas.IsEnabled = false;
                                                    sigAddModbus.OptionsForCurrentWorkMode.Add(oas);
                                                    sigAddModbus.AnalogInfo = oas;
                                                    mod.ProvidedSignals[sigParameters.Direction].Add(sigAddModbus);

                                                    if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition)
                                                    {
                                                        paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];

                                                        if (paired is Signal serProvSign)
                                                        {
                                                            if (serProvSign != null && !string.IsNullOrEmpty(sigParameters.Relationship))
                                                            {
                                                                if (sigParameters.Relationship.ToLowerInvariant().EndsWith("_dct"))
                                                                {
                                                                    serProvSign.Relationship = sigParameters.Relationship.Substring(0, sigParameters.Relationship.Length - 4);
                                                                }
                                                                else
                                                                {
                                                                    if (sigParameters.Relationship.ToLowerInvariant().EndsWith("_vmuc"))
                                                                    {
                                                                        serProvSign.Relationship = sigParameters.Relationship.Substring(0, sigParameters.Relationship.Length - 5);
                                                                    }
                                                                    else
                                                                    {
                                                                        serProvSign.Relationship = sigParameters.Relationship;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (sigParameters.CurrentWorkMode == SignalModalities.Out_Real_Analogue_Modbus)
                                                {
                                                    // Same steps for an OutputPhysical signal in
                                                    // Out_Real_Analogue_Modbus mode.
                                                    ISignal sigAddModbus = FactorySignal.GetSignal(mod, SignalDirections.OutputPhysical, SignalModalities.Out_Real_Analogue_Modbus, OptionFamilies.Signal_ModbusRegisterAddressInfo, current_idxBacnetMap, current_idxBacnetMap, null, true, null); 
                                                    OptionAnalogueSignal oas = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Modbus, mod) as OptionAnalogueSignal;
                                                    oas.IsEnabled = false;
                                                    sigAddModbus.OptionsForCurrentWorkMode.Add(oas);
                                                    sigAddModbus.AnalogInfo = oas;
                                                    mod.ProvidedSignals[sigParameters.Direction].Add(sigAddModbus);

                                                    if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition)
                                                    {
                                                        paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];

                                                        if (paired is Signal serProvSign)
                                                        {
                                                            if (serProvSign != null && !string.IsNullOrEmpty(sigParameters.Relationship))
                                                            {
                                                                if (sigParameters.Relationship.ToLowerInvariant().EndsWith("_dct"))
                                                                {
                                                                    serProvSign.Relationship = sigParameters.Relationship.Substring(0, sigParameters.Relationship.Length - 4);
                                                                }
                                                                else
                                                                {
                                                                    if (sigParameters.Relationship.ToLowerInvariant().EndsWith("_vmuc"))
                                                                    {
                                                                        serProvSign.Relationship = sigParameters.Relationship.Substring(0, sigParameters.Relationship.Length - 5);
                                                                    }
                                                                    else
                                                                    {
                                                                        serProvSign.Relationship = sigParameters.Relationship;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                } 
                                            }
                                        }
                                        else if (provider2.PartNumber == "VMODULELORA")
                                        {
                                            // VMODULELORA providers are rebuilt the same way, but
                                            // the diagnostic work modes also pass CounterByType as
                                            // the relative index. The serialized relationship is
                                            // copied as it is, without trimming any suffix.
                                            int current_idxBacnetMap = sigParameters.OrdinalCounter;
                                            int current_idxRelative = sigParameters.CounterByType;
                                            //Ricrea il provider vuoto
                                            Module mod = provider2 as Module;
                                            if(mod != null)
                                            {
                                                //in caso energy meter genera i segnali d'ingresso solo se esiste un energy meter caricato il campo energy_meter_measure_tag
                                                if (sigParameters.CurrentWorkMode == SignalModalities.In_Real_Analogue_LoRa)
                                                {
                                                    // The stored measure tag is decoded here and passed
                                                    // as the last argument of a GetSignal overload that
                                                    // takes no option family. The option added
                                                    // afterwards is a disabled Module_Analogue_LoRa one.
                                                    string measure_tag = sigParameters.EnergyMeterMeasureTag.FromBase64String();
                                                    ISignal sigAddModbus = FactorySignal.GetSignal(mod, SignalDirections.InputPhysical, SignalModalities.In_Real_Analogue_LoRa, current_idxBacnetMap, current_idxBacnetMap, null, true, measure_tag);
                                                    OptionAnalogueSignal oas = FactoryOption.GetOption(OptionFamilies.Module_Analogue_LoRa, mod) as OptionAnalogueSignal;
                                                    oas.IsEnabled = false;
                                                    sigAddModbus.OptionsForCurrentWorkMode.Add(oas);
                                                    sigAddModbus.AnalogInfo = oas;
                                                    mod.ProvidedSignals[sigParameters.Direction].Add(sigAddModbus);

                                                    if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition)
                                                    {
                                                        paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];

                                                        if (paired is Signal serProvSign)
                                                        {
                                                            if (serProvSign != null && !string.IsNullOrEmpty(sigParameters.Relationship))
                                                            {
                                                                serProvSign.Relationship = sigParameters.Relationship;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (sigParameters.CurrentWorkMode == SignalModalities.In_Real_Digital_Diagnostic_Autoscan_in_progress)
                                                {
                                                    /// generazione segnale diagnostico AUTOSCAN IN PROGRESS
                                                    ISignalDiagnosable sigAdd = FactorySignal.GetDiagnosticSignal(mod, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Autoscan_in_progress, SchedulerPriority.LOWEST_PRIORITY, current_idxBacnetMap, current_idxRelative, true);
                                                    ((ModuleSignalDiagnostic)sigAdd).Relationship = "diagnostic_autoscan_in_progress";
                                                    // Diagnostic signals are always appended to the
                                                    // Diagnostic list, while paired is read from the
                                                    // list for sigParameters.Direction. The two lists
                                                    // coincide only when the serialized direction is
                                                    // Diagnostic.
                                                    mod.ProvidedSignals[SignalDirections.Diagnostic].Add(sigAdd);

                                                    // A non-empty serialized relationship replaces the
                                                    // relationship of the paired Signal. That can be the
                                                    // fixed diagnostic text set just above.
                                                    if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition)
                                                    {
                                                        paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];

                                                        if (paired is Signal serProvSign)
                                                        {
                                                            if (serProvSign != null && !string.IsNullOrEmpty(sigParameters.Relationship))
                                                            {
                                                                serProvSign.Relationship = sigParameters.Relationship;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (sigParameters.CurrentWorkMode == SignalModalities.In_Real_Digital_Diagnostic_No_meter_connected)
                                                {
                                                    /// generazione segnale diagnostico NO METER CONNECTED
                                                    ISignalDiagnosable sigAdd = FactorySignal.GetDiagnosticSignal(mod, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_No_meter_connected, SchedulerPriority.LOWEST_PRIORITY, current_idxBacnetMap, current_idxRelative, true);
                                                    ((ModuleSignalDiagnostic)sigAdd).Relationship = "diagnostic_no_meter_connected";
                                                    // Same creation and lookup steps for the
                                                    // no-meter-connected diagnostic, with its own fixed
                                                    // relationship text.
                                                    mod.ProvidedSignals[SignalDirections.Diagnostic].Add(sigAdd);

                                                    if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition)
                                                    {
                                                        paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];

                                                        if (paired is Signal serProvSign)
                                                        {
                                                            if (serProvSign != null && !string.IsNullOrEmpty(sigParameters.Relationship))
                                                            {
                                                                serProvSign.Relationship = sigParameters.Relationship;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (sigParameters.CurrentWorkMode == SignalModalities.In_Real_Digital_Diagnostic_Invalid_meter)
                                                {
                                                    /// generazione segnale diagnostico INVALID METER CONNECTED
                                                    ISignalDiagnosable sigAdd = FactorySignal.GetDiagnosticSignal(mod, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Invalid_meter, SchedulerPriority.LOWEST_PRIORITY, current_idxBacnetMap, current_idxRelative, true);
                                                    ((ModuleSignalDiagnostic)sigAdd).Relationship = "diagnostic_invalid_meter";
                                                    // Same creation and lookup steps for the
                                                    // invalid-meter diagnostic.
                                                    mod.ProvidedSignals[SignalDirections.Diagnostic].Add(sigAdd);

                                                    if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition)
                                                    {
                                                        paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];

                                                        if (paired is Signal serProvSign)
                                                        {
                                                            if (serProvSign != null && !string.IsNullOrEmpty(sigParameters.Relationship))
                                                            {
                                                                serProvSign.Relationship = sigParameters.Relationship;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (sigParameters.CurrentWorkMode == SignalModalities.In_Real_Digital_Diagnostic_Invalid_meter_setup)
                                                {
                                                    /// generazione segnale diagnostico INVALID METER CONNECTED SETUP
                                                    ISignalDiagnosable sigAdd = FactorySignal.GetDiagnosticSignal(mod, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Invalid_meter_setup, SchedulerPriority.LOWEST_PRIORITY, current_idxBacnetMap, current_idxRelative, true);
                                                    ((ModuleSignalDiagnostic)sigAdd).Relationship = "diagnostic_invalid_meter_setup";
                                                    // Same creation and lookup steps for the
                                                    // invalid-meter-setup diagnostic.
                                                    mod.ProvidedSignals[SignalDirections.Diagnostic].Add(sigAdd);

                                                    if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition)
                                                    {
                                                        paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];

                                                        if (paired is Signal serProvSign)
                                                        {
                                                            if (serProvSign != null && !string.IsNullOrEmpty(sigParameters.Relationship))
                                                            {
                                                                serProvSign.Relationship = sigParameters.Relationship;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (sigParameters.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_Rssi)
                                                {
                                                    /// generazione segnale diagnostico RSSI
                                                    ISignalDiagnosable sigAdd = FactorySignal.GetDiagnosticSignal(mod, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_Rssi, SchedulerPriority.LOWEST_PRIORITY, current_idxBacnetMap, current_idxRelative, true);
                                                    ((ModuleSignalDiagnostic)sigAdd).Relationship = "diagnostic_rssi";
                                                    // The RSSI option gets fixed settings: a range from
                                                    // 0.0 to -100.0 in dBm, LOW_PRIORITY, no read or
                                                    // write address (-1), Num_bytes -1, multiplier and
                                                    // exponent 1. Its invalid value is UInt32.MaxValue
                                                    // written with invariant culture as "4294967295". It
                                                    // is set only as AnalogInfo and not added to
                                                    // OptionsForCurrentWorkMode.
                                                    OptionAnalogueSignal oas = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Rssi, mod) as OptionAnalogueSignal;
                                                    oas.Min_Value = 0.0;
                                                    oas.Max_Value = -100.0;
                                                    oas.Priority = SchedulerPriority.LOW_PRIORITY;
                                                    oas.ReadAddress = -1;
                                                    oas.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
                                                    oas.WriteAddress = -1;
                                                    oas.Num_bytes = -1;
                                                    oas.Multiplier = 1;
                                                    oas.Unit_Exponent = 1;
                                                    oas.MeasureUnit = MeasureUnits.dBm;
                                                    sigAdd.AnalogInfo = oas;
                                                    mod.ProvidedSignals[SignalDirections.Diagnostic].Add(sigAdd);

                                                    if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition)
                                                    {
                                                        paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];

                                                        if (paired is Signal serProvSign)
                                                        {
                                                            if (serProvSign != null && !string.IsNullOrEmpty(sigParameters.Relationship))
                                                            {
                                                                serProvSign.Relationship = sigParameters.Relationship;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (sigParameters.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_Timestamp)
                                                {
                                                    /// generazione segnale diagnostico TIMESTAMP
                                                    ISignalDiagnosable sigAdd = FactorySignal.GetDiagnosticSignal(mod, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_Timestamp, SchedulerPriority.LOWEST_PRIORITY, current_idxBacnetMap, current_idxRelative, false);
                                                    // The timestamp diagnostic is created with false as
                                                    // GetDiagnosticSignal's last argument and gets no
                                                    // fixed relationship and no analogue option. It is
                                                    // marked hidden to the user, and the visibility step
                                                    // further down leaves that unchanged.
                                                    sigAdd.Visibility = Visibilities.HiddenToTheUser;
                                                    mod.ProvidedSignals[SignalDirections.Diagnostic].Add(sigAdd);

                                                    if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition)
                                                    {
                                                        paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];

                                                        if (paired is Signal serProvSign)
                                                        {
                                                            if (serProvSign != null && !string.IsNullOrEmpty(sigParameters.Relationship))
                                                            {
                                                                serProvSign.Relationship = sigParameters.Relationship;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (ObjectModel.ConfigurationSettings.ConfigurationSettingsModel.Instance.MasterProjectSettings.Uwp3Version.ToolVersion.Major <= 5 && provider2.PartNumber.IsOldDriverDctRtu())
                                        {
                                            //se carico un file di progetto generato dalla toolM; è necessario cercare il segnale nella categoria output CHANGE_OF_VALUE e non in INSPECTION
                                            //il codice qui di seguito genera/recupera il segnale EnergyMeter come se fosse un energymeter della nuova toolM
                                            paired = EnergyMeterV5Helper.GetInstance().GetOldEmSignal(provider2, sigParameters.Direction, sigParameters.ListPosition);
                                        }
                                        else if (provider2.ProvidedSignals[sigParameters.Direction].Count > sigParameters.ListPosition && sigParameters.ListPosition >= 0)
                                        {
                                            // Any other provider must already hold the signal.
                                            // paired is taken from its list for the serialized
                                            // direction when ListPosition lies in 0..Count-1,
                                            // otherwise it stays null. Old DCT RTU part numbers go
                                            // to EnergyMeterV5Helper instead, but only when the
                                            // master project's tool major version is 5 or lower.
                                            // The two VMODULE part numbers are tested before
                                            // either of these.
                                            paired = provider2.ProvidedSignals[sigParameters.Direction][sigParameters.ListPosition];
                                        }
                                    }
                                    catch (Exception exOriginalSignal)
                                    {
                                        // Clearing paired before leaving the case makes the found
                                        // check after the switch return false.
                                        paired = null;
                                        _logger.Error("{0}; Excpetion: {1}Segnale deserializzato non presente nel provider", exOriginalSignal.Message);
                                        break;
                                    }
                                }

                                // A candidate is accepted only when its OrdinalCounter equals the
                                // serialized one, or when its provider is an old DCT RTU driver,
                                // whose counter is not compared. For example, counters 7 and 7
                                // match, while 7 and 8 reject the candidate and end the method
                                // with false. When paired is null here, the case goes on to
                                // exitCyclePairSignalReached instead.
                                if (paired != null)
                                {

                                    // From here the candidate is handled as the concrete Signal
                                    // type, since its counter, name, uid and visibility are set
                                    // through it.
                                    Signal signal = paired as Signal ;
                                    //verifico se ho collegato il segnale giusto

                                    if ((signal.OrdinalCounter == sigParameters.OrdinalCounter) || paired.Provider.PartNumber.IsOldDriverDctRtu())

                                    {
                                        //fix for subnet project V5 (V5 doesn't manage SubnetProvider version >= 2.0)
                                        if (Model.Installation.Installation.GetInstance().Document.ToolVersion.Major < 6 && paired.Direction == SignalDirections.Diagnostic)
                                        {
                                            // When the installation document's tool major version
                                            // is below 6, diagnostic signals are kept only for
                                            // providers whose Family name starts with
                                            // "Function__". Others are dropped, which ends the
                                            // method with false. This check reads the document's
                                            // ToolVersion, not the master project setting used for
                                            // the DCT RTU lookup.
                                            if (!paired.Provider.Family.ToString().StartsWith("Function__"))
                                            {
                                                paired = null;
                                                break;
                                            } 
                                        }

                                        /// gestisce la sostituzione dell'uid generato in modo casuale dalla tool con quello
                                        /// generato della tool versione 3, in modo tale " da non caricare il firmware in quanto differente
                                        (signal as Signal).RestoreUid(sigParameters.Uid.Value);

                                        // RestoreUid above reads sigParameters.Uid.Value, so Uid
                                        // must be filled before this method runs; an empty
                                        // nullable throws and the outer catch returns false. No
                                        // tag here assigns Uid, UserSelectedName or Visibility. An
                                        // empty name keeps the signal's current name.
                                        if (!string.IsNullOrEmpty(sigParameters.UserSelectedName))
                                        {
                                            signal.Name = sigParameters.UserSelectedName;
                                        }

                                        // Diagnostic signals keep their own visibility unless the
                                        // provider family starts with "Function__" or the work
                                        // mode is In_Real_Analogue_Diagnostic_Dali8Diagnostic.
                                        // Every other accepted signal takes the serialized
                                        // Visibility. Both breaks leave paired set, so the loop
                                        // goes on with the following tags.
                                        if (paired.Direction == SignalDirections.Diagnostic )
                                        if (!paired.Provider.Family.ToString().StartsWith("Function__") && paired.CurrentWorkMode != SignalModalities.In_Real_Analogue_Diagnostic_Dali8Diagnostic)
                                        {
                                            break;
                                        }


                                        signal.Visibility = sigParameters.Visibility;
                                        break;
                                    }
                                    // An ordinal counter mismatch rejects the candidate, so the
                                    // found check after the switch returns false.
                                    paired = null;
                                    break;
                                }

                                // Reached only when no candidate was produced and no check failed,
                                // for example a list shorter than ListPosition or an unhandled
                                // work mode. The loop then stops with result still true, so the
                                // method returns true with paired null and the remaining tags
                                // unread.
                                exitCyclePairSignalReached = true;
                                break;
                            // This tag and all those below use paired, so they must follow
                            // owner_uid in the element. If one comes first, paired is null, the
                            // access throws and the outer catch returns false.
                            case InstallationTags.selected_mode_index:
                                // Selects an entry of the paired signal's AvailableModes by the
                                // serialized index; range checking is left to AvailableModes.
                                paired.AvailableModes.SelectedIndex = signPropertyValue.ValueAsInt;
                                break;


                            case InstallationTags.input_register:
                                // Old Modbus register addresses are collected per provider UId in
                                // a static dictionary on DeserializationHelper, so all signals of
                                // one provider share one OldModbusMapReloadTemplateModule. The
                                // first register tag seen for a provider creates its entry with
                                // all four maps empty and records the provider's part number.
                                if (DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules.ContainsKey(paired.Provider.UId) == false)
                                {
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules.Add(paired.Provider.UId, new OldModbusMapReloadTemplateModule());
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].HoldingRegisterSignals = new Dictionary<int, int>();
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].InputRegisterSignals = new Dictionary<int, int>();
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].HoldingRegisterSignalsPublished = new Dictionary<int, bool>();
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].InputRegisterSignalsPublished = new Dictionary<int, bool>();
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].ModPartNumber = paired.Provider.PartNumber;
                                }
                                
                                // The stored address is half the serialized value, by integer
                                // division: 40 becomes 20 and 41 also becomes 20. A repeated tag
                                // for the same signal overwrites the earlier value instead of
                                // adding a duplicate key.
                                if (DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].InputRegisterSignals.ContainsKey(paired.UId) == false)
                                {
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].InputRegisterSignals.Add(paired.UId, signPropertyValue.ValueAsInt / 2);
                                }
                                else
                                {
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].InputRegisterSignals[paired.UId] = signPropertyValue.ValueAsInt / 2;
                                }

                                // The signal's input register is marked as not published,
                                // replacing any earlier value for that signal.
                                if (DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].InputRegisterSignalsPublished.ContainsKey(paired.UId) == false)
                                {
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].InputRegisterSignalsPublished.Add(paired.UId, false);
                                }
                                else
                                {
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].InputRegisterSignalsPublished[paired.UId] = false;
                                }

                                break;

                            case InstallationTags.holding_register:
                                // holding_register mirrors input_register but fills the
                                // holding-register maps. The same per-provider entry serves both,
                                // whichever tag creates it first.
                                if (DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules.ContainsKey(paired.Provider.UId) == false)
                                {
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules.Add(paired.Provider.UId, new OldModbusMapReloadTemplateModule());
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].HoldingRegisterSignals = new Dictionary<int, int>();
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].InputRegisterSignals = new Dictionary<int, int>();
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].HoldingRegisterSignalsPublished = new Dictionary<int, bool>();
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].InputRegisterSignalsPublished = new Dictionary<int, bool>();
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].ModPartNumber = paired.Provider.PartNumber;
                                }
                                
                                // Same halving as for input registers, for example 100 is stored
                                // as 50, keyed by the paired signal's UId.
                                if (DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].HoldingRegisterSignals.ContainsKey(paired.UId) == false)
                                {
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].HoldingRegisterSignals.Add(paired.UId, signPropertyValue.ValueAsInt / 2);
                                }
                                else
                                {
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].HoldingRegisterSignals[paired.UId] = signPropertyValue.ValueAsInt / 2;
                                }

                                // The holding register is marked as not published for this signal,
                                // whether or not it had an entry before.
                                if (DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].HoldingRegisterSignalsPublished.ContainsKey(paired.UId) == false)
                                {
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].HoldingRegisterSignalsPublished.Add(paired.UId, false);
                                }
                                else
                                {
                                    DeserializationHelper.DictionaryOldModbusMapReloadedInfoModules[paired.Provider.UId].HoldingRegisterSignalsPublished[paired.UId] = false;
                                }
                                break;
                            case InstallationTags.bacnet_instance_number:
                                // BACnet settings go into a static dictionary keyed by the
                                // signal's UId. Whichever of the three BACnet tags comes first
                                // creates the template with the signal UId, provider UId and name,
                                // and each tag then sets one field on it.
                                if (DeserializationHelper.DictionaryOldBacnetMapReloaded.ContainsKey(paired.UId) == false)
                                {
                                    DeserializationHelper.DictionaryOldBacnetMapReloaded.Add(paired.UId, new OldBacnetObjectMapReloadTemplate(paired.UId, paired.Provider.UId, paired.Name));
                                }
                                DeserializationHelper.DictionaryOldBacnetMapReloaded[paired.UId].InstanceNumber = signPropertyValue.ValueAsInt;
                                break;
                            case InstallationTags.bacnet_visibility:
                                if (DeserializationHelper.DictionaryOldBacnetMapReloaded.ContainsKey(paired.UId) == false)
                                {
                                    DeserializationHelper.DictionaryOldBacnetMapReloaded.Add(paired.UId, new OldBacnetObjectMapReloadTemplate(paired.UId, paired.Provider.UId, paired.Name));
                                }
                                // Convert.ToBoolean accepts "True" or "False" in any letter case
                                // and throws on other text, which the outer catch turns into a
                                // false result.
                                DeserializationHelper.DictionaryOldBacnetMapReloaded[paired.UId].IsVisible = Convert.ToBoolean(signPropertyValue.Value);
                                break;

                            case InstallationTags.bacnet_object_types:
                                BacnetObjectTypes bot;
                                // An unknown object type is skipped silently, without creating a
                                // BACnet entry for the signal.
                                if (!Enum.TryParse(signPropertyValue.Value, out bot))
                                {
                                    break;
                                }
                                if (DeserializationHelper.DictionaryOldBacnetMapReloaded.ContainsKey(paired.UId) == false)
                                {
                                    DeserializationHelper.DictionaryOldBacnetMapReloaded.Add(paired.UId, new OldBacnetObjectMapReloadTemplate(paired.UId, paired.Provider.UId, paired.Name));
                                }
                                DeserializationHelper.DictionaryOldBacnetMapReloaded[paired.UId].ObjectType = bot;
                                break;

                            case InstallationTags.options:
                                // Each option child is passed to ResumeOption with the paired
                                // signal's current-mode options as the target collection.
                                XPathNodeIterator xpniOptions = signPropertyValue.SelectChildren(signPropertyValue.NodeType);
                                while (xpniOptions.MoveNext())
                                {
                                    ResumeOption(xpniOptions.Current, paired.OptionsForCurrentWorkMode, false);
                                    // After each option child, a VMODULE_MODBUS_01 or VMODULELORA
                                    // signal with AnalogInfo copies the measure unit of its
                                    // Module_Analogue_Modbus or Module_Analogue_LoRa option.
                                    // SingleOrDefault throws if the signal holds more than one
                                    // option of that family, which ends the method with false.
                                    if (paired.AnalogInfo != null)
                                    {
                                        if (paired.Provider.PartNumber == "VMODULE_MODBUS_01")
                                        {
                                            Signal sig = paired as Signal;
                                            if (sig != null)
                                            {
                                                OptionAnalogueSignal op = sig.OptionsForCurrentWorkMode.Where(o => o.OptionFamily == OptionFamilies.Module_Analogue_Modbus).SingleOrDefault() as OptionAnalogueSignal;

                                                if (op != null)
                                                {
                                                    sig.MeasureUnit = op.MeasureUnit;
                                                }
                                            }
                                        }
                                        else if (paired.Provider.PartNumber == "VMODULELORA")
                                        {
                                            Signal sig = paired as Signal;
                                            if (sig != null)
                                            {
                                                OptionAnalogueSignal op = sig.OptionsForCurrentWorkMode.Where(o => o.OptionFamily == OptionFamilies.Module_Analogue_LoRa).SingleOrDefault() as OptionAnalogueSignal;

                                                if (op != null)
                                                {
                                                    sig.MeasureUnit = op.MeasureUnit;
                                                }
                                            }
                                        }
                                    }
                                }

                                break;

                            case InstallationTags.signals_bindedsignals:
                                // Each child is a full signal element resumed by ResumeSignal with
                                // paired as its parent. In that nested call the provider is an
                                // ISignal, so its owner_uid goes through the binded path.
                                XPathNodeIterator xpniBindedSignals = signPropertyValue.SelectChildren(signPropertyValue.NodeType);
                                while (xpniBindedSignals.MoveNext()) 
                                {
                                    result = ResumeSignal(xpniBindedSignals.Current, paired);
                                    // The first failing child stops this inner loop. The check
                                    // after the switch then clears paired and returns false.
                                    if (!result)
                                    {
                                        break;
                                    }
                                }
                                break;

                            // used_times, subnet and dupline_channel are recognised and ignored,
                            // so they neither log nor change any state.
                            case InstallationTags.used_times:
                                break;

                            case InstallationTags.subnet:
                                break;

                            case InstallationTags.dupline_channel:
                                break;

                            // Any other tag is only logged, and the loop continues with the next
                            // child.
                            default:
                                _logger.Error("PARAMETRI SERIALIZZATI, NON GESTITI: <" + parameterTag.ToString() + ">.");
                                break;
                        }
                        // After each tag the loop stops in three cases. If owner_uid ended without
                        // a signal, result is kept. If a nested ResumeSignal failed, paired is
                        // cleared and the method returns false. If owner_uid was seen and paired
                        // is null, it also returns false.
                        if (exitCyclePairSignalReached)
                        {
                            break;
                        }
                        else
                        {
                            if (!result)
                            {
                                paired = null;
                                break;
                            }
                        }

                        //se nel tag signal_parameters c'è owner_uid allora paired non può essere null
                        if (found && paired == null)
                        {
                            result = false;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged by message only and the method returns false. Changes
                    // already made to sigParameters, the provider's signal lists and the static
                    // DeserializationHelper dictionaries stay in place.
                    _logger.Error(ex.Message);
                    result = false;
                }
            }
            else
            {
                // A navigator that does not report IsNode yields false without reading any child.
                result = false;
            }

            // true means no check failed. That includes an element with no owner_uid tag at all,
            // and an owner_uid lookup that produced no signal.
            return result;
        }
    }
}
