/*
 * Models a four-channel dimmer module of type "SH2D10V424" on top of PNSHDimmer. GetNewInstance
 * chooses between the new and the restoring constructor and then sets the location. OnInit runs
 * the base setup first, then sets firmware revision data and bus load, and fills ProvidedSignals
 * and Properties in a fixed order. The accessor properties read those lists back by position or
 * key, so they depend on that order and only make sense after OnInit has run. The two overrides
 * map one of the four main dimmer outputs to its dimmer option or to its iGlass output.
 */
using FENTATIA.DataAccess;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel;
using System;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Dimmer module whose output, diagnostic and property layout is built entirely in OnInit and
    /// read back through positional accessors.
    /// </summary>
    class PNSH2D10V424 : PNSHDimmer
    {
        /// <summary>
        /// Passes only the type code and family to the base; GetNewInstance uses this when the
        /// parameter has no Uid.
        /// </summary>
        public PNSH2D10V424()
            : base("SH2D10V424", ElementFamilies.Module__Dimmer)
        {
        }
        /// <summary>
        /// Adds idToRestore to the base call; GetNewInstance uses this whenever the parameter
        /// carries a Uid.
        /// </summary>
        public PNSH2D10V424(int idToRestore)
            : base("SH2D10V424", ElementFamilies.Module__Dimmer, idToRestore)
        {
        }
        public static PNSH2D10V424 GetNewInstance(FENTATIA.Model.Templates.InstanceParameter instParam)
        {
            PNSH2D10V424 instance = null;
            // Uid is nullable, so a null Uid selects the parameterless constructor and any value
            // is unwrapped with .Value.
            if (instParam.Uid != null)
            {
                instance = new PNSH2D10V424(instParam.Uid.Value);
            }
            else
            {
                instance = new PNSH2D10V424();
            }
            // Location is assigned after construction in both branches, so both kinds of instance
            // end up with the caller's location.
            instance.CurrentLocation = instParam.Location;
            return instance;
        }

        protected override void OnInit()
        {
            // The base setup runs first so the assignments below override it; the Properties.Clear
            // further down also discards any properties the base added.
            base.OnInit();
            Revision.TypeFamily = 0xf;
            Revision.TypeSubFamily = 0x10;
            // Current and maximum revision are both 4, so the accepted firmware range here is 0 to
            // 4.
            Revision.Current = Revision.MaxFwRevision = 4;
            Revision.MinFwRevision = 0;
            // Each entry is a comma-separated group of revision numbers: 0, 1 and 2 form one
            // group, and 3 and 4 form another.
            Revision.Compatibility.Add("0,1,2");
            Revision.Compatibility.Add("3,4");
            BusLoad = new BusLoad(2, 4.5);
            //
            // Provided signals
            //
            FENTATIA.Model.Interfaces.ISignal signalDimmer1 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_0_10, OptionFamilies.Signal_User_Curve, 0x01, 0x01);
            // Each dimmer output gets five related signals, with itself passed as the parent. Four
            // are Out_Real_Dimmer with second numbers 1 to 4, and the fifth, at RelatedSignals
            // index 4, is the hidden one that SignalHiddenFeedback1 reads. Reordering these Add
            // calls changes what that accessor returns.
            signalDimmer1.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x02, 0x01, signalDimmer1));
            signalDimmer1.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x03, 0x02, signalDimmer1));
            signalDimmer1.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x04, 0x03, signalDimmer1));
            signalDimmer1.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x05, 0x04, signalDimmer1));
            signalDimmer1.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Hidden, 0x06, 0x01, signalDimmer1));
            (signalDimmer1 as Signal).Relationship = "dimmer";
            (signalDimmer1 as Signal).SystemName = "dimmer";
            (signalDimmer1 as Signal).ProviderRelatedPropertyKey = OptionFamilies.Module_Dimmer1;
            // As the first Output entry, this lands at index 0, which SignalOutput1Virtual and
            // both overrides rely on.
            ProvidedSignals[SignalDirections.Output].Add(signalDimmer1);

            // Channel 2 repeats the channel 1 pattern: the first hex numbers continue at 0x07 to
            // 0x0C, the parent signal is signalDimmer2, and the property key is Module_Dimmer2.
            FENTATIA.Model.Interfaces.ISignal signalDimmer2 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_0_10, OptionFamilies.Signal_User_Curve, 0x07, 0x02);
            signalDimmer2.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x08, 0x01, signalDimmer2));
            signalDimmer2.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x09, 0x02, signalDimmer2));
            signalDimmer2.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x0A, 0x03, signalDimmer2));
            signalDimmer2.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x0B, 0x04, signalDimmer2));
            signalDimmer2.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Hidden, 0x0C, 0x01, signalDimmer2));
            (signalDimmer2 as Signal).Relationship = "dimmer";
            (signalDimmer2 as Signal).SystemName = "dimmer";
            (signalDimmer2 as Signal).ProviderRelatedPropertyKey = OptionFamilies.Module_Dimmer2;
            ProvidedSignals[SignalDirections.Output].Add(signalDimmer2);

            // Channel 3 follows the same pattern and ends up at Output index 2.
            FENTATIA.Model.Interfaces.ISignal signalDimmer3 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_0_10, OptionFamilies.Signal_User_Curve, 0x0D, 0x03);
            signalDimmer3.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x0E, 0x01, signalDimmer3));
            signalDimmer3.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x0F, 0x02, signalDimmer3));
            signalDimmer3.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x10, 0x03, signalDimmer3));
            signalDimmer3.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x11, 0x04, signalDimmer3));
            signalDimmer3.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Hidden, 0x13, 0x01, signalDimmer3));
            (signalDimmer3 as Signal).Relationship = "dimmer";
            (signalDimmer3 as Signal).SystemName = "dimmer";
            (signalDimmer3 as Signal).ProviderRelatedPropertyKey = OptionFamilies.Module_Dimmer3;
            ProvidedSignals[SignalDirections.Output].Add(signalDimmer3);

            // Channel 4 ends up at Output index 3, which completes the four dimmer outputs at
            // indices 0 to 3.
            FENTATIA.Model.Interfaces.ISignal signalDimmer4 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_0_10, OptionFamilies.Signal_User_Curve, 0x14, 0x04);
            signalDimmer4.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x15, 0x01, signalDimmer4));
            signalDimmer4.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x16, 0x02, signalDimmer4));
            signalDimmer4.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x17, 0x03, signalDimmer4));
            signalDimmer4.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer, 0x18, 0x04, signalDimmer4));
            signalDimmer4.RelatedSignals.Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Dimmer_Hidden, 0x19, 0x01, signalDimmer4));
            (signalDimmer4 as Signal).Relationship = "dimmer";
            (signalDimmer4 as Signal).SystemName = "dimmer";
            (signalDimmer4 as Signal).ProviderRelatedPropertyKey = OptionFamilies.Module_Dimmer4;
            ProvidedSignals[SignalDirections.Output].Add(signalDimmer4);

            //
            // iGlass signals
            //
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, 0x27, 0x01));
            // Together with the add just above, these four iGlass outputs take Output indices 4 to
            // 7. Their second numbers 1 to 4 pair them with dimmer channels 1 to 4 through
            // OnGetIglassSignal.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, 0x28, 0x02));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, 0x29, 0x03));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, 0x2A, 0x04));

            //
            // Diagnostic
            //
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 0x2B, 0x1));
#pragma warning disable RECS0017
            // SignalDiagnostic1Presence reads Diagnostic index 0, so this assignment only reaches
            // the presence signal because it runs after the Add above.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";

            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
