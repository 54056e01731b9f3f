/*
 * Defines the Smart Dupline relay module type SH2RE1A424 and configures it when it is initialized.
 * GetNewInstance chooses the restore constructor or the fresh constructor and sets the location.
 * OnInit runs the base setup, writes the revision and type data, and adds four relay outputs and
 * three diagnostic signals to ProvidedSignals. It then builds an option identifier from UId,
 * resets Properties so it holds only a relay option, and registers persistent
 * FireDamperModuleOptions under that identifier. The accessors read signals by list position and
 * options by key, so they rely on OnInit having run and on the order in which it adds things.
 */
using System;
using System.Globalization;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.FireDamper;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// PN SH2RE1A424 - Relay module with Quality Index
    /// </summary>
    internal class PNSH2RE1A424 : SmartDuplineBase
    {
        /// <summary>
        /// The option identifier
        /// </summary>
        protected OptionIdentifier _optionId;

        #region Ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="PNSH2RE1A424"/> class.
        /// </summary>
        public PNSH2RE1A424()
            : base("SH2RE1A424", ElementFamilies.Module__ReleModule, Common.NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSH2RE1A424"/> class.
        /// </summary>
        public PNSH2RE1A424(int idToRestore)
            : base("SH2RE1A424", ElementFamilies.Module__ReleModule, idToRestore, Common.NetworkFamilies.SmartDupline)
        {
        }

        #endregion

        /// <summary>
        /// Gets the option rele.
        /// </summary>
        public OptionReleModule OptionReleModule
        {
            // Looks up the relay option under Module_Rele, which OnInit stores after clearing
            // Properties. The as-cast gives null if an object of another type is stored under that
            // key.
            get { return Properties[OptionFamilies.Module_Rele] as OptionReleModule; }
        }

        /// <summary>
        /// Gets an initilized instance of the object
        /// </summary>
        /// <param name="instParam">The parameters to initialize the object.</param>
        /// <returns>An initiliazed instance of <see cref="PNSH2RE1A424"/></returns>
        public static PNSH2RE1A424 GetNewInstance(InstanceParameter instParam)
        {
            PNSH2RE1A424 res = null;
            // A non-null Uid is passed to the restore constructor, and the explicit cast below
            // cannot throw because of this check. A null Uid builds a fresh instance instead.
            if (instParam.Uid != null)
            {
                res = new PNSH2RE1A424((int)instParam.Uid);
            }
            else
            {
                res = new PNSH2RE1A424();
            }

            // The location is set after either constructor runs, because neither constructor takes
            // it.
            res.CurrentLocation = instParam.Location;

            return res;
        }

        /// <summary>
        /// uses the class initializer to set the fundamental objects of the instance.
        /// </summary>
        protected override void OnInit()
        {
            // The base initialization runs before any of the type-specific values below are
            // assigned.
            base.OnInit();
            Revision.TypeFamily = (byte)Common.Module_Type.SH2RE1A424;
            Revision.TypeSubFamily = (byte)FamiliesSubFamiliesType.Module_ReleModule;
            // The current and the maximum firmware revision are both 1, and the minimum is 0.
            // Compatibility is recorded as two separate entries, the strings "0,1" and "2".
            Revision.Current = Revision.MaxFwRevision = 1;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2");
            this.BusLoad = new BusLoad(1.0, 4.50);

            // signal outputs
            // OUT1
            this.ProvidedSignals[SignalDirections.Output].Add(
                            FactorySignal.GetSignal(
                                    this,
                                    SignalDirections.Output,
                                    SignalModalities.Out_Real_Digital_Rele,
                                    PropertiesFamilyValues.Module_Rele_Out_1.GetHashCode(),
                                    1));

            // OUT2
            this.ProvidedSignals[SignalDirections.Output].Add(
                            FactorySignal.GetSignal(
                                    this,
                                    SignalDirections.Output,
                                    SignalModalities.Out_Real_Digital_Rele,
                                    PropertiesFamilyValues.Module_Rele_Out_2.GetHashCode(),
                                    2));

            // OUT3
            this.ProvidedSignals[SignalDirections.Output].Add(
                            FactorySignal.GetSignal(
                                    this,
                                    SignalDirections.Output,
                                    SignalModalities.Out_Real_Digital_Rele,
                                    PropertiesFamilyValues.Module_Rele_Out_3.GetHashCode(),
                                    3));

            // OUT4
            this.ProvidedSignals[SignalDirections.Output].Add(
                            FactorySignal.GetSignal(
                                    this,
                                    SignalDirections.Output,
                                    SignalModalities.Out_Real_Digital_Rele,
                                    PropertiesFamilyValues.Module_Rele_Out_4.GetHashCode(),
                                    4));

            // The outputs are read back at positions 0 to 3, in the same order as the four Add
            // calls above. The names out_1 to out_4 follow that order.
            var sigOutput1 = this.ProvidedSignals[SignalDirections.Output][0] as Signal;
            sigOutput1.Relationship = "out_1";
            sigOutput1.SystemName = "out_1";
            var sigOutput2 = this.ProvidedSignals[SignalDirections.Output][1] as Signal;
            sigOutput2.Relationship = "out_2";
            sigOutput2.SystemName = "out_2";
            var sigOutput3 = this.ProvidedSignals[SignalDirections.Output][2] as Signal;
            sigOutput3.Relationship = "out_3";
            sigOutput3.SystemName = "out_3";
            var sigOutput4 = this.ProvidedSignals[SignalDirections.Output][3] as Signal;
            sigOutput4.Relationship = "out_4";
            sigOutput4.SystemName = "out_4";

            // signal diagnostic
            // diagnstic 1 Presence
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Digital_Diagnostic_Presence,
                    SchedulerPriority.LOWEST_PRIORITY,
                    PropertiesFamilyValues.Module_DiagnosticSignal_Presence.GetHashCode(),
                    1,
                    true));
            // SignalDiagnostic1Presence reads diagnostic index 0, so this names the presence
            // signal only while it is the first diagnostic entry.
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            // diagnostic 2
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                    SchedulerPriority.LOWEST_PRIORITY,
                    PropertiesFamilyValues.Module_DiagnosticSignal_ConfigurationOk.GetHashCode(),
                    1,
                    true));
            // The accessor reads index 1, so this relies on the configuration signal being added
            // right after the presence signal.
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // diagnostic 3
            Signal sig = FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                    SchedulerPriority.LOWEST_PRIORITY,
                    PropertiesFamilyValues.Module_DiagnosticSignal_QualityIndex.GetHashCode(),
                    1,
                    true) as Signal;

            // set option for analogue signal
            OptionAnalogueSignal optSigQualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            // The range 0 to 100 fits in the one byte set in Num_bytes below, whose maximum is
            // 255.
            optSigQualityIndex.Min_Value = 0;
            optSigQualityIndex.Max_Value = 100;
            optSigQualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            // The quality index is read from address 3.
            optSigQualityIndex.ReadAddress = 3;
            // The invariant culture makes the invalid marker the plain digit string 4294967295,
            // whatever the regional settings are.
            optSigQualityIndex.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            optSigQualityIndex.WriteAddress = -1;  // disable write
            optSigQualityIndex.Num_bytes = 1;
            optSigQualityIndex.Multiplier = 1;
            optSigQualityIndex.Unit_Exponent = 1;
            optSigQualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

            //// assigns option to the signal
            sig.AnalogInfo = optSigQualityIndex;
            //// adds signal to the list of provided signals
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(sig);
            // The quality index signal enters the list only at the line above, after its option is
            // attached, so index 2 resolves to it here.
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // options
            _optionId = new OptionIdentifier(UId, "Options.FireDamperModule", "ModuleProperty");

            // clears all properties
            this.Properties.Clear();

            // rele
            var optRele = FactoryOption.GetOption(OptionFamilies.Module_Rele, this) as OptionReleModule;
            // These values are written onto the option the factory returns. If the as-cast above
            // gives null, these assignments throw.
            optRele.FailStateOn = true;
            optRele.CyclingOn = 30;
            optRele.CyclingOff = 60;
            // The Add happens after the Clear above, so once OnInit finishes this relay option is
            // the only entry in Properties. It is the object that OptionReleModule returns.
            this.Properties.Add(OptionFamilies.Module_Rele, optRele);

            // adds the available option so it can be managed by the OptionsManager
            this.AvailableOptions.Add(OptionsFactory.Instance.GetOption<FireDamperModuleOptions>(_optionId, isPersistent: true));
        }

        /// <summary>
        /// Gets the module options.
        /// </summary>
        public FireDamperModuleOptions ModuleOptions
        {
            get
            {
                // Returns the one available option whose identifier equals _optionId, which is
                // registered at the end of OnInit. SingleOrDefault gives null when nothing matches
                // and throws InvalidOperationException when more than one entry matches. _optionId
                // is assigned only in OnInit, so calling this before OnInit, while
                // AvailableOptions holds any entry, dereferences null.
                return AvailableOptions.SingleOrDefault(o => _optionId.Equals(o.Identifier)) as FireDamperModuleOptions;
            }
        }

        /// <summary>
        /// Signal Output
        /// </summary>
        public ModuleSignal SignalOutput1Rele
        {
            // Each relay output accessor maps a fixed position in the output list. The as-cast
            // gives null if the stored object is not a ModuleSignal.
            get { return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }

        /// <summary>
        /// Signal Output
        /// </summary>
        public ModuleSignal SignalOutput2Rele
        {
            get { return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; }
        }

        /// <summary>
        /// Signal Output
        /// </summary>
        public ModuleSignal SignalOutput3Rele
        {
            get { return this.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; }
        }

        /// <summary>
        /// Signal Output
        /// </summary>
        public ModuleSignal SignalOutput4Rele
        {
            get { return this.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; }
        }

        /// <summary>
        /// The signal containing the diagnostic software presence
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            // The diagnostics use the positions from OnInit's Add order: presence at 0,
            // configuration at 1 and quality index at 2.
            get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
        }

        /// <summary>
        /// The signal containing the result for the check of configuration (yes/no)
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
        }

        /// <summary>
        /// The signal containing the result for the indicator of the Dupline Quality
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }
    }

}
