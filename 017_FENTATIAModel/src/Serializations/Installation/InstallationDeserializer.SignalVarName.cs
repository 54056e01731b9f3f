/*
 * Reads one serialized signal's installation parameters back from XML. ResumeSignal_VarName walks
 * the children of a signal_parameters element and copies direction, counters, base64-decoded keys,
 * positions and work mode into the caller's SignalInstanceParameters. When an owner_uid child
 * appears, it looks up the saved signal in the given provider by group id and variable name, then
 * restores that signal's Uid and user-chosen name. Later selected_mode_index and options children
 * apply to the signal found this way. The lookup reads Direction and SignalKey, so in the XML
 * those children must come before owner_uid.
 */
using NLog;
using System;
using System.Linq;
using System.Xml.XPath;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Serializations;
using FENTATIA.Model.Templates;


using IElement = FENTATIA.Model.Interfaces.IElement;

namespace FENTATIA.Model.Serializations.Installation
{
    /// <summary>
    /// Deserializza le parti comuni delle installazioni di tutteli i pannelli
    /// </summary>
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {
        #region LOGGER

        /// <summary>
        /// One NLog logger named after the class, shared by every instance and by all partial files
        /// of the class.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Signals RESUME  METHODS 



        /// <summary>
        /// Nuovo approccio SignalKey = gruppo+VarName (provider dinamico solo per variabili di gruppo!!)
        /// </summary>
        private bool ResumeSignal_VarName(XPathNavigator signProperty, IElement provider, SignalInstanceParameters sigParameters)
        {
            // Any other element is left alone: the method returns false without touching
            // sigParameters.
            if (GetInstallationTag(signProperty.Name) != InstallationTags.signal_parameters)
                return false;

            // Stays true unless the node is not a node, an exception escapes the walk, or the
            // owner lookup ends without a signal.
            bool ret_ok = true;
            // Set when the provider no longer supplies the saved signal; it stops the walk but
            // leaves ret_ok true, so the signal is skipped rather than reported as a failure.
            bool _RecoverSignalVersion = false;
            // Stays null until an owner_uid child resolves it against the provider.
            ISignal signalRef = null;

            XPathNodeIterator signPropIterator = null;

            if (signProperty.IsNode)
            {
                // Selecting children of the signal node's own node type yields its element
                // children, one per saved parameter.
                signPropIterator = signProperty.SelectChildren(signProperty.NodeType);

                // Once owner_uid has been read, every later child needs a resolved signalRef, or
                // the walk ends with false.
                bool isProviderExpected = false;

                try
                {
                    while (signPropIterator.MoveNext())
                    {
                        // The clone gives a navigator that is independent of the iterator's moving
                        // position.
                        XPathNavigator signPropChild = signPropIterator.Current.Clone();

                        switch (GetInstallationTag(signPropChild.Name))
                        {

                            case InstallationTags.direction:
                                // Missing or unknown direction text falls back to NotApplicable
                                // instead of failing.
                                if (!Enum.TryParse(signPropChild.Value, out SignalDirections direction))
                                    direction = SignalDirections.NotApplicable;

                                sigParameters.Direction = direction;

                                break;


                            case InstallationTags.ordinal_counter:
                                sigParameters.OrdinalCounter = signPropChild.ValueAsInt;
                                break;

                            case InstallationTags.relative_counter:
                                sigParameters.CounterByType = signPropChild.ValueAsInt;
                                break;

                            case InstallationTags.relationship:
                                // Relationship and signal key are stored base64-encoded, so they
                                // are decoded before use.
                                sigParameters.Relationship = signPropChild.Value.FromBase64String();
                                break;

                            case InstallationTags.signal_key:
                                sigParameters.SignalKey = signPropChild.Value.FromBase64String();
                                break;

                            case InstallationTags.energy_meter_measure_tag:
                                sigParameters.EnergyMeterMeasureTag = signPropChild.Value;
                                break;

                            // Both the bound-list and the provider-list position write the same
                            // ListPosition, so whichever appears later in the XML wins.
                            case InstallationTags.signal_binded_list_position:
                                sigParameters.ListPosition = signPropChild.ValueAsInt;
                                break;

                            case InstallationTags.signal_provider_list_position:
                                sigParameters.ListPosition = signPropChild.ValueAsInt;
                                break;


                            case InstallationTags.currentworkmode:
                                // Text that does not parse as a modality defaults to
                                // In_Real_Analogue_Modbus.
                                if (!Enum.TryParse(signPropChild.Value, out SignalModalities signModality))
                                    signModality = SignalModalities.In_Real_Analogue_Modbus;

                                sigParameters.CurrentWorkMode = signModality;
                                break;


                            // verifica che il provider sia quello del segnale deserializzato
                            case InstallationTags.owner_uid:
                                // ValueAsInt throws on non-numeric text; the outer catch turns
                                // that into a false result.
                                int ownerUid = signPropChild.ValueAsInt;

                                isProviderExpected = true;

                                // If the provider is not an ISignalProvider, no lookup happens and
                                // signalRef stays null, so the check after the switch ends the
                                // walk with false.
                                var kk = (provider as ISignalProvider);
                                if (kk != null)
                                {
                                    // If the owner uid does not match, the error is logged and
                                    // signalRef stays null, which fails the signal after the
                                    // switch.
                                    if (kk.UId != ownerUid)
                                        _logger.Error("Il SignalProvider del segnale deserializzato non e' corretto.");
                                    else
                                    {
                                        try
                                        {
                                            // The provider's signals are indexed by the Direction
                                            // read earlier, and the search runs only if that
                                            // direction has any signals.
                                            if (kk.ProvidedSignals[sigParameters.Direction].Any())
                                            {
                                                // SignalKey has the form "group|varName". For
                                                // example, "3|Voltage" gives idGroup 3 and varName
                                                // "Voltage".
                                                var idGroup = Convert.ToInt32(sigParameters.SignalKey.Split(new char[] { '|' })[0]);
                                                var varName = sigParameters.SignalKey.Split(new char[] { '|' })[1];


                                                // SingleOrDefault throws if two signals share both
                                                // group and name; the inner catch then treats the
                                                // signal as absent.
                                                signalRef = kk.ProvidedSignals[sigParameters.Direction].SingleOrDefault(s =>
                                                                                s.AnalogInfo.IdGroup == idGroup &&
                                                                                s.AnalogInfo.VarName == varName
                                                                                );
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            // On any lookup exception the signal counts as absent,
                                            // and this case exits the switch early.
                                            signalRef = null;

                                            _logger.Error("{0}; Excpetion: {1}Segnale deserializzato non presente nel provider", ex.Message);
                                            break;
                                        }

                                        if (signalRef != null)
                                        {
                                            var sig = (signalRef as Signal);

                                            // The match is confirmed by regenerating the key from
                                            // the found signal and comparing it with the saved
                                            // one; a different key discards the match.
                                            if (SerializationSupport.GenerateSignalKey(signalRef).Equals(
                                                    sigParameters.SignalKey))
                                            {
                                                sig.RestoreUid(sigParameters.Uid.Value);

                                                // 2020-02-25 Ripristino del nome deserializzato
                                                if (!string.IsNullOrEmpty(sigParameters.UserSelectedName))
                                                {
                                                    // The name is restored only when a non-empty user
                                                    // name was saved; otherwise the provider's name is
                                                    // kept.
                                                    sig.Name = sigParameters.UserSelectedName;
                                                }
                                            }
                                            else
                                            {
                                                signalRef = null;
                                            }
                                        }
                                        else
                                        {
                                            // 2022-03-15
                                            // Correttezza caso in cui il segnale non è più fornito da driver (versioning di driver)
                                            var pUid = kk.UId;
                                            // These values give the warning its context: provider
                                            // uid, saved signal uid, energy-meter tag, group and
                                            // variable name.
                                            var sigUId = sigParameters.Uid.Value;
                                            var varbindedEm = sigParameters.EnergyMeterMeasureTag;
                                            var verDriver = kk.Revision.CurrentIdentifierString;
                                            var idGroup = Convert.ToInt32(sigParameters.SignalKey.Split(new char[] { '|' })[0]);
                                            var varName = sigParameters.SignalKey.Split(new char[] { '|' })[1];

                                            _logger.AddWarn(string.Format(Keys.Configuration.Deserialization.DriverDctVersioning.SignalNoLongerAvailable,
                                                            kk.Name, varbindedEm), new string[] { "Model", "DeSerializzation", "DriverDctVersioning" }, pUid, sigUId, idGroup, varName);
                                            
                                            // Raising this flag ends the walk after the switch, so
                                            // the remaining children of this signal are not
                                            // applied.
                                            _RecoverSignalVersion = true;
                                        }
                                    }
                                }
                                break;
                            case InstallationTags.selected_mode_index:
                                // Uses the signal resolved by an earlier owner_uid child.
                                signalRef.AvailableModes.SelectedIndex = signPropChild.ValueAsInt;
                                break;

                            case InstallationTags.options:
                                XPathNodeIterator optIter = signPropChild.SelectChildren(signPropChild.NodeType);

                                while (optIter.MoveNext())
                                {
                                    // Each child of options is handed to ResumeOption together
                                    // with the options of the signal's current work mode.
                                    ResumeOption(optIter.Current, signalRef.OptionsForCurrentWorkMode);
                                }
                                break;

                            default:
                                // subnet and dupline_channel tags are ignored without logging; any
                                // other unhandled tag is logged but does not fail the signal.
                                if (GetInstallationTag(signPropChild.Name) == InstallationTags.subnet)
                                    break;
                                if (GetInstallationTag(signPropChild.Name) == InstallationTags.dupline_channel)
                                    break;

                                _logger.Error(
                                    "PARAMETRI SERIALIZZATI, NON GESTITI: <" +
                                    GetInstallationTag(signPropChild.Name).ToString() + ">.");
                                break;
                        }

                        //Superata versione di driver allora skip del segnale
                        if (_RecoverSignalVersion)
                            break;


                        if (!ret_ok )
                        {
                           
                            signalRef= null;
                            break;
                        }

                        // After owner_uid, a null signalRef means the provider had no matching
                        // signal, so the walk stops with false.
                        if (isProviderExpected)
                        { 
                        if (signalRef == null)
                            {
                                ret_ok = false;
                                break;
                            }
                        }

                            }



                }
                catch (Exception ex)
                {
                    // Any exception during the walk, such as a non-numeric counter, is logged and
                    // becomes a false result.
                    _logger.Error(ex.Message);
                    ret_ok = false;

                }
            }
            else
            {
                // A navigator that is not positioned on a node has no children to read, so the
                // signal is not restored.
                ret_ok = false;
            }

            return ret_ok;
        }


        #endregion

        #region COMODITY METHODS

        /// <summary>
        /// Every access returns the Installation instance from GetInstance.
        /// </summary>
        private static FENTATIA.Model.Installation.Installation CurrentInstallation
        {
            get
            {
                return FENTATIA.Model.Installation.Installation.GetInstance();
            }
        }

        #endregion
    }
}
