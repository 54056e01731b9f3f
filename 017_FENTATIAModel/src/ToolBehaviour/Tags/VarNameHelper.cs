/*
 * Keeps a fixed catalog of variable-name keys, each a string constant, sorted into groups, and
 * turns those keys into signal settings. GetVarNameList builds the catalog entries, each with a
 * group and a localization key, and stores that same list in a static field. Both GetFilterList
 * overloads read only that field, so GetVarNameList must have run before them; otherwise their
 * LINQ query starts from null. CreateObjectSignalInfoFromVarName maps a key to a fresh
 * ObjectSignalInfo whose signal property carries type flags, unit, range, modality and icon.
 * GetGroupName and ChangeSignalFlagTypeFromVarNameGroup work from the group alone: the first
 * returns a localization key, and the second rewrites a property's type flags.
 */
namespace FENTATIA.Model.ToolBehaviour.Tags
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FENTATIA.Assets;
    using FENTATIA.Common;
    using static FENTATIA.Common.Resolution;
    using static FENTATIA.Common.WhenInvalidAction;
    using FENTATIA.EngUnit;
    using FENTATIA.Model.Core.Signals;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
    using static FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;
    using VarNameKeys = FENTATIA.Localization.Keys.Tags.VarName;

    /// <summary>
    /// The constants below do two jobs. Each is the Key of a catalog entry built by GetVarNameList,
    /// and most are also switch labels in CreateObjectSignalInfoFromVarName. Changing a constant's
    /// string value therefore changes the stored catalog key and the lookup label together. The
    /// only shared mutable state is _repository.
    /// </summary>
    public static class VarNameHelper
    {
        #region Membri

        /// <summary>
        /// Holds the catalog last built by GetVarNameList and is null until that method runs. It is
        /// the very List instance that method returns, so any change a caller makes to the returned
        /// list also shows up in later GetFilterList results. Each call to GetVarNameList replaces
        /// the reference with a newly built list.
        /// </summary>
        private static IList<VarNameItem> _repository;

        #region Counter

        /// <summary>
        /// These are the counter keys. In the catalog all six carry group Counter and true for both
        /// constructor flags. In CreateObjectSignalInfoFromVarName each gets range 0..999999999,
        /// WhenInvalid Null and Modality InAnalogCounter. The key Counter shares its name with
        /// members of VarNameGroupEnum and SignalTypeEnum. Inside this class an unqualified Counter
        /// resolves to this string field, which is why the enum members are always written
        /// qualified.
        /// </summary>
        public const string Ah = "Ah";
        public const string kWh = "kWh";
        public const string kVAh = "kVAh";
        public const string kvarh = "kvarh";
        public const string Counter = "Counter";
        public const string Hour = "Hour";

        #endregion

        #region Electric

        /// <summary>
        /// These are the electric keys, with ten catalog entries in group Electric. In the switch,
        /// V, A, kW, kVA, kvar, PF, THDA and THDV are read-only analog inputs. PSeq is configured
        /// as a digital input instead, and Hz drops the Read flag.
        /// </summary>
        public const string V = "V";
        public const string A = "A";
        public const string kW = "kW";
        public const string kVA = "kVA";
        public const string kvar = "kvar";
        public const string PF = "PF";
        public const string PSeq = "PSeq";
        public const string Hz = "Hz";
        public const string THDA = "THDA";
        public const string THDV = "THDV";

        #endregion

        #region Variable

        /// <summary>
        /// These are the variable keys, with 25 catalog entries in group Variable. Together with
        /// the Electric and Counter keys they form the 41 candidate names that GetFilterList offers
        /// to a signal whose type passes an analog test.
        /// </summary>
        public const string Generic = "Generic";
        public const string AnaIn = "AnaIn";
        public const string EnumIn = "EnumIn";
        public const string Hum = "Hum";
        public const string Tem = "Tem";
        public const string Lux = "Lux";
        public const string Wind = "Wind";
        public const string CO2 = "CO2";
        public const string Pieces = "Pieces";
        public const string Pressure = "Pressure";
        public const string Flow = "Flow";
        public const string Speed = "Speed";
        public const string Acceleration = "Acceleration";
        public const string Density = "Density";
        public const string Surface = "Surface";
        public const string Length = "Length";
        public const string Height = "Height";
        public const string Force = "Force";
        public const string Mass = "Mass";
        public const string Angle = "Angle";
        public const string Data = "Data";
        public const string Efficiency = "Efficiency";
        public const string Irradiation = "Irradiation";
        public const string Yield = "Yield";
        public const string Error = "Error";

        #endregion

        #region DigitalInput

        /// <summary>
        /// These are the digital-input keys, with 15 catalog entries. GetFilterList offers exactly
        /// these, sorted, plus the signal's own name, to a signal whose type passes the
        /// DigitalInput test and none of the tests checked before it.
        /// </summary>
        public const string Switch = "Switch";
        public const string Push = "Push";
        public const string Pir = "Pir";
        public const string Touch = "Touch";
        public const string GlassD = "GlassD";
        public const string Temdis = "Temdis";
        public const string Bay = "Bay";
        public const string Car = "Car";
        public const string Bell = "Bell";
        public const string Lock = "Lock";
        public const string Water = "Water";
        public const string Smoke = "Smoke";
        public const string Thermistor = "Thermistor";
        public const string Alarm = "Alarm";
        public const string WindDig = "WindDig";

        #endregion

        #region DigitalOutput

        /// <summary>
        /// These are the digital-output keys, with five catalog entries. They are the candidate set
        /// GetFilterList returns when only the DigitalOutput test passes, which is the last test in
        /// its chain.
        /// </summary>
        public const string OutDig = "OutDig";
        public const string Led = "Led";
        public const string Rel = "Rel";
        public const string Siren = "Siren";
        public const string Buzzer = "Buzzer";

        #endregion

        #region ScalableInput

        /// <summary>
        /// These are the scalable-input keys, with three catalog entries. No GetFilterList branch
        /// selects this group, so these keys show up in a filter list only when one of them is the
        /// signal's current name, which is appended at the end.
        /// </summary>
        public const string AnaInV10 = "AnaInV10";
        public const string AnaInA20 = "AnaInA20";
        public const string AnaInPot = "AnaInPot";

        #endregion

        #region ScalableOutput

        /// <summary>
        /// These are the scalable-output keys. All three catalog entries pass false as the first
        /// boolean flag. ChangeSignalFlagTypeFromVarNameGroup gives this group StateContainer
        /// rather than an analog or output bit.
        /// </summary>
        public const string AnaOutV10 = "AnaOutV10";
        public const string AnaOutA20 = "AnaOutA20";
        public const string AnaOutDisp = "AnaOutDisp";

        #endregion

        #region SpecificOutput

        /// <summary>
        /// These are the specific-output keys. In the catalog only AnaOut passes true as the first
        /// flag; the other five pass false. Dimmer, ControlGear and DaliGroup share one dimmer type
        /// preset in the switch.
        /// </summary>
        public const string Dimmer = "Dimmer";
        public const string ControlGear = "ControlGear";
        public const string DaliGroup = "DaliGroup";
        public const string Motor = "Motor";
        public const string AnaOut = "AnaOut";
        public const string EnumOut = "EnumOut";

        #endregion

        #region Dali2

        /// <summary>
        /// These are the keys of group SpecificDali2. ChangeSignalFlagTypeFromVarNameGroup returns
        /// before touching any flag when given this group. The switch gives every one of these keys
        /// the M_0100 flag.
        /// </summary>
        public const string InstanceBase = "InstanceBase";
        public const string InstancePushButton = "InstancePushButton";
        public const string InstanceAnalogInput = "InstanceAnalogInput";
        public const string InstancePir = "InstancePir";
        public const string InstanceLux = "InstanceLux";

        #endregion

        #region Diagnostic

        /// <summary>
        /// These are the diagnostic keys. The ones GetVarNameList adds pass false for both boolean
        /// flags, unlike every other group. In the switch most become digital indicators that
        /// differ only by icon, while the rest are small-range analog readings.
        /// </summary>
        public const string StatusBit = "StatusBit";
        public const string Status = "Status";
        public const string Config = "Config";
        public const string Lqi = "Lqi";
        public const string BusV = "BusV";
        public const string BusA = "BusA";
        public const string BusP = "BusP";
        public const string BusS = "BusS";
        public const string BusC = "BusC";
        public const string Dirt = "Dirt";
        public const string ErrHw = "ErrHw";
        public const string BatLow = "BatLow";
        public const string BatMis = "BatMis";
        public const string BatLev = "BatLev";
        public const string OverL = "OverL";
        public const string OverV = "OverV";
        public const string OverT = "OverT";
        public const string OverP = "OverP";
        public const string OverS = "OverS";
        public const string Prot = "Prot";
        public const string Load = "Load";
        public const string Short = "Short";
        public const string DaliN = "DaliN";
        public const string DaliC = "DaliC";
        public const string DiagBits = "DiagBits";
        public const string DispM = "DispM";
        public const string DispT = "DispT";
        public const string RepV = "RepV";
        public const string RepA = "RepA";
        public const string Bits = "Bits";

        #endregion

        #region Function

        /// <summary>
        /// These are the function keys. GetVarNameList adds them with a null localization key.
        /// CreateObjectSignalInfoFromVarName has no case for them, so a lookup by one of these keys
        /// returns an ObjectSignalInfo left exactly as constructed.
        /// </summary>
        public const string FxAlarm = "FxAlarm";
        public const string FxAnaOut10V = "FxAnaOut10V";
        public const string FxAnaOutDct = "FxAnaOutDct";
        public const string FxAnaOutDisp = "FxAnaOutDisp";
        public const string FxAstroClock = "FxAstroClock";
        public const string FxCalendar = "FxCalendar";
        public const string FxCarHeating = "FxCarHeating";
        public const string FxComp = "FxComp";
        public const string FxCounter = "FxCounter";
        public const string FxCounterAlarm = "FxCounterAlarm";
        public const string FxCounterHour = "FxCounterHour";
        public const string FxIntMain = "FxIntMain";
        public const string FxIntZone = "FxIntZone";
        public const string FxMath = "FxMath";
        public const string FxMotor = "FxMotor";
        public const string FxMultigate = "FxMultigate";
        public const string FxProgram = "FxProgram";
        public const string FxSequence = "FxSequence";
        public const string FxSiren = "FxSiren";
        public const string FxSmartCalendar = "FxSmartCalendar";
        public const string FxSmartLight = "FxSmartLight";
        public const string FxSwitch = "FxSwitch";
        public const string FxSystem = "FxSystem";
        public const string FxTempSystem = "FxTempSystem";
        public const string FxTempZone = "FxTempZone";
        public const string FxTimerDelay = "FxTimerDelay";
        public const string FxTimerInterval = "FxTimerInterval";
        public const string FxTimerRecycle = "FxTimerRecycle";

        #endregion

        #endregion

        #region Metodi

        /// <summary>
        /// Builds the whole catalog in group order, from Counter through Function, stores it in
        /// _repository and returns it. Each entry receives its key constant, its group, a
        /// localization key from VarNameKeys (null for Function entries) and two boolean flags.
        /// Nothing checks for duplicate keys, so adding a constant twice produces two entries, and
        /// GetFilterList would then list that key twice. The list is rebuilt from scratch on every
        /// call.
        /// </summary>
        public static IList<VarNameItem> GetVarNameList()
        {
            // The list keeps insertion order. GetFilterList sorts by key anyway, so the order
            // written here matters only to callers that read the returned list directly.
            List<VarNameItem> list = new();

            #region Counter

            // The six Counter entries all pass true, true and a localization key from
            // VarNameKeys.Counter.
            list.Add(new VarNameItem(Ah, VarNameGroupEnum.Counter, VarNameKeys.Counter.Ah, true, true));
            list.Add(new VarNameItem(kWh, VarNameGroupEnum.Counter, VarNameKeys.Counter.kWh, true, true));
            list.Add(new VarNameItem(kVAh, VarNameGroupEnum.Counter, VarNameKeys.Counter.kVAh, true, true));
            list.Add(new VarNameItem(kvarh, VarNameGroupEnum.Counter, VarNameKeys.Counter.kvarh, true, true));
            // The key Counter maps to the localization key VarNameKeys.Counter.Count, not to a
            // member named Counter.
            list.Add(new VarNameItem(Counter, VarNameGroupEnum.Counter, VarNameKeys.Counter.Count, true, true));
            list.Add(new VarNameItem(Hour, VarNameGroupEnum.Counter, VarNameKeys.Counter.Hour, true, true));

            #endregion

            #region Electric

            // The ten Electric entries all pass true, true. Their keys feed the analog branches of
            // GetFilterList.
            list.Add(new VarNameItem(V, VarNameGroupEnum.Electric, VarNameKeys.Electric.V, true, true));
            list.Add(new VarNameItem(A, VarNameGroupEnum.Electric, VarNameKeys.Electric.A, true, true));
            list.Add(new VarNameItem(kW, VarNameGroupEnum.Electric, VarNameKeys.Electric.kW, true, true));
            list.Add(new VarNameItem(kVA, VarNameGroupEnum.Electric, VarNameKeys.Electric.kVA, true, true));
            list.Add(new VarNameItem(kvar, VarNameGroupEnum.Electric, VarNameKeys.Electric.kvar, true, true));
            list.Add(new VarNameItem(PF, VarNameGroupEnum.Electric, VarNameKeys.Electric.PF, true, true));
            list.Add(new VarNameItem(PSeq, VarNameGroupEnum.Electric, VarNameKeys.Electric.PSeq, true, true));
            list.Add(new VarNameItem(Hz, VarNameGroupEnum.Electric, VarNameKeys.Electric.Hz, true, true));
            list.Add(new VarNameItem(THDA, VarNameGroupEnum.Electric, VarNameKeys.Electric.THDA, true, true));
            list.Add(new VarNameItem(THDV, VarNameGroupEnum.Electric, VarNameKeys.Electric.THDV, true, true));

            #endregion

            #region Variable

            // The 25 Variable entries all pass true, true. With Electric and Counter they form the
            // analog candidate set of GetFilterList.
            list.Add(new VarNameItem(Generic, VarNameGroupEnum.Variable, VarNameKeys.Variable.Generic, true, true));
            list.Add(new VarNameItem(AnaIn, VarNameGroupEnum.Variable, VarNameKeys.Variable.AnaIn, true, true));
            list.Add(new VarNameItem(EnumIn, VarNameGroupEnum.Variable, VarNameKeys.Variable.EnumIn, true, true));
            list.Add(new VarNameItem(Hum, VarNameGroupEnum.Variable, VarNameKeys.Variable.Hum, true, true));
            list.Add(new VarNameItem(Tem, VarNameGroupEnum.Variable, VarNameKeys.Variable.Tem, true, true));
            list.Add(new VarNameItem(Lux, VarNameGroupEnum.Variable, VarNameKeys.Variable.Lux, true, true));
            list.Add(new VarNameItem(Wind, VarNameGroupEnum.Variable, VarNameKeys.Variable.Wind, true, true));
            list.Add(new VarNameItem(CO2, VarNameGroupEnum.Variable, VarNameKeys.Variable.CO2, true, true));
            list.Add(new VarNameItem(Pieces, VarNameGroupEnum.Variable, VarNameKeys.Variable.Pieces, true, true));
            list.Add(new VarNameItem(Pressure, VarNameGroupEnum.Variable, VarNameKeys.Variable.Pressure, true, true));
            list.Add(new VarNameItem(Flow, VarNameGroupEnum.Variable, VarNameKeys.Variable.Flow, true, true));
            list.Add(new VarNameItem(Speed, VarNameGroupEnum.Variable, VarNameKeys.Variable.Speed, true, true));
            list.Add(new VarNameItem(Acceleration, VarNameGroupEnum.Variable, VarNameKeys.Variable.Acceleration, true, true));
            list.Add(new VarNameItem(Density, VarNameGroupEnum.Variable, VarNameKeys.Variable.Density, true, true));
            list.Add(new VarNameItem(Surface, VarNameGroupEnum.Variable, VarNameKeys.Variable.Surface, true, true));
            list.Add(new VarNameItem(Length, VarNameGroupEnum.Variable, VarNameKeys.Variable.Length, true, true));
            list.Add(new VarNameItem(Height, VarNameGroupEnum.Variable, VarNameKeys.Variable.Height, true, true));
            list.Add(new VarNameItem(Force, VarNameGroupEnum.Variable, VarNameKeys.Variable.Force, true, true));
            list.Add(new VarNameItem(Mass, VarNameGroupEnum.Variable, VarNameKeys.Variable.Mass, true, true));
            list.Add(new VarNameItem(Angle, VarNameGroupEnum.Variable, VarNameKeys.Variable.Angle, true, true));
            list.Add(new VarNameItem(Data, VarNameGroupEnum.Variable, VarNameKeys.Variable.Data, true, true));
            list.Add(new VarNameItem(Efficiency, VarNameGroupEnum.Variable, VarNameKeys.Variable.Efficiency, true, true));
            list.Add(new VarNameItem(Irradiation, VarNameGroupEnum.Variable, VarNameKeys.Variable.Irradiation, true, true));
            list.Add(new VarNameItem(Yield, VarNameGroupEnum.Variable, VarNameKeys.Variable.Yield, true, true));
            list.Add(new VarNameItem(Error, VarNameGroupEnum.Variable, VarNameKeys.Variable.Error, true, true));

            #endregion

            #region DigitalInput

            // The DigitalInput entries mostly pass true, true. GlassD, Temdis, Bay and Car are the
            // four that pass false as the first flag.
            list.Add(new VarNameItem(Switch, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Switch, true, true));
            list.Add(new VarNameItem(Push, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Push, true, true));
            list.Add(new VarNameItem(Pir, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Pir, true, true));
            list.Add(new VarNameItem(Touch, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Touch, true, true));
            // From here GlassD, Temdis, Bay and Car pass false, true. Bell resumes the true, true
            // pattern.
            list.Add(new VarNameItem(GlassD, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.GlassD, false, true));
            list.Add(new VarNameItem(Temdis, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Temdis, false, true));
            list.Add(new VarNameItem(Bay, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Bay, false, true));
            list.Add(new VarNameItem(Car, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Car, false, true));
            list.Add(new VarNameItem(Bell, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Bell, true, true));
            list.Add(new VarNameItem(Lock, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Lock, true, true));
            list.Add(new VarNameItem(Water, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Water, true, true));
            list.Add(new VarNameItem(Smoke, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Smoke, true, true));
            list.Add(new VarNameItem(Thermistor, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Thermistor, true, true));
            list.Add(new VarNameItem(Alarm, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.Alarm, true, true));
            list.Add(new VarNameItem(WindDig, VarNameGroupEnum.DigitalInput, VarNameKeys.DigitalInput.WindDig, true, true));

            #endregion

            #region DigitalOutput

            // All five DigitalOutput entries pass true, true. They make up the entire candidate
            // set of the DigitalOutput branch in GetFilterList.
            list.Add(new VarNameItem(OutDig, VarNameGroupEnum.DigitalOutput, VarNameKeys.DigitalOutput.OutDig, true, true));
            list.Add(new VarNameItem(Led, VarNameGroupEnum.DigitalOutput, VarNameKeys.DigitalOutput.Led, true, true));
            list.Add(new VarNameItem(Rel, VarNameGroupEnum.DigitalOutput, VarNameKeys.DigitalOutput.Rel, true, true));
            list.Add(new VarNameItem(Siren, VarNameGroupEnum.DigitalOutput, VarNameKeys.DigitalOutput.Siren, true, true));
            list.Add(new VarNameItem(Buzzer, VarNameGroupEnum.DigitalOutput, VarNameKeys.DigitalOutput.Buzzer, true, true));

            #endregion

            #region ScalableInput

            // The three ScalableInput entries pass true, true, but no GetFilterList branch selects
            // their group.
            list.Add(new VarNameItem(AnaInV10, VarNameGroupEnum.ScalableInput, VarNameKeys.ScalableInput.AnaInV10, true, true));
            list.Add(new VarNameItem(AnaInA20, VarNameGroupEnum.ScalableInput, VarNameKeys.ScalableInput.AnaInA20, true, true));
            list.Add(new VarNameItem(AnaInPot, VarNameGroupEnum.ScalableInput, VarNameKeys.ScalableInput.AnaInPot, true, true));

            #endregion

            #region ScalableOutput

            // All three ScalableOutput entries pass false as the first flag and true as the
            // second.
            list.Add(new VarNameItem(AnaOutV10, VarNameGroupEnum.ScalableOutput, VarNameKeys.ScalableOutput.AnaOutV10, false, true));
            list.Add(new VarNameItem(AnaOutA20, VarNameGroupEnum.ScalableOutput, VarNameKeys.ScalableOutput.AnaOutA20, false, true));
            list.Add(new VarNameItem(AnaOutDisp, VarNameGroupEnum.ScalableOutput, VarNameKeys.ScalableOutput.AnaOutDisp, false, true));

            #endregion

            #region SpecificOutput

            // The SpecificOutput entries pass false, true, except AnaOut below, which passes true,
            // true.
            list.Add(new VarNameItem(Dimmer, VarNameGroupEnum.SpecificOutput, VarNameKeys.SpecificOutput.Dimmer, false, true));
            list.Add(new VarNameItem(ControlGear, VarNameGroupEnum.SpecificOutput, VarNameKeys.SpecificOutput.ControlGear, false, true));
            list.Add(new VarNameItem(DaliGroup, VarNameGroupEnum.SpecificOutput, VarNameKeys.SpecificOutput.DaliGroup, false, true));
            list.Add(new VarNameItem(Motor, VarNameGroupEnum.SpecificOutput, VarNameKeys.SpecificOutput.Motor, false, true));
            // AnaOut is the only SpecificOutput entry whose first flag is true.
            list.Add(new VarNameItem(AnaOut, VarNameGroupEnum.SpecificOutput, VarNameKeys.SpecificOutput.AnaOut, true, true));
            list.Add(new VarNameItem(EnumOut, VarNameGroupEnum.SpecificOutput, VarNameKeys.SpecificOutput.EnumOut, false, true));

            #endregion

            #region SpecificDali2

            // The five SpecificDali2 entries all pass false, true. The list here places
            // InstanceLux before InstancePir.
            list.Add(new VarNameItem(InstanceBase, VarNameGroupEnum.SpecificDali2, VarNameKeys.SpecificDali2.InstanceBase, false, true));
            list.Add(new VarNameItem(InstancePushButton, VarNameGroupEnum.SpecificDali2, VarNameKeys.SpecificDali2.InstancePushButton, false, true));
            list.Add(new VarNameItem(InstanceAnalogInput, VarNameGroupEnum.SpecificDali2, VarNameKeys.SpecificDali2.InstanceAnalogInput, false, true));
            list.Add(new VarNameItem(InstanceLux, VarNameGroupEnum.SpecificDali2, VarNameKeys.SpecificDali2.InstanceLux, false, true));
            list.Add(new VarNameItem(InstancePir, VarNameGroupEnum.SpecificDali2, VarNameKeys.SpecificDali2.InstancePir, false, true));

            #endregion

            #region Diagnostic

            // The Diagnostic entries all pass false, false. That is the only group where the
            // second flag is false.
            list.Add(new VarNameItem(Status, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.Status, false, false));
            list.Add(new VarNameItem(Config, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.Config, false, false));
            list.Add(new VarNameItem(Lqi, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.Lqi, false, false));
            list.Add(new VarNameItem(BusV, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.BusV, false, false));
            list.Add(new VarNameItem(BusA, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.BusA, false, false));
            list.Add(new VarNameItem(BusP, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.BusP, false, false));
            list.Add(new VarNameItem(BusS, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.BusS, false, false));
            list.Add(new VarNameItem(BusC, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.BusC, false, false));
            list.Add(new VarNameItem(Dirt, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.Dirt, false, false));
            list.Add(new VarNameItem(ErrHw, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.ErrHw, false, false));
            list.Add(new VarNameItem(BatLow, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.BatLow, false, false));
            list.Add(new VarNameItem(BatMis, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.BatMis, false, false));
            list.Add(new VarNameItem(BatLev, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.BatLev, false, false));
            // Bits sits among the battery entries here, so its position in this list does not
            // follow the order of the constant declarations.
            list.Add(new VarNameItem(Bits, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.Bits, false, false));
            list.Add(new VarNameItem(OverL, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.OverL, false, false));
            list.Add(new VarNameItem(OverV, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.OverV, false, false));
            list.Add(new VarNameItem(OverT, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.OverT, false, false));
            list.Add(new VarNameItem(OverP, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.OverP, false, false));
            list.Add(new VarNameItem(OverS, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.OverS, false, false));
            list.Add(new VarNameItem(Prot, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.Prot, false, false));
            list.Add(new VarNameItem(Load, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.Load, false, false));
            list.Add(new VarNameItem(Short, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.Short, false, false));
            list.Add(new VarNameItem(DaliN, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.DaliN, false, false));
            list.Add(new VarNameItem(DaliC, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.DaliC, false, false));
            list.Add(new VarNameItem(DiagBits, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.DiagBits, false, false));
            list.Add(new VarNameItem(DispM, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.DispM, false, false));
            list.Add(new VarNameItem(DispT, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.DispT, false, false));
            list.Add(new VarNameItem(RepV, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.RepV, false, false));
            list.Add(new VarNameItem(RepA, VarNameGroupEnum.Diagnostic, VarNameKeys.Diagnostic.RepA, false, false));

            #endregion

            #region Function

            // The 28 Function entries pass a null localization key with true, true. Anything that
            // resolves the display text from that key must cope with null for these entries.
            list.Add(new VarNameItem(FxAlarm, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxAnaOut10V, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxAnaOutDct, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxAnaOutDisp, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxAstroClock, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxCalendar, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxCarHeating, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxComp, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxCounter, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxCounterAlarm, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxCounterHour, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxIntMain, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxIntZone, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxMath, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxMotor, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxMultigate, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxProgram, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxSequence, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxSiren, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxSmartCalendar, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxSmartLight, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxSwitch, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxSystem, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxTempSystem, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxTempZone, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxTimerDelay, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxTimerInterval, VarNameGroupEnum.Function, null, true, true));
            list.Add(new VarNameItem(FxTimerRecycle, VarNameGroupEnum.Function, null, true, true));

            #endregion

            // The list is stored before it is returned, so GetFilterList, which reads only
            // _repository, sees exactly what this call's caller receives.
            _repository = list;

            // This returns the same reference now held in _repository, not a copy.
            return list;
        }

        /// <summary>
        /// Creates a new ObjectSignalInfo and fills its sigProp from a fixed profile chosen by an
        /// exact match of varName against the key constants. Each case sets only some of TypeFlag,
        /// LabelUnit, Resolution, WhenInvalid, ValueMin, ValueMax, Modality, Icon and StateLabels;
        /// the rest keep whatever the ObjectSignalInfo constructor gave them. A name with no case,
        /// such as any Function key, an unknown string or null, returns the object untouched. Unit
        /// labels come from EngUnit.Instance.GetSymbol at call time.
        /// </summary>
        public static ObjectSignalInfo CreateObjectSignalInfoFromVarName(string varName)
        {
            // A new instance is created per call, so a caller may modify the result without
            // affecting later lookups of the same key.
            ObjectSignalInfo osi = new ObjectSignalInfo();
            // A C# switch on a string compares ordinally and is case-sensitive. Variants such as
            // "kwh" or "kWh " match nothing and fall through to the unconfigured result, and a
            // null varName matches no case either.
            switch (varName)
            {
                #region Counter

                // Ah, kWh and kVAh share one profile that differs only in the unit symbol key:
                // DefaultInDigitalCounter, Dp1, WhenInvalid Null, range 0..999999999 and the
                // counter icon.
                case Ah:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigitalCounter;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleAh", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 999999999;
                    osi.sigProp.Modality = "InAnalogCounter";
                    osi.sigProp.Icon = "Signals/Input/Counter.svg";
                    break;

                case kWh:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigitalCounter;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleKWh", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 999999999;
                    osi.sigProp.Modality = "InAnalogCounter";
                    osi.sigProp.Icon = "Signals/Input/Counter.svg";
                    break;

                case kVAh:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigitalCounter;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleKvah", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 999999999;
                    osi.sigProp.Modality = "InAnalogCounter";
                    osi.sigProp.Icon = "Signals/Input/Counter.svg";
                    break;

                // This case differs from the three before it by using the DefaultInCounter preset
                // and Dp3. Range, modality and icon stay the same as theirs.
                case kvarh:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInCounter;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleKvarh", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp3;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 999999999;
                    osi.sigProp.Modality = "InAnalogCounter";
                    osi.sigProp.Icon = "Signals/Input/Counter.svg";
                    break;

                // This case uses the bare SignalTypeEnum.Counter flag instead of an ObjectTypes
                // preset, and sets an empty string as the unit label rather than leaving the
                // default.
                case Counter:
                    osi.sigProp.TypeFlag = SignalTypeEnum.Counter;
                    osi.sigProp.LabelUnit = "";
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 999999999;
                    osi.sigProp.Modality = "InAnalogCounter";
                    osi.sigProp.Icon = "Signals/Input/Counter.svg";
                    break;

                // This case uses the DefaultInDigitalLocal preset with the EngTimeHour symbol and
                // Dp2. It still keeps the InAnalogCounter modality and the counter icon, so it
                // appears like the other counters.
                case Hour:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigitalLocal;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngTimeHour", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp2;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 999999999;
                    osi.sigProp.Modality = "InAnalogCounter";
                    osi.sigProp.Icon = "Signals/Input/Counter.svg";
                    break;

                #endregion

                #region Electric

                // The flags AnalogInput, Read and WorkModeDependant are shared by V, A, kW, kVA
                // and kvar. V is bounded 0..99999 with Dp2 and the EngEleV symbol.
                case V:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleV", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp2;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 99999;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/RealTime.svg";
                    break;

                // Current uses a tighter range than voltage, 0..9999, with Dp3.
                case A:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleA", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp3;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 9999;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/RealTime.svg";
                    break;

                // kW, kVA and kvar allow negative values. All three use the symmetric range
                // -999999999..999999999 with Dp3 and differ only in unit symbol.
                case kW:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleKw", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp3;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = -999999999;
                    osi.sigProp.ValueMax = 999999999;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/RealTime.svg";
                    break;

                case kVA:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleKva", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp3;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = -999999999;
                    osi.sigProp.ValueMax = 999999999;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/RealTime.svg";
                    break;

                case kvar:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleKvar", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp3;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = -999999999;
                    osi.sigProp.ValueMax = 999999999;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/RealTime.svg";
                    break;

                // This case adds StateRealTime to the read-only analog flags and bounds the value
                // to -1..1 with Dp2. LabelUnit is not assigned here, so it keeps the constructed
                // default.
                case PF:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant | SignalTypeEnum.StateRealTime);
                    osi.sigProp.Resolution = ResolutionEnum.Dp2;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = -1;
                    osi.sigProp.ValueMax = 1;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/RealTime.svg";
                    break;

                // This is configured as a digital input, with the DefaultInDigital preset,
                // InDigital modality and the switch icon. It still gets range -1..1, an empty unit
                // and Dp0.
                case PSeq:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.LabelUnit = "";
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = -1;
                    osi.sigProp.ValueMax = 1;
                    osi.sigProp.Modality = "InDigital";
                    osi.sigProp.Icon = "Signals/Input/InputSwitch.svg";
                    break;

                // This case carries only AnalogInput and WorkModeDependant, without the Read flag
                // the neighbouring electric cases set. The range is 0..9999 with Dp2.
                case Hz:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.WorkModeDependant);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleHz", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp2;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 9999;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/RealTime.svg";
                    break;

                // THDA and THDV have identical profiles: percent symbol, range 0..999, Dp2, and
                // StateRealTime on top of the read-only analog flags.
                case THDA:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant | SignalTypeEnum.StateRealTime);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPer", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp2;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 999;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/RealTime.svg";
                    break;

                case THDV:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant | SignalTypeEnum.StateRealTime);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPer", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp2;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 999;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/RealTime.svg";
                    break;

                #endregion

                #region Variable

                // This is the widest analog profile, -999999999..999999999 with an empty unit and
                // Dp2. It is the last Variable case that sets WhenInvalid; the Variable cases
                // after it leave that property at its default.
                case Generic:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = "";
                    osi.sigProp.Resolution = ResolutionEnum.Dp2;
                    osi.sigProp.WhenInvalid = WhenInvalidActions.Null;
                    osi.sigProp.ValueMin = -999999999;
                    osi.sigProp.ValueMax = 999999999;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/RealTime.svg";
                    break;

                // This case is bounded 0..100 with Dp0. It sets no unit and no WhenInvalid, so
                // both keep their constructed defaults.
                case AnaIn:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/AnalogInput.svg";
                    break;

                // The flags combine the DefaultInAnalog preset with Seq and Enum. Only flags,
                // modality and icon are set, so resolution, range and unit remain at their
                // defaults.
                case EnumIn:
                    osi.sigProp.TypeFlag = (ObjectTypes.DefaultInAnalog | SignalTypeEnum.Seq | SignalTypeEnum.Enum);
                    osi.sigProp.Modality = "InAnalogEnum";
                    osi.sigProp.Icon = "Signals/Input/AnalogInput.svg";
                    break;

                // Humidity is a percent value, 0..100 with Dp0, and has its own modality and icon.
                case Hum:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPer", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Modality = "InAnalogUmidity";
                    osi.sigProp.Icon = "Signals/Input/Humidity.svg";
                    break;

                // This is the only Variable case with a symmetric bounded range, -1000..1000. It
                // uses Dp1 and the EngTempC symbol.
                case Tem:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngTempC", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = -1000;
                    osi.sigProp.ValueMax = 1000;
                    osi.sigProp.Modality = "InAnalogTemperature";
                    osi.sigProp.Icon = "Signals/Input/Temperature.svg";
                    break;

                // Illuminance is bounded 0..100000 with Dp0. InstanceLux below reuses the same
                // unit, range, modality and icon.
                case Lux:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngLux", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100000;
                    osi.sigProp.Modality = "InAnalogLux";
                    osi.sigProp.Icon = "Signals/Input/Lux.svg";
                    break;

                // Wind is bounded 0..25 with Dp1 and the EngSpeMetSec symbol. Speed below shares
                // that symbol but not the range or resolution.
                case Wind:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngSpeMetSec", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 25;
                    osi.sigProp.Modality = "InAnalogWind";
                    osi.sigProp.Icon = "Signals/Input/Wind.svg";
                    break;

                // CO2 is bounded 0..2000 with Dp0 and the EngPpm symbol. Its icon is reused by
                // every Variable case from Pieces to Error.
                case CO2:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPpm", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalogCo2";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                // Pieces has no unit and a counter-sized range, 0..999999999, with Dp0.
                case Pieces:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 999999999;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                // Pressure through Data all follow one pattern: AnalogInput, Dp0, range 0..2000,
                // InAnalog modality and the Co2 icon. They differ only in the unit symbol key
                // passed to GetSymbol.
                case Pressure:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPreBar", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                // Flow follows the shared 0..2000 pattern with the EngFlowMet3Sec symbol.
                case Flow:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngFlowMet3Sec", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                case Speed:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngSpeMetSec", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                case Acceleration:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngSpeMetSec", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                case Density:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngDenKgMet3", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                case Surface:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngAreMet2", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                // Length and Height both use the EngLenMet symbol inside the shared 0..2000
                // pattern.
                case Length:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngLenMet", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                case Height:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngLenMet", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                // Force and Mass follow the same pattern with EngWeiN and EngWeiKg respectively.
                case Force:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngWeiN", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                case Mass:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngWeiKg", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                case Angle:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngDeg", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                // Data is the last case of the 0..2000 pattern and uses the EngDatKb symbol.
                case Data:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngDatKb", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 2000;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                // Efficiency is a percent value 0..100 with Dp2, finer than the Dp0 used by the
                // analog cases just above.
                case Efficiency:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPer", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp2;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                // Irradiation is bounded 0..1200 with Dp2 and the EngWm2 symbol.
                case Irradiation:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngWm2", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp2;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 1200;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                // Yield and Error both use 0..100 with no unit. Yield uses Dp2 and Error uses Dp0.
                case Yield:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.Resolution = ResolutionEnum.Dp2;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                case Error:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Co2.svg";
                    break;

                #endregion

                #region DigitalInput

                // Digital-input cases set only the type flag, modality and icon. Unit, resolution,
                // range and WhenInvalid all stay at their constructed defaults.
                case Switch:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalSwitch";
                    osi.sigProp.Icon = "Signals/Input/InputSwitch.svg";
                    break;

                // Push and Touch share the DefaultInPushbutton preset and the InDigitalPushButton
                // modality. Only the icon tells them apart.
                case Push:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInPushbutton;
                    osi.sigProp.Modality = "InDigitalPushButton";
                    osi.sigProp.Icon = "Signals/Input/InputButton.svg";
                    break;

                case Pir:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalPir";
                    osi.sigProp.Icon = "Signals/Input/PirAlarm.svg";
                    break;

                case Touch:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInPushbutton;
                    osi.sigProp.Modality = "InDigitalPushButton";
                    osi.sigProp.Icon = "Signals/Pushbutton/PropostaPulsante.svg";
                    break;

                // GlassD and Temdis use the DefaultInLocal preset rather than DefaultInDigital,
                // each with its own modality.
                case GlassD:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInLocal;
                    osi.sigProp.Modality = "IGlassDimmer";
                    osi.sigProp.Icon = "Signals/Pushbutton/PropostaPulsante.svg";
                    break;

                case Temdis:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInLocal;
                    osi.sigProp.Modality = "LocalTemdis";
                    osi.sigProp.Icon = "Signals/Pushbutton/SHxxXLS2TEMDISxAzione2.svg";
                    break;

                // Bay and Car share the BayStatus icon and the DefaultInDigital preset but have
                // different modalities.
                case Bay:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "CpInDigitalBay";
                    osi.sigProp.Icon = "Signals/Input/BayStatus.svg";
                    break;

                case Car:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "CpInDigitalCounter";
                    osi.sigProp.Icon = "Signals/Input/BayStatus.svg";
                    break;

                // Bell and Lock are plain InDigital inputs distinguished only by their keypad
                // icons.
                case Bell:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigital";
                    osi.sigProp.Icon = "Signals/Input/KeypadBell.svg";
                    break;

                case Lock:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigital";
                    osi.sigProp.Icon = "Signals/Input/KeypadLock.svg";
                    break;

                // Water and Smoke each have a dedicated alarm modality. Smoke takes its icon from
                // the Diagnostic icon folder.
                case Water:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalAlarmWater";
                    osi.sigProp.Icon = "Signals/Input/Water.svg";
                    break;

                case Smoke:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalAlarmSmoke";
                    osi.sigProp.Icon = "Signals/Diagnostic/SmokeDetected.svg";
                    break;

                // Thermistor, Alarm and WindDig are plain InDigital inputs. Alarm and WindDig also
                // share the switch icon.
                case Thermistor:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigital";
                    osi.sigProp.Icon = "Signals/Input/Thermistor.svg";
                    break;

                case Alarm:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigital";
                    osi.sigProp.Icon = "Signals/Input/InputSwitch.svg";
                    break;

                case WindDig:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigital";
                    osi.sigProp.Icon = "Signals/Input/InputSwitch.svg";
                    break;

                #endregion

                #region DigitalOutput

                // All five digital outputs use the DefaultOutDigital preset and set only flags,
                // modality and icon.
                case OutDig:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultOutDigital;
                    osi.sigProp.Modality = "OutDigitalDct";
                    osi.sigProp.Icon = "Signals/Output/Rele.svg";
                    break;

                case Led:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultOutDigital;
                    osi.sigProp.Modality = "OutDigitalLed";
                    osi.sigProp.Icon = "Signals/Led/Led.svg";
                    break;

                case Rel:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultOutDigital;
                    osi.sigProp.Modality = "OutDigitalRele";
                    osi.sigProp.Icon = "Signals/Output/Rele.svg";
                    break;

                // Siren and Buzzer share the OutDigitalSiren modality. Only the icon separates
                // them.
                case Siren:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultOutDigital;
                    osi.sigProp.Modality = "OutDigitalSiren";
                    osi.sigProp.Icon = "Signals/Output/Rele.svg";
                    break;

                case Buzzer:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultOutDigital;
                    osi.sigProp.Modality = "OutDigitalSiren";
                    osi.sigProp.Icon = "Signals/Output/Buzzer.svg";
                    break;

                #endregion

                #region ScalableInput

                // The voltage input is bounded 0..10 with Dp0 and the EngEleV symbol.
                case AnaInV10:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleV", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 10;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/AnalogInput.svg";
                    break;

                // The current input is bounded 0..20 with Dp2 and the EngEleAm symbol.
                case AnaInA20:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleAm", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp2;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 20;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/AnalogInput.svg";
                    break;

                // The potentiometer input is a percent value 0..100 with Dp0 and has its own icon.
                case AnaInPot:
                    osi.sigProp.TypeFlag = SignalTypeEnum.AnalogInput;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPer", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/Potentiometer.svg";
                    break;

                #endregion

                #region ScalableOutput

                // This case combines the DefaultAnaOut10V preset with StateRealTime and WriteMem.
                // The range is 0.0..12.0 with Dp1.
                case AnaOutV10:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultAnaOut10V | SignalTypeEnum.StateRealTime | SignalTypeEnum.WriteMem;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleV", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0.0;
                    osi.sigProp.ValueMax = 12.0;
                    osi.sigProp.Modality = "OutAnalog10V";
                    osi.sigProp.Icon = "Signals/Output/AnalogOutput.svg";
                    break;

                // This case uses the DefaultAnaOut10V preset alone, without the two extra flags of
                // AnaOutV10, and the same OutAnalog10V modality. Only the unit symbol and the
                // 0.0..20.0 range separate it.
                case AnaOutA20:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultAnaOut10V;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleAm", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0.0;
                    osi.sigProp.ValueMax = 20.0;
                    osi.sigProp.Modality = "OutAnalog10V";
                    osi.sigProp.Icon = "Signals/Output/AnalogOutput.svg";
                    break;

                // This case combines DefaultAnaOut with StateRealTime, WriteMem, Read and Display.
                // It has an empty unit and the largest output range here, 0.0..1000000.0, with
                // Dp1.
                case AnaOutDisp:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultAnaOut | SignalTypeEnum.StateRealTime | SignalTypeEnum.WriteMem | SignalTypeEnum.Read | SignalTypeEnum.Display;
                    osi.sigProp.LabelUnit = "";
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0.0;
                    osi.sigProp.ValueMax = 1000000.0;
                    osi.sigProp.Modality = "OutAnalogDisplay";
                    osi.sigProp.Icon = "Signals/Output/AnalogOutput.svg";
                    break;

                #endregion

                #region SpecificOutput

                // Dimmer, ControlGear and DaliGroup share the DefaultOutDimmer preset, percent
                // unit, Dp0 and 0..100. Dimmer sets an icon but no Modality.
                case Dimmer:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultOutDimmer;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPer", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Icon = "Signals/Output/Dimmer.svg";
                    break;

                // This case sets neither Modality nor Icon, so both keep their constructed
                // defaults.
                case ControlGear:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultOutDimmer;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPer", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    break;

                // This is the only dimmer case that sets a modality, DimmerDaliT8, along with the
                // dimmer icon.
                case DaliGroup:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultOutDimmer;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPer", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Modality = "DimmerDaliT8";
                    osi.sigProp.Icon = "Signals/Output/Dimmer.svg";
                    break;

                // The motor output uses the DefaultOutMotor preset as a percent value 0..100 with
                // Dp0.
                case Motor:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultOutMotor;
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPer", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Modality = "OutMotor";
                    osi.sigProp.Icon = "Signals/Output/Motor.svg";
                    break;

                // This uses the DefaultAnaOut preset with an empty unit, 0..100, Dp1 and the
                // OutAnalogDct modality.
                case AnaOut:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultAnaOut;
                    osi.sigProp.LabelUnit = "";
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Modality = "OutAnalogDct";
                    osi.sigProp.Icon = "Signals/Output/AnalogOutput.svg";
                    break;

                // This is the output counterpart of EnumIn: DefaultAnaOut plus Seq and Enum, with
                // only modality and icon set besides the flags.
                case EnumOut:
                    osi.sigProp.TypeFlag = (ObjectTypes.DefaultAnaOut | SignalTypeEnum.Seq | SignalTypeEnum.Enum);
                    osi.sigProp.Modality = "OutAnalogEnum";
                    osi.sigProp.Icon = "Signals/Output/AnalogOutput.svg";
                    break;

                #endregion

                #region SpecificDali2

                // The flags are Semantic, M_0100 and Work. Resolution is Dp0, but no range or unit
                // is set.
                case InstanceBase:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.Semantic | SignalTypeEnum.M_0100 | SignalTypeEnum.Work);
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.Icon = "Signals/Input/AnalogInput.svg";
                    break;

                // This case takes the pushbutton preset and adds M_0100 and Offline. StateLabels
                // is replaced by a new dictionary on each call, so the 0 and 1 labels are never
                // shared between results. Because the dictionary is fresh, the two Add calls
                // cannot hit an existing key.
                case InstancePushButton:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInPushbutton | SignalTypeEnum.M_0100 | SignalTypeEnum.Offline;
                    osi.sigProp.Modality = "InDigitalPushButton";
                    osi.sigProp.Icon = "Signals/Input/InputButton.svg";
                    osi.sigProp.StateLabels = new Dictionary<int, string>();
                    osi.sigProp.StateLabels.Add(0, "OFF");
                    osi.sigProp.StateLabels.Add(1, "ON");
                    break;

                // The flags are Analog, M_0100 and Work. The value is bounded 0..100 with Dp0 and
                // no unit.
                case InstanceAnalogInput:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.Analog | SignalTypeEnum.M_0100 | SignalTypeEnum.Work);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Modality = "InAnalog";
                    osi.sigProp.Icon = "Signals/Input/AnalogInput.svg";
                    break;

                // This case takes the DefaultInDigital preset with M_0100 and Offline, and uses
                // the same fresh two-entry OFF/ON label dictionary as InstancePushButton.
                case InstancePir:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital | SignalTypeEnum.M_0100 | SignalTypeEnum.Offline;
                    osi.sigProp.Modality = "InDigitalPir";
                    osi.sigProp.Icon = "Signals/Dali/PirMovement.svg";
                    osi.sigProp.StateLabels = new Dictionary<int, string>();
                    osi.sigProp.StateLabels.Add(0, "OFF");
                    osi.sigProp.StateLabels.Add(1, "ON");
                    break;

                // This has the same flags as InstanceAnalogInput, with the lux unit, the 0..100000
                // range, the modality and the icon of the Lux case.
                case InstanceLux:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.Analog | SignalTypeEnum.M_0100 | SignalTypeEnum.Work);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngLux", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100000;
                    osi.sigProp.Modality = "InAnalogLux";
                    osi.sigProp.Icon = "Signals/Input/Lux.svg";
                    break;

                #endregion

                #region Diagnostic

                // Most diagnostic keys are boolean indicators that use DefaultInDigital with
                // InDigitalDiag and differ only by icon. Status and Config follow that pattern.
                case Status:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/ModuleConnected.svg";
                    break;

                case Config:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/ModuleConfiguredOk.svg";
                    break;

                // This is an analog diagnostic reading in percent, 0..100. Resolution is not set
                // here, unlike the other analog diagnostics, which use Dp1.
                case Lqi:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant | SignalTypeEnum.StateRealTime);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngPer", false);
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 100;
                    osi.sigProp.Modality = "InAnalogDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/DiagnosticDuplineGreen.svg";
                    break;

                // BusV is bounded 0..10 with Dp1 and EngEleV. RepV below repeats this profile
                // exactly.
                case BusV:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant | SignalTypeEnum.StateRealTime);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleV", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 10;
                    osi.sigProp.Modality = "InAnalogDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/DiagnosticDuplineGreen.svg";
                    break;

                // BusA is bounded 0..1000 with Dp1 and EngEleAm. RepA below repeats this profile
                // exactly.
                case BusA:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant | SignalTypeEnum.StateRealTime);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleAm", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 1000;
                    osi.sigProp.Modality = "InAnalogDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/DiagnosticDuplineGreen.svg";
                    break;

                // BusP uses the EngEleV symbol like BusV, with a wider range of 0..40.
                case BusP:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant | SignalTypeEnum.StateRealTime);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleV", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 40;
                    osi.sigProp.Modality = "InAnalogDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/DiagnosticDuplineGreen.svg";
                    break;

                // BusS and BusC are digital indicators with different icons.
                case BusS:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/DiagnosticDuplineGreen.svg";
                    break;

                case BusC:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/WrongConnection.svg";
                    break;

                case Dirt:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/SmokeSensorDirty.svg";
                    break;

                case ErrHw:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/HardwareError.svg";
                    break;

                case BatLow:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/BatteryStatus.svg";
                    break;

                case BatMis:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/BatteryNotPresent.svg";
                    break;

                // Battery level is an analog reading bounded 0..5 with Dp1 and EngEleV, unlike
                // BatLow and BatMis, which are digital.
                case BatLev:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant | SignalTypeEnum.StateRealTime);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleV", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 5;
                    osi.sigProp.Modality = "InAnalogDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/BatteryLevel.svg";
                    break;

                // DefaultInBits is written unqualified and resolves through the using static
                // import of ObjectTypes. The range is 0..255 with Dp0, while the modality is the
                // digital diagnostic one.
                case Bits:
                    osi.sigProp.TypeFlag = DefaultInBits;
                    osi.sigProp.Resolution = ResolutionEnum.Dp0;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 255;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/ModuleConnected.svg";
                    break;

                case OverL:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/OverLoad.svg";
                    break;

                case OverV:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/OverVoltage.svg";
                    break;

                case OverT:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/OverTemperature.svg";
                    break;

                case OverP:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/OverLoadProtection.svg";
                    break;

                case OverS:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/OverVoltage.svg";
                    break;

                case Prot:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/OverLoadProtection.svg";
                    break;

                case Load:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/OverLoad.svg";
                    break;

                case Short:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/ShortCircuit.svg";
                    break;

                // DaliN and DaliC have identical profiles: M_0100 with Display, an empty unit,
                // Dp1, range 0..32767 and the InEnumDiag modality.
                case DaliN:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.M_0100 | SignalTypeEnum.Display);
                    osi.sigProp.LabelUnit = "";
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 32767;
                    osi.sigProp.Modality = "InEnumDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/DiagnosticDali.svg";
                    break;

                case DaliC:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.M_0100 | SignalTypeEnum.Display);
                    osi.sigProp.LabelUnit = "";
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 32767;
                    osi.sigProp.Modality = "InEnumDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/DiagnosticDali.svg";
                    break;

                // The flags combine Analog, Display and Controlgear. Only modality and icon are
                // set, so range and unit stay at their defaults.
                case DiagBits:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.Analog | SignalTypeEnum.Display | SignalTypeEnum.Controlgear);
                    osi.sigProp.Modality = "InAnalogBits";
                    osi.sigProp.Icon = "Signals/Diagnostic/BaseHolderFault.svg";
                    break;

                case DispM:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/DisplayDisconnected.svg";
                    break;

                case DispT:
                    osi.sigProp.TypeFlag = ObjectTypes.DefaultInDigital;
                    osi.sigProp.Modality = "InDigitalDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/DisplayNotCorrect.svg";
                    break;

                // RepV has the same profile as BusV: 0..10, Dp1, EngEleV, InAnalogDiag.
                case RepV:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant | SignalTypeEnum.StateRealTime);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleV", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 10;
                    osi.sigProp.Modality = "InAnalogDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/DiagnosticDuplineGreen.svg";
                    break;

                // RepA has the same profile as BusA: 0..1000, Dp1, EngEleAm, InAnalogDiag.
                case RepA:
                    osi.sigProp.TypeFlag = (SignalTypeEnum.AnalogInput | SignalTypeEnum.Read | SignalTypeEnum.WorkModeDependant | SignalTypeEnum.StateRealTime);
                    osi.sigProp.LabelUnit = EngUnit.Instance.GetSymbol("EngEleAm", false);
                    osi.sigProp.Resolution = ResolutionEnum.Dp1;
                    osi.sigProp.ValueMin = 0;
                    osi.sigProp.ValueMax = 1000;
                    osi.sigProp.Modality = "InAnalogDiag";
                    osi.sigProp.Icon = "Signals/Diagnostic/DiagnosticDuplineGreen.svg";
                    break;

                    #endregion
            }

            // The object is returned whether or not a case matched. A Function key and an unknown
            // string both yield an ObjectSignalInfo left as constructed, so the result alone
            // cannot tell them apart.
            return osi;
        }

        /// <summary>
        /// Maps a group to its localization key under VarNameKeys.Group. It reads no shared state,
        /// so it works before GetVarNameList has run.
        /// </summary>
        public static string GetGroupName(VarNameGroupEnum grp)
        {
            // Any value not listed, for example an integer cast to VarNameGroupEnum outside the
            // defined members, falls to the discard arm and returns string.Empty.
            return grp switch
            {
                VarNameGroupEnum.Electric => VarNameKeys.Group.Electric,
                VarNameGroupEnum.Counter => VarNameKeys.Group.Counter,
                VarNameGroupEnum.Variable => VarNameKeys.Group.Variable,
                VarNameGroupEnum.DigitalInput => VarNameKeys.Group.DigitalInput,
                VarNameGroupEnum.DigitalOutput => VarNameKeys.Group.DigitalOutput,
                VarNameGroupEnum.ScalableInput => VarNameKeys.Group.ScalableInput,
                VarNameGroupEnum.ScalableOutput => VarNameKeys.Group.ScalableOutput,
                VarNameGroupEnum.SpecificOutput => VarNameKeys.Group.SpecificOutput,
                VarNameGroupEnum.SpecificDali2 => VarNameKeys.Group.SpecificDali2,
                VarNameGroupEnum.Diagnostic => VarNameKeys.Group.Diagnostic,
                VarNameGroupEnum.Function => VarNameKeys.Group.Function,
                _ => string.Empty
            };
        }

        /// <summary>
        /// Obtains the filtered list to use for VarName.
        /// </summary>
        /// <param name="iSig"> known and instanced signal. </param>
        /// <returns> a list of signal name possible to use. </returns>
        public static List<string> GetFilterList(ISignal iSig)
        {
            // An empty list is the answer for a null signal, for missing signal info, and for type
            // flags that pass none of the five tests below.
            List<string> retValue = new();

            if (iSig == null)
            {
                return retValue;
            }

            // The info is looked up for the signal's current work mode. The null check above
            // guards only iSig, so GetSignalProperty() and its WorkMode must already be non-null
            // here.
            ObjectSignalInfo osi = ObjectTypeManager.Instance.GetObjectSignalInfoFromWorkMode(iSig, iSig.GetSignalProperty().WorkMode.Value);
            if (osi == null)
            {
                return retValue;
            }

            // The tests run in this order and the first one that passes decides the result.
            // AnalogOutput is checked before AnalogInput, and both branches build the same
            // candidate set.
            if (osi.sigProp.TypeFlag.HasFlag(SignalTypeEnum.AnalogOutput))
            {
                // This needs _repository to have been filled by GetVarNameList, because
                // Enumerable.Where throws ArgumentNullException on a null source. The keys of
                // groups Electric, Counter and Variable are sorted with the default string
                // comparer, giving 6 + 10 + 25 = 41 names from the catalog as built.
                retValue = _repository
                    .Where(o => o.Group == VarNameGroupEnum.Electric || o.Group == VarNameGroupEnum.Counter || o.Group == VarNameGroupEnum.Variable)
                    .Select(o => o.Key)
                    .OrderBy(p => p)
                    .ToList();

                // The signal's current name stays selectable even when it belongs to another
                // group. It is appended after sorting, so it lands last: a signal named AnaInV10
                // gets the 41 sorted keys followed by AnaInV10, 42 entries in all.
                if (!retValue.Contains(osi.sigProp.SignalVarName))
                {
                    retValue.Add(osi.sigProp.SignalVarName);
                }
            }
            else if (osi.sigProp.TypeFlag.HasFlag(SignalTypeEnum.AnalogInput))
            {
                // The same Electric, Counter and Variable candidate set as the AnalogOutput
                // branch, also sorted with the current name appended when missing.
                retValue = _repository
                    .Where(o => o.Group == VarNameGroupEnum.Electric || o.Group == VarNameGroupEnum.Counter || o.Group == VarNameGroupEnum.Variable)
                    .Select(o => o.Key)
                    .OrderBy(p => p)
                    .ToList();

                if (!retValue.Contains(osi.sigProp.SignalVarName))
                {
                    retValue.Add(osi.sigProp.SignalVarName);
                }
            }
            else if (osi.sigProp.TypeFlag.HasFlag(SignalTypeEnum.Counter))
            {
                // Only the six Counter keys are candidates here. For a signal named kWh the name
                // is already present, so the list stays at six sorted entries.
                retValue = _repository
                    .Where(o => o.Group == VarNameGroupEnum.Counter)
                    .Select(o => o.Key)
                    .OrderBy(p => p)
                    .ToList();

                if (!retValue.Contains(osi.sigProp.SignalVarName))
                {
                    retValue.Add(osi.sigProp.SignalVarName);
                }
            }
            else if (osi.sigProp.TypeFlag.HasFlag(SignalTypeEnum.DigitalInput))
            {
                // The 15 DigitalInput keys, sorted. A current name from another group, such as
                // Status, is added as a sixteenth entry at the end.
                retValue = _repository
                    .Where(o => o.Group == VarNameGroupEnum.DigitalInput)
                    .Select(o => o.Key)
                    .OrderBy(p => p)
                    .ToList();

                if (!retValue.Contains(osi.sigProp.SignalVarName))
                {
                    retValue.Add(osi.sigProp.SignalVarName);
                }
            }
            else if (osi.sigProp.TypeFlag.HasFlag(SignalTypeEnum.DigitalOutput))
            {
                // The five DigitalOutput keys, sorted, with the current name appended when it is
                // not among them.
                retValue = _repository
                    .Where(o => o.Group == VarNameGroupEnum.DigitalOutput)
                    .Select(o => o.Key)
                    .OrderBy(p => p)
                    .ToList();

                if (!retValue.Contains(osi.sigProp.SignalVarName))
                {
                    retValue.Add(osi.sigProp.SignalVarName);
                }
            }

            // When none of the tests passed, this is still the empty list created at the top.
            return retValue;
        }

        /// <summary>
        /// Obtains the filtered list to use for VarName.
        /// </summary>
        /// <param name="VarName"> Var Name. </param>
        /// <returns> a list of signal name possible to use. </returns>
        public static List<string> GetFilterList(string VarName)
        {
            // This overload behaves like the ISignal overload, except that the info comes from a
            // lookup by name rather than from a signal's work mode.
            List<string> retValue = new();

            // The info comes from ObjectTypeManager by name. The filtering branches below match
            // the ISignal overload, test order included.
            ObjectSignalInfo osi = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(VarName);
            if (osi == null)
            {
                return retValue;
            }

            // AnalogOutput is tested first, then AnalogInput, Counter, DigitalInput and
            // DigitalOutput. The first test that passes decides the candidate set.
            if (osi.sigProp.TypeFlag.HasFlag(SignalTypeEnum.AnalogOutput))
            {
                // This also needs _repository from an earlier GetVarNameList call, and yields the
                // 41 sorted Electric, Counter and Variable keys.
                retValue = _repository
                    .Where(o => o.Group == VarNameGroupEnum.Electric || o.Group == VarNameGroupEnum.Counter || o.Group == VarNameGroupEnum.Variable)
                    .Select(o => o.Key)
                    .OrderBy(p => p)
                    .ToList();

                // The looked-up info's SignalVarName is appended last when it is not already among
                // the sorted keys.
                if (!retValue.Contains(osi.sigProp.SignalVarName))
                {
                    retValue.Add(osi.sigProp.SignalVarName);
                }
            }
            else if (osi.sigProp.TypeFlag.HasFlag(SignalTypeEnum.AnalogInput))
            {
                retValue = _repository
                    .Where(o => o.Group == VarNameGroupEnum.Electric || o.Group == VarNameGroupEnum.Counter || o.Group == VarNameGroupEnum.Variable)
                    .Select(o => o.Key)
                    .OrderBy(p => p)
                    .ToList();

                if (!retValue.Contains(osi.sigProp.SignalVarName))
                {
                    retValue.Add(osi.sigProp.SignalVarName);
                }
            }
            else if (osi.sigProp.TypeFlag.HasFlag(SignalTypeEnum.Counter))
            {
                // Only the six Counter keys, sorted, followed by the info's own name when that
                // name is missing from them.
                retValue = _repository
                    .Where(o => o.Group == VarNameGroupEnum.Counter)
                    .Select(o => o.Key)
                    .OrderBy(p => p)
                    .ToList();

                if (!retValue.Contains(osi.sigProp.SignalVarName))
                {
                    retValue.Add(osi.sigProp.SignalVarName);
                }
            }
            else if (osi.sigProp.TypeFlag.HasFlag(SignalTypeEnum.DigitalInput))
            {
                // The 15 DigitalInput keys, sorted, with the own name appended when absent.
                retValue = _repository
                    .Where(o => o.Group == VarNameGroupEnum.DigitalInput)
                    .Select(o => o.Key)
                    .OrderBy(p => p)
                    .ToList();

                if (!retValue.Contains(osi.sigProp.SignalVarName))
                {
                    retValue.Add(osi.sigProp.SignalVarName);
                }
            }
            else if (osi.sigProp.TypeFlag.HasFlag(SignalTypeEnum.DigitalOutput))
            {
                // The five DigitalOutput keys, sorted, with the own name appended when absent.
                retValue = _repository
                    .Where(o => o.Group == VarNameGroupEnum.DigitalOutput)
                    .Select(o => o.Key)
                    .OrderBy(p => p)
                    .ToList();

                if (!retValue.Contains(osi.sigProp.SignalVarName))
                {
                    retValue.Add(osi.sigProp.SignalVarName);
                }
            }

            // This is empty when the lookup returned null or when no flag test passed.
            return retValue;
        }

        /// <summary>
        /// Rewrites the group-related bits of p's type flags in place: it clears nine group bits,
        /// then ORs in one flag chosen by grp. Electric, Variable, ScalableInput, Diagnostic and
        /// Function all map to Analog, ScalableOutput and SpecificOutput map to StateContainer, and
        /// Counter, DigitalInput and DigitalOutput each get their own flag.
        /// </summary>
        public static void ChangeSignalFlagTypeFromVarNameGroup(SignalProperty p, VarNameGroupEnum grp)
        {
            // A null property makes the whole call a no-op.
            if (p == null)
            {
                return;
            }

            // SpecificDali2 returns before the mask is applied, so the flags stay exactly as they
            // were.
            if (grp == VarNameGroupEnum.SpecificDali2)
            {
                return; // Nothing To Do, it's managed by Instance ControlGear!
            }

            // The mask clears Electric, Variable, Counter, DigitalInput, DigitalOutput,
            // ScalableInput, ScalableOutput, SpecificOutput and Diagnostic together. A flag the
            // switch below adds is cleared by a later call only if it lies inside this mask, so
            // the outcome of a group change depends on both the old and the new group.
            p.TypeFlag.Value &= ~(SignalTypeEnum.Electric |
                                  SignalTypeEnum.Variable |
                                  SignalTypeEnum.Counter |
                                  SignalTypeEnum.DigitalInput |
                                  SignalTypeEnum.DigitalOutput |
                                  SignalTypeEnum.ScalableInput |
                                  SignalTypeEnum.ScalableOutput |
                                  SignalTypeEnum.SpecificOutput |
                                  SignalTypeEnum.Diagnostic);

            // A grp value with no case here, such as an out-of-range cast, leaves p with the mask
            // applied and nothing added.
            switch (grp)
            {
                // This adds Analog, not the Electric bit that the mask has just cleared.
                case VarNameGroupEnum.Electric:
                    p.TypeFlag.Value |= SignalTypeEnum.Analog;
                    break;

                // Counter is inside the mask, so for this group the clear-then-set leaves Counter
                // set whatever its earlier state was.
                case VarNameGroupEnum.Counter:
                    p.TypeFlag.Value |= SignalTypeEnum.Counter;
                    break;

                case VarNameGroupEnum.Variable:
                    p.TypeFlag.Value |= SignalTypeEnum.Analog;
                    break;

                // A digital input gets Digital, not the DigitalInput bit the mask removed.
                case VarNameGroupEnum.DigitalInput:
                    p.TypeFlag.Value |= SignalTypeEnum.Digital;
                    break;

                // A digital output gets Output, not the DigitalOutput bit the mask removed.
                case VarNameGroupEnum.DigitalOutput:
                    p.TypeFlag.Value |= SignalTypeEnum.Output;
                    break;

                case VarNameGroupEnum.ScalableInput:
                    p.TypeFlag.Value |= SignalTypeEnum.Analog;
                    break;

                // ScalableOutput and SpecificOutput both map to StateContainer.
                case VarNameGroupEnum.ScalableOutput:
                    p.TypeFlag.Value |= SignalTypeEnum.StateContainer;
                    break;

                case VarNameGroupEnum.SpecificOutput:
                    p.TypeFlag.Value |= SignalTypeEnum.StateContainer;
                    break;

                // Diagnostic maps to Analog even though most diagnostic keys are configured as
                // digital indicators in CreateObjectSignalInfoFromVarName.
                case VarNameGroupEnum.Diagnostic:
                    p.TypeFlag.Value |= SignalTypeEnum.Analog;
                    break;

                // Function also maps to Analog. Function is not part of the mask, so no Function
                // bit is cleared first.
                case VarNameGroupEnum.Function:
                    p.TypeFlag.Value |= SignalTypeEnum.Analog;
                    break;
            }
        }

        #endregion
    }
}
