/*
 * Turns one installation signal into a serializable function-configuration output. The signal
 * comes either from a consumed signal's id or from a Signal passed in directly. Each constructor
 * follows the same order. It first creates an empty BusInterface and FCInputLinks list, then
 * copies the identity fields (relationship, names, uid, object family, part number). It may then
 * add an input link through Add, which drops a link that targets the raw function once the
 * database has been added. Next it picks analog setup (SetupAnalog) or a plain digital
 * FCPropertyInputOutput, and last it fills the bus interface by provider kind: the
 * VMODULE_MODBUS_01 part number, DCT drivers (MODBUSDCT), or channel/subnet/module-address
 * addressing. All lookups go through shared installation state (CurrentInstallation,
 * FCSerializableBase.Installation and the singleton Installation document).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations.Helpers;
using FENTATIA.Model.Serializations.Common;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    /// <summary>
    /// Represents an output of the function configuration.
    /// </summary>
    [SerializationTag(FunctionConfigurationTags.output)]
    internal class FCOutput : FCInputOutput
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FCOutput" /> class.
        /// </summary>
        /// <param name="uniqueId">The unique identifier.</param>
        /// <param name="outputNumber">The output number.</param>
        public FCOutput(int uniqueId, int? outputNumber = null)
            : base(uniqueId)
        {
            // This constructor sets only the uid and an empty link list, so callers fill the
            // remaining fields. The outputNumber argument is not read here.
            FCInputLinks = new List<FCSerializableBase>();
        }

        /// <summary>
        /// Gets the file serialization helper.
        /// </summary>
        /// <value>
        /// The file serialization helper.
        /// </value>
        private static FileSerializationHelper FileSerializationHelper
        {
            get
            {
                // The helper is fetched through its GetInstance singleton on each access rather
                // than cached in a field.
                return FileSerializationHelper.GetInstance();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FCOutput"/> class from a consumed signal.
        /// </summary>
        /// <param name="fSigCons">The consumed signal.</param>
        /// <param name="isInverted">if set to <c>true</c> the input link is inverted.</param>
        /// <param name="outputNumber">The output number.</param>
        /// <param name="outputAction">The output action.</param>
        /// <param name="delayOn">The delay on.</param>
        /// <param name="delayOff">The delay off.</param>
        /// <param name="changedUid">The changed uid.</param>
        public FCOutput(ConsumedSignalObject fSigCons, bool isInverted = false, int? outputNumber = null, FunctionConfigurationTagsContent? outputAction = null, int? delayOn = null, int? delayOff = null, int? changedUid = null)
            : base(fSigCons.SignalId)
        {
            // Both objects are created before the installation lookup. If the id does not resolve
            // to a Signal, the output still has a non-null bus interface and link list, but no
            // identity, properties or link.
            this.BusInterface = new FCBusInterface();
            this.FCInputLinks = new List<FCSerializableBase>();

            // The consumed signal only carries ids, so the real Signal is looked up in the current
            // installation. Its Provider is used throughout without a null check, so the signal is
            // expected to have a provider.
            if (CurrentInstallation[fSigCons.SignalId] is Signal signalFieldInstallation)
            {
                // The bus interface's ObjectId is the uid of the providing device, not the
                // signal's own uid, which is set into UId a few lines below.
                this.BusInterface.ObjectId = signalFieldInstallation.Provider.UId;

                this.Relationship = FileSerializationHelper.GetRelationship(signalFieldInstallation);
                this.SystemName = FileSerializationHelper.GetSysName(signalFieldInstallation);
                this.DisplayName = signalFieldInstallation.Name;
                this.DebugName = signalFieldInstallation.GetDebugName();
                this.UId = signalFieldInstallation.UId;
                // The object family comes from this class's override of GetTagObjectFamily, which
                // combines direction and analog work mode.
                this.ObjectFamily = GetTagObjectFamily(signalFieldInstallation);

                this.PartNumber = signalFieldInstallation.Provider.PartNumber.ToUserString();
                this.PartNumberDisplay = signalFieldInstallation.Provider.PartNumberDisplay;

                FCInputLink fCInputLink = null;

                if (changedUid != null)
                {
                    // When changedUid is given, the link points at that uid instead of the
                    // consumed signal's function id. For example, changedUid 42 yields a link
                    // whose UId is 42 whatever FuntionId holds.
                    fCInputLink = new FCInputLink((int)changedUid);
                }
                else
                {
                    fCInputLink = new FCInputLink(fSigCons.FuntionId);
                }

                if (isInverted)
                {
                    // Inverted is assigned only when true, so a non-inverted link keeps the
                    // default value of FCInputLink.
                    fCInputLink.Inverted = isInverted;
                }

                // Output type, delays and output number are copied as given, so null arguments
                // leave these link fields null.
                fCInputLink.OutputType = outputAction;
                fCInputLink.DelayOff = delayOff;
                fCInputLink.DelayOn = delayOn;
                fCInputLink.OutputNumber = outputNumber;

                // The link is kept unless the function database is already added and the link
                // targets the raw function's uid. Add applies the same test again before
                // appending.
                if (!FCSerializableBase.Installation.IsDatabaseAlreadyAdded || fCInputLink.UId != FCSerializableBase.Installation.FnDataBase.RawFunction.UId)
                {
                    this.Add(fCInputLink);
                }

                var isAnalogicSignal = false;

                //set property
                if (signalFieldInstallation.Provider is Module)
                {
                    // A module signal counts as analog when its work mode is analog dimmer or
                    // motor. It also counts as analog for any signal on the VMODULE_MODBUS_01 part
                    // number, whatever its work mode.
                    if (signalFieldInstallation.CurrentWorkMode.IsAnalogDimmerOrMotor() || signalFieldInstallation.Provider.PartNumber == "VMODULE_MODBUS_01")
                    {
                        isAnalogicSignal = true;
                    }
                }

                if (isAnalogicSignal)
                {
                    // The consumed-signal overload of SetupAnalog is used, with false for the
                    // push-button flag and low priority for analogue values.
                    this.SetupAnalog(fSigCons, (Module)signalFieldInstallation.Provider, false, SchedulerPriority.LOW_PRIORITY);
                }
                else
                {
                    FCPropertyInputOutput fCPropertyInputOutput = new FCPropertyInputOutput();
                    // Digital outputs get only the connected module. GetConnectedModule receives
                    // null when the provider is not a Module.
                    fCPropertyInputOutput.ConnectedModule = this.GetConnectedModule(signalFieldInstallation.Provider as Module);

                    //Skip filter if it is null or without models
                    if (fCPropertyInputOutput.Filter != null && fCPropertyInputOutput.Filter.Count == 0)
                    {
                        // A filter that exists but holds no entries is nulled so it is not
                        // serialized as an empty element.
                        fCPropertyInputOutput.Filter = null;
                    }

                    this.FCProperties = fCPropertyInputOutput;
                }

                // Bus-interface details are written only for Module providers. Other providers
                // leave BusInterface with just ObjectId set.
                if (signalFieldInstallation.Provider is Module providerModule)
                {
                    if (signalFieldInstallation.Provider.PartNumber == "VMODULE_MODBUS_01")
                    {
                        // VMODULE_MODBUS_01 providers get their bus options from
                        // ManageVModuleModbusOptions and skip the DCT and channel paths, with
                        // internal linking passed as false.
                        ManageVModuleModbusOptions(signalFieldInstallation, this.BusInterface, false);
                    }
                    else
                    {
                        if (providerModule.IsDriverDct() || signalFieldInstallation.Provider.PartNumber.IsOldDriverDctRtu())
                        {
                            // DCT driver modules, and part numbers that qualify as old DCT RTU
                            // drivers, are addressed by instrument id and variable name on the
                            // MODBUSDCT bus.
                            this.BusInterface.BusType = BusTypes.MODBUSDCT;
                            this.BusInterface.InstrumentId = signalFieldInstallation.Provider.UId;
                            this.BusInterface.VariableName = signalFieldInstallation.AnalogInfo.VarName;

                            // AnalogInfo is dereferenced here without a null check, so DCT signals
                            // are expected to carry analog info.
                            var isCounter = signalFieldInstallation.AnalogInfo.VarName.Contains("counter");
                            if (isCounter)
                            {
                                // Only the exact names counter1, counter2 and counter3 get a
                                // digits-format variable name. Another name that merely contains
                                // "counter", such as counter4, leaves CounterDigitsVariableName
                                // unset.
                                if (signalFieldInstallation.AnalogInfo.VarName.Equals("counter1"))
                                {
                                    this.BusInterface.CounterDigitsVariableName = "counterFormat1";
                                }
                                else if (signalFieldInstallation.AnalogInfo.VarName.Equals("counter2"))
                                {
                                    this.BusInterface.CounterDigitsVariableName = "counterFormat2";
                                }
                                else if (signalFieldInstallation.AnalogInfo.VarName.Equals("counter3"))
                                {
                                    this.BusInterface.CounterDigitsVariableName = "counterFormat3";
                                }
                            }

                            this.BusInterface.InstrumentId = signalFieldInstallation.Provider.UId;
                            this.BusInterface.VariableName = signalFieldInstallation.AnalogInfo.VarName;

                            // Read and write addresses are cleared to null, so a DCT entry is
                            // identified by InstrumentId and VariableName.
                            this.BusInterface.ReadAddress = null;
                            this.BusInterface.WriteAddress = null;

                            // Set group info
                            SetInfoGroup(signalFieldInstallation, out int id, out string invariant, out string userName);

                            // The group id is formatted with the invariant culture, so the
                            // serialized text does not change with the machine's locale.
                            this.BusInterface.GroupId = id.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            this.BusInterface.GroupInvariant = invariant;
                            this.BusInterface.GroupUserName = userName;
                        }
                        else
                        {
                            if (!signalFieldInstallation.CurrentWorkMode.IsAnalogDimmerOrMotor())
                            {
                                // Non-DCT modules get a channel only when the work mode is not
                                // analog dimmer or motor.
                                this.BusInterface.Channel = (int)signalFieldInstallation.ChannelAsByte();
                            }

                            var moduleCurrent = signalFieldInstallation.Provider as Module;

                            // On SimpleDupline networks the channel is assigned regardless of work
                            // mode, so analog dimmer or motor signals there still get a channel.
                            if (moduleCurrent.NetFamily == NetworkFamilies.SimpleDupline)
                            {
                                this.BusInterface.Channel = (int?)signalFieldInstallation.ChannelAsByte();
                            }

                            // The subnet is derived by SerializationSupport from the provider
                            // module.
                            this.BusInterface.SubNet = SerializationSupport.GetNetworkForSerialization(moduleCurrent as Module);

                            // Field substantiation
                            if (moduleCurrent.NetFamily != NetworkFamilies.SimpleDupline)
                            {
                                // A module address is written only for networks other than
                                // SimpleDupline, so SimpleDupline outputs have a channel but no
                                // module address.
                                this.BusInterface.ModuleAddress = (int?)moduleCurrent.AddressAsByte();
                            }

                            // The bus type is the last field set on this path and comes from
                            // GetBusType with the module and the signal.
                            this.BusInterface.BusType = GetBusType(moduleCurrent as Module, signalFieldInstallation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FCOutput" /> class.
        /// </summary>
        /// <param name="fSig">The f sig.</param>
        /// <param name="changedUid">The changed uid.</param>
        public FCOutput(Signal fSig, int changedUid)
            : base(fSig.UId)
        {
            // This constructor starts from a Signal and a mandatory replacement uid for the input
            // link, and has no consumed-signal lookup.
            this.BusInterface = new FCBusInterface();
            this.FCInputLinks = new List<FCSerializableBase>();

            var fieldSignal = fSig;

            this.Relationship = FileSerializationHelper.GetRelationship(fieldSignal);
            // DisplayName takes the system name from the helper, whereas the other constructors
            // use the signal's Name. SystemName is not set in this constructor.
            this.DisplayName = FileSerializationHelper.GetSysName(fieldSignal);
            this.DebugName = fieldSignal.GetDebugName();
            this.UId = fieldSignal.UId;
            this.ObjectFamily = GetTagObjectFamily(fieldSignal);

            this.PartNumber = fieldSignal.Provider.PartNumber.ToUserString();
            this.PartNumberDisplay = fieldSignal.Provider.PartNumberDisplay;

            this.BusInterface.ObjectId = fieldSignal.Provider.UId;

            // The link always targets changedUid. It carries no inversion, output type, delay or
            // output number.
            FCInputLink fCInputLink = new FCInputLink(changedUid);

            // The raw-function test is the same one that Add repeats, so a link to the raw
            // function is dropped once the database is added.
            if (!FCSerializableBase.Installation.IsDatabaseAlreadyAdded || fCInputLink.UId != FCSerializableBase.Installation.FnDataBase.RawFunction.UId)
            {
                this.Add(fCInputLink);
            }

            //GUIDE SET PROPERTIES
            //GUIDE SET PROPERTIES
            //GUIDE SET PROPERTIES
            //GUIDE SET PROPERTIES
            //GUIDE SET PROPERTIES
            bool isAnalogicSignal = false;

            // The analog test matches the consumed constructor: a Module provider with an analog
            // dimmer/motor work mode, or the VMODULE_MODBUS_01 part number.
            if (fieldSignal.Provider is Module && (fieldSignal.CurrentWorkMode.IsAnalogDimmerOrMotor() || fSig.Provider.PartNumber == "VMODULE_MODBUS_01"))
            {
                isAnalogicSignal = true;
            }

            if (isAnalogicSignal)
            {
                // The Signal overload of SetupAnalog is used, with no internal-linking flag.
                this.SetupAnalog(fSig, fieldSignal.Provider as Module, SchedulerPriority.LOW_PRIORITY);
            }
            else
            {
                FCPropertyInputOutput fCPropertyInputOutput = new FCPropertyInputOutput();
                // As in the other constructors, a non-Module provider passes null to
                // GetConnectedModule.
                fCPropertyInputOutput.ConnectedModule = this.GetConnectedModule(fieldSignal.Provider as Module);

                //Skip filter if it is null or without models
                if (fCPropertyInputOutput.Filter != null && fCPropertyInputOutput.Filter.Count == 0)
                {
                    fCPropertyInputOutput.Filter = null;
                }

                this.FCProperties = fCPropertyInputOutput;
            }

            //BUSINTERFACE SETUP
            //BUSINTERFACE SETUP
            //BUSINTERFACE SETUP
            //BUSINTERFACE SETUP
            //BUSINTERFACE SETUP
            if (fSig.Provider is Module providerModule)
            {
                // Unlike the other two constructors, this path has no DCT branch. Every Module
                // other than VMODULE_MODBUS_01 is addressed by channel, subnet and module address.
                if (fSig.Provider.PartNumber == "VMODULE_MODBUS_01")
                {
                    ManageVModuleModbusOptions(fSig, this.BusInterface, false);
                }
                else
                {
                    // The channel is set here for every work mode, including analog dimmer or
                    // motor.
                    this.BusInterface.Channel = (int?)fSig.ChannelAsByte();
                    var moduleCurrent = fSig.Provider as Module;

                    if (moduleCurrent.NetFamily == NetworkFamilies.SimpleDupline)
                    {
                        this.BusInterface.Channel = (int?)fSig.ChannelAsByte();
                    }

                    this.BusInterface.SubNet = SerializationSupport.GetNetworkForSerialization(moduleCurrent as Module);

                    // Field substantiation
                    if (moduleCurrent.NetFamily != NetworkFamilies.SimpleDupline)
                    {
                        // As elsewhere, SimpleDupline modules get no module address.
                        this.BusInterface.ModuleAddress = (int?)moduleCurrent.AddressAsByte();
                    }

                    this.BusInterface.BusType = GetBusType(moduleCurrent as Module, fieldSignal);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FCOutput"/> class.
        /// The signal is used to get the serialization info.
        /// </summary>
        /// <param name="fSig">The signal.</param>
        /// <param name="isInternallyLinked">if set to <c>true</c> the output is internally linked.</param>
        public FCOutput(Signal fSig, bool isInternallyLinked = false)
            : base(fSig.UId)
        {
            this.BusInterface = new FCBusInterface();
            this.FCInputLinks = new List<FCSerializableBase>();

            var fieldSignal = fSig;
            // Relationship and DisplayName are read straight from the signal instead of through
            // FileSerializationHelper.
            this.Relationship = fieldSignal.Relationship;
            this.DisplayName = fieldSignal.Name;
            this.DebugName = fieldSignal.GetDebugName();
            this.UId = fieldSignal.UId;
            this.ObjectFamily = GetTagObjectFamily(fieldSignal);

            this.PartNumber = fieldSignal.Provider.PartNumber.ToUserString();
            this.PartNumberDisplay = fieldSignal.Provider.PartNumberDisplay;

            this.BusInterface.ObjectId = fieldSignal.Provider.UId;

            var isAnalogicSignal = false;

            if (fieldSignal.Provider is Module && (fieldSignal.CurrentWorkMode.IsAnalogDimmerOrMotor() || fSig.Provider.PartNumber == "VMODULE_MODBUS_01"))
            {
                isAnalogicSignal = true;
            }

            if (isAnalogicSignal)
            {
                // The internal-linking flag is forwarded so analog properties also record it.
                this.SetupAnalog(fSig, fieldSignal.Provider as Module, SchedulerPriority.LOW_PRIORITY, isInternallyLinked);
            }
            else
            {
                FCPropertyInputOutput fCPropertyInputOutput = new FCPropertyInputOutput();
                fCPropertyInputOutput.ConnectedModule = this.GetConnectedModule(fieldSignal.Provider as Module);
                if (isInternallyLinked)
                {
                    // IsInternallyLinked is written only when true, leaving the property's default
                    // otherwise.
                    fCPropertyInputOutput.IsInternallyLinked = isInternallyLinked;
                }

                //Skip filter if it is null or without models
                if (fCPropertyInputOutput.Filter != null && fCPropertyInputOutput.Filter.Count == 0)
                {
                    fCPropertyInputOutput.Filter = null;
                }

                this.FCProperties = fCPropertyInputOutput;
            }

            //busInterface setup
            if (fieldSignal.Provider is Module)
            {
                if (fieldSignal.Provider.PartNumber == "VMODULE_MODBUS_01")
                {
                    // The internal-linking flag is passed on to the VMODULE_MODBUS_01 option
                    // handling.
                    ManageVModuleModbusOptions(fSig, this.BusInterface, isInternallyLinked);
                }
                else
                {
                    // This DCT branch mirrors the consumed-signal constructor, including the
                    // counter1–counter3 format names and the group info.
                    if ((fieldSignal.Provider as Module).IsDriverDct() || fieldSignal.Provider.PartNumber.IsOldDriverDctRtu())
                    {
                        this.BusInterface.BusType = BusTypes.MODBUSDCT;
                        this.BusInterface.InstrumentId = fieldSignal.Provider.UId;
                        this.BusInterface.VariableName = fieldSignal.AnalogInfo.VarName;

                        var isCounter = fieldSignal.AnalogInfo.VarName.Contains("counter");
                        if (isCounter)
                        {
                            if (fieldSignal.AnalogInfo.VarName.Equals("counter1"))
                            {
                                this.BusInterface.CounterDigitsVariableName = "counterFormat1";
                            }
                            else if (fieldSignal.AnalogInfo.VarName.Equals("counter2"))
                            {
                                this.BusInterface.CounterDigitsVariableName = "counterFormat2";
                            }
                            else if (fieldSignal.AnalogInfo.VarName.Equals("counter3"))
                            {
                                this.BusInterface.CounterDigitsVariableName = "counterFormat3";
                            }
                        }

                        this.BusInterface.InstrumentId = fieldSignal.Provider.UId;
                        this.BusInterface.VariableName = fieldSignal.AnalogInfo.VarName;

                        this.BusInterface.ReadAddress = null;
                        this.BusInterface.WriteAddress = null;

                        //Group Info
                        SetInfoGroup(fieldSignal, out int id, out string invariant, out string userName);

                        // The group id is written in invariant-culture text, as in the
                        // consumed-signal constructor.
                        this.BusInterface.GroupId = id.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        this.BusInterface.GroupInvariant = invariant;
                        this.BusInterface.GroupUserName = userName;
                    }
                    else
                    {
                        // Here the channel is set for every non-DCT module regardless of work
                        // mode.
                        this.BusInterface.Channel = (int?)fieldSignal.ChannelAsByte();

                        var moduleCurrent = fSig.Provider as Module;
                        this.BusInterface.SubNet = SerializationSupport.GetNetworkForSerialization(moduleCurrent as Module);

                        // Field substantiation
                        if (moduleCurrent.NetFamily != NetworkFamilies.SimpleDupline)
                        {
                            this.BusInterface.ModuleAddress = (int?)moduleCurrent.AddressAsByte();
                        }

                        this.BusInterface.BusType = GetBusType(moduleCurrent as Module, fieldSignal);
                    }
                }
            }
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the f c input links.
        /// </summary>
        /// <value>
        /// The f c input links.
        /// </value>
        [SerializationTag(FunctionConfigurationTags.inputs)]
        public List<FCSerializableBase> FCInputLinks
        {
            // The list is serialized under the inputs tag. Each constructor initializes it, so Add
            // can append without a null check.
            get;
            set;
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Adds the specified function configuration input link.
        /// </summary>
        /// <param name="fcInLink">The function configuration input link.</param>
        internal void Add(FCInputLink fcInLink)
        {
            // A link is appended unless the function database is already added and the link's UId
            // equals the raw function's uid. For example, with the database added and raw uid 7, a
            // link with UId 7 is skipped while one with UId 8 is kept. This also applies to links
            // added by the constructors.
            if (!FCSerializableBase.Installation.IsDatabaseAlreadyAdded || fcInLink.UId != FCSerializableBase.Installation.FnDataBase.RawFunction.UId)
            {
                this.FCInputLinks.Add(fcInLink);
            }
        }
        #endregion Public Methods

        #region Private Methods


        /// <summary>
        /// Setups the analog.
        /// </summary>
        /// <param name="fSigCons">The consumed signal.</param>
        /// <param name="provider">The provider.</param>
        private void SetupAnalog(ConsumedSignalObject fSigCons, Module provider, bool isPushButtonForDimmerControl, SchedulerPriority priorityCustomForAnalogueValue = SchedulerPriority.LOW_PRIORITY)
        {
            // If the consumed signal's id does not resolve to a Signal, nothing happens and
            // FCProperties keeps its previous value.
            var signal = CurrentInstallation[fSigCons.SignalId] as Signal;
            if (signal != null)
            {
                var currentSignal = signal;

                var fcProperty = new FCPropertyInputOutput();

                // An output signal gets an auto-refresh interval unless the document's
                // AnalogueOutputUpdate setting is "Off". Any other value is parsed as an integer,
                // so a non-numeric string makes Convert.ToInt32 throw.
                if (currentSignal.Direction == SignalDirections.Output && !FENTATIA.Model.Installation.Installation.GetInstance().Document.AnalogueOutputUpdate.Equals("Off"))
                {
                    // The setting is multiplied by 60; for example "5" gives an interval of 300.
                    fcProperty.AutoRefreshInterval = Convert.ToInt32(FENTATIA.Model.Installation.Installation.GetInstance().Document.AnalogueOutputUpdate) * 60;
                }

                // The connected module is taken from the signal's own provider; the provider
                // argument is not used for this.
                fcProperty.ConnectedModule = this.GetConnectedModule(currentSignal.Provider as Module);

                if (currentSignal.AnalogInfo != null)
                {
                    // When analog info exists, SetupAnalogData fills the range and scaling from it
                    // with the given priority, and the fixed dimmer/motor defaults below are
                    // skipped.
                    this.SetupAnalogData(currentSignal.AnalogInfo, fcProperty, currentSignal, priorityCustomForAnalogueValue);
                }
                else if (currentSignal.CurrentWorkMode.IsAnalogDimmerOrMotor())
                {
                    // Without analog info, an analog dimmer or motor gets a fixed 0–100 range both
                    // internally and externally, a multiplier of 1, the UNIT measure and exponent
                    // 1. Its invalid value is "0".
                    fcProperty.MinValue = 0;
                    fcProperty.MaxValue = 100;
                    fcProperty.ExternalRangeMin = 0;
                    fcProperty.ExternalRangeMax = 100;
                    fcProperty.Multiplier = 1;
                    fcProperty.MeasureUnit = Utils.CreateTagForMeasureUnit(FENTATIA.Common.MeasureUnits.UNIT);
                    fcProperty.UnitEsponent = 1;
                    fcProperty.InvalidValue = "0";
                    // Dimmer and motor outputs also receive their group and a smart command chosen
                    // by the provider's part number on the bus interface.
                    this.BusInterface.Group = currentSignal.GetGroupAsNullable();
                    this.BusInterface.SmartCommand = this.GetSmartCommandForCurrentPartNumber(currentSignal.Provider.PartNumber);
                }

                // Skip filter if it is null or without models
                if (fcProperty.Filter != null && fcProperty.Filter.Count == 0)
                {
                    fcProperty.Filter = null;
                }

                // FCProperties is replaced wholesale, discarding anything a constructor set
                // earlier.
                this.FCProperties = fcProperty;
            }
        }

        /// <summary>
        /// Setups the analog.
        /// </summary>
        /// <param name="fSig">The f signal.</param>
        /// <param name="provider">The provider.</param>
        private void SetupAnalog(Signal fSig, Module provider, SchedulerPriority priorityCustomForAnalogueValue = SchedulerPriority.LOW_PRIORITY, bool isInternallyLinked = false)
        {
            // This overload takes the Signal directly, so there is no lookup and no case where the
            // signal is missing.
            var currentSignal = fSig;

            var fcProperty = new FCPropertyInputOutput();
            // Unlike the consumed-signal overload, the connected module comes from the provider
            // argument, which callers pass as the signal's provider cast to Module (null if it is
            // not a Module).
            fcProperty.ConnectedModule = this.GetConnectedModule(provider);

            if (currentSignal.Direction == SignalDirections.Output && !FENTATIA.Model.Installation.Installation.GetInstance().Document.AnalogueOutputUpdate.Equals("Off"))
            {
                // The AnalogueOutputUpdate value is parsed and multiplied by 60 just as in the
                // consumed-signal overload, so "10" yields 600.
                fcProperty.AutoRefreshInterval = Convert.ToInt32(FENTATIA.Model.Installation.Installation.GetInstance().Document.AnalogueOutputUpdate) * 60;
            }

            if (isInternallyLinked)
            {
                // The internal-linking flag is stored only when true.
                fcProperty.IsInternallyLinked = isInternallyLinked;
            }

            if (currentSignal.AnalogInfo != null)
            {
                // Analog info takes precedence. The dimmer/motor defaults apply only when
                // AnalogInfo is null and the work mode is analog dimmer or motor. Otherwise only
                // the connected module, refresh interval and link flag are set.
                this.SetupAnalogData(currentSignal.AnalogInfo, fcProperty, fSig, priorityCustomForAnalogueValue);
            }
            else if (currentSignal.CurrentWorkMode.IsAnalogDimmerOrMotor())
            {
                fcProperty.MinValue = 0;
                fcProperty.MaxValue = 100;
                fcProperty.ExternalRangeMin = 0;
                fcProperty.ExternalRangeMax = 100;
                fcProperty.Multiplier = 1;
                fcProperty.MeasureUnit = Utils.CreateTagForMeasureUnit(FENTATIA.Common.MeasureUnits.UNIT);
                fcProperty.UnitEsponent = 1;
                fcProperty.InvalidValue = "0";
                this.BusInterface.Group = currentSignal.GetGroupAsNullable();
                this.BusInterface.SmartCommand = this.GetSmartCommandForCurrentPartNumber(currentSignal.Provider.PartNumber);
            }

            // Skip filter if it is null or without models
            if (fcProperty.Filter != null && fcProperty.Filter.Count == 0)
            {
                // An empty filter is nulled before the properties are stored, matching the digital
                // path.
                fcProperty.Filter = null;
            }

            this.FCProperties = fcProperty;
        }

        /// <summary>
        /// Gets the tag object family.
        /// </summary>
        /// <param name="signal">The f sig.</param>
        /// <returns></returns>
        protected override FunctionConfigurationTagsContent GetTagObjectFamily(Signal signal)
        {
            // The result starts as core__undefined, which is returned for NotApplicable and any
            // unlisted direction. For example, an Output with an analog dimmer work mode maps to
            // analog_output, and an Input with a digital work mode maps to digital_input.
            var result = FunctionConfigurationTagsContent.core__undefined;

            switch (signal.Direction)
            {
                case SignalDirections.Input:
                    // Input and output use the same test: an analog dimmer/motor work mode selects
                    // the analog tag, anything else the digital one.
                    if (signal.CurrentWorkMode.IsAnalogDimmerOrMotor())
                    {
                        result = FunctionConfigurationTagsContent.analog_input;
                    }
                    else
                    {
                        result = FunctionConfigurationTagsContent.digital_input;
                    }

                    break;

                case SignalDirections.Output:
                    if (signal.CurrentWorkMode.IsAnalogDimmerOrMotor())
                    {
                        result = FunctionConfigurationTagsContent.analog_output;
                    }
                    else
                    {
                        result = FunctionConfigurationTagsContent.digital_output;
                    }

                    break;

                case SignalDirections.NotApplicable:
                default:
                    break;
            }

            return result;
        }

        #endregion Private Methods
    }
}
