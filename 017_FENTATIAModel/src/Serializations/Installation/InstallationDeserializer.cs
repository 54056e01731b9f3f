/*
 * Restores the type-specific parameters of signal function items while an installation is read
 * from XML through XPathNavigator. SubResumeFISignal__Switch walks the children of a
 * signal-parameters node, maps each element name to an InstallationTags value and hands the child
 * to the reader that matches it. Before each typed reader runs, the switch checks that the target
 * item is the matching subtype. SubResumeFI_SignalConsumed links the item to installed signals; it
 * may defer a node into _stateSignals, or use DicPirBinded to turn one saved signal id into a
 * presence and movement pair. Every reader returns a bool instead of throwing, and logs through
 * _logger.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Options;
using static FENTATIA.Model.Serializations.DeserializationHelper;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {
        #region from parameters to objects

        #region function item signal

        /// <summary>
        /// Switch per il resume dei parametri specifici di un
        /// ElementSignal di riferimento
        /// </summary>
        /// <param name="fiSignal"></param>
        /// <param name="fiResumed"></param>
        /// <returns></returns>
        private bool SubResumeFISignal__Switch(XPathNavigator fiSignal, FunctionItemSignal fiResumed)
        {
            // Each reader first checks its own tag, so a caller can pass any node: a node with
            // another name returns false before any of its children are read.
            if (GetInstallationTag(fiSignal.Name, "") != InstallationTags.function_item_signal_parameters)
            {
                return false;
            }

            bool ret = true;
            XPathNodeIterator fiSsIter = null;
            if (fiSignal.IsNode)
            {
                // On an element node, selecting children of the node's own type gives its child
                // elements, one per parameters block, and skips text and comment nodes.
                fiSsIter = fiSignal.SelectChildren(fiSignal.NodeType);
                try
                {
                    // Unlike the readers below, this loop does not stop after a failure. Each case
                    // that runs overwrites ret, and default leaves it alone, so the result is that
                    // of the last dispatched block. Example: the siren block fails and a later
                    // two-range block succeeds, so the method returns true.
                    while (fiSsIter.MoveNext())
                    {
                        // The iterator's Current can be moved when the iterator advances. The
                        // clone keeps a stable position, and this matters because the
                        // consumed-signal reader may store the navigator in _stateSignals for
                        // later use.
                        var fiScNav = fiSsIter.Current.Clone();
                        var enParam = GetInstallationTag(fiScNav.Name, "");

                        switch (enParam)
                        {
                            #region FUNCTION ITEM SIGNAL GENERIC

                            // The generic consumed-signal block applies to every
                            // FunctionItemSignal, so it has no subtype check. Passing postpone
                            // true lets consumed signals of the function families be deferred
                            // instead of resolved now.
                            case InstallationTags.function_item_signalconsumed_parameters:
                                ret = SubResumeFI_SignalConsumed(fiScNav, fiResumed, true);
                                break;
                            #endregion FUNCTION ITEM SIGNAL GENERIC

                            #region FUNCTION ITEM SIGNAL SIREN
                            // This case and the ones after it follow one pattern: cast the item to
                            // the subtype the block describes, then delegate to that subtype's
                            // reader.
                            case InstallationTags.function_item_signal_siren_parameters:

                                //su questa funzione posso lavorare solo se è del tipo desiderato.
                                FunctionItemSignalSiren fiSiren = fiResumed as FunctionItemSignalSiren;
                                // The cast yields null when the item is not of the required
                                // subtype. The block is then skipped and ret becomes false, but
                                // the loop still goes on to the next block.
                                if (fiSiren == null)
                                {
                                    ret = false;
                                    break;
                                }
                                // Siren time, on, off and flashing are read into the siren's
                                // option properties, and the reader's result replaces ret.
                                ret = SubResumeFI_Signal_Siren(fiScNav, fiSiren);

                                break;
                            #endregion

                            #region FUNCTION ITEM SIGNAL TWO OPT RANGE
                            case InstallationTags.function_item_signal_twointrange_parameters:

                                FunctionItemSignalWithTwoIntRange fiTwoRange = fiResumed as FunctionItemSignalWithTwoIntRange; ;
                                if (fiTwoRange == null)
                                {
                                    ret = false;
                                    break;
                                }
                                // Two ranges and their enable flags are read; a flag that is not a
                                // boolean text makes this reader return false.
                                ret = SubResumeFI_Signal_Two_Int_Range(fiScNav, fiTwoRange);

                                break;
                            #endregion

                            #region MASE
                            //FROSTREC-AUT-OPT
                            case InstallationTags.function_item_signal_tempertaure_parameters:

                                FunctionItemSignalTemperature fisTemperature = fiResumed as FunctionItemSignalTemperature;
                                if (fisTemperature == null)
                                {
                                    ret = false;
                                    break;
                                }
                                // Delay, high and low thresholds with their actions, hysteresis,
                                // antifreeze and always-active are read into the temperature item.
                                ret = SubResumeFI_Signal_Temperature(fiScNav, fisTemperature);

                                break;

                            //FROSTREC-TEMP-OPT
                            case InstallationTags.function_item_signal_temperature_system_opt_parameters:

                                FunctionItemSignalTemperatureSystem fisBoilerTemp = fiResumed as FunctionItemSignalTemperatureSystem;
                                if (fisBoilerTemp == null)
                                {
                                    ret = false;
                                    break;
                                }
                                // The system temperature reader ignores unknown child tags without
                                // logging them, unlike the other readers shown here.
                                ret = SubResumeFI_Signal_TemperatureSystem(fiScNav, fisBoilerTemp);
                        
                                break;
                        
                            //FROSTREC-WINDDETECTION
                            case InstallationTags.function_item_signal_rollerwindspeed_parameters:

                                FunctionItemSignalRollerblindWindSpeed fisWindDet = fiResumed as FunctionItemSignalRollerblindWindSpeed;
                                if (fisWindDet == null)
                                {
                                    ret = false;
                                    break;
                                }
                                // The remaining cases delegate to readers in other parts of this
                                // partial class, and each one's bool becomes the new value of ret.
                                ret = SubResumeFI_Signal_RollerWindSpeed(fiScNav, fisWindDet);
                        
                                break;
                            
                            //FROSTREC-ONOFF-CTR
                            case InstallationTags.function_item_signal_rollercontrolledoutput_parameters:

                                FunctionItemSignalRollerblindControlledOutput fisRollerCoo = fiResumed as FunctionItemSignalRollerblindControlledOutput;
                                if (fisRollerCoo == null)
                                {
                                    ret = false;
                                    break;
                                }
                                ret = SubResumeFI_Signal_RollerControlledOutput(fiScNav, fisRollerCoo);
                            
                                break;
                        
                            //FROSTREC-WINDWARNING.SIGO
                            case InstallationTags.function_item_signal_fourdoublerange_parameters:

                                FunctionItemSignalWithFourDoubleRange fi4DoubleRange = fiResumed as FunctionItemSignalWithFourDoubleRange;
                                if (fi4DoubleRange == null)
                                {
                                    ret = false;
                                    break;
                                }
                                // Only the cast decides which subtype is accepted. The same item
                                // type may therefore appear under one tag only, and a mismatch
                                // shows up as a false result, not as an exception.
                                ret = SubResumeFI_Signal_FourDoubleRange(fiScNav, fi4DoubleRange);
                        
                                break;
                        
                            //FROSTREC-MOTDETECTION  
                            case InstallationTags.function_item_signal_motiondetection_parameters:

                                FunctionItemSignalMotionDetection fiMotionDetection = fiResumed as FunctionItemSignalMotionDetection;
                                if (fiMotionDetection == null)
                                {
                                    ret = false;
                                    break;
                                }
                                ret = SubResumeFI_Signal_MotionDetection(fiScNav, fiMotionDetection);
                                break;

                            //FROSTREC-LUXMETER
                            case InstallationTags.function_item_signal_luxmeter_parameters:

                                FunctionItemSignalLuxmeter fiFunctionItemSignalLuxmeter = fiResumed as FunctionItemSignalLuxmeter;
                                if (fiFunctionItemSignalLuxmeter == null)
                                {
                                    ret = false;
                                    break;
                                }

                                ret = SubResumeFI_Signal_Luxmeter(fiScNav, fiFunctionItemSignalLuxmeter);

                                break;

                            //FROSTREC-MOTDETECTION.SIGO
                            case InstallationTags.function_item_signal_motion_detection_compatibility:

                                FunctionItemSignalMotionDetectionCompatibility fiMotionDetectionComp = fiResumed as FunctionItemSignalMotionDetectionCompatibility;
                                if (fiMotionDetectionComp == null)
                                {
                                    ret = false;
                                    break;
                                }
                                ret = SubResumeFI_Signal_MotionDetectionCompatibility(fiScNav, fiMotionDetectionComp);
                                break;

                            //FROSTREC-AUT-SEQ
                            case InstallationTags.function_item_signal_sequncedimmer_parameters:

                                FunctionItemSignalSequenceDimmer fiSequenceDimmer = fiResumed as FunctionItemSignalSequenceDimmer;
                                if (fiSequenceDimmer == null)
                                {
                                    ret = false;
                                    break;
                                }
                                ret = SubResumeFI_Signal_SequenceDimmer(fiScNav, fiSequenceDimmer);

                                break;

                            //FROSTREC-AUTSEQ-DALI
                            case InstallationTags.function_item_signal_sequncedimmer_dali_parameters:

                                FunctionItemSignalSequenceDimmerForDali fiSequenceDimmerForDali = fiResumed as FunctionItemSignalSequenceDimmerForDali;
                                if (fiSequenceDimmerForDali == null)
                                {
                                    ret = false;
                                    break;
                                }
                                // A sequence-dimmer block and a DALI sequence-dimmer block need
                                // different subtypes. If a block is paired with the wrong item
                                // type, the load returns false even when the block's content is
                                // valid.
                                ret = SubResumeFI_Signal_SequenceDimmerDali(fiScNav, fiSequenceDimmerForDali);

                                break;

                            //FROSTREC-TEMP-HEATING-CAR
                            case InstallationTags.function_item_signal_carheating_temperature_parameters:

                                FunctionItemSignalCarHeatingTemperature fiTempCars = fiResumed as FunctionItemSignalCarHeatingTemperature;
                                if (fiTempCars == null)
                                {
                                    ret = false;
                                    break;
                                }
                                ret = SubResumeFI_Signal_CarHeatingTemperature(fiScNav, fiTempCars);

                                break;

                            //FROSTREC-ONOFF-SEQ-ALW
                            case InstallationTags.function_item_signal_sequence_controlledoutput_parameters:

                                FunctionItemSignalSequenceControlledOutput fiSeqCt = fiResumed as FunctionItemSignalSequenceControlledOutput;
                                if (fiSeqCt == null)
                                {
                                    ret = false;
                                    break;
                                }
                                ret = SubResumeFI_Signal_SequenceControl(fiScNav, fiSeqCt);

                                break;

                            //AUTRACT-AUT-OPT-ALLW
                            case InstallationTags.function_item_signal_one_bool_opt_parameters:

                                FunctionItemSignalWithOneBoolOption fiWithOneBool = fiResumed as FunctionItemSignalWithOneBoolOption;
                                if (fiWithOneBool == null)
                                {
                                    ret = false;
                                    break;
                                }
                                ret = SubResumeFI_Signal_OneBoolOption(fiScNav, fiWithOneBool);

                                break;

                            //AUTRACT-RAIN-OPT
                            case InstallationTags.function_item_signal_rollerblind_rain:

                                FunctionItemSignalRainSensor fiWithAllOptions = fiResumed as FunctionItemSignalRainSensor;
                                if (fiWithAllOptions == null)
                                {
                                    ret = false;
                                    break;
                                }
                                ret = SubResumeFI_Signal_SignalRainSensorOptions(fiScNav, fiWithAllOptions);

                                break;

                            //AUTRACT-WND-OPT-ALLW
                            case InstallationTags.function_item_signal_rollerblind_wind_speed:

                                FunctionItemSignalCompatibilityRollerblindWindSpeed fiCompatibilityRollers = fiResumed as FunctionItemSignalCompatibilityRollerblindWindSpeed;
                                if (fiCompatibilityRollers == null)
                                {
                                    ret = false;
                                    break;
                                }
                                ret = SubResumeFI_Signal_SignalCompatibilityRollerblindWindSpeed(fiScNav, fiCompatibilityRollers);

                                break;

                            //FROSTREC-ROOM-PJ
                            case InstallationTags.function_item_signal_room_presence:

                                FunctionItemSignalRoomPresence fiPirPresence = fiResumed as FunctionItemSignalRoomPresence;
                                if (fiPirPresence == null)
                                {
                                    ret = false;
                                    break;
                                }
                                // Room presence and corridor light blocks follow the same
                                // cast-then-delegate rule as the cases above.
                                ret = SubResumeFI_Signal_SignalRoomPresence(fiScNav, fiPirPresence);
                                break;

                            //FROSTREC-CORRIDOR-LIGHTS
                            case InstallationTags.function_item_signal_corridor_light:

                                FunctionItemSignalCorridorLight fiCorridorLight = fiResumed as FunctionItemSignalCorridorLight;
                                if (fiCorridorLight == null)
                                {
                                    ret = false;
                                    break;
                                }
                                ret = SubResumeFI_Signal_SignalCorridorLight(fiScNav, fiCorridorLight);
                                break;

                            #endregion MASE

                            //gestione del caso in cui un parametro non sia gestito dal codice
                            default:
                                // An unknown parameters block is only logged at info level. ret is
                                // not changed, so data that is not recognised never fails the load
                                // by itself.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + enParam.ToString() + ">.", new string[] { "Serializzation", "Load" });
                                break;

                        }
                    }
                }
                catch (Exception eE)
                {
                    // The catch sits outside the loop, so an exception from any reader also skips
                    // every block after the one that threw. Only the message is logged.
                    _logger.Error(eE.Message);
                    ret = false;
                }

            }
            else
            {
                // A navigator that is not positioned on a node cannot have children to read, so it
                // is reported as a failure.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// resume del parametro consumed signal che top down instanzia
        /// </summary>
        /// <param name="fiScNav"></param>
        /// <param name="fiResumed"></param>
        /// <returns></returns>
        private bool SubResumeFI_SignalConsumed(XPathNavigator fiScNav, FunctionItemSignal fiResumed, bool postpone = true)
        {
            // Reads one consumed-signal node: it checks the owner, finds the installed signal,
            // builds the consumed record(s), applies ordinal, sequence values and options, then
            // restores them on the item.
            if (GetInstallationTag(fiScNav.Name, "") != InstallationTags.function_item_signalconsumed_parameters)
            {
                return false;
            }
            bool ret = true;
            XPathNodeIterator fiSsIter = null;

            // The primary consumed record; it stays null until the signal_unique_id child has been
            // read. Any ordinal, sequence or options child that comes before that id dereferences
            // null, and the call fails through the catch.
            var fiSgnCsm = default(FunctionItemSignalConsumed);
            // A second record, used only when the PIR remapping below finds a movement signal.
            // Every value set on the primary record is copied onto it.
            var fiScsmPir = default(FunctionItemSignalConsumed);

            if (fiScNav.IsNode)
            {
                fiSsIter = fiScNav.SelectChildren(fiScNav.NodeType);
                try
                {
                    // The non-short-circuit & still calls MoveNext after ret turns false, but the
                    // loop then exits. The first child that fails therefore stops the reading of
                    // the rest of the node.
                    while (fiSsIter.MoveNext() & ret)
                    {
                        var fiScNavCh = fiSsIter.Current.Clone();
                        var enParam = GetInstallationTag(fiScNavCh.Name, "");

                        switch (enParam)
                        {
                            #region segnale consumato

                            case InstallationTags.signal_family:
                                // With postpone false this branch does nothing. The node is then
                                // read in full, so a deferred node can later be resolved by
                                // calling this method again with postpone false.
                                if (postpone)
                                {
                                    var enSignalFamily = FENTATIA.Model.Common.ElementFamilies.Undefined;
                                    // If the text is not a valid family name, the family is set to
                                    // Undefined and the node is not deferred.
                                    if (!Enum.TryParse(fiScNavCh.Value, out enSignalFamily))
                                        enSignalFamily = FENTATIA.Model.Common.ElementFamilies.Undefined;

                                    // Only consumed signals of the function and
                                    // function-diagnostic families are deferred; every other
                                    // family is resolved right away.
                                    if (enSignalFamily == FENTATIA.Model.Common.ElementFamilies.Signal__Function || enSignalFamily == FENTATIA.Model.Common.ElementFamilies.Signal__Function__Diagnostic)
                                    {
                                        // _stateSignals keeps, for each function item, the list of
                                        // consumed-signal nodes waiting to be resolved.
                                        if (!_stateSignals.ContainsKey(fiResumed))
                                            _stateSignals.Add(fiResumed, new List<XPathNavigator>());

                                        // The Contains check avoids storing the same navigator
                                        // twice for the same item.
                                        if (!_stateSignals[fiResumed].Contains(fiScNav))
                                            _stateSignals[fiResumed].Add(fiScNav);

                                        // Returning here skips the remaining children, and nothing
                                        // is added to the item yet. If signal_family comes after
                                        // signal_unique_id, the consumed record has already been
                                        // added before the node is deferred.
                                        return true;
                                    }
                                }
                                break;
                            #endregion

                            #region owner
                            case InstallationTags.owner_item_name:
                                var sOwnerName = fiScNavCh.Value;

                                // The owner name in the file must equal the item's Name exactly. A
                                // mismatch sets false and stops the reading of this node.
                                if (fiResumed.Name != sOwnerName)
                                {
                                    ret = false; //l'owner non corrisponde, è un errore grave
                                }
                                break;
                            case InstallationTags.owner_uid:
                                // The value is read but not used. Its only effect is that a
                                // non-integer text throws, which makes the call fail through the
                                // catch.
                                var sOwnerUId = fiScNavCh.ValueAsInt;
                                break;
                            #endregion

                            #region siganl consumed

                            case InstallationTags.signal_unique_id:
                                var readId = fiScNavCh.ValueAsInt;
                                int sSignalUId;
                                var sUIdBeforeMigrationMove = fiScNavCh.ValueAsInt;
                                Signal fiSgnal = null;
                                Signal fiSgnalMove = null;

                                // ValueAsInt throws on a non-integer id; the catch below turns
                                // that into a false result.
                                sSignalUId = fiScNavCh.ValueAsInt;

                                // The direct lookup is tried first. The as-cast gives null when
                                // the installed element is not a Signal, and that counts as not
                                // found.
                                if (Installation[sSignalUId] != null)
                                {
                                    fiSgnal = Installation.GetInstalled(sSignalUId) as Signal;
                                }
                                else
                                {
                                    try
                                    {
                                        // If the id is not installed, each PIR binding list is
                                        // searched for one that contains the id. The first match
                                        // decides the result, and the loop stops there.
                                        foreach (KeyValuePair<int, List<PirDeserializationObj>> modObj in DicPirBinded)
                                        {
                                            // Only lists with exactly three entries qualify. For
                                            // example, a list holding ids 57, 60 (presence) and 61
                                            // (movement) matches readId 57.
                                            if (modObj.Value.Where(p => p.SignalId == readId && modObj.Value.Count == 3).Any()) //se il pir ha un modbus (come modbus intendo un indirizzo da binding con master role = 2)
                                            {
                                                // The saved id is replaced by the presence entry's
                                                // id; in the example, 57 resolves to signal 60.
                                                // First() throws when no presence entry exists.
                                                sSignalUId = modObj.Value.Where(p => p.SgnModalities == SignalModalities.In_Real_Digital_Pir_Presence).First().SignalId;

                                                if (Installation[sSignalUId] != null)
                                                {
                                                    fiSgnal = Installation.GetInstalled(sSignalUId) as Signal;
                                                }

                                                // The movement entry's id is resolved too (61 in the
                                                // example). From then on a single saved id produces
                                                // two consumed records.
                                                sUIdBeforeMigrationMove = modObj.Value.Where(p => p.SgnModalities == SignalModalities.In_Real_Digital_Pir_Movment).First().SignalId;

                                                if (Installation[sUIdBeforeMigrationMove] != null)
                                                {
                                                    fiSgnalMove = Installation.GetInstalled(sUIdBeforeMigrationMove) as Signal;
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                                // A consumed signal that is missing from the installation fails
                                // the node and is logged at error level.
                                if (fiSgnal == null)
                                {
                                    ret = false; //fa un macello che il segnale da consumare non ci sia nell'impianto, non si carica UWP
                                    _logger.Error("Il segnale da consumare, non e' presente nell' installazione.");
                                }
                                else
                                {
                                    fiSgnCsm = new FunctionItemSignalConsumed(fiResumed, fiSgnal);
                                    // The record is added to the item as soon as its signal is
                                    // known. Ordinal, sequence values and options are then set on
                                    // this same object by the children that follow.
                                    fiResumed.AddConsumedSignalInSpecificPositionFormRestore(fiSgnCsm);

                                    // fiSgnalMove can only be set in the PIR remap path, so a
                                    // direct lookup always produces a single record.
                                    if (fiSgnalMove != null)
                                    {
                                        fiScsmPir = new FunctionItemSignalConsumed(fiResumed, fiSgnalMove);
                                        fiResumed.AddConsumedSignalInSpecificPositionFormRestore(fiScsmPir);
                                    }
                                }

                                break;
                            case InstallationTags.ordinal_counter:
                                var sOrdinalPosition = fiScNavCh.ValueAsInt;
                                // The same ordinal is given to both records, so a presence and
                                // movement pair share one position.
                                fiSgnCsm.Ordinal = sOrdinalPosition;
                                if (fiScsmPir != null)
                                {
                                    fiScsmPir.Ordinal = fiScNavCh.ValueAsInt;
                                }

                                break;
                            case InstallationTags.sequence_delay_seconds:
                                var sSequenceDelaySeconds = fiScNavCh.ValueAsInt;
                                // The delay is taken from the text as an integer number of seconds
                                // and copied to the second record as well.
                                fiSgnCsm.SequenceDelaySeconds = sSequenceDelaySeconds;
                                if (fiScsmPir != null)
                                {
                                    fiScsmPir.SequenceDelaySeconds = sSequenceDelaySeconds;
                                }
                                break;
                            case InstallationTags.sequence_requested_state:
                                // The requested state is read as a double, so a non-numeric text
                                // throws and the node fails.
                                var sSequenceRequestedState = fiScNavCh.ValueAsDouble;
                                fiSgnCsm.SequenceRequestedState = sSequenceRequestedState;
                                if (fiScsmPir != null)
                                {
                                    fiScsmPir.SequenceRequestedState = sSequenceRequestedState;
                                }
                                break;
                            case InstallationTags.options:
                                // Each child of the options element is one saved option, read in
                                // document order.
                                var fiScNavChOpt = fiScNavCh.SelectChildren(fiScNavCh.NodeType);
                                while (fiScNavChOpt.MoveNext())
                                {
                                    var optIterator = default(Option); 
                                    // For these two part numbers the option is resolved against
                                    // the consumed signal itself; for all others, against the
                                    // owner function. Equals is exact and case-sensitive.
                                    if (fiResumed.OwnerFunction.PartNumber.Equals("FN_Mail001") || fiResumed.OwnerFunction.PartNumber.Equals("FN__FnSms001" /*Backward compatibility*/))
                                        optIterator = ResumeOption(fiScNavChOpt.Current, null, true, fiSgnCsm.Signal); //passo come contesto il signal proprietario della specifica optione
                                    else
                                        optIterator = ResumeOption(fiScNavChOpt.Current, null, true, fiResumed.OwnerFunction); //passo come contesto l' owner della funzione proprietaria della specifica optione
                                    
                                    // && binds tighter than ||, so the test reads: option is null,
                                    // OR option is not OptionSignalPirMovPre, OR the signal is in
                                    // neither PIR mode. The effect is that a PIR movement/presence
                                    // option is dropped for a signal that works in a PIR mode.
                                    if (optIterator == null || !(optIterator is OptionSignalPirMovPre) || fiSgnCsm.Signal.CurrentWorkMode != SignalModalities.In_Real_Digital_Pir_Movment && fiSgnCsm.Signal.CurrentWorkMode != SignalModalities.In_Real_Digital_Pir_Presence)
                                    {
                                        if (optIterator != null)
                                        {
                                            fiSgnCsm.ConfiguredOptions.Add(optIterator);
                                        }
                                        else
                                        {
                                            // An option that cannot be resolved sets false. The
                                            // inner loop still goes on, and the restore below
                                            // still runs with the options found so far.
                                            ret = false; //l'opzione non e' stata trovata
                                        }
                                    }

                                    if (fiScsmPir != null)
                                    {
                                        // The same option node is resolved a second time, now
                                        // against the movement signal, so each record gets its own
                                        // option object.
                                        Option optIteratorSecond = ResumeOption(fiScNavChOpt.Current, null, true, fiScsmPir.Signal);
                                        // The filter still checks the primary record's option and
                                        // signal mode, not those of the second record, so both
                                        // records keep or drop an option together.
                                        if (optIterator == null || !(optIterator is OptionSignalPirMovPre) || fiSgnCsm.Signal.CurrentWorkMode != SignalModalities.In_Real_Digital_Pir_Movment && fiSgnCsm.Signal.CurrentWorkMode != SignalModalities.In_Real_Digital_Pir_Presence)
                                        {
                                            if (optIteratorSecond != null)
                                            {
                                                fiScsmPir.ConfiguredOptions.Add(optIteratorSecond);
                                            }
                                            else
                                            {
                                                ret = false; //l'opzione non e' stata trovata
                                            }
                                        }
                                    }
                                }

                                // The consumed signal is restored only here. A node with no
                                // options child is never restored by this call, and ordinal or
                                // sequence children placed after options do not reach it.
                                fiResumed.RestoreConsumedSignal(fiSgnCsm.Signal.UId, fiSgnCsm.ConfiguredOptions, fiSgnCsm.Ordinal, fiSgnCsm.SequenceRequestedState, fiSgnCsm.SequenceDelaySeconds);

                                if (fiScsmPir != null)
                                {
                                    // The second record is restored with its own signal id and the
                                    // copied values.
                                    fiResumed.RestoreConsumedSignal(fiScsmPir.Signal.UId, fiScsmPir.ConfiguredOptions, fiScsmPir.Ordinal, fiScsmPir.SequenceRequestedState, fiScsmPir.SequenceDelaySeconds);
                                }

                                break;
                            #endregion

                            //gestione del caso in cui un parametro non sia gestito dal codice
                            default:
                                // Unknown children are logged at info level and leave ret
                                // unchanged.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + enParam.ToString() + ">.", new string[] { "Serializzation", "Load" });
                                break;
                        }
                    }
                }
                catch (Exception eE)
                {
                    // Exceptions, such as a null record or bad numeric text, are logged and make
                    // the method return false. Records added before the exception stay on the
                    // item.
                    _logger.Error(eE.Message);
                    ret = false;
                }
            }
            else
            {
                // A navigator that is not positioned on a node returns false without changing the
                // item.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Resume Function item Signal Siren
        /// </summary>
        /// <param name="fiSsNav"></param>
        /// <param name="fiSiren"></param>
        /// <returns></returns>
        private bool SubResumeFI_Signal_Siren(XPathNavigator fiSsNav, FunctionItemSignalSiren fiSiren)
        {
            // Reads the four siren options; any child outside these tags is only logged.
            if (GetInstallationTag(fiSsNav.Name, "") != InstallationTags.function_item_signal_siren_parameters)
            {
                return false;
            }
            bool ret = true;
            XPathNodeIterator fiSsIter = null;
            if (fiSsNav.IsNode)
            {
                fiSsIter = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                {
                    // The first exception stops the loop through the catch. The property readers
                    // do not change ret, so only an exception can stop the loop early.
                    while (fiSsIter.MoveNext() & ret)
                    {
                        var fiSsNavCh = fiSsIter.Current.Clone();
                        var enParam = GetInstallationTag(fiSsNavCh.Name, "");

                        switch (enParam)
                        {
                            #region MASE SIREN
                            //SIREN
                            case InstallationTags.option_function_item_siren_time:

                                // SubResumePropertyOption gets the child node, the tag it is
                                // expected to carry, and the siren's option object that receives
                                // the value.
                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_function_item_siren_time, fiSiren.SirenTime);
                                break;

                            case InstallationTags.option_function_item_siren_on:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_function_item_siren_on, fiSiren.SirenTOn);
                                break;

                            case InstallationTags.option_function_item_siren_off:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_function_item_siren_off, fiSiren.SirenTOff);
                                break;

                            case InstallationTags.function_item_siren_flashing:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.function_item_siren_flashing, fiSiren.SirenFlashing);
                                break;
                            #endregion

                            //gestione del caso in cui un parametro non sia gestito dal codice
                            default:
                                // An unknown child is logged and then skipped.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + enParam.ToString() + ">.", new string[] { "Serializzation", "Load" });
                                break;

                        }
                    }
                }
                catch (Exception eE)
                {
                    // The exception message is logged, and false tells the dispatcher that this
                    // block failed.
                    _logger.Error(eE.Message);
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Resume FI signal two int range
        /// </summary>
        /// <param name="fiSsNav"></param>
        /// <param name="fiTwoRange"></param>
        /// <returns></returns>
        private bool SubResumeFI_Signal_Two_Int_Range(XPathNavigator fiSsNav, FunctionItemSignalWithTwoIntRange fiTwoRange)
        {
            // Reads two integer range options and two enable flags for the item.
            if (GetInstallationTag(fiSsNav.Name, "") != InstallationTags.function_item_signal_twointrange_parameters)
            {
                return false;
            }
            bool ret = true;
            XPathNodeIterator fiSsIter = null;
            if (fiSsNav.IsNode)
            {
                fiSsIter = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                {
                    while (fiSsIter.MoveNext() & ret)
                    {
                        var fiSsNavCh = fiSsIter.Current.Clone();
                        var enParam = GetInstallationTag(fiSsNavCh.Name, "");

                        switch (enParam)
                        {
                            #region MASE T RANGE
                            //T-RANGE
                            case InstallationTags.option_range_one:

                                // The range values go through the shared option reader, as the
                                // siren options do.
                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_range_one, fiTwoRange.RangeOne);
                                break;

                            case InstallationTags.option_range_two:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_range_two, fiTwoRange.RangeTwo);
                                break;

                            case InstallationTags.is_range_one_enable:
                                // Convert.ToBoolean accepts only "True" or "False", in any case,
                                // with surrounding spaces allowed. Any other text throws
                                // FormatException, the catch turns it into false, and the
                                // remaining children are not read.
                                fiTwoRange.IsRangeOneEnabled = Convert.ToBoolean(fiSsNavCh.Value);
                                break;

                            case InstallationTags.is_range_two_enable:
                                fiTwoRange.IsRangeTwoEnabled = Convert.ToBoolean(fiSsNavCh.Value);
                                break;

                            #endregion

                            //gestione del caso in cui un parametro non sia gestito dal codice
                            default:
                                // An unknown child is logged and does not stop the loop.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + enParam.ToString() + ">.", new string[] { "Serializzation", "Load" });
                                break;

                        }
                    }
                }
                catch (Exception eE)
                {
                    // The exception is logged and the range reader returns false.
                    _logger.Error(eE.Message);
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Resume FI signal temperature
        /// </summary>
        /// <param name="fiSsNav"></param>
        /// <param name="fisWindowTemp"></param>
        /// <returns></returns>
        private bool SubResumeFI_Signal_Temperature(XPathNavigator fiSsNav, FunctionItemSignalTemperature fisWindowTemp)
        {
            // Reads the temperature option set: delay, high and low thresholds with their actions,
            // hysteresis, antifreeze and always-active.
            if (GetInstallationTag(fiSsNav.Name, "") != InstallationTags.function_item_signal_tempertaure_parameters)
            {
                return false;
            }
            bool ret = true;
            XPathNodeIterator fiSsIter = null;
            if (fiSsNav.IsNode)
            {
                fiSsIter = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                {
                    // The loop stops at the first exception, because the catch sits outside it.
                    while (fiSsIter.MoveNext() & ret)
                    {
                        var fiSsNavCh = fiSsIter.Current.Clone();
                        var enParam = GetInstallationTag(fiSsNavCh.Name, "");

                        switch (enParam)
                        {
                            #region MASE T OPT
                            //T-OPT
                            case InstallationTags.option_delay:

                                // The shared property-option reader is called once for each
                                // recognised child; the tag passed is the one the case matched.
                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_delay, fisWindowTemp.Delay);
                                break;

                            case InstallationTags.option_high_temperature_threshold:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_high_temperature_threshold, fisWindowTemp.HighTemperatureThreshold);
                                break;

                            case InstallationTags.option_high_temperature_action:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_high_temperature_action, fisWindowTemp.HighTemperatureAction);
                                break;

                            case InstallationTags.option_low_temperature_threshold:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_low_temperature_threshold, fisWindowTemp.LowTemperatureThreshold);
                                break;

                            case InstallationTags.option_low_temperature_action:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_low_temperature_action, fisWindowTemp.LowTemperatureAction);
                                break;

                            case InstallationTags.hysteresis_value:

                                // Hysteresis is read through the same tag in this reader and in
                                // the system-temperature reader, but each writes into its own
                                // item's property.
                                SubResumePropertyOption(fiSsNavCh, InstallationTags.hysteresis_value, fisWindowTemp.Hysteresis);
                                break;

                            case InstallationTags.option_antifreeze:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_antifreeze, fisWindowTemp.Antifreeze);
                                break;

                            case InstallationTags.system_fun_always_active:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.system_fun_always_active, fisWindowTemp.SysFunAlwaysActive);
                                break;
                            #endregion

                            //gestione del caso in cui un parametro non sia gestito dal codice
                            default:
                                // An unknown child is logged at info level.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + enParam.ToString() + ">.", new string[] { "Serializzation", "Load" });
                                break;
                        }
                    }
                }
                catch (Exception eE)
                {
                    // The exception message is logged and the method reports failure.
                    _logger.Error(eE.Message);
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Resume FI signal temperature system
        /// </summary>
        /// <param name="fiSsNav"></param>
        /// <param name="fisWindowTemp"></param>
        /// <returns></returns>
        private bool SubResumeFI_Signal_TemperatureSystem(XPathNavigator fiSsNav, FunctionItemSignalTemperatureSystem fisWindowTemp)
        {
            // Reads the system-temperature options: delay, hysteresis, over and under thresholds,
            // four heat and cool actions, and the show flag.
            if (GetInstallationTag(fiSsNav.Name, "") != InstallationTags.function_item_signal_temperature_system_opt_parameters)
            {
                return false;
            }
            bool ret = true;
            XPathNodeIterator fiSsIter = null;
            if (fiSsNav.IsNode)
            {
                fiSsIter = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                {
                    while (fiSsIter.MoveNext() & ret)
                    {
                        var fiSsNavCh = fiSsIter.Current.Clone();
                        var enParam = GetInstallationTag(fiSsNavCh.Name, "");

                        // This switch has no default branch, so an unrecognised child is skipped
                        // without any log entry.
                        switch (enParam)
                        {
                            //T-OPT
                            case InstallationTags.option_delay:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_delay, fisWindowTemp.Delay);
                                break;

                            case InstallationTags.hysteresis_value:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.hysteresis_value, fisWindowTemp.Hysteresis);
                                break;

                            case InstallationTags.option_over_threshold:

                                // The over and under thresholds pair with the heat and cool
                                // actions read in the cases below. They are read independently, so
                                // the order of the children does not matter.
                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_over_threshold, fisWindowTemp.OverThreshold);
                                break;

                            case InstallationTags.option_under_threshold:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_under_threshold, fisWindowTemp.UnderThreshold);
                                break;

                            case InstallationTags.option_over_heat_action:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_over_heat_action, fisWindowTemp.OverHeatAction);
                                break;

                            case InstallationTags.option_under_heat_action:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_under_heat_action, fisWindowTemp.UnderHeatAction);
                                break;

                            case InstallationTags.option_over_cool_action:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_over_cool_action, fisWindowTemp.OverCoolAction);
                                break;

                            case InstallationTags.option_under_cool_action:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_under_cool_action, fisWindowTemp.UnderCoolAction);
                                break;

                            case InstallationTags.option_show_tsystem:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.option_show_tsystem, fisWindowTemp.ShowTSystem);
                                break;
                        }
                    }
                }
                catch (Exception eE)
                {
                    // The exception message is logged and the method returns false.
                    _logger.Error(eE.Message);
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Resume FI window control compatibility temperature options
        /// </summary>
        /// <param name="fiSsNav"></param>
        /// <param name="fisRollerCoo"></param>
        /// <returns></returns>
        private bool SubResumeFI_Signal_WindowControlCompatibilityTempOptions(XPathNavigator fiSsNav, FunctionItemWindowControlCompatibilityTempOptions fisRollerCoo)
        {
            // Reads the cloud filter and the open and close temperatures for a window-control
            // compatibility item, using the same guard, loop and catch pattern as the readers
            // above.
            if (GetInstallationTag(fiSsNav.Name, "") != InstallationTags.function_item_signal_window_compatibility_temp_options)
            {
                return false;
            }
            bool ret = true;
            XPathNodeIterator fiSsIter = null;
            if (fiSsNav.IsNode)
            {
                fiSsIter = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                {
                    while (fiSsIter.MoveNext() & ret)
                    {
                        var fiSsNavCh = fiSsIter.Current.Clone();
                        var enParam = GetInstallationTag(fiSsNavCh.Name, "");

                        switch (enParam)
                        {
                            #region FROSTREC-ONOFF-CTR
                            //FROSTREC-ONOFF-CTR
                            case InstallationTags.cloud_filter:

                                // Each option is handed to the shared property-option reader
                                // together with the item's matching property.
                                SubResumePropertyOption(fiSsNavCh, InstallationTags.cloud_filter, fisRollerCoo.CloudFilter);
                                break;

                            case InstallationTags.temperature_open:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.temperature_open, fisRollerCoo.TemperatureOpen);
                                break;

                            case InstallationTags.temperature_close:

                                SubResumePropertyOption(fiSsNavCh, InstallationTags.temperature_close, fisRollerCoo.TemperatureClose);
                                break;
                            #endregion

                            //gestione del caso in cui un parametro non sia gestito dal codice
                            default:
                                // An unknown child is logged at info level and skipped.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + enParam.ToString() + ">.", new string[] { "Serializzation", "Load" });
                                break;

                        }
                    }
                }
                catch (Exception eE)
                {
                    // The exception is logged, and the method returns false to its caller.
                    _logger.Error(eE.Message);
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }
#endregion function item signal
#endregion
    }
}