#pragma warning restore RECS0017
            // The configuration-ok signal becomes Diagnostic index 1 and is read back through
            // SignalDiagnostic2Configuration.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 0x2C, 0x1));
#pragma warning disable RECS0017
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";

            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
#pragma warning restore RECS0017

            // The quality index signal is held as Signal so that AnalogInfo can be attached before
            // the signal is added to the list.
            Signal signalDiagQI = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 0x2D, 0x1) as Signal;
            // Unlike the dimmer options further down, this option is requested with the module
            // passed in rather than null.
            OptionAnalogueSignal analogueOptionQI = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            // Values are bounded to 0 to 100, which matches the Percentage unit set below.
            analogueOptionQI.Min_Value = 0;
            analogueOptionQI.Max_Value = 100;
            analogueOptionQI.Priority = SchedulerPriority.LOW_PRIORITY;
            analogueOptionQI.ReadAddress = 3;
            // uint.MaxValue formatted with the invariant culture gives "4294967295", whatever the
            // current culture is.
            analogueOptionQI.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            analogueOptionQI.WriteAddress = -1;
            // A single byte holds 0 to 255, which covers the 0 to 100 range.
            analogueOptionQI.Num_bytes = 1;
            analogueOptionQI.Multiplier = 1;
            analogueOptionQI.Unit_Exponent = 1;
            analogueOptionQI.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            signalDiagQI.AnalogInfo = analogueOptionQI;
            // The signal becomes Diagnostic index 2, where SignalDiagnostic3QualityIndex looks for
            // it.
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagQI);
#pragma warning disable RECS0017
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";

            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
