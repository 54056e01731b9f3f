/*
 * Collects the fixed string keys that the model matches parameters, variables and signal names
 * against. They are grouped into regions for digital and analog channels, electric quantities,
 * DALI objects, diagnostics, dictionary variables and LoRa labels. Every member is a public const
 * string, so the class holds no state, has no methods and needs no call order; consumers read the
 * values directly. C# copies const values into each assembly that uses them, so a changed value
 * reaches other assemblies only once they are rebuilt. Plain string equality is case-sensitive, so
 * the casing and spacing of each value below matter.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    /// <summary>
    /// This static class presents string constants to use in XML files and everywhere a unique string property is needed
    /// </summary>
    public static class ObjIdentity
    {
        #region digital inout outputs

        /// <summary>
        /// All ParamIds must start with 'In' to generate digital inputs, starting from In1
        /// </summary>
        public const string IDENTITY_IN1 = "In1";
        /// <summary>
        /// The digital input keys run from In1 to In8 with no zero padding, so a key built as "In"
        /// + n matches only for n from 1 to 8; no constant exists for In0 or In9.
        /// </summary>
        public const string IDENTITY_IN2 = "In2";
        public const string IDENTITY_IN3 = "In3";
        public const string IDENTITY_IN4 = "In4";
        public const string IDENTITY_IN5 = "In5";
        public const string IDENTITY_IN6 = "In6";
        public const string IDENTITY_IN7 = "In7";
        public const string IDENTITY_IN8 = "In8";

        /// <summary>
        /// All ParamIds must start with 'Out' to generate digital outputs, starting from Out1
        /// </summary>
        public const string IDENTITY_OUT1 = "Out1";
        /// <summary>
        /// The output keys mirror the input set: eight values, Out1 to Out8, built the same way
        /// with the prefix Out, so a loop from 1 to 8 over "Out" + n yields exactly these
        /// constants.
        /// </summary>
        public const string IDENTITY_OUT2 = "Out2";
        public const string IDENTITY_OUT3 = "Out3";
        public const string IDENTITY_OUT4 = "Out4";
        public const string IDENTITY_OUT5 = "Out5";
        public const string IDENTITY_OUT6 = "Out6";
        public const string IDENTITY_OUT7 = "Out7";
        public const string IDENTITY_OUT8 = "Out8";

        /// <summary>
        /// All ParamIds must start with 'Pir' to generate digital inputs, starting from Pir1
        /// </summary>
        public const string IDENTITY_PIR1 = "Pir1";
        /// <summary>
        /// Only three Pir keys are defined, Pir1 to Pir3. "Pir1" does not start with "In", so a
        /// prefix test for In never selects these even though they are also digital inputs.
        /// </summary>
        public const string IDENTITY_PIR2 = "Pir2";
        public const string IDENTITY_PIR3 = "Pir3";

        #endregion

        #region analog inout outputs

        /// <summary>
        /// All ParamIds must start with 'AIn' to generate analog inputs, starting from AIn1
        /// </summary>
        public const string IDENTITY_AIN1 = "AIn1";
        /// <summary>
        /// The analog keys stop at AIn7, one fewer than the digital inputs. Each starts with "AIn",
        /// not "In", so StartsWith("In") on "AIn3" returns false, while Contains("In") would match
        /// it as well.
        /// </summary>
        public const string IDENTITY_AIN2 = "AIn2";
        public const string IDENTITY_AIN3 = "AIn3";
        public const string IDENTITY_AIN4 = "AIn4";
        public const string IDENTITY_AIN5 = "AIn5";
        public const string IDENTITY_AIN6 = "AIn6";
        public const string IDENTITY_AIN7 = "AIn7";

        #endregion

        #region electric

        /// <summary>
        /// Each electric key starts with a lowercase x followed by a unit token. Member name and
        /// value do not spell the same text: IDENTITY_xWh holds "xKwh" and IDENTITY_xW holds "xKw",
        /// so anything reading or writing these keys must use the values, not the names.
        /// </summary>
        public const string IDENTITY_xWh = "xKwh";
        public const string IDENTITY_xW = "xKw";
        /// <summary>
        /// Casing differs inside this group: IDENTITY_xVA is "xkVA" with a lowercase k while its
        /// neighbours use an uppercase K, so a case-sensitive compare against "xKVA" does not match
        /// it.
        /// </summary>
        public const string IDENTITY_xVA = "xkVA";
        public const string IDENTITY_xVar = "xKvar";
        public const string IDENTITY_xV = "xV";
        public const string IDENTITY_xA = "xA";
        public const string IDENTITY_xPF = "xPF";

        #endregion

        #region DALI

        /// <summary>
        /// Each DALI value equals the text after IDENTITY_ in its member name, for instance
        /// "Dali2GearGroup". Because "Dali2Gear" is a prefix of "Dali2GearGroup", a StartsWith test
        /// for the gear key also matches the group key; only whole-string equality separates them.
        /// </summary>
        public const string IDENTITY_DaliT8S = "DaliT8S";
        public const string IDENTITY_DaliT8G = "DaliT8G";
        public const string IDENTITY_Dali2Gear = "Dali2Gear";
        public const string IDENTITY_Dali2GearGroup = "Dali2GearGroup";
        public const string IDENTITY_Dali2Instance = "Dali2Instance";

        #endregion

        #region Diagnostic

        /// <summary>
        /// All 31 diagnostic keys start with "Diag", and no other region uses that prefix, so one
        /// prefix test separates them. The rest of each value is mostly the member suffix in mixed
        /// case, e.g. IDENTITY_DIAG_BATLOW is "DiagBatLow".
        /// </summary>
        public const string IDENTITY_DIAG_STATUS = "DiagStatus";
        public const string IDENTITY_DIAG_CONFIG = "DiagConfig";
        public const string IDENTITY_DIAG_LQI = "DiagLqi";
        public const string IDENTITY_DIAG_BUSV = "DiagBusV";
        public const string IDENTITY_DIAG_BATLEVEL = "DiagBatLevel";
        public const string IDENTITY_DIAG_BATLOW = "DiagBatLow";
        public const string IDENTITY_DIAG_BATMISSED = "DiagBatMissed";
        public const string IDENTITY_DIAG_DIRTY = "DiagDirty";
        public const string IDENTITY_DIAG_ERR = "DiagErr";
        public const string IDENTITY_DIAG_LOADMISSED = "DiagLoadMissed";
        public const string IDENTITY_DIAG_LOADSHORT = "DiagLoadShort";
        /// <summary>
        /// Six keys share the prefix "DiagOver" (War, Pro, Load, Volt, Peak, Temp), and
        /// "DiagOverSup" further down is a seventh, so partial matching on "DiagOver" picks up all
        /// of them.
        /// </summary>
        public const string IDENTITY_DIAG_OVERWAR = "DiagOverWar";
        public const string IDENTITY_DIAG_OVERPRO = "DiagOverPro";
        public const string IDENTITY_DIAG_OVERLOAD = "DiagOverLoad";
        public const string IDENTITY_DIAG_OVERVOLT = "DiagOverVolt";
        public const string IDENTITY_DIAG_OVERPEAK = "DiagOverPeak";
        public const string IDENTITY_DIAG_OVERTEMP = "DiagOverTemp";
        public const string IDENTITY_DIAG_BUSA = "DiagBusA";
        public const string IDENTITY_DIAG_BUSP = "DiagBusP";
        public const string IDENTITY_DIAG_REPSTATUS = "DiagRepStatus";
        public const string IDENTITY_DIAG_WRONGCON = "DiagWrongCon";
        public const string IDENTITY_DIAG_OVERSUP = "DiagOverSup";
        public const string IDENTITY_DIAG_HOLDER = "DiagHolder";
        public const string IDENTITY_DIAG_BUTTON = "DiagButton";
        public const string IDENTITY_DIAG_CAL = "DiagCal";
        public const string IDENTITY_DIAG_CROSS = "DiagCross";
        /// <summary>
        /// "DiagBusP" is a prefix of "DiagBusPE" and "DiagBusV" a prefix of "DiagBusVE", so bus
        /// keys must be compared as whole strings to avoid taking one for the other.
        /// </summary>
        public const string IDENTITY_DIAG_BUSPE = "DiagBusPE";
        public const string IDENTITY_DIAG_BUSVE = "DiagBusVE";
        /// <summary>
        /// Here member names and values part ways: IDENTITY_DIAG_DISPMISS holds "DiagDispMis" with
        /// a single s, and IDENTITY_DIAG_DIESPERR holds "DiagDispErr". Data must carry these values
        /// exactly as written.
        /// </summary>
        public const string IDENTITY_DIAG_DISPMISS = "DiagDispMis";
        public const string IDENTITY_DIAG_DIESPERR = "DiagDispErr";
        /// <summary>
        /// IDENTITY_DIAG_DIAGBITS does not repeat Diag in its value; the stored text is "DiagBits".
        /// </summary>
        public const string IDENTITY_DIAG_DIAGBITS = "DiagBits";

        #endregion

        #region Dictionary

        /// <summary>
        /// The dictionary values share no common prefix, unlike the other regions, and several are
        /// prefixes of one another, such as "Ah" of "Ahn" and "Ahpar", or "kWhac" of "kWhacn" and
        /// "kWhacpar". Lookups must therefore match whole strings.
        /// </summary>
        public const string DctAh = "Ah";
        public const string DctAhn = "Ahn";
        public const string DctkWhacpar = "kWhacpar";
        public const string DctkWhacnpar = "kWhacnpar";
        public const string DctAhpar = "Ahpar";
        public const string DctAhnpar = "Ahnpar";
        public const string DctkWhac = "kWhac";
        public const string DctkWhacn = "kWhacn";
        /// <summary>
        /// The voltage keys follow two patterns. The first group is "Vl" + phase + "n", so phase 2
        /// gives "Vl2n", with "Vlnsys" for sys. The second pairs phases in the order 1-2, 2-3, 3-1,
        /// giving "Vl1l2", "Vl2l3" and "Vl3l1", with "Vllsys" for sys.
        /// </summary>
        public const string DctVlnsys = "Vlnsys";
        public const string DctVl1n = "Vl1n";
        public const string DctVl2n = "Vl2n";
        public const string DctVl3n = "Vl3n";
        public const string DctVllsys = "Vllsys";
        public const string DctVl1l2 = "Vl1l2";
        public const string DctVl2l3 = "Vl2l3";
        public const string DctVl3l1 = "Vl3l1";
        public const string DctAl1 = "Al1";
        public const string DctAl2 = "Al2";
        public const string DctAl3 = "Al3";
        /// <summary>
        /// The per-phase keys append "l" and the phase digit to the unit token, and "sys" takes the
        /// phase's place for the system key. For kvar, phase 3 gives "kvarl3" and sys gives
        /// "kvarsys". Each unit keeps its own casing (kW, kvar, kVA, PF), so builders must use
        /// these exact spellings.
        /// </summary>
        public const string DctkWsys = "kWsys";
        public const string DctkWl1 = "kWl1";
        public const string DctkWl2 = "kWl2";
        public const string DctkWl3 = "kWl3";
        public const string Dctkvarsys = "kvarsys";
        public const string Dctkvarl1 = "kvarl1";
        public const string Dctkvarl2 = "kvarl2";
        public const string Dctkvarl3 = "kvarl3";
        public const string DctkVAsys = "kVAsys";
        public const string DctkVAl1 = "kVAl1";
        public const string DctkVAl2 = "kVAl2";
        public const string DctkVAl3 = "kVAl3";
        public const string DctPFsys = "PFsys";
        public const string DctPFl1 = "PFl1";
        public const string DctPFl2 = "PFl2";
        public const string DctPFl3 = "PFl3";
        public const string DctPSeq = "PSeq";
        /// <summary>
        /// "Hz" also appears as LoraHz, and "An" appears as both DctAn and LoraAn. A single map
        /// keyed by value across the dictionary and LoRa regions would see these as duplicate keys.
        /// </summary>
        public const string DctHz = "Hz";
        public const string DctTHDAl1 = "THDAl1";
        public const string DctTHDAl2 = "THDAl2";
        public const string DctTHDAl3 = "THDAl3";
        public const string DctTHDVl1n = "THDVl1n";
        public const string DctTHDVl2n = "THDVl2n";
        public const string DctTHDVl3n = "THDVl3n";
        public const string Dctkvarh = "kvarh";
        public const string Dctkvarhn = "kvarhn";
        public const string DctkvarhacC = "kvarhacC";
        public const string DctkvarhacL = "kvarhacL";
        public const string DctkWhl1 = "kWhl1";
        public const string DctkWhl2 = "kWhl2";
        public const string DctkWhl3 = "kWhl3";
        /// <summary>
        /// The counter values are all lowercase, "counter1" to "counter3", although the member
        /// names capitalise Counter.
        /// </summary>
        public const string DctCounter1 = "counter1";
        public const string DctCounter2 = "counter2";
        public const string DctCounter3 = "counter3";
        public const string DctAn = "An";
        public const string DctHour = "Hour";
        public const string DctHourn = "Hourn";
        public const string DctAlsys = "Alsys";
        public const string Dctkvarhl1 = "kvarhl1";
        public const string Dctkvarhl2 = "kvarhl2";
        public const string Dctkvarhl3 = "kvarhl3";
        public const string Dctkvarhnl1 = "kvarhnl1";
        public const string Dctkvarhnl2 = "kvarhnl2";
        public const string Dctkvarhnl3 = "kvarhnl3";
        /// <summary>
        /// The negative per-phase energy keys put the n before the phase marker: "kWhnl2" rather
        /// than "kWhl2n". The kvarh group above follows the same order with "kvarhnl2".
        /// </summary>
        public const string DctkWhnl1 = "kWhnl1";
        public const string DctkWhnl2 = "kWhnl2";
        public const string DctkWhnl3 = "kWhnl3";
        public const string DctkVAh = "kVAh";
        public const string DctkVAhl1 = "kVAhl1";
        public const string DctkVAhl2 = "kVAhl2";
        public const string DctkVAhl3 = "kVAhl3";
        public const string DctWdmd = "Wdmd";
        public const string DctVardmd = "Vardmd";
        public const string DctVAdmd = "VAdmd";
        /// <summary>
        /// The keys with dc in their names are bare unit tokens, "A", "V", "kW" and "kWh". "A" is a
        /// prefix of "Ah", "Al1" and "Alsys", and "V" is a prefix of every voltage key, so only
        /// exact equality tells them apart.
        /// </summary>
        public const string DctAdc = "A";
        public const string DctVdc = "V";
        public const string DctkWdc = "kW";
        public const string DctkWhdc = "kWh";
        public const string DctkWhpardc = "kWhpardc";
        public const string DctkWhnpardc = "kWhnpardc";
        /// <summary>
        /// DctkWhndc holds "kWhntotdc", which contains tot although the member name does not;
        /// stored data must match the value.
        /// </summary>
        public const string DctkWhndc = "kWhntotdc";

        /// <summary>
        /// The DctVar members hold "genvar" values numbered 1 to 25 without padding, so "genvar" +
        /// n for n from 1 to 25 reproduces each one. "genvar1" is also a prefix of "genvar10"
        /// through "genvar19".
        /// </summary>
        public const string DctVar1 = "genvar1";
        public const string DctVar2 = "genvar2";
        public const string DctVar3 = "genvar3";
        public const string DctVar4 = "genvar4";
        public const string DctVar5 = "genvar5";
        public const string DctVar6 = "genvar6";
        public const string DctVar7 = "genvar7";
        public const string DctVar8 = "genvar8";
        public const string DctVar9 = "genvar9";
        public const string DctVar10 = "genvar10";
        public const string DctVar11 = "genvar11";
        public const string DctVar12 = "genvar12";
        public const string DctVar13 = "genvar13";
        public const string DctVar14 = "genvar14";
        public const string DctVar15 = "genvar15";
        public const string DctVar16 = "genvar16";
        public const string DctVar17 = "genvar17";
        public const string DctVar18 = "genvar18";
        public const string DctVar19 = "genvar19";
        public const string DctVar20 = "genvar20";
        public const string DctVar21 = "genvar21";
        public const string DctVar22 = "genvar22";
        public const string DctVar23 = "genvar23";
        public const string DctVar24 = "genvar24";
        public const string DctVar25 = "genvar25";

        /// <summary>
        /// The member names pad the number to two digits but the values do not: DctDigitvar07 is
        /// "digitvar7", not "digitvar07". This group has 64 entries, the largest numbered group
        /// here, so code building "digitvar" + n must keep n between 1 and 64.
        /// </summary>
        public const string DctDigitvar01 = "digitvar1";
        public const string DctDigitvar02 = "digitvar2";
        public const string DctDigitvar03 = "digitvar3";
        public const string DctDigitvar04 = "digitvar4";
        public const string DctDigitvar05 = "digitvar5";
        public const string DctDigitvar06 = "digitvar6";
        public const string DctDigitvar07 = "digitvar7";
        public const string DctDigitvar08 = "digitvar8";
        public const string DctDigitvar09 = "digitvar9";
        public const string DctDigitvar10 = "digitvar10";
        public const string DctDigitvar11 = "digitvar11";
        public const string DctDigitvar12 = "digitvar12";
        public const string DctDigitvar13 = "digitvar13";
        public const string DctDigitvar14 = "digitvar14";
        public const string DctDigitvar15 = "digitvar15";
        public const string DctDigitvar16 = "digitvar16";
        public const string DctDigitvar17 = "digitvar17";
        public const string DctDigitvar18 = "digitvar18";
        public const string DctDigitvar19 = "digitvar19";
        public const string DctDigitvar20 = "digitvar20";
        public const string DctDigitvar21 = "digitvar21";
        public const string DctDigitvar22 = "digitvar22";
        public const string DctDigitvar23 = "digitvar23";
        public const string DctDigitvar24 = "digitvar24";
        public const string DctDigitvar25 = "digitvar25";
        public const string DctDigitvar26 = "digitvar26";
        public const string DctDigitvar27 = "digitvar27";
        public const string DctDigitvar28 = "digitvar28";
        public const string DctDigitvar29 = "digitvar29";
        public const string DctDigitvar30 = "digitvar30";
        public const string DctDigitvar31 = "digitvar31";
        public const string DctDigitvar32 = "digitvar32";
        public const string DctDigitvar33 = "digitvar33";
        public const string DctDigitvar34 = "digitvar34";
        public const string DctDigitvar35 = "digitvar35";
        public const string DctDigitvar36 = "digitvar36";
        public const string DctDigitvar37 = "digitvar37";
        public const string DctDigitvar38 = "digitvar38";
        public const string DctDigitvar39 = "digitvar39";
        public const string DctDigitvar40 = "digitvar40";
        public const string DctDigitvar41 = "digitvar41";
        public const string DctDigitvar42 = "digitvar42";
        public const string DctDigitvar43 = "digitvar43";
        public const string DctDigitvar44 = "digitvar44";
        public const string DctDigitvar45 = "digitvar45";
        public const string DctDigitvar46 = "digitvar46";
        public const string DctDigitvar47 = "digitvar47";
        public const string DctDigitvar48 = "digitvar48";
        public const string DctDigitvar49 = "digitvar49";
        public const string DctDigitvar50 = "digitvar50";
        public const string DctDigitvar51 = "digitvar51";
        public const string DctDigitvar52 = "digitvar52";
        public const string DctDigitvar53 = "digitvar53";
        public const string DctDigitvar54 = "digitvar54";
        public const string DctDigitvar55 = "digitvar55";
        public const string DctDigitvar56 = "digitvar56";
        public const string DctDigitvar57 = "digitvar57";
        public const string DctDigitvar58 = "digitvar58";
        public const string DctDigitvar59 = "digitvar59";
        public const string DctDigitvar60 = "digitvar60";
        public const string DctDigitvar61 = "digitvar61";
        public const string DctDigitvar62 = "digitvar62";
        public const string DctDigitvar63 = "digitvar63";
        public const string DctDigitvar64 = "digitvar64";

        /// <summary>
        /// The multi variables again run from 1 to 25 with unpadded, all-lowercase values,
        /// "multivar1" to "multivar25", although the names write MultiVar.
        /// </summary>
        public const string DctMultiVar1 = "multivar1";
        public const string DctMultiVar2 = "multivar2";
        public const string DctMultiVar3 = "multivar3";
        public const string DctMultiVar4 = "multivar4";
        public const string DctMultiVar5 = "multivar5";
        public const string DctMultiVar6 = "multivar6";
        public const string DctMultiVar7 = "multivar7";
        public const string DctMultiVar8 = "multivar8";
        public const string DctMultiVar9 = "multivar9";
        public const string DctMultiVar10 = "multivar10";
        public const string DctMultiVar11 = "multivar11";
        public const string DctMultiVar12 = "multivar12";
        public const string DctMultiVar13 = "multivar13";
        public const string DctMultiVar14 = "multivar14";
        public const string DctMultiVar15 = "multivar15";
        public const string DctMultiVar16 = "multivar16";
        public const string DctMultiVar17 = "multivar17";
        public const string DctMultiVar18 = "multivar18";
        public const string DctMultiVar19 = "multivar19";
        public const string DctMultiVar20 = "multivar20";
        public const string DctMultiVar21 = "multivar21";
        public const string DctMultiVar22 = "multivar22";
        public const string DctMultiVar23 = "multivar23";
        public const string DctMultiVar24 = "multivar24";
        public const string DctMultiVar25 = "multivar25";

        #endregion

        #region LoRa

        /// <summary>
        /// The LoRa keys are readable labels containing spaces, hyphens and parentheses, so they
        /// must be compared verbatim, down to each single space. "V L-N sys" and "V L-L sys" differ
        /// by one letter.
        /// </summary>
        public const string LoraVlnsys = "V L-N sys";
        public const string LoraVllsys = "V L-L sys";
        public const string LoraVl1l2 = "V L1-L2";
        public const string LoraVl2l3 = "V L2-L3";
        public const string LoraVl3l1 = "V L3-L1";
        public const string LoraAlsys = "A sys";
        public const string LoraAn = "An";
        public const string LorakWsys = "kW sys";
        public const string LorakVAsys = "kVA sys";
        public const string Lorakvarsys = "kvar sys";
        public const string LoraPFsys = "PF sys";
        public const string LoraHz = "Hz";
        /// <summary>
        /// LoraSeq holds the two-word label "Phase sequence", while the dictionary key DctPSeq
        /// holds "PSeq", so the two regions cannot be matched by a shared value.
        /// </summary>
        public const string LoraSeq = "Phase sequence";
        public const string LoraThdVlnSys = "THD V L-N sys";
        public const string LoraThdVllSys = "THD V L-L sys";
        public const string LoraThdASys = "THD A sys";
        /// <summary>
        /// The energy labels take the form unit, sign in parentheses, then TOT or PAR. For example,
        /// kVAh with (-) and PAR gives "kVAh (-) PAR". The unit casing differs between kWh, kVAh
        /// and kvarh and must be kept.
        /// </summary>
        public const string LoraKwhTot = "kWh (+) TOT";
        public const string LoraKvahTot = "kVAh (+) TOT";
        public const string LoraKvarhTot = "kvarh (+) TOT";
        public const string LoraKwhnTot = "kWh (-) TOT";
        public const string LoraKvahnTot = "kVAh (-) TOT";
        public const string LoraKvarhnTot = "kvarh (-) TOT";
        public const string LoraKwhPar = "kWh (+) PAR";
        public const string LoraKvahPar = "kVAh (+) PAR";
        public const string LoraKvarhPar = "kvarh (+) PAR";
        public const string LoraKwhnPar = "kWh (-) PAR";
        public const string LoraKvahnPar = "kVAh (-) PAR";
        public const string LoraKvarhnPar = "kvarh (-) PAR";
        /// <summary>
        /// The numbered labels append t1 to t6 after the sign, giving six entries for each of kWh
        /// (+), kWh (-), kvarh (+) and kvarh (-). For example, kvarh, (-) and slot 4 give "kvarh
        /// (-) t4". No kVAh entries follow this pattern.
        /// </summary>
        public const string LoraKwhT1 = "kWh (+) t1";
        public const string LoraKwhT2 = "kWh (+) t2";
        public const string LoraKwhT3 = "kWh (+) t3";
        public const string LoraKwhT4 = "kWh (+) t4";
        public const string LoraKwhT5 = "kWh (+) t5";
        public const string LoraKwhT6 = "kWh (+) t6";
        public const string LoraKwhnT1 = "kWh (-) t1";
        public const string LoraKwhnT2 = "kWh (-) t2";
        public const string LoraKwhnT3 = "kWh (-) t3";
        public const string LoraKwhnT4 = "kWh (-) t4";
        public const string LoraKwhnT5 = "kWh (-) t5";
        public const string LoraKwhnT6 = "kWh (-) t6";
        public const string LoraKvarhT1 = "kvarh (+) t1";
        public const string LoraKvarhT2 = "kvarh (+) t2";
        public const string LoraKvarhT3 = "kvarh (+) t3";
        public const string LoraKvarhT4 = "kvarh (+) t4";
        public const string LoraKvarhT5 = "kvarh (+) t5";
        public const string LoraKvarhT6 = "kvarh (+) t6";
        public const string LoraKvarhnT1 = "kvarh (-) t1";
        public const string LoraKvarhnT2 = "kvarh (-) t2";
        public const string LoraKvarhnT3 = "kvarh (-) t3";
        public const string LoraKvarhnT4 = "kvarh (-) t4";
        public const string LoraKvarhnT5 = "kvarh (-) t5";
        public const string LoraKvarhnT6 = "kvarh (-) t6";
        /// <summary>
        /// Each phase block (L1 here, L2 and L3 below) lists the same 20 labels in the same order.
        /// The phase goes after the unit, as in "kW L1", or before TOT/PAR, as in "kWh (+) L1 TOT".
        /// Voltage uses "V L1-N" and THD voltage uses "THD V L1-N".
        /// </summary>
        public const string LoraL1V = "V L1-N";
        public const string LoraL1A = "A L1";
        public const string LoraL1Kw = "kW L1";
        public const string LoraL1Kva = "kVA L1";
        public const string LoraL1Kvar = "kvar L1";
        public const string LoraL1Pf = "PF L1";
        public const string LoraL1thdV = "THD V L1-N";
        public const string LoraL1ThdA = "THD A L1";
        public const string LoraL1KwhTot = "kWh (+) L1 TOT";
        public const string LoraL1KvahTot = "kVAh (+) L1 TOT";
        public const string LoraL1KvarhTot = "kvarh (+) L1 TOT";
        public const string LoraL1KwhnTot = "kWh (-) L1 TOT";
        public const string LoraL1KvahnTot = "kVAh (-) L1 TOT";
        public const string LoraL1KvarhnTot = "kvarh (-) L1 TOT";
        public const string LoraL1KwhPar = "kWh (+) L1 PAR";
        public const string LoraL1KvahPar = "kVAh (+) L1 PAR";
        public const string LoraL1KvarhPar = "kvarh (+) L1 PAR";
        public const string LoraL1KwhnPar = "kWh (-) L1 PAR";
        public const string LoraL1KvahnPar = "kVAh (-) L1 PAR";
        public const string LoraL1KvarhnPar = "kvarh (-) L1 PAR";
        public const string LoraL2V = "V L2-N";
        public const string LoraL2A = "A L2";
        public const string LoraL2Kw = "kW L2";
        public const string LoraL2Kva = "kVA L2";
        public const string LoraL2Kvar = "kvar L2";
        public const string LoraL2Pf = "PF L2";
        public const string LoraL2thdV = "THD V L2-N";
        public const string LoraL2ThdA = "THD A L2";
        public const string LoraL2KwhTot = "kWh (+) L2 TOT";
        public const string LoraL2KvahTot = "kVAh (+) L2 TOT";
        public const string LoraL2KvarhTot = "kvarh (+) L2 TOT";
        public const string LoraL2KwhnTot = "kWh (-) L2 TOT";
        public const string LoraL2KvahnTot = "kVAh (-) L2 TOT";
        public const string LoraL2KvarhnTot = "kvarh (-) L2 TOT";
        public const string LoraL2KwhPar = "kWh (+) L2 PAR";
        public const string LoraL2KvahPar = "kVAh (+) L2 PAR";
        public const string LoraL2KvarhPar = "kvarh (+) L2 PAR";
        public const string LoraL2KwhnPar = "kWh (-) L2 PAR";
        public const string LoraL2KvahnPar = "kVAh (-) L2 PAR";
        public const string LoraL2KvarhnPar = "kvarh (-) L2 PAR";
        public const string LoraL3V = "V L3-N";
        public const string LoraL3A = "A L3";
        public const string LoraL3Kw = "kW L3";
        public const string LoraL3Kva = "kVA L3";
        public const string LoraL3Kvar = "kvar L3";
        public const string LoraL3Pf = "PF L3";
        public const string LoraL3thdV = "THD V L3-N";
        public const string LoraL3ThdA = "THD A L3";
        public const string LoraL3KwhTot = "kWh (+) L3 TOT";
        public const string LoraL3KvahTot = "kVAh (+) L3 TOT";
        public const string LoraL3KvarhTot = "kvarh (+) L3 TOT";
        public const string LoraL3KwhnTot = "kWh (-) L3 TOT";
        public const string LoraL3KvahnTot = "kVAh (-) L3 TOT";
        public const string LoraL3KvarhnTot = "kvarh (-) L3 TOT";
        public const string LoraL3KwhPar = "kWh (+) L3 PAR";
        public const string LoraL3KvahPar = "kVAh (+) L3 PAR";
        public const string LoraL3KvarhPar = "kvarh (+) L3 PAR";
        public const string LoraL3KwhnPar = "kWh (-) L3 PAR";
        public const string LoraL3KvahnPar = "kVAh (-) L3 PAR";
        public const string LoraL3KvarhnPar = "kvarh (-) L3 PAR";
        /// <summary>
        /// The hour meter labels do not follow the energy pattern. LoraHornKwhTot is just "Hour
        /// meter", and the partial and (-) variants add words, e.g. "Hour meter kWh (-) partial".
        /// </summary>
        public const string LoraHornKwhTot = "Hour meter";
        public const string LoraHornKwhnTot = "Hour meter kWh (-)";
        public const string LoraHornKwhPar = "Hour meter partial";
        public const string LoraHornKwhnPar = "Hour meter kWh (-) partial";
        /// <summary>
        /// The input labels use unpadded numbers after a space, "Input 1" to "Input 11". They
        /// therefore differ from both the member names (Input01) and the digital keys at the top
        /// (In1), and "Input 1" is a prefix of "Input 10" and "Input 11".
        /// </summary>
        public const string LoraInput01 = "Input 1";
        public const string LoraInput02 = "Input 2";
        public const string LoraInput03 = "Input 3";
        public const string LoraInput04 = "Input 4";
        public const string LoraInput05 = "Input 5";
        public const string LoraInput06 = "Input 6";
        public const string LoraInput07 = "Input 7";
        public const string LoraInput08 = "Input 8";
        public const string LoraInput09 = "Input 9";
        public const string LoraInput10 = "Input 10";
        public const string LoraInput11 = "Input 11";

        #endregion
    }
}
