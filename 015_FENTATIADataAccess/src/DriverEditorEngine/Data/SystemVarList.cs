/*
 * Builds a fixed in-memory catalogue of measurement variables from a private enum whose members
 * carry attributes for description, driver name, unit, monophase label, clone source and category.
 * The constructor walks every enum value. It reads those attributes through small static helpers,
 * then switches on the category to pick the concrete SystemVar subclass and its phase number or
 * flags. It stores the result in the public Vars dictionary, keyed by the enum member name. Vars
 * is the only state and is filled completely before the constructor returns, so callers need no
 * further setup call.
 */
using System.ComponentModel;
using System.Collections.Generic;
using FENTATIA.DataAccess.DriverEditorEngine.Data.SystemVariable;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data
{
    
    public class SystemVarList
    {
        /// <summary>
        /// Each member is one variable definition: its name becomes the dictionary key, and its
        /// attributes feed the constructor's arguments. Values run 0 to 79 with no gaps or repeats.
        /// That matters because the constructor keys by ToString() and uses Dictionary.Add. Two
        /// members sharing a value could make both resolve to one name and throw a duplicate-key
        /// exception.
        /// </summary>
        protected enum SystemVars
        {
            /// <summary>
            /// System(...) picks the constructor branch, so it decides the SystemVar subclass. This
            /// member and the other DC_COUNTER members become DcCounterSystemVar with no label or
            /// clone source.
            /// </summary>
            [Description("Ah")]
            [DrvVarName("Ah (+)TOT")]
            [Unit("Ah")]
            [System(SystemAttr.DC_COUNTER)]
            Ah = 0,
            [Description("Ah(-)")]
            [DrvVarName("Ah (-)TOT")]
            [Unit("Ah")]
            [System(SystemAttr.DC_COUNTER)]
            Ahn = 1,
            /// <summary>
            /// Partial and total AC energy counters share the AC_COUNTER branch. They differ only
            /// in name, description and driver name; only the three counterN members get an extra
            /// flag there.
            /// </summary>
            [Description("kWh PAR")]
            [DrvVarName("kWh (+)PARTIAL")]
            [Unit("kWh")]
            [System(SystemAttr.AC_COUNTER)]
            kWhacpar = 2,
            [Description("kWh(-) PAR")]
            [DrvVarName("kWh (-)PARTIAL")]
            [Unit("kWh")]
            [System(SystemAttr.AC_COUNTER)]
            kWhacnpar = 3,
            [Description("Ah PAR")]
            [DrvVarName("Ah (+)PARTIAL")]
            [Unit("Ah")]
            [System(SystemAttr.DC_COUNTER)]
            Ahpar = 4,
            [Description("Ah(-) PAR")]
            [DrvVarName("Ah (-)PARTIAL")]
            [Unit("Ah")]
            [System(SystemAttr.DC_COUNTER)]
            Ahnpar = 5,
            [Description("kWh PAR DC")]
            [DrvVarName("kWh (+)PARTIAL DC")]
            [Unit("kWh")]
            [System(SystemAttr.DC_COUNTER)]
            kWhpardc = 6,
            [Description("kWh(-) PAR DC")]
            [DrvVarName("kWh (-)PARTIAL DC")]
            [Unit("kWh")]
            [System(SystemAttr.DC_COUNTER)]
            kWhnpardc = 7,
            [Description("kWh(-) DC")]
            [DrvVarName("kWh (-)DC")]
            [Unit("kWh")]
            [System(SystemAttr.DC_COUNTER)]
            kWhntotdc = 8,
            [Description("kWh")]
            [DrvVarName("kWh (+)TOT")]
            [Unit("kWh")]
            [System(SystemAttr.AC_COUNTER)]
            kWhac = 9,
            [Description("kWh(-)")]
            [DrvVarName("kWh (-)TOT")]
            [Unit("kWh")]
            [System(SystemAttr.AC_COUNTER)]
            kWhacn = 10,
            [Description("V L - N sys")]
            [DrvVarName("V LN")]
            [Unit("V")]
            [System(SystemAttr.AC_AVG)]
            Vlnsys = 11,
            /// <summary>
            /// Cloned holds the name of another member of this enum, here Vlnsys. Because Vars is
            /// keyed by member name, that string matches the key of the system-level entry.
            /// Renaming either member without updating the string breaks the link.
            /// </summary>
            [Description("V L1 - N")]
            [DrvVarName("V L1N")]
            [Cloned("Vlnsys")]
            [Unit("V")]
            [System(SystemAttr.AC_L1_AVG)]
            Vl1n = 12,
            [Description("V L2 - N")]
            [DrvVarName("V L2N")]
            [Cloned("Vlnsys")]
            [Unit("V")]
            [System(SystemAttr.AC_L2_AVG)]
            Vl2n = 13,
            [Description("V L3 - N")]
            [DrvVarName("V L3N")]
            [Cloned("Vlnsys")]
            [Unit("V")]
            [System(SystemAttr.AC_L3_AVG)]
            Vl3n = 14,
            /// <summary>
            /// AC_AVG_ONLY_TREEPHASE members get an empty monophase label and MONOPHASETYPE.NONE in
            /// the constructor, regardless of any LabelMono attribute. The same holds for the three
            /// line-to-line voltages and PSeq below.
            /// </summary>
            [Description("V L - L sys")]
            [DrvVarName("V LL")]
            [Unit("V")]
            [System(SystemAttr.AC_AVG_ONLY_TREEPHASE)]
            Vllsys = 15,
            [Description("V L1 - L2")]
            [DrvVarName("V L1L2")]
            [Unit("V")]
            [System(SystemAttr.AC_AVG_ONLY_TREEPHASE)]
            Vl1l2 = 16,
            [Description("V L2 - L3")]
            [DrvVarName("V L2L3")]
            [Unit("V")]
            [System(SystemAttr.AC_AVG_ONLY_TREEPHASE)]
            Vl2l3 = 17,
            [Description("V L3 - L1")]
            [DrvVarName("V L3L1")]
            [Unit("V")]
            [System(SystemAttr.AC_AVG_ONLY_TREEPHASE)]
            Vl3l1 = 18,
            /// <summary>
            /// The clone source Alsys is declared further down, at value 63. The link is only a
            /// name string, so declaration order in the enum plays no part in resolving it.
            /// </summary>
            [Description("A L1")]
            [DrvVarName("A L1")]
            [Cloned("Alsys")]
            [Unit("A")]
            [System(SystemAttr.AC_L1_AVG)]
            Al1 = 19,
            [Description("A L2")]
            [DrvVarName("A L2")]
            [Cloned("Alsys")]
            [Unit("A")]
            [System(SystemAttr.AC_L2_AVG)]
            Al2 = 20,
            [Description("A L3")]
            [DrvVarName("A L3")]
            [Cloned("Alsys")]
            [Unit("A")]
            [System(SystemAttr.AC_L3_AVG)]
            Al3 = 21,
            [Description("kW sys")]
            [DrvVarName("kW SYS")]
            [Unit("kW")]
            [System(SystemAttr.AC_AVG)]
            kWsys = 22,
            [Description("kW L1")]
            [DrvVarName("kW L1")]
            [Cloned("kWsys")]
            [Unit("kW")]
            [System(SystemAttr.AC_L1_AVG)]
            kWl1 = 23,
            [Description("kW L2")]
            [DrvVarName("kW L2")]
            [Cloned("kWsys")]
            [Unit("kW")]
            [System(SystemAttr.AC_L2_AVG)]
            kWl2 = 24,
            [Description("kW L3")]
            [DrvVarName("kW L3")]
            [Cloned("kWsys")]
            [Unit("kW")]
            [System(SystemAttr.AC_L3_AVG)]
            kWl3 = 25,
            [Description("kvar sys")]
            [DrvVarName("kvar SYS")]
            [Unit("kvar")]
            [System(SystemAttr.AC_AVG)]
            kvarsys = 26,
            [Description("kvar L1")]
            [DrvVarName("kvar L1")]
            [Cloned("kvarsys")]
            [Unit("kvar")]
            [System(SystemAttr.AC_L1_AVG)]
            kvarl1 = 27,
            [Description("kvar L2")]
            [DrvVarName("kvar L2")]
            [Cloned("kvarsys")]
            [Unit("kvar")]
            [System(SystemAttr.AC_L2_AVG)]
            kvarl2 = 28,
            [Description("kvar L3")]
            [DrvVarName("kvar L3")]
            [Cloned("kvarsys")]
            [Unit("kvar")]
            [System(SystemAttr.AC_L3_AVG)]
            kvarl3 = 29,
            [Description("kVA sys")]
            [DrvVarName("kVA SYS")]
            [Unit("kVA")]
            [System(SystemAttr.AC_AVG)]
            kVAsys = 30,
            [Description("kVA L1")]
            [DrvVarName("kVA L1")]
            [Cloned("kVAsys")]
            [Unit("kVA")]
            [System(SystemAttr.AC_L1_AVG)]
            kVAl1 = 31,
            [Description("kVA L2")]
            [DrvVarName("kVA L2")]
            [Cloned("kVAsys")]
            [Unit("kVA")]
            [System(SystemAttr.AC_L2_AVG)]
            kVAl2 = 32,
            [Description("kVA L3")]
            [DrvVarName("kVA L3")]
            [Cloned("kVAsys")]
            [Unit("kVA")]
            [System(SystemAttr.AC_L3_AVG)]
            kVAl3 = 33,
            /// <summary>
            /// The power-factor system entry has no LabelMono attribute, so its label argument is
            /// string.Empty. The per-phase PF entries below each pass "PF".
            /// </summary>
            [Description("PF sys")]
            [DrvVarName("PF SYS")]
            [Unit("")]
            [System(SystemAttr.AC_AVG)]
            PFsys = 34,
            [Description("PF L1")]
            [DrvVarName("PF L1")]
            [LabelMono("PF")]
            [Cloned("PFsys")]
            [Unit("")]
            [System(SystemAttr.AC_L1_AVG)]
            PFl1 = 35,
            [Description("PF L2")]
            [DrvVarName("PF L2")]
            [LabelMono("PF")]
            [Cloned("PFsys")]
            [Unit("")]
            [System(SystemAttr.AC_L2_AVG)]
            PFl2 = 36,
            [Description("PF L3")]
            [DrvVarName("PF L3")]
            [LabelMono("PF")]
            [Cloned("PFsys")]
            [Unit("")]
            [System(SystemAttr.AC_L3_AVG)]
            PFl3 = 37,
            [Description("Phase sequence")]
            [DrvVarName("PSeq")]
            [Unit("")]
            [System(SystemAttr.AC_AVG_ONLY_TREEPHASE)]
            PSeq = 38,
            [Description("Hz")]
            [DrvVarName("Hz")]
            [LabelMono("Hz")]
            [Unit("Hz")]
            [System(SystemAttr.AC_AVG)]
            Hz = 39,
            /// <summary>
            /// THD entries have no Cloned attribute, so the phase constructor receives string.Empty
            /// as the clone source. Each still gets its phase number from the L1/L2/L3 category.
            /// </summary>
            [Description("THD A L1")]
            [DrvVarName("THDA L1")]
            [LabelMono("THDA")]
            [Unit("")]
            [System(SystemAttr.AC_L1_AVG)]
            THDAl1 = 40,
            [Description("THD A L2")]
            [DrvVarName("THDA L2")]
            [LabelMono("THDA")]
            [Unit("")]
            [System(SystemAttr.AC_L2_AVG)]
            THDAl2 = 41,
            [Description("THD A L3")]
            [DrvVarName("THDA L3")]
            [LabelMono("THDA")]
            [Unit("")]
            [System(SystemAttr.AC_L3_AVG)]
            THDAl3 = 42,
            [Description("THD V L1-N")]
            [DrvVarName("THDV L1N")]
            [LabelMono("THDV")]
            [Unit("")]
            [System(SystemAttr.AC_L1_AVG)]
            THDVl1n = 43,
            [Description("THD V L2-N")]
            [DrvVarName("THDV L2N")]
            [LabelMono("THDV")]
            [Unit("")]
            [System(SystemAttr.AC_L2_AVG)]
            THDVl2n = 44,
            [Description("THD V L3-N")]
            [DrvVarName("THDV L3N")]
            [LabelMono("THDV")]
            [Unit("")]
            [System(SystemAttr.AC_L3_AVG)]
            THDVl3n = 45,
            [Description("kvarh")]
            [DrvVarName("kvarh (+)TOT")]
            [Unit("kvarh")]
            [System(SystemAttr.AC_COUNTER)]
            kvarh = 46,
            [Description("kvarh(-)")]
            [DrvVarName("kvarh (-)TOT")]
            [Unit("kvarh")]
            [System(SystemAttr.AC_COUNTER)]
            kvarhn = 47,
            /// <summary>
            /// AC_COUNTER_ONLY_TREEPHASE builds an AcCounterSystemVar with an empty label and
            /// monophase NONE. Only the three demand members further down also get VAROPTYPE.DMD.
            /// </summary>
            [Description("kvarh(C)")]
            [DrvVarName("kvarh C")]
            [Unit("kvarh")]
            [System(SystemAttr.AC_COUNTER_ONLY_TREEPHASE)]
            kvarhacC = 48,
            [Description("kvarh(L)")]
            [DrvVarName("kvarh L")]
            [Unit("kvarh")]
            [System(SystemAttr.AC_COUNTER_ONLY_TREEPHASE)]
            kvarhacL = 49,
            /// <summary>
            /// AC_Lx_COUNTER members go through the same AcPhaseSystemVar constructor as the
            /// AC_Lx_AVG ones. The constructor then marks them VAROPTYPE.COUNTER.
            /// </summary>
            [Description("kWh L1")]
            [DrvVarName("kWh (+)L1")]
            [LabelMono("kWh")]
            [Cloned("kWhac")]
            [Unit("kWh")]
            [System(SystemAttr.AC_L1_COUNTER)]
            kWhl1 = 50,
            [Description("kWh L2")]
            [DrvVarName("kWh (+)L2")]
            [LabelMono("kWh")]
            [Cloned("kWhac")]
            [Unit("kWh")]
            [System(SystemAttr.AC_L2_COUNTER)]
            kWhl2 = 51,
            [Description("kWh L3")]
            [DrvVarName("kWh (+)L3")]
            [LabelMono("kWh")]
            [Cloned("kWhac")]
            [Unit("kWh")]
            [System(SystemAttr.AC_L3_COUNTER)]
            kWhl3 = 52,
            /// <summary>
            /// The constructor tests for counter1, counter2 and counter3 by enum identity to set
            /// totalizer. A new totalizer member must be added to that test as well as given the
            /// AC_COUNTER category.
            /// </summary>
            [Description("Totalizer 1")]
            [DrvVarName("Counter 01")]
            [LabelMono("Totalizer 1")]
            [Unit("pulses")]
            [System(SystemAttr.AC_COUNTER)]
            counter1 = 53,
            [Description("Totalizer 2")]
            [DrvVarName("Counter 02")]
            [LabelMono("Totalizer 2")]
            [Unit("pulses")]
            [System(SystemAttr.AC_COUNTER)]
            counter2 = 54,
            [Description("Totalizer 3")]
            [DrvVarName("Counter 03")]
            [LabelMono("Totalizer 3")]
            [Unit("pulses")]
            [System(SystemAttr.AC_COUNTER)]
            counter3 = 55,
            [Description("kWh")]
            [DrvVarName("kWh (+)DC")]
            [Unit("kWh")]
            [System(SystemAttr.DC_COUNTER)]
            kWh = 56,
            [Description("V")]
            [DrvVarName("V DC")]
            [Unit("V")]
            [System(SystemAttr.DC_AVG)]
            V = 57,
            [Description("A")]
            [DrvVarName("A DC")]
            [Unit("A")]
            [System(SystemAttr.DC_AVG)]
            A = 58,
            [Description("kW")]
            [DrvVarName("kW DC")]
            [Unit("kW")]
            [System(SystemAttr.DC_AVG)]
            kW = 59,
            [Description("An")]
            [DrvVarName("A N")]
            [LabelMono("An")]
            [Unit("A")]
            [System(SystemAttr.AC_AVG)]
            An = 60,
            [Description("Run hour meter")]
            [DrvVarName("Hour")]
            [LabelMono("Run hour meter")]
            [Unit("h")]
            [System(SystemAttr.AC_COUNTER)]
            Hour = 61,
            [Description("Run hour meter(-)")]
            [DrvVarName("Hour (-)PARTIAL")]
            [LabelMono("Run hour meter(-)")]
            [Unit("h")]
            [System(SystemAttr.AC_COUNTER)]
            Hourn = 62,
            [Description("A sys")]
            [DrvVarName("A SYS")]
            [Unit("A")]
            [System(SystemAttr.AC_AVG)]
            Alsys = 63,
            [Description("kvarh L1")]
            [DrvVarName("kvarh (+)L1")]
            [LabelMono("kvarh")]
            [Cloned("kvarh")]
            [Unit("kvarh")]
            [System(SystemAttr.AC_L1_COUNTER)]
            kvarhl1 = 64,
            [Description("kvarh L2")]
            [DrvVarName("kvarh (+)L2")]
            [LabelMono("kvarh")]
            [Cloned("kvarh")]
            [Unit("kvarh")]
            [System(SystemAttr.AC_L2_COUNTER)]
            kvarhl2 = 65,
            [Description("kvarh L3")]
            [DrvVarName("kvarh (+)L3")]
            [LabelMono("kvarh")]
            [Cloned("kvarh")]
            [Unit("kvarh")]
            [System(SystemAttr.AC_L3_COUNTER)]
            kvarhl3 = 66,
            [Description("kvarh(-) L1")]
            [DrvVarName("kvarh (-)L1")]
            [LabelMono("kvarh(-)")]
            [Cloned("kvarhn")]
            [Unit("kvarh")]
            [System(SystemAttr.AC_L1_COUNTER)]
            kvarhnl1 = 67,
            [Description("kvarh(-) L2")]
            [DrvVarName("kvarh (-)L2")]
            [LabelMono("kvarh(-)")]
            [Cloned("kvarhn")]
            [Unit("kvarh")]
            [System(SystemAttr.AC_L2_COUNTER)]
            kvarhnl2 = 68,
            [Description("kvarh(-) L3")]
            [DrvVarName("kvarh (-)L3")]
            [LabelMono("kvarh(-)")]
            [Cloned("kvarhn")]
            [Unit("kvarh")]
            [System(SystemAttr.AC_L3_COUNTER)]
            kvarhnl3 = 69,
            [Description("kWh(-) L1")]
            [DrvVarName("kWh (-)L1")]
            [LabelMono("kWh(-)")]
            [Cloned("kWhacn")]
            [Unit("kWh")]
            [System(SystemAttr.AC_L1_COUNTER)]
            kWhnl1 = 70,
            [Description("kWh(-) L2")]
            [DrvVarName("kWh (-)L2")]
            [LabelMono("kWh(-)")]
            [Cloned("kWhacn")]
            [Unit("kWh")]
            [System(SystemAttr.AC_L2_COUNTER)]
            kWhnl2 = 71,
            [Description("kWh(-) L3")]
            [DrvVarName("kWh (-)L3")]
            [LabelMono("kWh(-)")]
            [Cloned("kWhacn")]
            [Unit("kWh")]
            [System(SystemAttr.AC_L3_COUNTER)]
            kWhnl3 = 72,
            [Description("kVAh")]
            [DrvVarName("kVAh")]
            [Unit("kVAh")]
            [System(SystemAttr.AC_COUNTER)]
            kVAh = 73,
            [Description("kVAh L1")]
            [DrvVarName("kVAh L1")]
            [LabelMono("kVAh")]
            [Cloned("kVAh")]
            [Unit("kVAh")]
            [System(SystemAttr.AC_L1_COUNTER)]
            kVAhl1 = 74,
            [Description("kVAh L2")]
            [DrvVarName("kVAh L2")]
            [LabelMono("kVAh")]
            [Cloned("kVAh")]
            [Unit("kVAh")]
            [System(SystemAttr.AC_L2_COUNTER)]
            kVAhl2 = 75,
            [Description("kVAh L3")]
            [DrvVarName("kVAh L3")]
            [LabelMono("kVAh")]
            [Cloned("kVAh")]
            [Unit("kVAh")]
            [System(SystemAttr.AC_L3_COUNTER)]
            kVAhl3 = 76,
            /// <summary>
            /// Wdmd, vardmd and VAdmd are matched by enum identity in the AC_COUNTER_ONLY_TREEPHASE
            /// branch to receive VAROPTYPE.DMD. A new demand member needs the same treatment there.
            /// </summary>
            [Description("kW dmd")]
            [DrvVarName("kW DMD")]
            [Unit("kW")]
            [System(SystemAttr.AC_COUNTER_ONLY_TREEPHASE)]
            Wdmd = 77,
            [Description("kvar dmd")]
            [DrvVarName("kvar DMD")]
            [Unit("kvar")]
            [System(SystemAttr.AC_COUNTER_ONLY_TREEPHASE)]
            vardmd = 78,
            [Description("kVA dmd")]
            [DrvVarName("kVA DMD")]
            [Unit("kVA")]
            [System(SystemAttr.AC_COUNTER_ONLY_TREEPHASE)]
            VAdmd = 79
        }

        /// <summary>
        /// Keyed by enum member name (for example "Vl1n"), not by description or driver name. The
        /// key is therefore also the string that Cloned attributes refer to. The setter is public,
        /// so callers can replace the whole dictionary after construction.
        /// </summary>
        public Dictionary<string, SystemVar> Vars { get; set; }

        /// <summary>
        /// Builds one SystemVar per enum member in GetValues order. Every member currently carries
        /// a category handled by the switch, so all 80 members end up in Vars. Worked example for
        /// Vl1n: unit "V", driver name "V L1N", description "V L1 - N", category AC_L1_AVG and
        /// clone "Vlnsys". These produce an AcPhaseSystemVar with phase 1 and an empty label,
        /// stored under "Vl1n".
        /// </summary>
        public SystemVarList()
        {
            Vars = new Dictionary<string, SystemVar>();
            // Enum.GetValues returns the members in ascending value order. Ah is processed first
            // and VAdmd last.
            foreach (SystemVars sysvar in System.Enum.GetValues(typeof(SystemVars)))
            {
                // The member name doubles as the variable name passed to every constructor and as
                // the dictionary key.
                string varname = sysvar.ToString();
                string unit = GetUnitAttribute(sysvar);
                string drvvarname = GetDrvVarNameAttribute(sysvar);
                // The description comes from the Description attribute through the GetDescription
                // extension. All members here carry one.
                string desc = sysvar.GetDescription();
                // Unlike the other lookups, this one has no fallback. Every member must carry a
                // System attribute, because .Value is read directly from the lookup result.
                SystemAttr sysattr = sysvar.GetAttribute<SystemAttribute>().Value;

                // The clone source is read for every member but only passed on in the six
                // per-phase branches. Members without the attribute get string.Empty.
                string cloned = GetClonedAttribute(sysvar);

                // Left null when the category matches no case. The null check after the switch
                // then skips the member silently instead of failing.
                SystemVar? sys = null;

                // Each category maps to one subclass plus optional phase number, monophase setting
                // or operation type. The AVG/COUNTER pairs for L1–L3 differ only in the varoptype
                // set afterwards.
                switch (sysattr)
                {
                    case SystemAttr.AC_COUNTER:
                        {
                            // The label is read inside each branch that uses it. The
                            // ONLY_TREEPHASE branches deliberately pass "" instead.
                            string acmono = GetLabelMonodAttribute(sysvar);

                            sys = new AcCounterSystemVar(varname, unit, desc, acmono);

                            // Only these three members are totalizers. Other AC_COUNTER members
                            // such as kWhac or Hour keep the default value of totalizer. Example:
                            // counter2 becomes an AcCounterSystemVar with unit "pulses", label
                            // "Totalizer 2" and totalizer = true.
                            if (sysvar is SystemVars.counter1 or SystemVars.counter2
                                or SystemVars.counter3)
                                sys.totalizer = true;
                            
                            break;
                        }
                    case SystemAttr.AC_COUNTER_ONLY_TREEPHASE:
                        {
                            // The object initializer sets monophase after the constructor runs,
                            // overriding whatever the constructor assigned.
                            sys = new AcCounterSystemVar(varname, unit, desc, "")
                            {
                                monophase = MONOPHASETYPE.NONE
                            };

                            // Example: Wdmd gives an AcCounterSystemVar with unit "kW", label "",
                            // monophase NONE and varoptype DMD. The kvarh C/L members in the same
                            // category keep the constructor's default varoptype.
                            if (sysvar is SystemVars.Wdmd or SystemVars.vardmd
                                or SystemVars.VAdmd)
                                sys.varoptype = VAROPTYPE.DMD;

                            break;
                        }
                        
                    // DC variables take no label, phase or clone arguments. Any LabelMono or
                    // Cloned attribute on a DC member would have no effect.
                    case SystemAttr.DC_COUNTER:
                        {
                            sys = new DcCounterSystemVar(varname, unit, desc);

                            break;
                        }
                    case SystemAttr.DC_AVG:
                        {
                            sys = new DcAvgSystemVar(varname, unit, desc);
                            
                            break;
                        }
                    case SystemAttr.AC_AVG:
                        {
                            string acmono = GetLabelMonodAttribute(sysvar);

                            sys = new AcAvgSystemVar(varname, unit, desc, acmono);
                            
                            break;
                        }
                    // The phase number argument (1, 2 or 3) is the only difference between this
                    // case and the L2/L3 cases that follow.
                    case SystemAttr.AC_L1_AVG:
                        {
                            string acmono = GetLabelMonodAttribute(sysvar);

                            sys = new AcPhaseSystemVar(varname, unit, desc, 1, acmono, cloned);
                            
                            break;
                        }
                    case SystemAttr.AC_L2_AVG:
                        {
                            string acmono = GetLabelMonodAttribute(sysvar);

                            sys = new AcPhaseSystemVar(varname, unit, desc, 2, acmono, cloned);
                            
                            break;
                        }
                    case SystemAttr.AC_L3_AVG:
                        {
                            string acmono = GetLabelMonodAttribute(sysvar);

                            sys = new AcPhaseSystemVar(varname, unit, desc, 3, acmono, cloned);
                            
                            break;
                        }
                    // After construction this case also sets VAROPTYPE.COUNTER. Example: kWhl1
                    // becomes phase 1 with label "kWh", clone "kWhac" and varoptype COUNTER.
                    case SystemAttr.AC_L1_COUNTER:
                        {
                            string acmono = GetLabelMonodAttribute(sysvar);

                            sys = new AcPhaseSystemVar(varname, unit, desc, 1, acmono, cloned);
                            sys.varoptype = VAROPTYPE.COUNTER;

                            break;
                        }
                    case SystemAttr.AC_L2_COUNTER:
                        {
                            string acmono = GetLabelMonodAttribute(sysvar);

                            sys = new AcPhaseSystemVar(varname, unit, desc, 2, acmono, cloned);
                            sys.varoptype = VAROPTYPE.COUNTER;

                            break;
                        }
                    case SystemAttr.AC_L3_COUNTER:
                        {
                            string acmono = GetLabelMonodAttribute(sysvar);

                            sys = new AcPhaseSystemVar(varname, unit, desc, 3, acmono, cloned);
                            sys.varoptype = VAROPTYPE.COUNTER;

                            break;
                        }
                    // Same class as AC_AVG, but with an empty label and monophase NONE. Vllsys,
                    // the three line-to-line voltages and PSeq take this path.
                    case SystemAttr.AC_AVG_ONLY_TREEPHASE:
                        {
                            sys = new AcAvgSystemVar(varname, unit, desc, "")
                            {
                                monophase = MONOPHASETYPE.NONE
                            };

                            break;
                        }

                }

                // Skips members whose category had no case, so an unhandled category drops the
                // variable instead of adding a null entry.
                if (sys != null)
                {
                    // The driver name is set here for every subclass instead of in each
                    // constructor. It is empty only if a member lacks DrvVarName.
                    sys.drvvarname = drvvarname;
                    // Add throws on a duplicate key. Distinct member names keep keys unique as
                    // long as enum values stay distinct.
                    Vars.Add(varname, sys);
                }
                
            }
        }

        /// <summary>
        /// Returns the name of the variable this one is cloned from, or string.Empty when the
        /// member has no Cloned attribute. Only the per-phase branches use the result.
        /// </summary>
        private static string GetClonedAttribute(SystemVars systemVar)
        {
            ClonedAttribute? attribute = systemVar.GetAttribute<ClonedAttribute>();

            if (attribute == null)
                return string.Empty;
            
            return attribute.Name;
        }

        /// <summary>
        /// Returns the LabelMono text or string.Empty. For example, PFl2 yields "PF" and Vl2n
        /// yields string.Empty.
        /// </summary>
        private static string GetLabelMonodAttribute(SystemVars systemVar)
        {
            LabelMonoAttribute? attribute = systemVar.GetAttribute<LabelMonoAttribute>();

            if (attribute == null)
                return string.Empty;
            
            return attribute.Name;
        }

        /// <summary>
        /// Returns the unit text, or string.Empty when the attribute is absent. A Unit("")
        /// attribute, as on PF and THD members, gives the same result as a missing one.
        /// </summary>
        private static string GetUnitAttribute(SystemVars systemVar)
        {
            // The attribute type is qualified with the SystemVariable namespace, so the lookup
            // resolves to that namespace's UnitAttribute.
            SystemVariable.UnitAttribute? attribute = systemVar.GetAttribute<SystemVariable.UnitAttribute>();

            if (attribute == null) 
                return string.Empty;

            
            return attribute.Name;
        }

        /// <summary>
        /// Returns the driver-side name, for example "kWh (+)TOT" for kWhac. The constructor copies
        /// it onto each SystemVar after the switch.
        /// </summary>
        private static string GetDrvVarNameAttribute(SystemVars systemVar)
        {
            DrvVarNameAttribute? attribute = systemVar.GetAttribute<DrvVarNameAttribute>();

            if (attribute == null)
                return string.Empty;

            return attribute.DrvVarName;
        }
    }
}