#pragma warning restore RECS0017

            //
            // Properties
            //
            Properties.Clear();
            // The factory is called four times, once per channel, so each channel gets its own
            // option reference to configure.
            OptionDimmerModule optDimmer1 = FactoryOption.GetOption(OptionFamilies.Module_Dimmer, null) as OptionDimmerModule;
            OptionDimmerModule optDimmer2 = FactoryOption.GetOption(OptionFamilies.Module_Dimmer, null) as OptionDimmerModule;
            OptionDimmerModule optDimmer3 = FactoryOption.GetOption(OptionFamilies.Module_Dimmer, null) as OptionDimmerModule;
            OptionDimmerModule optDimmer4 = FactoryOption.GetOption(OptionFamilies.Module_Dimmer, null) as OptionDimmerModule;
            // The offsets step by 6 per channel, following 4 + 6 × (channel − 1). For example,
            // channel 3 gives 4 + 12 = 16.
            optDimmer1.RamPercentageOffset = 4;
            optDimmer2.RamPercentageOffset = 10;
            optDimmer3.RamPercentageOffset = 16;
            optDimmer4.RamPercentageOffset = 22;

            // The keys match the ProviderRelatedPropertyKey set on each dimmer signal, which ties
            // each output to its own option. Because Properties was cleared above, these four are
            // the only entries.
            Properties.Add(OptionFamilies.Module_Dimmer1, optDimmer1);
            Properties.Add(OptionFamilies.Module_Dimmer2, optDimmer2);
            Properties.Add(OptionFamilies.Module_Dimmer3, optDimmer3);
            Properties.Add(OptionFamilies.Module_Dimmer4, optDimmer4);
        }

        #region Accessories

        /// <summary>
        /// Returns the fifth related signal (index 4) of dimmer output 1, which is the
        /// Out_Real_Dimmer_Hidden signal added last for that channel.
        /// </summary>
        public ModuleSignal SignalHiddenFeedback1
        {
            get { return ProvidedSignals[SignalDirections.Output][0].RelatedSignals[4] as ModuleSignal; }
        }
        public ModuleSignal SignalHiddenFeedback2
        {
            get { return ProvidedSignals[SignalDirections.Output][1].RelatedSignals[4] as ModuleSignal; }
        }
        public ModuleSignal SignalHiddenFeedback3
        {
            get { return ProvidedSignals[SignalDirections.Output][2].RelatedSignals[4] as ModuleSignal; }
        }
        public ModuleSignal SignalHiddenFeedback4
        {
            get { return ProvidedSignals[SignalDirections.Output][3].RelatedSignals[4] as ModuleSignal; }
        }

        /// <summary>
        /// Output index 0 is the 0-10 dimmer signal for channel 1. The overrides compare incoming
        /// signals against this accessor and its three siblings.
        /// </summary>
        public ModuleSignal SignalOutput1Virtual
        {
            get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }
        public ModuleSignal SignalOutput2Virtual
        {
            get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; }
        }
        public ModuleSignal SignalOutput3Virtual
        {
            get { return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; }
        }
        public ModuleSignal SignalOutput4Virtual
        {
            get { return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; }
        }

        /// <summary>
        /// Output indices 4 to 7 hold the iGlass signals for channels 1 to 4, in the order they
        /// were added in OnInit.
        /// </summary>
        public ModuleSignal SignalOutputIglass1
        {
            get { return ProvidedSignals[SignalDirections.Output][4] as ModuleSignal; }
        }
        public ModuleSignal SignalOutputIglass2
        {
            get { return ProvidedSignals[SignalDirections.Output][5] as ModuleSignal; }
        }
        public ModuleSignal SignalOutputIglass3
        {
            get { return ProvidedSignals[SignalDirections.Output][6] as ModuleSignal; }
        }
        public ModuleSignal SignalOutputIglass4
        {
            get { return ProvidedSignals[SignalDirections.Output][7] as ModuleSignal; }
        }

        /// <summary>
        /// The `as` cast yields null if the entry at index 0 is not a ModuleSignalDiagnostic.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
        }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
        }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }
        /// <summary>
        /// Looks the option up by its family key rather than by position, so this accessor is
        /// unaffected by the order of the Properties.Add calls.
        /// </summary>
        public OptionDimmerModule OptionDimmer1
        {
            get { return Properties[OptionFamilies.Module_Dimmer1] as OptionDimmerModule; }
        }
        public OptionDimmerModule OptionDimmer2
        {
            get { return Properties[OptionFamilies.Module_Dimmer2] as OptionDimmerModule; }
        }
        public OptionDimmerModule OptionDimmer3
        {
            get { return Properties[OptionFamilies.Module_Dimmer3] as OptionDimmerModule; }
        }
        public OptionDimmerModule OptionDimmer4
        {
            get { return Properties[OptionFamilies.Module_Dimmer4] as OptionDimmerModule; }
        }

        /// <summary>
        /// Returns the option of whichever of the four main dimmer outputs matches the argument. A
        /// null argument returns null, and so does any other signal, such as an iGlass output or a
        /// related signal.
        /// </summary>
        public override OptionDimmerModule OnGetDimmerProperty(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null)
            {
                return null;
            }
            // Each comparison reads the Output list again through its accessor, so the match
            // always reflects the list's current contents.
            if (dimmerSignal == SignalOutput1Virtual)
            {
                return this.OptionDimmer1;
            }
            if (dimmerSignal == SignalOutput2Virtual)
            {
                return this.OptionDimmer2;
            }
            if (dimmerSignal == SignalOutput3Virtual)
            {
                return this.OptionDimmer3;
            }
            if (dimmerSignal == SignalOutput4Virtual)
            {
                return this.OptionDimmer4;
            }
            return null;
        }
        /// <summary>
        /// Pairs a main dimmer output with the iGlass output of the same channel. For example,
        /// SignalOutput3Virtual (Output index 2) returns SignalOutputIglass3 (Output index 6). Any
        /// other signal, or null, returns null.
        /// </summary>
        public override ModuleSignal OnGetIglassSignal(ModuleSignal dimmerSignal)
        {
            if (dimmerSignal == null)
            {
                return null;
            }
            if (dimmerSignal == SignalOutput1Virtual)
            {
                return this.SignalOutputIglass1;
            }
            if (dimmerSignal == SignalOutput2Virtual)
            {
                return this.SignalOutputIglass2;
            }
            if (dimmerSignal == SignalOutput3Virtual)
            {
                return this.SignalOutputIglass3;
            }
            if (dimmerSignal == SignalOutput4Virtual)
            {
                return this.SignalOutputIglass4;
            }
            return null;
        }
        #endregion
    }
}
