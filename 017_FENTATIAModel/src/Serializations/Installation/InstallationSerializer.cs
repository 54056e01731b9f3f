/*
 * Builds the XML text of an installation into one StringBuilder that lives as long as the
 * serializer. Init stores the installation and immediately runs OnInit, which writes the whole
 * document in one pass; GetDocument then hands back that same builder. OnInit sorts the installed
 * elements into submasters, plain modules and functions, then writes helpers, locations, modules,
 * functions, network, shared Modbus frame and Modbus TCP sections in that order. Functions are
 * written through layered SubSerialize overloads (common element data, signal provider data,
 * function data), and each function item is passed to per-kind writers chosen by `as` casts, each
 * of which returns at once when the cast gives null. The GetAsXML override drops any tag whose
 * content is blank, while calls made through base.GetAsXML skip that filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FENTATIA.Events;
using System.Globalization;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.Installation
{
    /// <summary>
    /// Serializer for a Installation
    /// </summary>
    public partial class InstallationSerializer : Serializer<InstallationTags>
    {
        /// <summary>
        /// Serializes the input shared modbus frame.
        /// </summary>
        /// <param name="sb">The StringBuilder where serializing.</param>
        /// <param name="modframe">The frame to serialize.</param>
        private void SerializeSharedFrame(StringBuilder sb, ModbusFrame modframe)
        {
            // A null frame writes nothing at all, not even an empty modbus_shared_frame wrapper.
            if (modframe == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.modbus_shared_frame));
            // The invariant culture keeps the written value the same whatever the locale of the
            // machine running the serializer.
            sb.AppendLine(GetAsXML(InstallationTags.frame_id, modframe.FrameId.ToString(CultureInfo.InvariantCulture), false));
            // A blank friendly name makes the GetAsXML override return an empty string, so only a
            // line break is appended and no display_name element appears.
            sb.AppendLine(GetAsXML(InstallationTags.display_name, modframe.FriendlyName.ToString(CultureInfo.InvariantCulture), false));

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.commands));
            // Commands are written in the order the frame's collection yields them, each as a
            // command element holding content, data format and ordinal.
            foreach (ModbusFrameCommand c in modframe.ModbusFrameCommands)
            {
                sb.AppendLine(GetAsXMLTagOpen(InstallationTags.command));
                sb.AppendLine(GetAsXML(InstallationTags.content, c.Content.ToString(CultureInfo.InvariantCulture), false));
                sb.AppendLine(GetAsXML(InstallationTags.data_format, c.DataFormat.ToString(CultureInfo.InvariantCulture), false));
                sb.AppendLine(GetAsXML(InstallationTags.ordinal, c.Ordinal.ToString(CultureInfo.InvariantCulture), false));
                sb.AppendLine(GetAsXMLTagClose(InstallationTags.command));
            }
            // The commands wrapper is closed even when the frame has no commands, so readers
            // always find the element, possibly with nothing inside.
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.commands));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.modbus_shared_frame));
        }

        /// <summary>
        /// Character builder - Used to create XML documents
        /// </summary>
        protected StringBuilder _currentDocument;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationSerializer"/> class.
        /// </summary>
        public InstallationSerializer()
            : base()
        {
            // Created once per instance and never cleared in this class, so every Init call
            // appends a further document after any text already there; GetDocument returns this
            // same builder.
            _currentDocument = new StringBuilder();
        }
        #region Get Methods
        /// <summary>
        /// Returns the tag as XML, or an empty string when the content is blank.
        /// </summary>
        /// <param name="tag">XML Tag</param>
        /// <param name="tagContent">Content of the XML</param>
        /// <param name="encodeToBase64">Encode the content in Base64 if true, otherwise don't encode</param>
        /// <returns>Formated XML</returns>
        protected override string GetAsXML(InstallationTags tag, string tagContent, bool encodeToBase64 = false)
        {
            // Null, empty and whitespace-only content all yield an empty string, so a caller that
            // passes the result to AppendLine writes a bare line break instead of an element; for
            // example a description of "   " leaves no informations tag at all.
            if (string.IsNullOrWhiteSpace(tagContent)) return string.Empty;
            // Only non-blank content reaches the base formatting, including its optional Base64
            // encoding.
            return base.GetAsXML(tag, tagContent, encodeToBase64);
        }
        #endregion

        /// <summary>
        /// Initializes the serializer with an Installation, used to generate XML document
        /// </summary>
        /// <param name="inst">Installation to serialize.</param>
        public override void Init(Model.Installation.Installation inst)
        {
            // OnInit reads this property, so it has to be assigned first.
            Installation = inst;
            // Writing happens here rather than in GetDocument, so the document reflects the
            // installation as it is at Init time, not when the text is later fetched.
            OnInit();
        }
        /// <summary>
        /// Gets or sets the installation.
        /// </summary>
        /// <value>
        /// The installation.
        /// </value>
        private Model.Installation.Installation Installation { get; set; }
        /// <summary>
        /// Initializes the serializer
        /// </summary>
        protected void OnInit()
        {
            // Local alias of the shared builder; everything OnInit and the helpers it calls append
            // lands in _currentDocument.
            StringBuilder sb = _currentDocument;
            InstallationTags tagCurrent = InstallationTags.installation;

            #region Document Starting

            // The declaration announces UTF-8, but the builder holds a .NET string, so whoever
            // saves the text must write it as UTF-8 for the declaration to match the bytes.
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine(GetAsXMLTagOpen(tagCurrent));
            #endregion

            #region Elements serialization

            //pour éviter la redondance, si on fait qu'une seule lecture et que l'on parse dans des List<T> pour chaque type elements..
            List<Core.Module> lstModules = new List<Core.Module>();
            // Submasters get their own list so they can be written ahead of the plain modules.
            List<Core.Modules.ModuleSubmasterBase> lstSubMasters = new List<Core.Modules.ModuleSubmasterBase>();
            List<Core.Function> lstFonctions = new List<Core.Function>();

            // One pass over the installed elements fills all three lists, so the collection is
            // enumerated only once.
            foreach (Interfaces.IElement element in Installation.InstalledElements)
            {
                // Each element lands in at most one list, the first test that matches; checking
                // ModuleSubmasterBase before Module keeps submasters out of the plain module list
                // if they are also modules, and elements that match none of the three tests are
                // skipped here.
                if (element is Core.Function) lstFonctions.Add(element as Core.Function);
                else if (element is Core.Modules.ModuleSubmasterBase) lstSubMasters.Add(element as Core.Modules.ModuleSubmasterBase);
                else if (element is Core.Module)
                {
                    FENTATIA.Model.Core.Module core = element as Core.Module;
                    lstModules.Add(core);
                }
            }

            #region Helpers
            //Helpers
            if (Helpers.NameHelper.GetInstance().FamilyUserSpecifiedTags.Count > 0)
            {
                // The helpers section is written only when the name helper holds at least one
                // user-specified family tag; otherwise the element is absent rather than empty.
                sb.AppendLine(GetAsXMLTagOpen(InstallationTags.helpers));
                //NameHelper
                SerializeNameHelper(sb, Helpers.NameHelper.GetInstance());
                sb.AppendLine(GetAsXMLTagClose(InstallationTags.helpers));
            }
            #endregion
            #region LOCATIONS
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.locations));
            // The `as` cast yields null when the root location is not a Model.Core.Location, and
            // that null is what SerializeLocation then receives.
            SerializeLocation(sb, Installation.RootLocation as Model.Core.Location);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.locations));
            #endregion

            #region MODULES
            //modules
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.modules));
            //submasters
            foreach (FENTATIA.Model.Core.Modules.ModuleSubmasterBase submaster in lstSubMasters)
            {
                // All submasters are written before any plain module, so inside the modules
                // section the two groups never interleave; each group keeps the order of
                // InstalledElements.
                SerializeModule(sb, submaster);
            }
            //sortie
            foreach (FENTATIA.Model.Core.Module module in lstModules)
            {
                SerializeModule(sb, module);
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.modules));
            #endregion

            #region FONCTIONS
            //fonctions
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.functions));

            // Functions keep the order in which they appeared in InstalledElements.
            foreach (FENTATIA.Model.Core.Function function in lstFonctions)
            {
                SerializeFunction(sb, function);
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.functions));
            #endregion

            #region IP CONFIG FOR BACNET
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.network_info));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.network_info));
            #endregion

            #region MODBUS SHARED FRAMES
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.modbus_shared_frames));
            // Shared frames are read from ModbusAddressHelper rather than from the installation
            // passed to Init, so the section reflects whatever frames that helper holds at the
            // time.
            foreach (ModbusFrame f in Helpers.ModbusAddressHelper.ModbusFrames)
            {
                SerializeSharedFrame(sb, f);
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.modbus_shared_frames));
            #endregion

            #region MODBUS TCP CONNECTIONS
            //Connexions modbus tcp
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.modbus_tcp_connections));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.modbus_tcp_connections));
            #endregion

            #endregion

            // Closing the root last gives exactly one installation element wrapping every section
            // above.
            sb.AppendLine(GetAsXMLTagClose(tagCurrent));
        }

        /// <summary>
        /// Writes the parameters common to every element (ids, name, family, texts, visibility,
        /// additional ids) inside abstract_element_parameters; callers cast to AbstractElement to
        /// pick this overload over the more specific ones.
        /// </summary>
        private void SubSerialize(StringBuilder sb, Model.Core.AbstractElement elem)
        {
            // A null element writes nothing, so the caller's wrapper stays without an
            // abstract_element_parameters child.
            if (elem == null) return;
            #region AbstractElement - Parameters
            //Abstract element
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.abstract_element_parameters));

            //section unique_id			
            sb.AppendLine(base.GetAsXML(InstallationTags.unique_id, elem.UId));
            // The secondary id is written only when set; a blank non-null value is still dropped
            // by the GetAsXML override.
            if (elem.SecondaryUId != null)
                sb.AppendLine(GetAsXML(InstallationTags.secondary_unique_id, elem.SecondaryUId));

            // The name, description and both kinds of notes are passed with Base64 encoding on, so
            // their raw text never appears in the XML.
            if (!string.IsNullOrEmpty(elem.GetNameForSerialization()))
                sb.AppendLine(GetAsXML(InstallationTags.name, elem.GetNameForSerialization(), true));
            
            //Information pour les recalculs...
            if(elem.NameDetails is Core.Modules.ModuleName)
            {
                // Only ModuleName details carry these counters; other name detail types contribute
                // nothing here.
                Core.Modules.ModuleName nd = elem.NameDetails as Core.Modules.ModuleName;
                // Each counter is written only when it has a value, and through base.GetAsXML, so
                // a counter of zero is still written.
                if (nd.ModuleOrdinalCounter.HasValue)
                    sb.AppendLine(base.GetAsXML(InstallationTags.module_ordinal_counter,nd.ModuleOrdinalCounter.Value));

                if (nd.ModuleFamilyCounter.HasValue)
                    sb.AppendLine(base.GetAsXML(InstallationTags.module_family_counter,nd.ModuleFamilyCounter.Value));
            }
            //family -> <family>install*</family>
            sb.AppendLine(GetAsXML(InstallationTags.family, elem.Family.ToString(), false));

            // Description is skipped when null or empty, and the override also drops
            // whitespace-only text.
            if (!string.IsNullOrEmpty(elem.Description)) sb.AppendLine(GetAsXML(InstallationTags.informations, elem.Description.ToString(CultureInfo.InvariantCulture), true));

            sb.AppendLine(GetAsXML(InstallationTags.visibility, elem.Visibility, false));

            //user notes
            if (!string.IsNullOrEmpty(elem.UserNotes)) sb.AppendLine(GetAsXML(InstallationTags.user_notes, elem.UserNotes, true));
            //dev notes
            if (!string.IsNullOrEmpty(elem.DeveloperNotes)) sb.AppendLine(GetAsXML(InstallationTags.developer_notes, elem.DeveloperNotes, true));


            // The additional_uids wrapper appears only when at least one additional id exists.
            if (elem.AdditionalIds.Count > 0)
            {
                //additional uids
                sb.AppendLine(GetAsXMLTagOpen(InstallationTags.abstract_element_additional_uids));
                // Iterates over a ToList snapshot because SetAdditionalId changes entries inside
                // the loop; the snapshot keeps those changes from affecting the sequence being
                // looped over.
                foreach (var key in elem.AdditionalIds.ToList())
                {
                    // A value of zero or below counts as not yet assigned and is replaced by a
                    // fresh id from UniqueIdentifierHelper, so serializing changes the element
                    // itself and repeated runs keep the id first handed out.
                    if (key.Value <= 0)
                        elem.SetAdditionalId(key.Key, Helpers.UniqueIdentifierHelper.GetInstance().GetNewId());
                }
                // This second loop runs on the live collection after every id has been fixed up,
                // so none of the written values is zero or negative.
                foreach (var key in elem.AdditionalIds)
                {
                    // Each entry is written as "key,value"; a key K with id 42 gives the text
                    // K,42, which a reader has to split at the comma.
                    sb.AppendLine(GetAsXML(InstallationTags.additional_uid, string.Format("{0},{1}", key.Key, key.Value), false));
                }
                sb.AppendLine(GetAsXMLTagClose(InstallationTags.abstract_element_additional_uids));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.abstract_element_parameters));

            #endregion

        }
        /// <summary>
        /// Subserializes the specified sb.
        /// </summary>
        /// <param name="sb">The sb.</param>
        /// <param name="sProvider">The s provider.</param>
        private void SubSerialize(StringBuilder sb, Core.SignalProvider sProvider)
        {
            // Writes what every signal provider carries: part number, revision and its source,
            // optional DCT driver data, location, ordinal and provided signals.
            if (sProvider == null) return;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.signal_provider_parameters));


            string value = sProvider.PartNumber;
            sb.AppendLine(GetAsXML(InstallationTags.part_number, value, false));

            //revision
            value = sProvider.Revision.ToString();
            // Revision and its source go through the filtering override, so a blank ToString
            // result leaves out the tag.
            sb.AppendLine(GetAsXML(InstallationTags.revision, value, false));

            //revision source
            value = sProvider.Revision.Source.ToString();
            sb.AppendLine(GetAsXML(InstallationTags.revision_source, value, false));


            FENTATIA.Model.Interfaces.IModule module = sProvider as Interfaces.IModule;
            // DCT driver data is written only for providers that are also IModule and whose driver
            // info exists and reports IsValid; functions and other providers skip the three tags.
            if (module != null && module.DctDriverInfo != null && module.DctDriverInfo.IsValid)
            {
                sb.AppendLine(GetAsXML(InstallationTags.dct_id_driver, module.DctDriverInfo.IdDriver, false));
                sb.AppendLine(GetAsXML(InstallationTags.dct_driver_version, module.DctDriverInfo.DriverVersion, false));
                // This call relies on the override's default of no Base64 encoding, the same as
                // the two lines above it.
                sb.AppendLine(GetAsXML(InstallationTags.dct_id_configuration, module.DctDriverInfo.IdConfiguration));
            }


            // localisation actuelle
            sb.AppendLine(base.GetAsXML(InstallationTags.current_location_id, sProvider.CurrentLocation.UId));

            // position sur la chaine
            sb.AppendLine(base.GetAsXML(InstallationTags.ordinal_position, sProvider.Ordinal));

            //signaux supplémentaires proposés par le PEN
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.signals));
            // The signals wrapper is always written; inside it, signals follow the key order of
            // ProvidedSignals and then each direction's own order.
            if (sProvider.ProvidedSignals.Count > 0)
            {
                foreach (Common.SignalDirections direction in sProvider.ProvidedSignals.Keys)
                {
                    foreach (Interfaces.ISignal s in sProvider.ProvidedSignals[direction])
                    {
                        // The `as` cast passes null for any ISignal that is not a
                        // Model.Core.Signal, and that null is what SerializeSignal receives.
                        SerializeSignal(sb, s as Model.Core.Signal, false);
                    }
                }
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.signals));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.signal_provider_parameters));
        }


        /// <summary>
        /// Gets the document serialized
        /// </summary>
        /// <param name="isInfoToolDocument">if set to <c>true</c> [is information tool document].</param>
        /// <returns>
        /// Returns the document on string
        /// </returns>
        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            // Returns the live builder rather than a copy or a string, so later Init calls on this
            // serializer also change what the caller holds; the argument is not used.
            return _currentDocument;
        }

        #region GetAsXML
        #region SINGLE TAG

        /// <summary>
        /// Gets an single tag as xml document as String
        /// </summary>
        /// <param name="tag">XML Tag</param>
        /// <param name="cnt">Content</param>
        /// <returns>An single tag XML document as string</returns>
        private string GetAsXML(InstallationTags tag, InstallationTagsContent cnt)
        {
            // The enum value is written as its ToString text through the filtering override; a
            // named member always produces non-blank text.
            return GetAsXML(tag, cnt.ToString(), false);
        }


        #endregion
        #endregion

        #region FUNCTIONS

        /// <summary>
        /// Serializes the function.
        /// </summary>
        /// <param name="sb">The sb.</param>
        /// <param name="function">The function.</param>
        private void SerializeFunction(StringBuilder sb, Model.Core.Function function)
        {
            // A null function writes nothing, not even an empty function element.
            if (function == null) return;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function));

            // The casts choose the overloads: common element data first, then signal provider
            // data, then function data. Without the first two casts the call would pick the most
            // specific overload, the Function one, so those two parts would be left out.
            SubSerialize(sb, (Model.Core.AbstractElement)function);
            SubSerialize(sb, (Model.Core.SignalProvider)function);
            SubSerialize(sb, function);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function));
        }
        private void SubSerialize(StringBuilder sb, Model.Core.Function function)
        {
            if (function == null) return;

            // function_modbus_offset holds only the active flag; the inner braces just group the
            // line and do not change scope in any way that matters here.
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_modbus_offset));
            {
                // Written through base.GetAsXML, so a false flag still produces a tag.
                sb.AppendLine(base.GetAsXML(InstallationTags.is_active, function.IsActive));
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_modbus_offset));
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_parameters));
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_items));

            // Items come from the dictionary's values, copied with ToList, and are written in that
            // order; the keys are not written.
            foreach (Model.Core.FunctionItem fi in function.FunctionItems.Values.ToList())
            {
                SerializeFunctionItem(sb, fi);
            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_items));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_parameters));
            // Additional states are written after function_parameters closes, as a sibling inside
            // the function element rather than part of the parameters.
            SubSerializeAdditionalState(sb, function);
        }

        /// <summary>
        /// Subserializes the additional state.
        /// </summary>
        /// <param name="sb">The sb.</param>
        /// <param name="function">The function.</param>
        private void SubSerializeAdditionalState(StringBuilder sb, Model.Core.Function function)
        {
            //STARTING ADDITIONAL STATE
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_additional_states));

            // The additional_states wrapper is written even when the function has none.
            foreach (KeyValuePair<string, Interfaces.IAdditionalState> item in function.AdditionalStates)
            {
                string add_state_value = string.Empty;

                // Each state becomes "key,uid" with the uid in invariant culture; a key "eco" with
                // uid 12 gives eco,12.
                add_state_value = item.Key + "," + item.Value.UId.ToString(CultureInfo.InvariantCulture);

                sb.AppendLine(GetAsXML(InstallationTags.additional_state, add_state_value, false));

            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_additional_states));
        }
        #endregion

        #region FUNCTION ITEMS
        /// <summary>
        /// Serializes the function item.
        /// </summary>
        /// <param name="sb">StringBuilder where to serialize to.</param>
        /// <param name="fItem"><see cref="Model.Core.FunctionItem"/> element to serialize.</param>
        private void SerializeFunctionItem(StringBuilder sb, Model.Core.FunctionItem fItem)
        {
            // Same layering as functions: common element data through the AbstractElement cast,
            // then item-specific data through the FunctionItem overload.
            if (fItem == null) return;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item));
            SubSerialize(sb, (Model.Core.AbstractElement)fItem);
            SubSerialize(sb, fItem);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item));
        }
        /// <summary>
        /// Subserializes the specified sb.
        /// </summary>
        /// <param name="sb">The sb.</param>
        /// <param name="fItem">The <see cref="Model.Core.FunctionItem"/> element to serialize.</param>
        private void SubSerialize(StringBuilder sb, Model.Core.FunctionItem fItem)
        {
            if (fItem == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_parameters));

            // A blank item name is dropped by the override, whereas the ordinal counter and owner
            // function id below go through base.GetAsXML and are always written.
            sb.AppendLine(GetAsXML(InstallationTags.function_item_name, fItem.Name, false));

            sb.AppendLine(GetAsXML(InstallationTags.function_item_involved, fItem.IsInvolved.ToString(CultureInfo.InvariantCulture), false));

            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_ordinalcounter, fItem.OrdinalCounter));

            sb.AppendLine(base.GetAsXML(InstallationTags.function_item_ownerfunction_id, fItem.OwnerFunction.UId));
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_specific));

            // Kind-specific data goes inside function_item_specific, which is written even when no
            // kind matches and so stays empty.
            SubSerializeFunctionItem(sb, fItem);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_specific));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_parameters));
        }
        /// <summary>
        /// Subserializes the specified sb.
        /// </summary>
        /// <param name="sb">The sb.</param>
        /// <param name="fItem">The <see cref="Model.Core.FunctionItem"/> element to serialize.</param>
        private void SubSerializeFunctionItem(StringBuilder sb, Model.Core.FunctionItem fItem)
        {
            // Each writer gets the item cast to its own kind and returns on null, so only the
            // writers whose type the item has add output; an item whose type derives from more
            // than one of these kinds gets each matching section, in this order.
            if (fItem == null) return;
            SubSerializeFunctionItem_Signal(sb, fItem as Model.Core.Functions.FunctionItemSignal);
            SubSerializeFunctionItem_Valued(sb, fItem as Model.Core.Functions.FunctionItemValued);
            SubSerializeFunctionItem_Info(sb, fItem as Model.Core.Functions.FunctionItemInfo);
            SubSerializeFunctionItem_Threshold(sb, fItem as Model.Core.Functions.FunctionItemThreshold);
        }
        /// <summary>
        /// Subserializes the function item signal.
        /// </summary>
        /// <param name="sb">The sb.</param>
        /// <param name="fSignal">The signal.</param>
        private void SubSerializeFunctionItem_Signal(StringBuilder sb, Model.Core.Functions.FunctionItemSignal fSignal)
        {
            // Consumed signals come first, then the writers for each signal item subtype, all
            // inside one function_item_signal_parameters element.
            if (fSignal == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_parameters));



            //  <option_consumed_signal_item id="8">
            foreach (ConsumedSignal.ConsumedSignalObject c in fSignal.ConsumedSignals())
            {
                // One signalconsumed_parameters block per consumed signal, in the order
                // ConsumedSignals() returns them.
                SubSerializeFunctionItem_SignalConsumed(sb, c);
            }
            // Each subtype writer below receives null unless the item is of that type, and then
            // writes nothing.
            SubSerializeFunctionItem_Signal_Siren(sb, fSignal as Model.Core.Functions.FunctionItemSignalSiren);
            SubSerializeFunctionItem_Signal_TwoIntRange(sb, fSignal as Model.Core.Functions.FunctionItemSignalWithTwoIntRange);
            SubSerializeFunctionItem_Signal_Temperature(sb, fSignal as Model.Core.Functions.FunctionItemSignalTemperature);
            SubSerializeFunctionItem_Signal_TemperatureSystem(sb, fSignal as Model.Core.Functions.FunctionItemSignalTemperatureSystem);
            SubSerializeFunctionItem_Signal_Roller_Windspeed(sb, fSignal as Model.Core.Functions.FunctionItemSignalRollerblindWindSpeed);           
            SubSerializeFunctionItem_Signal_Roller_ControlledOutput(sb, fSignal as Model.Core.Functions.FunctionItemSignalRollerblindControlledOutput);
            SubSerializeFunctionItem_Signal_FourDoubleRange(sb, fSignal as Model.Core.Functions.FunctionItemSignalWithFourDoubleRange);
            SubSerializeFunctionItem_Signal_MotionDetection(sb, fSignal as Model.Core.Functions.FunctionItemSignalMotionDetection);           
            SubSerializeFunctionItem_Signal_Luxmeter(sb, fSignal as Model.Core.Functions.FunctionItemSignalLuxmeter);
            SubSerializeFunctionItem_Signal_SequenceDimmer(sb, fSignal as Model.Core.Functions.FunctionItemSignalSequenceDimmer);
            SubSerializeFunctionItem_Signal_SequenceForDali(sb, fSignal as Model.Core.Functions.FunctionItemSignalSequenceDimmerForDali);
            SubSerializeFunctionItem_Signal_CarHeatingTemperature(sb, fSignal as Model.Core.Functions.FunctionItemSignalCarHeatingTemperature);
            SubSerializeFunctionItem_Signal_SequenceControlledOutput(sb, fSignal as Model.Core.Functions.FunctionItemSignalSequenceControlledOutput);
            SubSerializeFunctionItem_Signal_OneBoolOption(sb, fSignal as Model.Core.Functions.FunctionItemSignalWithOneBoolOption);
            SubSerializeFunctionItem_Signal_MotionDetectionCompatibility(sb, fSignal as Model.Core.Functions.FunctionItemSignalMotionDetectionCompatibility);
            SubSerializeFunctionItem__Signals__RollerBlind__Rain(sb, fSignal as Model.Core.Functions.FunctionItemSignalRainSensor);
            SubSerializeFunctionItem__Signals__CompatibilityRollerblindWindSpeed( sb, fSignal as Model.Core.Functions.FunctionItemSignalCompatibilityRollerblindWindSpeed);
            SubSerializeFunctionItem_Signal_RoomPresence(sb, fSignal as Model.Core.Functions.FunctionItemSignalRoomPresence);
            SubSerializeFunctionItem_Signal_CorridorLight(sb, fSignal as Model.Core.Functions.FunctionItemSignalCorridorLight);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_parameters));
        }
        private void SubSerializeFunctionItem_SignalConsumed(StringBuilder sb, ConsumedSignal.ConsumedSignalObject fSignalConsumed)
        {
            if (fSignalConsumed == null) return;

            // The consumed entry stores only a signal id; the signal itself is looked up in the
            // installation, and an entry whose id gives no Core.Signal is skipped without writing
            // anything.
            Core.Signal aConsumedInterface = Installation[fSignalConsumed.SignalId] as Core.Signal;
            if (aConsumedInterface == null) return;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signalconsumed_parameters));
            {
                // The family is taken from the looked-up signal, not from the consumed entry.
                sb.AppendLine(GetAsXML(InstallationTags.signal_family, aConsumedInterface.Family.ToString(), false));

                sb.AppendLine(GetAsXML(InstallationTags.owner_item_name, fSignalConsumed.FunctionItemName, false));

                // The id written is the one of the signal found in the installation, through
                // base.GetAsXML so it is never filtered.
                sb.AppendLine(base.GetAsXML(InstallationTags.signal_unique_id, aConsumedInterface.UId));

                sb.AppendLine(base.GetAsXML(InstallationTags.ordinal_counter, fSignalConsumed.Ordinal));


                // The delay is written through base.GetAsXML even when it is zero; the requested
                // state goes through the filtering override after invariant-culture formatting.
                sb.AppendLine(base.GetAsXML(InstallationTags.sequence_delay_seconds, fSignalConsumed.SequenceDelaySeconds));
                sb.AppendLine(GetAsXML(InstallationTags.sequence_requested_state, fSignalConsumed.SequenceRequestedState.ToString(CultureInfo.InvariantCulture), false));


                sb.AppendLine(GetAsXMLTagOpen(InstallationTags.options));

                // Every configured option is handed to SerializeOption with null as its third
                // argument, and the options wrapper is written even when there are none.
                foreach (var option in fSignalConsumed.ConfiguredOptions)
                {
                    SerializeOption(sb, option, null);
                }

                sb.AppendLine(GetAsXMLTagClose(InstallationTags.options));

            }
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signalconsumed_parameters));

        }
        private void SubSerializeFunctionItem_Signal_Siren(StringBuilder sb, Model.Core.Functions.FunctionItemSignalSiren fSiren)
        {
            // Writes siren time, on and off times and flashing, in that order, each through
            // SerializePropertyOption.
            if (fSiren == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_siren_parameters));

            //  <option_function_item_siren_time selection="infinite">
            SerializePropertyOption(sb, InstallationTags.option_function_item_siren_time, fSiren.SirenTime);

            //<option_function_item_siren_on default="60" range=":select:|0|:multiple:|:range:1;120 x 1:end-range:"/>
            SerializePropertyOption(sb, InstallationTags.option_function_item_siren_on, fSiren.SirenTOn);

            // <option_function_item_siren_off default="60" range=":select:|0|:multiple:|:range:1;120 x 1:end-range:"/>
            SerializePropertyOption(sb, InstallationTags.option_function_item_siren_off, fSiren.SirenTOff);


            //  <option_function_item_siren_flashing selection="false" />
            SerializePropertyOption(sb, InstallationTags.function_item_siren_flashing, fSiren.SirenFlashing);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_siren_parameters));
        }
        private void SubSerializeFunctionItem_Signal_TwoIntRange(StringBuilder sb, Model.Core.Functions.FunctionItemSignalWithTwoIntRange fTwoRange)
        {
            // Both range options are written as options, and then both enable flags are written
            // through base.GetAsXML so a false flag is still present.
            if (fTwoRange == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_twointrange_parameters));

            /* avec Option_Range_One */
            SerializePropertyOption(sb, InstallationTags.option_range_one, fTwoRange.RangeOne);
            /* end Option_Range_One */

            /* avec Option_Range_Two */
            SerializePropertyOption(sb, InstallationTags.option_range_two, fTwoRange.RangeTwo);
            /* and Option_Range_Two */

            //<is_range_one_enable>false</is_range_one_enable>
            sb.AppendLine(base.GetAsXML(InstallationTags.is_range_one_enable, fTwoRange.IsRangeOneEnabled));

            //<is_range_two_enable>false</is_range_two_enable>
            sb.AppendLine(base.GetAsXML(InstallationTags.is_range_two_enable, fTwoRange.IsRangeTwoEnabled));


            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_twointrange_parameters));
        }

        private void SubSerializeFunctionItem_Signal_Temperature(StringBuilder sb, Model.Core.Functions.FunctionItemSignalTemperature fWTemp)
        {
            // Writes the temperature item's delay, always-active flag, high and low thresholds
            // with their actions, hysteresis and antifreeze value, in that order.
            if (fWTemp == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_tempertaure_parameters));
            // delay
            SerializePropertyOption(sb, InstallationTags.option_delay, fWTemp.Delay);
            //SysFunAlwaysActive - Active en mode confort
            SerializePropertyOption(sb, InstallationTags.system_fun_always_active, fWTemp.SysFunAlwaysActive);
        

            //high_temperature_threshold
            SerializePropertyOption(sb, InstallationTags.option_high_temperature_threshold, fWTemp.HighTemperatureThreshold);

            // high_temperature_action
            SerializePropertyOption(sb, InstallationTags.option_high_temperature_action, fWTemp.HighTemperatureAction);

            //low_temperature_threshold
            SerializePropertyOption(sb, InstallationTags.option_low_temperature_threshold, fWTemp.LowTemperatureThreshold);

            //low_temperature_action
            SerializePropertyOption(sb, InstallationTags.option_low_temperature_action, fWTemp.LowTemperatureAction);

            //hysteresis
            SerializePropertyOption(sb, InstallationTags.hysteresis_value, fWTemp.Hysteresis);

            //Antifreeze value
            SerializePropertyOption(sb, InstallationTags.option_antifreeze, fWTemp.Antifreeze);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_tempertaure_parameters));

        }
        private void SubSerializeFunctionItem_Signal_TemperatureSystem(StringBuilder sb, Model.Core.Functions.FunctionItemSignalTemperatureSystem fWTemp)
        {
            // Writes hysteresis and delay, then the over and under thresholds, the heat and cool
            // actions, and last the ShowTSystem flag; its options and their order differ from the
            // plain temperature writer above.
            if (fWTemp == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_temperature_system_opt_parameters));
            //hysteresis
            SerializePropertyOption(sb, InstallationTags.hysteresis_value, fWTemp.Hysteresis);

            // delay
            SerializePropertyOption(sb, InstallationTags.option_delay, fWTemp.Delay);

            // over threshold
            SerializePropertyOption(sb, InstallationTags.option_over_threshold, fWTemp.OverThreshold);

            // under threshold
            SerializePropertyOption(sb, InstallationTags.option_under_threshold, fWTemp.UnderThreshold);

            // over heat action
            SerializePropertyOption(sb, InstallationTags.option_over_heat_action, fWTemp.OverHeatAction);

            // under heat action
            SerializePropertyOption(sb, InstallationTags.option_under_heat_action, fWTemp.UnderHeatAction);

            // over cool action
            SerializePropertyOption(sb, InstallationTags.option_over_cool_action, fWTemp.OverCoolAction);

            // under cool action
            SerializePropertyOption(sb, InstallationTags.option_under_cool_action, fWTemp.UnderCoolAction);

            SerializePropertyOption(sb, InstallationTags.option_show_tsystem, fWTemp.ShowTSystem);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_temperature_system_opt_parameters));

        }
        private void SubSerializeFunctionItem_Signal_Roller_Windspeed(StringBuilder sb, Model.Core.Functions.FunctionItemSignalRollerblindWindSpeed fRW)
        {
            // Writes the six wind speed options for the rollerblind item: delays, level thresholds
            // and low-speed on and off events.
            if (fRW == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_rollerwindspeed_parameters));

            SerializePropertyOption(sb, InstallationTags.option_high_speed_delay, fRW.HighSpeedDelay);
            SerializePropertyOption(sb, InstallationTags.option_high_speed_level_threshold, fRW.HighSpeedLevelThreshold);
            SerializePropertyOption(sb, InstallationTags.option_event_low_speed_off, fRW.EventLowSpeedOff);
            SerializePropertyOption(sb, InstallationTags.option_event_low_speed_on, fRW.EventLowSpeedOn);
            SerializePropertyOption(sb, InstallationTags.option_low_speed_delay, fRW.LowSpeedDelay);
            SerializePropertyOption(sb, InstallationTags.option_low_speed_level_threshold, fRW.LowSpeedLevelThreshold);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_rollerwindspeed_parameters));
        }
        private void SubSerializeFunctionItem_Signal_Roller_ControlledOutput(StringBuilder sb, Model.Core.Functions.FunctionItemSignalRollerblindControlledOutput fRC)
        {
            // Writes the rollerblind output flags (sequence, full up/down and its reset, safe
            // condition set to up, tilt and full tilt) followed by the serial time.
            if (fRC == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_rollercontrolledoutput_parameters));

            SerializePropertyOption(sb, InstallationTags.option_issequence, fRC.IsSequence);
            SerializePropertyOption(sb, InstallationTags.option_isfullupdownenabled, fRC.IsFullUpDownEnabled);
            SerializePropertyOption(sb, InstallationTags.option_isfullupdownresetenabled, fRC.IsFullUpDownResetEnabled);
            SerializePropertyOption(sb, InstallationTags.option_issafeconditionsettoup, fRC.IsSafeConditionSetToUP);
            SerializePropertyOption(sb, InstallationTags.option_istiltenable, fRC.IsTiltEnable);
            SerializePropertyOption(sb, InstallationTags.option_isfulltiltenable, fRC.IsFullTiltEnable);
            SerializePropertyOption(sb, InstallationTags.option_serialtime, fRC.SerialTime);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_rollercontrolledoutput_parameters));
        }
        private void SubSerializeFunctionItem_Signal_FourDoubleRange(StringBuilder sb, Model.Core.Functions.FunctionItemSignalWithFourDoubleRange fFDR)
        {
            // Same layout as the two-range writer extended to four ranges: the four range options
            // first, then the four enable flags through base.GetAsXML.
            if (fFDR == null) return;
            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.function_item_signal_fourdoublerange_parameters));

            /* avec Option_IntRange_One */
            SerializePropertyOption(sb, InstallationTags.option_range_one, fFDR.RangeOne);
            /* end Option_IntRange_One */

            /* avec Option_IntRange_Two */
            SerializePropertyOption(sb, InstallationTags.option_range_two, fFDR.RangeTwo);
            /* and Option_IntRange_Two */

            /* avec Option_IntRange_Three */
            SerializePropertyOption(sb, InstallationTags.option_range_three, fFDR.RangeTree);
            /* end Option_IntRange_Three */

            /* avec Option_IntRange_Four */
            SerializePropertyOption(sb, InstallationTags.option_range_four, fFDR.RangeFour);
            /* and Option_IntRange_Four */

            //<is_range_one_enable>false</is_range_one_enable>
            sb.AppendLine(base.GetAsXML(InstallationTags.is_range_one_enable, fFDR.IsRangeOneEnabled));

            //<is_range_two_enable>false</is_range_two_enable>
            sb.AppendLine(base.GetAsXML(InstallationTags.is_range_two_enable, fFDR.IsRangeTwoEnabled));

            //<is_range_three_enable>false</is_range_three_enable>
            sb.AppendLine(base.GetAsXML(InstallationTags.is_range_three_enable, fFDR.IsRangeTreeEnabled));

            //<is_range_four_enable>false</is_range_four_enable>
            sb.AppendLine(base.GetAsXML(InstallationTags.is_range_four_enable, fFDR.IsRangeFourEnabled));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.function_item_signal_fourdoublerange_parameters));
        }
        #endregion


    }
}
