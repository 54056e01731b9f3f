/*
 * Models a Dupline dimmer module with 64 DALI channels as lists of signals kept by position and a
 * table of options kept by key. OnInit runs after the base initialization and sets the revision
 * range. It then creates 64 hidden DALI outputs with five related signals each, then 64 Iglass
 * outputs, then six diagnostic signals, and rebuilds the property table with a mapping option and
 * 64 dimmer options. Every accessor reads a fixed list position or table key, so the creation
 * order in OnInit is what makes them return the right object. OnGetDimmerProperty and
 * OnGetIglassSignal pair a DALI output with its option or Iglass output, and SwitchToRevision
 * shows or hides the ballast diagnostic by revision.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Diagnostics;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Templates;
    using FENTATIA.ObjectModel;
    using Dispatcher.Library;
    using System;
    using System.Globalization;

    /// <summary>
    /// Descrizione di riepilogo per PNSB2DALI230
    /// </summary>
    class PNSB2DALI230 : PNSHDimmer
    {
        #region Constructor/Destructor

        /// <summary>
        /// Initializes a new instance of the PNSB2DALI230 class.
        /// </summary>
        public PNSB2DALI230() : base("SB2DALI230", ElementFamilies.Module__Dimmer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PNSB2DALI230 class.
        /// </summary>
        public PNSB2DALI230(int idToRestore) : base("SB2DALI230", ElementFamilies.Module__Dimmer, idToRestore)
        {
        }

        /// <summary>
        /// Factory entry point driven by an InstanceParameter. Whether a stored Uid is present
        /// decides which constructor runs, and the location is copied onto the new module
        /// afterwards. instParam itself is read without a null check, so it must be supplied.
        /// </summary>
        public static PNSB2DALI230 GetNewInstance(InstanceParameter instParam)
        {
            // A Uid with a value selects the restoring constructor so the module keeps that
            // identifier; for example, Uid = 42 gives new PNSB2DALI230(42). An empty Uid falls
            // through to the parameterless constructor, which passes no identifier to the base.
            PNSB2DALI230 mod = (instParam.Uid.HasValue) ?
                new PNSB2DALI230(instParam.Uid.Value) :
                new PNSB2DALI230();
            // The location is assigned only after the chosen constructor has finished, so nothing
            // that runs inside the constructor sees it. The value is passed on as it stands, null
            // included.
            mod.CurrentLocation = instParam.Location;
            return mod;
        }

        #endregion

        #region Initialization method

        /// <summary>
        /// Builds the whole signal and option layout of the module. The order of the steps below is
        /// part of the contract. The accessors further down read ProvidedSignals by position and
        /// Properties by key, so adding, removing or reordering a creation call here shifts what
        /// every later positional accessor returns.
        /// </summary>
        protected override void OnInit()
        {
            // The base initialization runs first, so everything set below replaces what the base
            // class may have placed in Revision, BusLoad or Properties. Properties in particular
            // is cleared further down before being refilled, so options added by the base do not
            // survive this override.
            base.OnInit();

            // Family 26 and sub-family 16 are the numeric type codes stored for this module. They
            // are written as fixed values and are not derived from anything else in this class.
            Revision.TypeFamily = 26;
            Revision.TypeSubFamily = 16;
            // The upper limit is the highest revision named in the switch of SwitchToRevision.
            // This limit and that method therefore cover the same top revision.
            ModuleRevision.Rev MaxFwRevision = ModuleRevision.Rev.Rev_6_SwitchEnableDali;
            // The enum value is turned into its integer value and then narrowed to a byte. The
            // byte cast is unchecked by default, so only the low eight bits of that integer reach
            // MaxFwRevision.
            int MaxFwRevision1 = Convert.ToInt32(MaxFwRevision);
            Revision.MaxFwRevision = (byte)MaxFwRevision1;
            // Current starts equal to MaxFwRevision, so a freshly initialised module is at its
            // newest revision. OnInit does not call SwitchToRevision, so the ballast diagnostic
            // created below keeps whatever visibility and enabled state its creation gave it until
            // a switch actually happens.
            Revision.Current = (byte)MaxFwRevision;
            // The lower limit is the lowest revision named in SwitchToRevision. It is stored
            // through an int cast, while Current and MaxFwRevision receive byte values.
            Revision.MinFwRevision = (int)ModuleRevision.Rev.Rev_0_CommandBusLineDectectionLongFrame;

            // Each compatibility entry is one comma-separated string of revision numbers, not a
            // list of separate numbers, so a whole group goes in with a single Add. The numbers
            // are split four and four across the two strings.
            Revision.Compatibility.Add("0,1,2,3");
            // The second group is added after the first, so it is the second item of
            // Compatibility. Its text runs from 4 to 7 and is stored exactly as written.
            Revision.Compatibility.Add("4,5,6,7");

            // Definisce i requisiti di carico di rete come carico imporre dal modulo alla linea per trasferire i dati al PC
            BusLoad = new BusLoad(1, 4.5);

            // First block: one hidden DALI output per channel, with i running from 1 to 64. If the
            // output list holds nothing before this loop, channel i lands at output position i -
            // 1, which is where SignalOutputNVirtual and SignalHiddenFeedbackN read it; for
            // example, channel 17 lands at position 16.
            for (int i = 1; i <= 64; i++)
            {
                // The channel number i is passed as both numeric arguments, no parent signal is
                // given, and the final flag is true. The related signals created below differ on
                // exactly these points: they pass this output as parent and false as the flag.
                ISignal sgnOut = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_DimmerDali, i, i, null, true);
                // Only the DALI output itself is hidden here. This loop sets no visibility on its
                // five related signals, and the Iglass loop sets none on its outputs, so those
                // keep whatever the factory gave them.
                sgnOut.Visibility = Visibilities.HiddenToTheUser;

                // The five related signals use blocks of 64 numbers laid side by side. For i = 1
                // the first numbers are 193, 257, 321, 385 and 449; for i = 64 they are 256, 320,
                // 384, 448 and 512. Together with 1 to 64 for the DALI outputs and 129 to 192 for
                // the Iglass outputs, no two output signals of this module share a first number.
                // Every related signal still carries the channel i as its second argument.
                sgnOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, i + 192, i, sgnOut, false));
                // Second related signal of the channel, first numbers 257 to 320. It has the same
                // modality as the first and differs only in the block its number falls in.
                sgnOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, i + 256, i, sgnOut, false));
                // Third related signal, first numbers 321 to 384. Its place among the related
                // signals is fixed by the order of these Add calls.
                sgnOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, i + 320, i, sgnOut, false));
                // Fourth related signal, first numbers 385 to 448. It is the last one with the
                // plain dimmer modality.
                sgnOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, i + 384, i, sgnOut, false));
                // The fifth signal added is the only one with the hidden dimmer modality, first
                // numbers 449 to 512. The SignalHiddenFeedbackN accessors read RelatedSignals[4],
                // so this must stay the fifth entry. Inserting another related signal ahead of it
                // would make every one of those accessors return a different signal.
                sgnOut.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Hidden, i + 448, i, sgnOut, false));

                (sgnOut as Signal).Relationship = "dimmer";
                (sgnOut as Signal).SystemName = "dimmer";

                // This loop adds only the DALI output to ProvidedSignals. Its five related signals
                // are reached through the output's RelatedSignals, and that is the path the
                // hidden-feedback accessors take to find them.
                ProvidedSignals[SignalDirections.Output].Add(sgnOut);
            }


            // Second block: 64 Iglass outputs appended after the DALI outputs, so Iglass channel i
            // sits at position 63 + i, for example 64 for channel 1 and 127 for channel 64. Unlike
            // the first loop, these get no parent, no related signals, no Relationship or
            // SystemName, and false as the final factory flag.
            for (int i = 1; i <= 64; i++)
            {
                // The first number i + 128 runs from 129 to 192, the block just below the related
                // signals' 193 to 512. The channel i is still passed as the second argument, so
                // Iglass i and DALI i carry the same channel number.
                ISignal sgnOut = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, i + 128, i, null, false);

                // Position in the output list is the only link between an Iglass output and its
                // DALI channel. OnGetIglassSignal relies on that position, through
                // SignalOutputIglassN, to pair them.
                ProvidedSignals[SignalDirections.Output].Add(sgnOut);
            }

            // Diagnostica generale
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 65, 1, true));
            // Presence is the first diagnostic added, and SignalDiagnostic1Presence reads
            // diagnostic position 0. Naming the signal through that accessor therefore only
            // reaches the signal just created because the Add comes first and nothing sits ahead
            // of it in the diagnostic list.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            // Configuration-ok diagnostic, second in the list at position 1. It is created with
            // first number 66 and the same lowest scheduling priority as presence.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 66, 1, true));
            // The name is set through the accessor at position 1, in the same way as the presence
            // signal, so this line must stay after the Add above it.
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index is built in several steps instead of one Add because it needs
            // analog settings attached. The signal is created and cast to Signal so that
            // AnalogInfo can be set, the option is configured, and only then is the signal added.
            // If the factory returned something that is not a Signal, the as cast gives null and
            // the AnalogInfo assignment below throws.
            Signal qualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 66, 1, true) as Signal;
            // The option comes from the factory for the quality-index family and is cast to
            // OptionAnalogueSignal. Every setting below assumes that cast succeeded; a null here
            // would fail on the first property write.
            OptionAnalogueSignal opQualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            // The reading is bounded to the range 0 to 100, which fits the percentage unit
            // assigned a few lines further down.
            opQualityIndex.Min_Value = 0.0;
            opQualityIndex.Max_Value = 100.0;
            // The option is scheduled with LOW_PRIORITY while its signal was created with
            // LOWEST_PRIORITY. Each object keeps its own value; neither one overrides the other.
            opQualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            // Together with Num_bytes = 1 below, the value is a single byte taken from that
            // position.
            opQualityIndex.ReadAddress = 3;// Posizione nella risposta a partire dal primo payload
            // The invalid marker is uint.MaxValue formatted with the invariant culture, which
            // gives the string "4294967295". Using the invariant culture means the text is the
            // same whatever the machine's number formatting.
            opQualityIndex.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            // The write address is set to -1, while the read address above is 3.
            opQualityIndex.WriteAddress = -1;
            opQualityIndex.Num_bytes = 1;
            opQualityIndex.Multiplier = 1;
            opQualityIndex.Unit_Exponent = 1;
            opQualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            // Attaching the option before the Add means the quality index enters the diagnostic
            // list already carrying its analog description. It lands at position 2, which
            // SignalDiagnostic3QualityIndex reads.
            qualityIndex.AnalogInfo = opQualityIndex;
            ProvidedSignals[SignalDirections.Diagnostic].Add(qualityIndex);
            // Naming goes through the position-2 accessor, so this line must follow the Add just
            // above it.
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // The three DALI fault diagnostics each get a DiagnosticInfoDigitalModule built with
            // the same first three arguments: 4, the byte data length and 1. Their last argument
            // is 3, 4 and 5 respectively, and that value is the only thing that tells the three
            // info objects apart.
            DiagnosticInfoDigitalModule info = new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 3);
            // Lamp failure is the fourth diagnostic, at position 3, created with first number 67
            // and its own info object.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_Dali_Lamp_Failure, SchedulerPriority.LOWEST_PRIORITY, info, 67, 1, true));
            // The name is set through SignalDiagnostic4DaliLampFailure, which reads position 3, so
            // this line also depends on the Add just above it.
            SignalDiagnostic4DaliLampFailure.Relationship = "diagnostic_dali_lamp_failure";
            SignalDiagnostic4DaliLampFailure.SystemName = "diagnostic_dali_lamp_failure";

            // Second info object, with last argument 4, used for the network-short diagnostic.
            DiagnosticInfoDigitalModule info1 = new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 4);
            // Network shorted goes to position 4, with first number 68.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_Dali_Network_Shorted, SchedulerPriority.LOWEST_PRIORITY, info1, 68, 1, true));
            SignalDiagnostic5DaliNetworkShorted.Relationship = "diagnostic_dali_network_shorted";
            SignalDiagnostic5DaliNetworkShorted.SystemName = "diagnostic_dali_network_shorted";

            // Third info object, with last argument 5, used for the ballast-no-answer diagnostic.
            DiagnosticInfoDigitalModule info2 = new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 5);
            // Ballast no answer goes to position 5, with first number 69. This is the signal
            // SwitchToRevision hides and disables for the first four revisions in its switch, and
            // shows and enables for the rest.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_Dali_Ballast_No_Answer, SchedulerPriority.LOWEST_PRIORITY, info2, 69, 1, true));
            // The names are set once, here. SwitchToRevision later changes only the visibility and
            // IsEnabled of this signal and leaves these names as they are.
            SignalDiagnostic6DaliBallastNoAnswer.Relationship = "diagnostic_dali_ballast_no_answer";
            SignalDiagnostic6DaliBallastNoAnswer.SystemName = "diagnostic_dali_ballast_no_answer";

            // Carico Proprietà
            Properties.Clear();

            // The table is refilled from empty, starting with the mapping option. The mapping
            // option and dimmer option 1 are created with this module passed to the factory, while
            // dimmer options 2 to 64 receive null in that place. The factory call is otherwise the
            // same shape for all 65 entries.
            Properties.Add(OptionFamilies.Module_DimmerDaliMapping, FactoryOption.GetOption(OptionFamilies.Module_DimmerDaliMapping, this));
            // Dimmer option 1 is the only dimmer option created with the module. OptionDimmer1
            // reads it back by this key.
            Properties.Add(OptionFamilies.Module_DimmerDali1, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali1, this));
            // From here through option 64 the factory receives null instead of the module. Each
            // key is still the option family matching its number.
            Properties.Add(OptionFamilies.Module_DimmerDali2, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali2, null));
            Properties.Add(OptionFamilies.Module_DimmerDali3, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali3, null));
            Properties.Add(OptionFamilies.Module_DimmerDali4, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali4, null));
            Properties.Add(OptionFamilies.Module_DimmerDali5, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali5, null));
            Properties.Add(OptionFamilies.Module_DimmerDali6, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali6, null));
            Properties.Add(OptionFamilies.Module_DimmerDali7, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali7, null));
            Properties.Add(OptionFamilies.Module_DimmerDali8, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali8, null));
            Properties.Add(OptionFamilies.Module_DimmerDali9, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali9, null));
            Properties.Add(OptionFamilies.Module_DimmerDali10, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali10, null));
            Properties.Add(OptionFamilies.Module_DimmerDali11, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali11, null));
            Properties.Add(OptionFamilies.Module_DimmerDali12, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali12, null));
            Properties.Add(OptionFamilies.Module_DimmerDali13, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali13, null));
            Properties.Add(OptionFamilies.Module_DimmerDali14, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali14, null));
            Properties.Add(OptionFamilies.Module_DimmerDali15, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali15, null));
            Properties.Add(OptionFamilies.Module_DimmerDali16, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali16, null));
            // Option 17 begins the second group of sixteen. The keys follow the channel numbers in
            // order, so OptionDimmerN and the lookup in OnGetDimmerProperty use the same key for
            // channel N.
            Properties.Add(OptionFamilies.Module_DimmerDali17, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali17, null));
            Properties.Add(OptionFamilies.Module_DimmerDali18, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali18, null));
            Properties.Add(OptionFamilies.Module_DimmerDali19, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali19, null));
            Properties.Add(OptionFamilies.Module_DimmerDali20, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali20, null));
            Properties.Add(OptionFamilies.Module_DimmerDali21, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali21, null));
            Properties.Add(OptionFamilies.Module_DimmerDali22, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali22, null));
            Properties.Add(OptionFamilies.Module_DimmerDali23, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali23, null));
            Properties.Add(OptionFamilies.Module_DimmerDali24, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali24, null));
            Properties.Add(OptionFamilies.Module_DimmerDali25, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali25, null));
            Properties.Add(OptionFamilies.Module_DimmerDali26, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali26, null));
            Properties.Add(OptionFamilies.Module_DimmerDali27, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali27, null));
            Properties.Add(OptionFamilies.Module_DimmerDali28, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali28, null));
            Properties.Add(OptionFamilies.Module_DimmerDali29, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali29, null));
            Properties.Add(OptionFamilies.Module_DimmerDali30, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali30, null));
            Properties.Add(OptionFamilies.Module_DimmerDali31, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali31, null));
            Properties.Add(OptionFamilies.Module_DimmerDali32, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali32, null));
            // Option 33, the first of the upper half. Like the rest from option 2 on, it is
            // created without the module.
            Properties.Add(OptionFamilies.Module_DimmerDali33, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali33, null));
            Properties.Add(OptionFamilies.Module_DimmerDali34, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali34, null));
            Properties.Add(OptionFamilies.Module_DimmerDali35, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali35, null));
            Properties.Add(OptionFamilies.Module_DimmerDali36, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali36, null));
            Properties.Add(OptionFamilies.Module_DimmerDali37, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali37, null));
            Properties.Add(OptionFamilies.Module_DimmerDali38, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali38, null));
            Properties.Add(OptionFamilies.Module_DimmerDali39, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali39, null));
            Properties.Add(OptionFamilies.Module_DimmerDali40, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali40, null));
            Properties.Add(OptionFamilies.Module_DimmerDali41, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali41, null));
            Properties.Add(OptionFamilies.Module_DimmerDali42, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali42, null));
            Properties.Add(OptionFamilies.Module_DimmerDali43, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali43, null));
            Properties.Add(OptionFamilies.Module_DimmerDali44, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali44, null));
            Properties.Add(OptionFamilies.Module_DimmerDali45, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali45, null));
            Properties.Add(OptionFamilies.Module_DimmerDali46, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali46, null));
            Properties.Add(OptionFamilies.Module_DimmerDali47, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali47, null));
            Properties.Add(OptionFamilies.Module_DimmerDali48, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali48, null));
            // Option 49, start of the last group of sixteen.
            Properties.Add(OptionFamilies.Module_DimmerDali49, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali49, null));
            Properties.Add(OptionFamilies.Module_DimmerDali50, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali50, null));
            Properties.Add(OptionFamilies.Module_DimmerDali51, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali51, null));
            Properties.Add(OptionFamilies.Module_DimmerDali52, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali52, null));
            Properties.Add(OptionFamilies.Module_DimmerDali53, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali53, null));
            Properties.Add(OptionFamilies.Module_DimmerDali54, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali54, null));
            Properties.Add(OptionFamilies.Module_DimmerDali55, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali55, null));
            Properties.Add(OptionFamilies.Module_DimmerDali56, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali56, null));
            Properties.Add(OptionFamilies.Module_DimmerDali57, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali57, null));
            Properties.Add(OptionFamilies.Module_DimmerDali58, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali58, null));
            Properties.Add(OptionFamilies.Module_DimmerDali59, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali59, null));
            Properties.Add(OptionFamilies.Module_DimmerDali60, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali60, null));
            Properties.Add(OptionFamilies.Module_DimmerDali61, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali61, null));
            Properties.Add(OptionFamilies.Module_DimmerDali62, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali62, null));
            Properties.Add(OptionFamilies.Module_DimmerDali63, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali63, null));
            // Option 64 is the last entry. With the mapping option, the table now holds 65
            // options, each under its own key.
            Properties.Add(OptionFamilies.Module_DimmerDali64, FactoryOption.GetOption(OptionFamilies.Module_DimmerDali64, null));

            // A single pass over every option in the table, run only after all 65 exist, so none
            // of the dimmer options is missed. The mapping option is included in the iteration but
            // is only changed if it is itself an OptionDimmerModule.
            foreach (Options.Option op in Properties.Values)
            {
                // The type pattern both filters and casts, so options of any other type are
                // skipped without error. Every option that matches gets the same offset of 4.
                if (op is OptionDimmerModule opDimmer)
                    opDimmer.RamPercentageOffset = 4;   // Gli indici dimmer si conteggiano a partire da 4, dopo tastiera e flag generici
            }
        }

        /// <summary>
        /// SignalHiddenFeedbackN returns the fifth related signal of DALI output N, that is
        /// ProvidedSignals[Output][N - 1].RelatedSignals[4]. This is the hidden dimmer signal
        /// created with first number 448 + N, so for N = 1 it is the one created with 449.
        /// </summary>
        public ModuleSignal SignalHiddenFeedback1
        {
            get
            {
                // Every call indexes both lists again and nothing is cached. The as cast yields
                // null rather than throwing if the stored entry is not a ModuleSignal.
                return ProvidedSignals[SignalDirections.Output][0].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback2
        {
            get
            {
                // Channel 2: output position 1, related position 4, the hidden signal created with
                // 450.
                return ProvidedSignals[SignalDirections.Output][1].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback3
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][2].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback4
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][3].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback5
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][4].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback6
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][5].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback7
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][6].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback8
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][7].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback9
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][8].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback10
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][9].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback11
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][10].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback12
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][11].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback13
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][12].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback14
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][13].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback15
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][14].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback16
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][15].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback17
        {
            get
            {
                // Channel 17: output position 16, hidden signal created with 465.
                return ProvidedSignals[SignalDirections.Output][16].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback18
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][17].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback19
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][18].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback20
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][19].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback21
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][20].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback22
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][21].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback23
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][22].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback24
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][23].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback25
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][24].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback26
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][25].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback27
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][26].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback28
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][27].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback29
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][28].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback30
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][29].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback31
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][30].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback32
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][31].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback33
        {
            get
            {
                // Channel 33: output position 32, hidden signal created with 481.
                return ProvidedSignals[SignalDirections.Output][32].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback34
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][33].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback35
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][34].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback36
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][35].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback37
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][36].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback38
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][37].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback39
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][38].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback40
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][39].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback41
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][40].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback42
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][41].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback43
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][42].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback44
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][43].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback45
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][44].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback46
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][45].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback47
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][46].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback48
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][47].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback49
        {
            get
            {
                // Channel 49: output position 48, hidden signal created with 497.
                return ProvidedSignals[SignalDirections.Output][48].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback50
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][49].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback51
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][50].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback52
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][51].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback53
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][52].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback54
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][53].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback55
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][54].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback56
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][55].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback57
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][56].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback58
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][57].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback59
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][58].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback60
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][59].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback61
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][60].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback62
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][61].RelatedSignals[4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalHiddenFeedback63
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][62].RelatedSignals[4] as ModuleSignal;
            }
        }

        /// <summary>
        /// Last hidden feedback: output position 63 and the hidden signal created with 512, the top
        /// of the related-signal numbering.
        /// </summary>
        public ModuleSignal SignalHiddenFeedback64
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][63].RelatedSignals[4] as ModuleSignal;
            }
        }

        /// <summary>
        /// SignalOutputNVirtual returns DALI output N itself, at list position N - 1. These are the
        /// signals that OnGetDimmerProperty and OnGetIglassSignal compare their argument against.
        /// </summary>
        public ModuleSignal SignalOutput1Virtual
        {
            get
            {
                // Position 0 holds channel 1 only while nothing was added to the output list ahead
                // of OnInit's first loop.
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput2Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput3Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput4Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput5Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput6Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][5] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput7Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][6] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput8Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][7] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput9Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][8] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput10Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][9] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput11Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][10] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput12Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][11] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput13Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][12] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput14Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][13] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput15Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][14] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput16Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][15] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput17Virtual
        {
            get
            {
                // Channel 17 reads position 16 and opens the second group of sixteen compared in
                // the two lookup methods.
                return ProvidedSignals[SignalDirections.Output][16] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput18Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][17] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput19Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][18] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput20Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][19] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput21Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][20] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput22Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][21] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput23Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][22] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput24Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][23] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput25Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][24] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput26Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][25] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput27Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][26] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput28Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][27] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput29Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][28] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput30Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][29] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput31Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][30] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput32Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][31] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput33Virtual
        {
            get
            {
                // Channel 33 reads position 32, the first of the upper half of the DALI outputs.
                return ProvidedSignals[SignalDirections.Output][32] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput34Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][33] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput35Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][34] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput36Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][35] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput37Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][36] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput38Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][37] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput39Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][38] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput40Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][39] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput41Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][40] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput42Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][41] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput43Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][42] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput44Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][43] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput45Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][44] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput46Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][45] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput47Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][46] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput48Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][47] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput49Virtual
        {
            get
            {
                // Channel 49 reads position 48.
                return ProvidedSignals[SignalDirections.Output][48] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput50Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][49] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput51Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][50] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput52Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][51] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput53Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][52] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput54Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][53] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput55Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][54] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput56Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][55] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput57Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][56] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput58Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][57] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput59Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][58] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput60Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][59] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput61Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][60] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput62Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][61] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput63Virtual
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][62] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput64Virtual
        {
            get
            {
                // Last DALI output, at position 63. The next position, 64, is the first Iglass
                // output.
                return ProvidedSignals[SignalDirections.Output][63] as ModuleSignal;
            }
        }

        /// <summary>
        /// SignalOutputIglassN returns Iglass output N at position 63 + N, directly after the 64
        /// DALI outputs. For N = 1 that is position 64, the signal created with first number 129.
        /// </summary>
        public ModuleSignal SignalOutputIglass1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][64] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass2
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][65] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass3
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][66] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass4
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][67] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass5
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][68] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass6
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][69] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass7
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][70] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass8
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][71] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass9
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][72] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass10
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][73] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass11
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][74] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass12
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][75] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass13
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][76] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass14
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][77] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass15
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][78] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass16
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][79] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass17
        {
            get
            {
                // Iglass 17: position 80, created with 145.
                return ProvidedSignals[SignalDirections.Output][80] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass18
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][81] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass19
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][82] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass20
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][83] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass21
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][84] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass22
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][85] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass23
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][86] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass24
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][87] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass25
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][88] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass26
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][89] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass27
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][90] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass28
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][91] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass29
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][92] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass30
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][93] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass31
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][94] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass32
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][95] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass33
        {
            get
            {
                // Iglass 33: position 96, created with 161.
                return ProvidedSignals[SignalDirections.Output][96] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass34
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][97] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass35
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][98] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass36
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][99] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass37
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][100] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass38
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][101] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass39
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][102] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass40
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][103] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass41
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][104] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass42
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][105] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass43
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][106] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass44
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][107] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass45
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][108] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass46
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][109] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass47
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][110] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass48
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][111] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass49
        {
            get
            {
                // Iglass 49: position 112, created with 177.
                return ProvidedSignals[SignalDirections.Output][112] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass50
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][113] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass51
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][114] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass52
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][115] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass53
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][116] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass54
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][117] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass55
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][118] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass56
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][119] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass57
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][120] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass58
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][121] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass59
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][122] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass60
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][123] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass61
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][124] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass62
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][125] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass63
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][126] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutputIglass64
        {
            get
            {
                // Iglass 64: position 127, created with 192. It is the last output OnInit adds, so
                // this is the highest output position read anywhere in the class.
                return ProvidedSignals[SignalDirections.Output][127] as ModuleSignal;
            }
        }

        /// <summary>
        /// Ritona il segnale che veicola la diagnostica di presenza rispetto al rele
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            // The diagnostic accessors read fixed positions 0 to 5 in the order OnInit adds them.
            // The as cast gives null if the stored object is not a ModuleSignalDiagnostic.
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
            }
        }
               
        /// <summary>
        /// Ritona il segnale che veicola la diagnostica di presenza rispetto alla configurazione
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                // Position 1, the configuration-ok diagnostic, added second.
                return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                // Position 2 is the quality index, the only diagnostic here that carries analog
                // settings through AnalogInfo.
                return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic4DaliLampFailure
        {
            get
            {
                // Position 3, lamp failure, whose info object was built with last argument 3.
                return ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic5DaliNetworkShorted
        {
            get
            {
                // Position 4, network shorted, whose info object was built with last argument 4.
                return ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic6DaliBallastNoAnswer
        {
            get
            {
                // Position 5, ballast no answer. SwitchToRevision goes through this accessor to
                // hide or show the diagnostic and to set IsEnabled.
                return ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic;
            }
        }

        /// <summary>
        /// OptionDimmerN reads the option stored under Module_DimmerDaliN. The lookup is by key, so
        /// unlike the signal accessors it does not depend on insertion order, only on OnInit having
        /// added that key. The as cast returns null if the stored option is not an
        /// OptionDimmerModule.
        /// </summary>
        public OptionDimmerModule OptionDimmer1
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali1] as OptionDimmerModule;
            }
        }
        /// <summary>
        /// Option 2 was created with null passed to the factory instead of the module. The getter
        /// reads it exactly like option 1 and makes no distinction.
        /// </summary>
        public OptionDimmerModule OptionDimmer2
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali2] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer3
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali3] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer4
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali4] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer5
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali5] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer6
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali6] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer7
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali7] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer8
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali8] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer9
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali9] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer10
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali10] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer11
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali11] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer12
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali12] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer13
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali13] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer14
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali14] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer15
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali15] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer16
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali16] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer17
        {
            get
            {
                // Option 17, returned by OnGetDimmerProperty for SignalOutput17Virtual.
                return Properties[OptionFamilies.Module_DimmerDali17] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer18
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali18] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer19
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali19] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer20
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali20] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer21
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali21] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer22
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali22] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer23
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali23] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer24
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali24] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer25
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali25] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer26
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali26] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer27
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali27] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer28
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali28] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer29
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali29] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer30
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali30] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer31
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali31] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer32
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali32] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer33
        {
            get
            {
                // Option 33, the first of the upper half.
                return Properties[OptionFamilies.Module_DimmerDali33] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer34
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali34] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer35
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali35] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer36
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali36] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer37
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali37] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer38
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali38] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer39
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali39] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer40
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali40] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer41
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali41] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer42
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali42] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer43
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali43] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer44
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali44] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer45
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali45] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer46
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali46] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer47
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali47] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer48
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali48] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer49
        {
            get
            {
                // Option 49, start of the last group of sixteen.
                return Properties[OptionFamilies.Module_DimmerDali49] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer50
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali50] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer51
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali51] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer52
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali52] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer53
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali53] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer54
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali54] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer55
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali55] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer56
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali56] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer57
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali57] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer58
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali58] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer59
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali59] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer60
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali60] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer61
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali61] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer62
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali62] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer63
        {
            get
            {
                return Properties[OptionFamilies.Module_DimmerDali63] as OptionDimmerModule;
            }
        }
        public OptionDimmerModule OptionDimmer64
        {
            get
            {
                // Last dimmer option, returned by OnGetDimmerProperty for SignalOutput64Virtual.
                return Properties[OptionFamilies.Module_DimmerDali64] as OptionDimmerModule;
            }
        }

        /// <summary>
        /// Finds the dimmer option that belongs to a DALI output by comparing the argument with
        /// SignalOutput1Virtual through SignalOutput64Virtual in turn. A match on output N returns
        /// OptionDimmerN; for example, the signal at output position 16 matches
        /// SignalOutput17Virtual and returns OptionDimmer17. Iglass outputs, hidden feedback
        /// signals and signals of other modules match nothing and end in null.
        /// </summary>
        public override OptionDimmerModule OnGetDimmerProperty(ModuleSignal dimmerSignal)
        {
            // Returning at once for null also guards against a false match. An accessor yields
            // null when its cast fails, and null compared with null would otherwise pick that
            // channel's option.
            if (dimmerSignal == null)
                return null;

            // The comparisons run in channel order, and each one calls an accessor that reads the
            // output list again, so channel 64 takes 64 list reads before it matches. The == here
            // resolves to any operator ModuleSignal defines, or to reference equality otherwise.
            if (dimmerSignal == SignalOutput1Virtual)
                return OptionDimmer1;
            if (dimmerSignal == SignalOutput2Virtual)
                return OptionDimmer2;
            if (dimmerSignal == SignalOutput3Virtual)
                return OptionDimmer3;
            if (dimmerSignal == SignalOutput4Virtual)
                return OptionDimmer4;
            if (dimmerSignal == SignalOutput5Virtual)
                return OptionDimmer5;
            if (dimmerSignal == SignalOutput6Virtual)
                return OptionDimmer6;
            if (dimmerSignal == SignalOutput7Virtual)
                return OptionDimmer7;
            if (dimmerSignal == SignalOutput8Virtual)
                return OptionDimmer8;
            if (dimmerSignal == SignalOutput9Virtual)
                return OptionDimmer9;
            if (dimmerSignal == SignalOutput10Virtual)
                return OptionDimmer10;
            if (dimmerSignal == SignalOutput11Virtual)
                return OptionDimmer11;
            if (dimmerSignal == SignalOutput12Virtual)
                return OptionDimmer12;
            if (dimmerSignal == SignalOutput13Virtual)
                return OptionDimmer13;
            if (dimmerSignal == SignalOutput14Virtual)
                return OptionDimmer14;
            if (dimmerSignal == SignalOutput15Virtual)
                return OptionDimmer15;
            if (dimmerSignal == SignalOutput16Virtual)
                return OptionDimmer16;

            // Channels 17 to 32 follow the same pattern. The blank lines only split the 64 checks
            // into four groups of sixteen.
            if (dimmerSignal == SignalOutput17Virtual)
                return OptionDimmer17;
            if (dimmerSignal == SignalOutput18Virtual)
                return OptionDimmer18;
            if (dimmerSignal == SignalOutput19Virtual)
                return OptionDimmer19;
            if (dimmerSignal == SignalOutput20Virtual)
                return OptionDimmer20;
            if (dimmerSignal == SignalOutput21Virtual)
                return OptionDimmer21;
            if (dimmerSignal == SignalOutput22Virtual)
                return OptionDimmer22;
            if (dimmerSignal == SignalOutput23Virtual)
                return OptionDimmer23;
            if (dimmerSignal == SignalOutput24Virtual)
                return OptionDimmer24;
            if (dimmerSignal == SignalOutput25Virtual)
                return OptionDimmer25;
            if (dimmerSignal == SignalOutput26Virtual)
                return OptionDimmer26;
            if (dimmerSignal == SignalOutput27Virtual)
                return OptionDimmer27;
            if (dimmerSignal == SignalOutput28Virtual)
                return OptionDimmer28;
            if (dimmerSignal == SignalOutput29Virtual)
                return OptionDimmer29;
            if (dimmerSignal == SignalOutput30Virtual)
                return OptionDimmer30;
            if (dimmerSignal == SignalOutput31Virtual)
                return OptionDimmer31;
            if (dimmerSignal == SignalOutput32Virtual)
                return OptionDimmer32;

            // Channels 33 to 48.
            if (dimmerSignal == SignalOutput33Virtual)
                return OptionDimmer33;
            if (dimmerSignal == SignalOutput34Virtual)
                return OptionDimmer34;
            if (dimmerSignal == SignalOutput35Virtual)
                return OptionDimmer35;
            if (dimmerSignal == SignalOutput36Virtual)
                return OptionDimmer36;
            if (dimmerSignal == SignalOutput37Virtual)
                return OptionDimmer37;
            if (dimmerSignal == SignalOutput38Virtual)
                return OptionDimmer38;
            if (dimmerSignal == SignalOutput39Virtual)
                return OptionDimmer39;
            if (dimmerSignal == SignalOutput40Virtual)
                return OptionDimmer40;
            if (dimmerSignal == SignalOutput41Virtual)
                return OptionDimmer41;
            if (dimmerSignal == SignalOutput42Virtual)
                return OptionDimmer42;
            if (dimmerSignal == SignalOutput43Virtual)
                return OptionDimmer43;
            if (dimmerSignal == SignalOutput44Virtual)
                return OptionDimmer44;
            if (dimmerSignal == SignalOutput45Virtual)
                return OptionDimmer45;
            if (dimmerSignal == SignalOutput46Virtual)
                return OptionDimmer46;
            if (dimmerSignal == SignalOutput47Virtual)
                return OptionDimmer47;
            if (dimmerSignal == SignalOutput48Virtual)
                return OptionDimmer48;

            // Channels 49 to 64.
            if (dimmerSignal == SignalOutput49Virtual)
                return OptionDimmer49;
            if (dimmerSignal == SignalOutput50Virtual)
                return OptionDimmer50;
            if (dimmerSignal == SignalOutput51Virtual)
                return OptionDimmer51;
            if (dimmerSignal == SignalOutput52Virtual)
                return OptionDimmer52;
            if (dimmerSignal == SignalOutput53Virtual)
                return OptionDimmer53;
            if (dimmerSignal == SignalOutput54Virtual)
                return OptionDimmer54;
            if (dimmerSignal == SignalOutput55Virtual)
                return OptionDimmer55;
            if (dimmerSignal == SignalOutput56Virtual)
                return OptionDimmer56;
            if (dimmerSignal == SignalOutput57Virtual)
                return OptionDimmer57;
            if (dimmerSignal == SignalOutput58Virtual)
                return OptionDimmer58;
            if (dimmerSignal == SignalOutput59Virtual)
                return OptionDimmer59;
            if (dimmerSignal == SignalOutput60Virtual)
                return OptionDimmer60;
            if (dimmerSignal == SignalOutput61Virtual)
                return OptionDimmer61;
            if (dimmerSignal == SignalOutput62Virtual)
                return OptionDimmer62;
            if (dimmerSignal == SignalOutput63Virtual)
                return OptionDimmer63;
            // Last possible match, output position 63.
            if (dimmerSignal == SignalOutput64Virtual)
                return OptionDimmer64;

            // Reached for any signal that is not one of this module's 64 DALI outputs, so callers
            // must be ready for null.
            return null;
        }

        /// <summary>
        /// Pairs a DALI output with the Iglass output of the same channel, using the same chain of
        /// comparisons as OnGetDimmerProperty. Output position N - 1 maps to position 63 + N; for
        /// example, SignalOutput5Virtual at position 4 returns SignalOutputIglass5 at position 68.
        /// </summary>
        public override ModuleSignal OnGetIglassSignal(ModuleSignal dimmerSignal)
        {
            // Null returns null at once, which also stops a null argument from matching an
            // accessor whose cast produced null.
            if (dimmerSignal == null)
                return null;

            // Both sides are read through accessors on every call, so the pairing follows the
            // current contents of the output list rather than a table fixed at initialization.
            if (dimmerSignal == SignalOutput1Virtual)
                return SignalOutputIglass1;
            if (dimmerSignal == SignalOutput2Virtual)
                return SignalOutputIglass2;
            if (dimmerSignal == SignalOutput3Virtual)
                return SignalOutputIglass3;
            if (dimmerSignal == SignalOutput4Virtual)
                return SignalOutputIglass4;
            if (dimmerSignal == SignalOutput5Virtual)
                return SignalOutputIglass5;
            if (dimmerSignal == SignalOutput6Virtual)
                return SignalOutputIglass6;
            if (dimmerSignal == SignalOutput7Virtual)
                return SignalOutputIglass7;
            if (dimmerSignal == SignalOutput8Virtual)
                return SignalOutputIglass8;
            if (dimmerSignal == SignalOutput9Virtual)
                return SignalOutputIglass9;
            if (dimmerSignal == SignalOutput10Virtual)
                return SignalOutputIglass10;
            if (dimmerSignal == SignalOutput11Virtual)
                return SignalOutputIglass11;
            if (dimmerSignal == SignalOutput12Virtual)
                return SignalOutputIglass12;
            if (dimmerSignal == SignalOutput13Virtual)
                return SignalOutputIglass13;
            if (dimmerSignal == SignalOutput14Virtual)
                return SignalOutputIglass14;
            if (dimmerSignal == SignalOutput15Virtual)
                return SignalOutputIglass15;
            if (dimmerSignal == SignalOutput16Virtual)
                return SignalOutputIglass16;

            // Channels 17 to 32.
            if (dimmerSignal == SignalOutput17Virtual)
                return SignalOutputIglass17;
            if (dimmerSignal == SignalOutput18Virtual)
                return SignalOutputIglass18;
            if (dimmerSignal == SignalOutput19Virtual)
                return SignalOutputIglass19;
            if (dimmerSignal == SignalOutput20Virtual)
                return SignalOutputIglass20;
            if (dimmerSignal == SignalOutput21Virtual)
                return SignalOutputIglass21;
            if (dimmerSignal == SignalOutput22Virtual)
                return SignalOutputIglass22;
            if (dimmerSignal == SignalOutput23Virtual)
                return SignalOutputIglass23;
            if (dimmerSignal == SignalOutput24Virtual)
                return SignalOutputIglass24;
            if (dimmerSignal == SignalOutput25Virtual)
                return SignalOutputIglass25;
            if (dimmerSignal == SignalOutput26Virtual)
                return SignalOutputIglass26;
            if (dimmerSignal == SignalOutput27Virtual)
                return SignalOutputIglass27;
            if (dimmerSignal == SignalOutput28Virtual)
                return SignalOutputIglass28;
            if (dimmerSignal == SignalOutput29Virtual)
                return SignalOutputIglass29;
            if (dimmerSignal == SignalOutput30Virtual)
                return SignalOutputIglass30;
            if (dimmerSignal == SignalOutput31Virtual)
                return SignalOutputIglass31;
            if (dimmerSignal == SignalOutput32Virtual)
                return SignalOutputIglass32;


            // Channels 33 to 48.
            if (dimmerSignal == SignalOutput33Virtual)
                return SignalOutputIglass33;
            if (dimmerSignal == SignalOutput34Virtual)
                return SignalOutputIglass34;
            if (dimmerSignal == SignalOutput35Virtual)
                return SignalOutputIglass35;
            if (dimmerSignal == SignalOutput36Virtual)
                return SignalOutputIglass36;
            if (dimmerSignal == SignalOutput37Virtual)
                return SignalOutputIglass37;
            if (dimmerSignal == SignalOutput38Virtual)
                return SignalOutputIglass38;
            if (dimmerSignal == SignalOutput39Virtual)
                return SignalOutputIglass39;
            if (dimmerSignal == SignalOutput40Virtual)
                return SignalOutputIglass40;
            if (dimmerSignal == SignalOutput41Virtual)
                return SignalOutputIglass41;
            if (dimmerSignal == SignalOutput42Virtual)
                return SignalOutputIglass42;
            if (dimmerSignal == SignalOutput43Virtual)
                return SignalOutputIglass43;
            if (dimmerSignal == SignalOutput44Virtual)
                return SignalOutputIglass44;
            if (dimmerSignal == SignalOutput45Virtual)
                return SignalOutputIglass45;
            if (dimmerSignal == SignalOutput46Virtual)
                return SignalOutputIglass46;
            if (dimmerSignal == SignalOutput47Virtual)
                return SignalOutputIglass47;
            if (dimmerSignal == SignalOutput48Virtual)
                return SignalOutputIglass48;

            // Channels 49 to 64.
            if (dimmerSignal == SignalOutput49Virtual)
                return SignalOutputIglass49;
            if (dimmerSignal == SignalOutput50Virtual)
                return SignalOutputIglass50;
            if (dimmerSignal == SignalOutput51Virtual)
                return SignalOutputIglass51;
            if (dimmerSignal == SignalOutput52Virtual)
                return SignalOutputIglass52;
            if (dimmerSignal == SignalOutput53Virtual)
                return SignalOutputIglass53;
            if (dimmerSignal == SignalOutput54Virtual)
                return SignalOutputIglass54;
            if (dimmerSignal == SignalOutput55Virtual)
                return SignalOutputIglass55;
            if (dimmerSignal == SignalOutput56Virtual)
                return SignalOutputIglass56;
            if (dimmerSignal == SignalOutput57Virtual)
                return SignalOutputIglass57;
            if (dimmerSignal == SignalOutput58Virtual)
                return SignalOutputIglass58;
            if (dimmerSignal == SignalOutput59Virtual)
                return SignalOutputIglass59;
            if (dimmerSignal == SignalOutput60Virtual)
                return SignalOutputIglass60;
            if (dimmerSignal == SignalOutput61Virtual)
                return SignalOutputIglass61;
            if (dimmerSignal == SignalOutput62Virtual)
                return SignalOutputIglass62;
            if (dimmerSignal == SignalOutput63Virtual)
                return SignalOutputIglass63;
            // Channel 64: position 63 maps to position 127, the last Iglass output.
            if (dimmerSignal == SignalOutput64Virtual)
                return SignalOutputIglass64;

            // An Iglass output, a hidden feedback signal or a signal from another module gives
            // null. The lookup only works starting from the DALI side.
            return null;
        }



        /// <summary>
        /// Applies a revision change. The base class handles the general switch first, then this
        /// override adjusts only the ballast-no-answer diagnostic. The branch is chosen from
        /// rev.Current of the revision passed in, not from this module's own Revision.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            // The base call comes first, so the visibility and enabled state set below are the
            // final values for this diagnostic after the call.
            base.SwitchToRevision(rev);

            // Rev_0 to Rev_3 take the hide branch, while Rev_4, the literal 5 and Rev_6 take the
            // show branch. Any other value matches no case and leaves the diagnostic exactly as it
            // was before the call.
            switch (rev.Current)
            {
                // The four labels share one block through stacked empty case labels.
                case (byte)ModuleRevision.Rev.Rev_0_CommandBusLineDectectionLongFrame:
                case (byte)ModuleRevision.Rev.Rev_1_SwitchLedDigitalChannels:
                case (byte)ModuleRevision.Rev.Rev_2_ControlLampOffNetShortCircuit:
                case (byte)ModuleRevision.Rev.Rev_3_ControlTotalLampFailure:
                    {
                        // Hiding goes through the Installation singleton while IsEnabled is set on
                        // the signal itself. Both calls are made so that the visibility and the
                        // enabled flag agree.
                        Installation.GetInstance().HideSignal(SignalDiagnostic6DaliBallastNoAnswer);
                        SignalDiagnostic6DaliBallastNoAnswer.IsEnabled = false;
                    }
                    break;

                // Revisions 4 to 6 have the check, so the diagnostic is shown and enabled again.
                case (byte)ModuleRevision.Rev.Rev_4_ControlBallastNoAnswer:
                // The plain 5 sits between Rev_4 and Rev_6 and shares their branch.
                case 5:
                case (byte)ModuleRevision.Rev.Rev_6_SwitchEnableDali:
                    {
                        // Mirror of the hide branch: the signal is shown through the installation
                        // and then enabled. Moving from a revision in the first group to one in
                        // the second restores the diagnostic in both places.
                        Installation.GetInstance().ShowSignal(SignalDiagnostic6DaliBallastNoAnswer);
                        SignalDiagnostic6DaliBallastNoAnswer.IsEnabled = true;
                    }
                    break;
            }
        }

        #endregion
    }
}
