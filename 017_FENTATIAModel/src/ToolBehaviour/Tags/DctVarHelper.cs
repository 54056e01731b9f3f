/*
 * Keeps a static catalog of named variable keys, each tagged with a DctVarEnum group (ElectricL1,
 * ElectricL2, ElectricL3, ElectricSys, ElectricOther, ElectricDC, Generic, Enum or Digital), and
 * answers lookups against it. GetDctVarList builds the catalog into the shared _repository field,
 * and the other methods filter that list by key and group. The phase helpers take a phase number
 * from 1 to 3. They either map an L1/L2/L3 key onto the same quantity on that phase, or report
 * whether a key belongs to another phase or to the system group. GetGroupVarName, SetAsCounter,
 * SetAsNoCounter and IsCounter read _repository without building it, so GetDctVarList must run
 * before them. The three phase helpers build it themselves when it is null.
 */
using System.Collections.Generic;
using System.Linq;
using Resource = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.ToolBehaviour.Tags
{
    public static class DctVarHelper
    {
        /// <summary>
        /// Shared catalog built by GetDctVarList; it stays null until that method runs, either
        /// directly or through the null checks in GetIsMonophaseNotReal, GetDctVarItem and
        /// GetEquivalentMonophase. Each rebuild replaces the list with fresh DctVarItem objects, so
        /// Counter flags changed through SetAsCounter or SetAsNoCounter on the old objects do not
        /// carry over to the new ones.
        /// </summary>
        private static IList<DctVarItem> _repository;

        #region Electric Var1 -- L1
        /// <summary>
        /// Keys registered under ElectricL1. Each has an L2 and an L3 twin that differs only in the
        /// phase digit, and GetEquivalentMonophase relies on exactly these triples to swap one
        /// phase for another, so a new per-phase quantity needs all three constants and a new
        /// branch there.
        /// </summary>
        public const string Vl1n = "Vl1n";
        public const string Al1 = "Al1";
        public const string kWl1 = "kWl1";
        public const string kVAl1 = "kVAl1";
        public const string kvarl1 = "kvarl1";
        public const string PFl1 = "PFl1";
        public const string kWhl1 = "kWhl1";
        public const string kVAhl1 = "kVAhl1";
        public const string kvarhl1 = "kvarhl1";
        public const string kWhnl1 = "kWhnl1";
        public const string kvarhnl1 = "kvarhnl1";
        /// <summary>
        /// The THD keys follow the same L1/L2/L3 pattern as the others and have their own triples
        /// in GetEquivalentMonophase.
        /// </summary>
        public const string THDVl1n = "THDVl1n";
        public const string THDAl1 = "THDAl1";
        #endregion

        #region Electric Var2 -- L2
        /// <summary>
        /// ElectricL2 twins of the L1 keys above, declared and registered in the same order.
        /// </summary>
        public const string Vl2n = "Vl2n";
        public const string Al2 = "Al2";
        public const string kWl2 = "kWl2";
        public const string kVAl2 = "kVAl2";
        public const string kvarl2 = "kvarl2";
        public const string PFl2 = "PFl2";
        public const string kWhl2 = "kWhl2";
        public const string kVAhl2 = "kVAhl2";
        public const string kvarhl2 = "kvarhl2";
        public const string kWhnl2 = "kWhnl2";
        public const string kvarhnl2 = "kvarhnl2";
        public const string THDVl2n = "THDVl2n";
        public const string THDAl2 = "THDAl2";
        #endregion

        #region Electric Var3 -- L3
        /// <summary>
        /// ElectricL3 twins of the L1 keys, again in the same order, which keeps the three
        /// per-phase groups parallel entry for entry.
        /// </summary>
        public const string Vl3n = "Vl3n";
        public const string Al3 = "Al3";
        public const string kWl3 = "kWl3";
        public const string kVAl3 = "kVAl3";
        public const string kvarl3 = "kvarl3";
        public const string PFl3 = "PFl3";
        public const string kWhl3 = "kWhl3";
        public const string kVAhl3 = "kVAhl3";
        public const string kvarhl3 = "kvarhl3";
        public const string kWhnl3 = "kWhnl3";
        public const string kvarhnl3 = "kvarhnl3";
        public const string THDVl3n = "THDVl3n";
        public const string THDAl3 = "THDAl3";
        #endregion

        #region Electric Var4 -- sys
        /// <summary>
        /// Keys registered under ElectricSys. Vl1l2, Vl2l3 and Vl3l1 carry phase digits but belong
        /// to no triple in GetEquivalentMonophase, so that method returns them unchanged for any
        /// phase.
        /// </summary>
        public const string Vlnsys = "Vlnsys";
        public const string Vllsys = "Vllsys";
        public const string Vl1l2 = "Vl1l2";
        public const string Vl2l3 = "Vl2l3";
        public const string Vl3l1 = "Vl3l1";
        public const string Alsys = "Alsys";
        public const string An = "An";
        public const string kWsys = "kWsys";
        public const string kVAsys = "kVAsys";
        public const string kvarsys = "kvarsys";
        public const string PFsys = "PFsys";
        public const string PSeq = "PSeq";
        #endregion

        #region Electric Var5 -- other
        /// <summary>
        /// Keys declared together here are split across three groups in GetDctVarList: kWhac
        /// through kWhacnpar go to ElectricSys, Ahpar and Ahnpar go to ElectricDC, and the rest go
        /// to ElectricOther. Group membership therefore comes from the registration calls, not from
        /// this region.
        /// </summary>
        public const string Hz = "Hz";
        public const string kWhac = "kWhac";
        public const string kVAh = "kVAh";
        public const string kvarh = "kvarh";
        public const string kWhacpar = "kWhacpar";
        public const string kWhacnpar = "kWhacnpar";
        public const string Ahpar = "Ahpar";
        public const string Ahnpar = "Ahnpar";
        public const string kWhacn = "kWhacn";
        public const string kvarhn = "kvarhn";
        public const string kvarhacC = "kvarhacC";
        public const string kvarhacL = "kvarhacL";
        /// <summary>
        /// The counter keys are lowercase while the constant names are capitalized. Key comparisons
        /// in this class use string ==, which is case-sensitive, so a lookup must pass "counter1",
        /// not "Counter1".
        /// </summary>
        public const string Counter1 = "counter1";
        public const string Counter2 = "counter2";
        public const string Counter3 = "counter3";
        public const string Hour = "Hour";
        public const string Hourn = "Hourn";
        public const string Wdmd = "Wdmd";
        public const string Vardmd = "Vardmd";
        public const string VAdmd = "VAdmd";
        #endregion

        #region Electric Var6 --  DC
        /// <summary>
        /// DC keys are bare unit strings, so a lookup for "A", "V", "kW" or "kWh" resolves to the
        /// ElectricDC entries; no other key in the catalog equals any of these four strings
        /// exactly.
        /// </summary>
        public const string Adc = "A";
        public const string Vdc = "V";
        public const string kWdc = "kW";
        public const string kWhdc = "kWh";
        public const string Ah = "Ah";
        public const string Ahn = "Ahn";
        public const string kWhpardc = "kWhpardc";
        public const string kWhnpardc = "kWhnpardc";
        public const string kWhntotdc = "kWhntotdc";
        #endregion

        #region Electric Var8 -- Generic
        /// <summary>
        /// Twenty-five numbered slots with lowercase keys genvar1 to genvar25, all registered under
        /// DctVarEnum.Generic.
        /// </summary>
        public const string GenVar1 = "genvar1";
        public const string GenVar2 = "genvar2";
        public const string GenVar3 = "genvar3";
        public const string GenVar4 = "genvar4";
        public const string GenVar5 = "genvar5";
        public const string GenVar6 = "genvar6";
        public const string GenVar7 = "genvar7";
        public const string GenVar8 = "genvar8";
        public const string GenVar9 = "genvar9";
        public const string GenVar10 = "genvar10";
        public const string GenVar11 = "genvar11";
        public const string GenVar12 = "genvar12";
        public const string GenVar13 = "genvar13";
        public const string GenVar14 = "genvar14";
        public const string GenVar15 = "genvar15";
        public const string GenVar16 = "genvar16";
        public const string GenVar17 = "genvar17";
        public const string GenVar18 = "genvar18";
        public const string GenVar19 = "genvar19";
        public const string GenVar20 = "genvar20";
        public const string GenVar21 = "genvar21";
        public const string GenVar22 = "genvar22";
        public const string GenVar23 = "genvar23";
        public const string GenVar24 = "genvar24";
        public const string GenVar25 = "genvar25";

        #endregion

        #region Var10 -- State Multistate
        /// <summary>
        /// Multistate slots: constants named StateVar map to keys multivar1 to multivar25 and are
        /// registered under DctVarEnum.Enum, which is the group to pass to GetGroupVarName to list
        /// them.
        /// </summary>
        public const string StateVar1 = "multivar1";
        public const string StateVar2 = "multivar2";
        public const string StateVar3 = "multivar3";
        public const string StateVar4 = "multivar4";
        public const string StateVar5 = "multivar5";
        public const string StateVar6 = "multivar6";
        public const string StateVar7 = "multivar7";
        public const string StateVar8 = "multivar8";
        public const string StateVar9 = "multivar9";
        public const string StateVar10 = "multivar10";
        public const string StateVar11 = "multivar11";
        public const string StateVar12 = "multivar12";
        public const string StateVar13 = "multivar13";
        public const string StateVar14 = "multivar14";
        public const string StateVar15 = "multivar15";
        public const string StateVar16 = "multivar16";
        public const string StateVar17 = "multivar17";
        public const string StateVar18 = "multivar18";
        public const string StateVar19 = "multivar19";
        public const string StateVar20 = "multivar20";
        public const string StateVar21 = "multivar21";
        public const string StateVar22 = "multivar22";
        public const string StateVar23 = "multivar23";
        public const string StateVar24 = "multivar24";
        public const string StateVar25 = "multivar25";
        #endregion

        #region Var -- Digital
        /// <summary>
        /// Sixty-four digital slots with keys digitvar1 to digitvar64, registered under
        /// DctVarEnum.Digital. Adding a slot needs both a constant here and a matching Add call in
        /// GetDctVarList, or lookups will not find it.
        /// </summary>
        public const string DigVar1 = "digitvar1";
        public const string DigVar2 = "digitvar2";
        public const string DigVar3 = "digitvar3";
        public const string DigVar4 = "digitvar4";
        public const string DigVar5 = "digitvar5";
        public const string DigVar6 = "digitvar6";
        public const string DigVar7 = "digitvar7";
        public const string DigVar8 = "digitvar8";
        public const string DigVar9 = "digitvar9";
        public const string DigVar10 = "digitvar10";
        public const string DigVar11 = "digitvar11";
        public const string DigVar12 = "digitvar12";
        public const string DigVar13 = "digitvar13";
        public const string DigVar14 = "digitvar14";
        public const string DigVar15 = "digitvar15";
        public const string DigVar16 = "digitvar16";
        public const string DigVar17 = "digitvar17";
        public const string DigVar18 = "digitvar18";
        public const string DigVar19 = "digitvar19";
        public const string DigVar20 = "digitvar20";
        public const string DigVar21 = "digitvar21";
        public const string DigVar22 = "digitvar22";
        public const string DigVar23 = "digitvar23";
        public const string DigVar24 = "digitvar24";
        public const string DigVar25 = "digitvar25";
        public const string DigVar26 = "digitvar26";
        public const string DigVar27 = "digitvar27";
        public const string DigVar28 = "digitvar28";
        public const string DigVar29 = "digitvar29";
        public const string DigVar30 = "digitvar30";
        public const string DigVar31 = "digitvar31";
        public const string DigVar32 = "digitvar32";
        public const string DigVar33 = "digitvar33";
        public const string DigVar34 = "digitvar34";
        public const string DigVar35 = "digitvar35";
        public const string DigVar36 = "digitvar36";
        public const string DigVar37 = "digitvar37";
        public const string DigVar38 = "digitvar38";
        public const string DigVar39 = "digitvar39";
        public const string DigVar40 = "digitvar40";
        public const string DigVar41 = "digitvar41";
        public const string DigVar42 = "digitvar42";
        public const string DigVar43 = "digitvar43";
        public const string DigVar44 = "digitvar44";
        public const string DigVar45 = "digitvar45";
        public const string DigVar46 = "digitvar46";
        public const string DigVar47 = "digitvar47";
        public const string DigVar48 = "digitvar48";
        public const string DigVar49 = "digitvar49";
        public const string DigVar50 = "digitvar50";
        public const string DigVar51 = "digitvar51";
        public const string DigVar52 = "digitvar52";
        public const string DigVar53 = "digitvar53";
        public const string DigVar54 = "digitvar54";
        public const string DigVar55 = "digitvar55";
        public const string DigVar56 = "digitvar56";
        public const string DigVar57 = "digitvar57";
        public const string DigVar58 = "digitvar58";
        public const string DigVar59 = "digitvar59";
        public const string DigVar60 = "digitvar60";
        public const string DigVar61 = "digitvar61";
        public const string DigVar62 = "digitvar62";
        public const string DigVar63 = "digitvar63";
        public const string DigVar64 = "digitvar64";
        #endregion

        /// <summary>
        /// Builds the catalog from scratch, stores it in _repository and returns that same list
        /// object, so a caller that adds to or removes from the returned list changes what every
        /// other method here sees. Entries are appended in the order below, and the FirstOrDefault
        /// lookups elsewhere return the first entry with a matching key. Each call allocates a new
        /// list and new items, dropping Counter changes made since the previous build. With the
        /// registrations below, the list holds 194 entries.
        /// </summary>
        public static IList<DctVarItem> GetDctVarList()
        {
            // A new list rather than Clear: a list handed out by an earlier call keeps its old
            // items and is no longer the one the other methods search.
            _repository = new List<DctVarItem>();
            #region Electric L1
            // The fourth constructor argument is passed as true in this block only for kWhl1,
            // kVAhl1, kvarhl1, kWhnl1 and kvarhnl1; the other eight entries use the three-argument
            // form. The L2 and L3 blocks repeat the same pattern.
            _repository.Add(new DctVarItem(Vl1n, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(Al1, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kWl1, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kVAl1, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kvarl1, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(PFl1, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kWhl1, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kVAhl1, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kvarhl1, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kWhnl1, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kvarhnl1, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(THDVl1n, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(THDAl1, DctVarEnum.ElectricL1, Resource.Tags.VarType.Electric.L1));
            #endregion

            #region Electric L2 -- 

            // The L2 block passes DctVarEnum.ElectricL2 as the group. That group value, not the
            // key text, is what the phase filters in GetIsMonophaseNotReal and GetDctVarItem test.
            _repository.Add(new DctVarItem(Vl2n, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(Al2, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kWl2, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kVAl2, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kvarl2, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(PFl2, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kWhl2, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kVAhl2, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kvarhl2, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kWhnl2, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kvarhnl2, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(THDVl2n, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(THDAl2, DctVarEnum.ElectricL2, Resource.Tags.VarType.Electric.L1));
            #endregion

            #region Electric L3 -- 

            // The thirteen L3 entries mirror L1 and L2 one for one, so GetGroupVarName returns
            // lists of equal length and matching order for the three phases.
            _repository.Add(new DctVarItem(Vl3n, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(Al3, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kWl3, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kVAl3, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kvarl3, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(PFl3, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kWhl3, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kVAhl3, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kvarhl3, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kWhnl3, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kvarhnl3, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(THDVl3n, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(THDAl3, DctVarEnum.ElectricL3, Resource.Tags.VarType.Electric.L1));
            #endregion

            #region Electric sys -- 

            // These twelve ElectricSys entries plus the five added at the start of the next block
            // give ElectricSys seventeen members. All of them count as another phase's variable
            // for phases 1, 2 and 3 in GetIsMonophaseNotReal.
            _repository.Add(new DctVarItem(Vlnsys, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(Vllsys, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(Vl1l2, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(Vl2l3, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(Vl3l1, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(Alsys, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(An, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kWsys, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kVAsys, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kvarsys, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(PFsys, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(PSeq, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1));
            #endregion

            #region Electric other -- 

            // These five totals are registered under ElectricSys even though their constants sit
            // in the other region. GetGroupVarName(DctVarEnum.ElectricSys) returns them after
            // PSeq, and GetGroupVarName(DctVarEnum.ElectricOther) does not include them.
            _repository.Add(new DctVarItem(kWhac, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kVAh, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kvarh, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kWhacpar, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kWhacnpar, DctVarEnum.ElectricSys, Resource.Tags.VarType.Electric.L1, true));

            // Hz starts the ElectricOther group, which ends up with thirteen members.
            // GetIsMonophaseNotReal never searches ElectricOther, so these keys give false for
            // every phase.
            _repository.Add(new DctVarItem(Hz, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1));

            _repository.Add(new DctVarItem(kWhacn, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kvarhn, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kvarhacC, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kvarhacL, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1, true));

            // Counter1 through Hourn take the true argument; the three demand keys after them use
            // the three-argument form.
            _repository.Add(new DctVarItem(Counter1, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(Counter2, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(Counter3, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(Hour, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(Hourn, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(Wdmd, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(Vardmd, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(VAdmd, DctVarEnum.ElectricOther, Resource.Tags.VarType.Electric.L1));
            #endregion

            #region Electric DC -- 

            // Eleven ElectricDC entries. GetDctVarPhaseId maps this group to phase 0, and the
            // phase lookups never search it.
            _repository.Add(new DctVarItem(Adc, DctVarEnum.ElectricDC, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(Vdc, DctVarEnum.ElectricDC, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(kWdc, DctVarEnum.ElectricDC, Resource.Tags.VarType.Electric.L1));
            // kWh for DC is a counter, like the Ah and partial totals below.
            _repository.Add(new DctVarItem(kWhdc, DctVarEnum.ElectricDC, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(Ah, DctVarEnum.ElectricDC, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(Ahn, DctVarEnum.ElectricDC, Resource.Tags.VarType.Electric.L1, true));
            // Ahpar and Ahnpar come from the other region's constants but are placed in
            // ElectricDC, between Ahn and kWhpardc, so they appear in that position in
            // GetGroupVarName(DctVarEnum.ElectricDC).
            _repository.Add(new DctVarItem(Ahpar, DctVarEnum.ElectricDC, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(Ahnpar, DctVarEnum.ElectricDC, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kWhpardc, DctVarEnum.ElectricDC, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kWhnpardc, DctVarEnum.ElectricDC, Resource.Tags.VarType.Electric.L1, true));
            _repository.Add(new DctVarItem(kWhntotdc, DctVarEnum.ElectricDC, Resource.Tags.VarType.Electric.L1, true));
            #endregion

        
            // The numbered slot blocks are registered in ascending order, so
            // GetGroupVarName(DctVarEnum.Generic) lists genvar1 first and genvar25 last.
            _repository.Add(new DctVarItem(GenVar1, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar2, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar3, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar4, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar5, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar6, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar7, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar8, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar9, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar10, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar11, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar12, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar13, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar14, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar15, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar16, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar17, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar18, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar19, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar20, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar21, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar22, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar23, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar24, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(GenVar25, DctVarEnum.Generic, Resource.Tags.VarType.Electric.L1));

            // Multistate keys go into DctVarEnum.Enum. No entry in the catalog is registered under
            // DctVarEnum.Control, so that group always lists as empty.
            _repository.Add(new DctVarItem(StateVar1, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar2, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar3, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar4, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar5, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar6, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar7, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar8, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar9, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar10, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar11, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar12, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar13, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar14, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar15, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar16, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar17, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar18, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar19, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar20, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar21, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar22, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar23, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar24, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(StateVar25, DctVarEnum.Enum, Resource.Tags.VarType.Electric.L1));

            // Digital entries close the list; GetGroupVarName(DctVarEnum.Digital) returns their 64
            // keys in numeric order.
            _repository.Add(new DctVarItem(DigVar1, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar2, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar3, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar4, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar5, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar6, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar7, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar8, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar9, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar10, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar11, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar12, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar13, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar14, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar15, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar16, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar17, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar18, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar19, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar20, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar21, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar22, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar23, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar24, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar25, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar26, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar27, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar28, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar29, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar30, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar31, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar32, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar33, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar34, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar35, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar36, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar37, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar38, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar39, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar40, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar41, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar42, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar43, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar44, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar45, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar46, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar47, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar48, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar49, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar50, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar51, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar52, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar53, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar54, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar55, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar56, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar57, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar58, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar59, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar60, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar61, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar62, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar63, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));
            _repository.Add(new DctVarItem(DigVar64, DctVarEnum.Digital, Resource.Tags.VarType.Electric.L1));

            // Returns the live field, not a copy, so the caller and every lookup share one list
            // until the next rebuild.
            return _repository;
        }

        /// <summary>
        /// Lists the keys of one group in registration order by filtering _repository. It does not
        /// build the catalog, so GetDctVarList must have run first, because Where throws
        /// ArgumentNullException on a null source. Example: ElectricSys yields 17 keys, from Vlnsys
        /// to kWhacnpar, while Control yields an empty list.
        /// </summary>
        public static List<string> GetGroupVarName(DctVarEnum en)
        {
            // ToList copies the keys into a new list, so a later rebuild of _repository does not
            // change a list already returned.
            return _repository.Where(o => o.Group == en).Select(o => o.Key).ToList();
        }

        /// <summary>
        /// Returns the enum member's name for the ten listed groups; for example,
        /// DctVarEnum.ElectricDC gives "ElectricDC".
        /// </summary>
        public static string GetGroupName(DctVarEnum grp)
        {
            switch (grp)
            {
                case DctVarEnum.ElectricL1:
                        return grp.ToString();
                case DctVarEnum.ElectricL2:
                        return grp.ToString();

                case DctVarEnum.ElectricL3:
                        return grp.ToString();

                case DctVarEnum.ElectricSys:
                        return grp.ToString();

                case DctVarEnum.ElectricOther:
                        return grp.ToString();

                case DctVarEnum.ElectricDC:
                        return grp.ToString();

                case DctVarEnum.Generic:
                        return grp.ToString();

                case DctVarEnum.Digital:
                        return grp.ToString();

                case DctVarEnum.Enum:
                        return grp.ToString();

                case DctVarEnum.Control:
                        return grp.ToString();

                // Any value outside the listed cases, such as an integer cast to DctVarEnum that
                // matches none of them, returns string.Empty instead of ToString's output.
                default:
                        return string.Empty;
            }
        }

        /// <summary>
        /// Returns true when varName is a key of a phase other than phase, or of ElectricSys. For
        /// phase 1 it searches ElectricL2, ElectricL3 and ElectricSys, and phases 2 and 3 leave out
        /// their own group the same way. For example, ("Vl2n", 1) finds the L2 entry and returns
        /// true. ("Vl1n", 1) finds nothing and returns false, and ("kWhac", 2) returns true because
        /// kWhac is registered in ElectricSys. Keys in ElectricOther, ElectricDC or the slot
        /// groups, unknown keys, and phases other than 1 to 3 all give false.
        /// </summary>
        public static bool GetIsMonophaseNotReal(string varName, int phase)
        {
            // Null or empty names answer false before the catalog is touched or built.
            if (string.IsNullOrEmpty(varName)) { return false; }
            // Builds the catalog on first use, so this method works without a prior GetDctVarList
            // call; an existing list, with its Counter changes, is kept as is.
            if (_repository == null) { GetDctVarList(); }

            DctVarItem dctVar = null;
            // There is no default case: phase 0, a negative phase or one above 3 leaves dctVar
            // null, and the method returns false.
            switch (phase)
            {
                case 1:
                        dctVar = _repository.FirstOrDefault(o =>
                            (o.Group == DctVarEnum.ElectricL2 || o.Group == DctVarEnum.ElectricL3 || o.Group == DctVarEnum.ElectricSys) &&
                            o.Key == varName);
                        break;

                case 2:
                        dctVar = _repository.FirstOrDefault(o =>
                            (o.Group == DctVarEnum.ElectricL1 || o.Group == DctVarEnum.ElectricL3 || o.Group == DctVarEnum.ElectricSys) &&
                            o.Key == varName);
                        break;

                case 3:
                        dctVar = _repository.FirstOrDefault(o =>
                            (o.Group == DctVarEnum.ElectricL1 || o.Group == DctVarEnum.ElectricL2 || o.Group == DctVarEnum.ElectricSys) &&
                            o.Key == varName);
                        break;
            }
            return dctVar != null;
        }

        /// <summary>
        /// Uses the same group filters as GetIsMonophaseNotReal but returns the matching DctVarItem
        /// instead of a bool. Against the same _repository, this method returns non-null exactly
        /// when that one returns true for the same arguments. The result is the live entry from
        /// _repository, so setting its Counter changes what IsCounter reports until the next
        /// rebuild.
        /// </summary>
        public static DctVarItem GetDctVarItem(string varName, int phase)
        {
            // A null or empty name returns null without building the catalog.
            if (string.IsNullOrEmpty(varName)) { return null; }
            if (_repository == null) { GetDctVarList(); }

            DctVarItem dctVar = null;
            // Example: ("Al3", 3) searches L1, L2 and Sys, finds nothing and returns null, while
            // ("Al3", 1) returns the ElectricL3 entry for Al3. A phase outside 1 to 3 also returns
            // null.
            switch (phase)
            {
                case 1:
                        dctVar = _repository.FirstOrDefault(o =>
                            (o.Group == DctVarEnum.ElectricL2 || o.Group == DctVarEnum.ElectricL3 || o.Group == DctVarEnum.ElectricSys) &&
                            o.Key == varName);
                        break;

                case 2:
                        dctVar = _repository.FirstOrDefault(o =>
                            (o.Group == DctVarEnum.ElectricL1 || o.Group == DctVarEnum.ElectricL3 || o.Group == DctVarEnum.ElectricSys) &&
                            o.Key == varName);
                        break;

                case 3:
                        dctVar = _repository.FirstOrDefault(o =>
                            (o.Group == DctVarEnum.ElectricL1 || o.Group == DctVarEnum.ElectricL2 || o.Group == DctVarEnum.ElectricSys) &&
                            o.Key == varName);
                        break;
            }
            return dctVar;
        }

        /// <summary>
        /// Rewrites a per-phase key as the same quantity on the given phase: it finds which
        /// L1/L2/L3 triple contains varName and picks the member for phase. For example,
        /// ("kvarhl3", 1) matches the kvarhl triple and returns "kvarhl1", and ("THDAl1", 2)
        /// returns "THDAl2". Keys outside the thirteen triples, such as kWsys or Vl1l2, come back
        /// unchanged. So does any key when phase is not 1, 2 or 3, because the inner switch then
        /// matches no case.
        /// </summary>
        public static string GetEquivalentMonophase(string varName, int phase)
        {
            // Null or empty input is returned as is, so a null name yields null rather than an
            // empty string.
            if (string.IsNullOrEmpty(varName)) { return varName; }

            if (_repository == null) { GetDctVarList(); }
            // Each branch tests all three twins, so the phase of the input key does not matter;
            // only the target phase picks the result. Comparisons use string ==, so the case must
            // match exactly.
            if (varName == Vl1n || varName == Vl2n || varName == Vl3n)
            {
                switch (phase)
                {
                    case 1: return Vl1n;
                    case 2: return Vl2n;
                    case 3: return Vl3n;
                }
            }
            else if (varName == Al1 || varName == Al2 || varName == Al3)
            {
                switch (phase)
                {
                    case 1: return Al1;
                    case 2: return Al2;
                    case 3: return Al3;
                }
            }
            else if (varName == kWl1 || varName == kWl2 || varName == kWl3)
            {
                switch (phase)
                {
                    case 1: return kWl1;
                    case 2: return kWl2;
                    case 3: return kWl3;
                }
            }
            else if (varName == kVAl1 || varName == kVAl2 || varName == kVAl3)
            {
                switch (phase)
                {
                    case 1: return kVAl1;
                    case 2: return kVAl2;
                    case 3: return kVAl3;
                }
            }
            else if (varName == kvarl1 || varName == kvarl2 || varName == kvarl3)
            {
                switch (phase)
                {
                    case 1: return kvarl1;
                    case 2: return kvarl2;
                    case 3: return kvarl3;
                }
            }
            else if (varName == PFl1 || varName == PFl2 || varName == PFl3)
            {
                switch (phase)
                {
                    case 1: return PFl1;
                    case 2: return PFl2;
                    case 3: return PFl3;
                }
            }
            else if (varName == kWhl1 || varName == kWhl2 || varName == kWhl3)
            {
                switch (phase)
                {
                    case 1: return kWhl1;
                    case 2: return kWhl2;
                    case 3: return kWhl3;
                }
            }
            else if (varName == kVAhl1 || varName == kVAhl2 || varName == kVAhl3)
            {
                switch (phase)
                {
                    case 1: return kVAhl1;
                    case 2: return kVAhl2;
                    case 3: return kVAhl3;
                }
            }
            else if (varName == kvarhl1 || varName == kvarhl2 || varName == kvarhl3)
            {
                switch (phase)
                {
                    case 1: return kvarhl1;
                    case 2: return kvarhl2;
                    case 3: return kvarhl3;
                }
            }
            else if (varName == kWhnl1 || varName == kWhnl2 || varName == kWhnl3)
            {
                switch (phase)
                {
                    case 1: return kWhnl1;
                    case 2: return kWhnl2;
                    case 3: return kWhnl3;
                }
            }
            else if (varName == kvarhnl1 || varName == kvarhnl2 || varName == kvarhnl3)
            {
                switch (phase)
                {
                    case 1: return kvarhnl1;
                    case 2: return kvarhnl2;
                    case 3: return kvarhnl3;
                }
            }
            else if (varName == THDVl1n || varName == THDVl2n || varName == THDVl3n)
            {
                switch (phase)
                {
                    case 1: return THDVl1n;
                    case 2: return THDVl2n;
                    case 3: return THDVl3n;
                }
            }
            else if (varName == THDAl1 || varName == THDAl2 || varName == THDAl3)
            {
                switch (phase)
                {
                    case 1: return THDAl1;
                    case 2: return THDAl2;
                    case 3: return THDAl3;
                }
            }

            // Reached both for keys in no triple and for matched keys whose phase hit no case in
            // the inner switch.
            return varName;
        }

        /// <summary>
        /// Sets the Counter flag on the first catalog entry whose key equals varName; unknown keys
        /// and null or empty names are ignored without error. The change lives only on the current
        /// _repository items, so a later GetDctVarList call discards it.
        /// </summary>
        public static void SetAsCounter(string varName)
        {
            if (string.IsNullOrEmpty(varName)) { return; }

            // Needs the catalog already built: this method has no null check on _repository, and
            // FirstOrDefault throws ArgumentNullException on a null source.
            DctVarItem dctVar = _repository.FirstOrDefault(o => o.Key == varName);
            if (dctVar == null) return;
            dctVar.Counter = true;
        }

        /// <summary>
        /// Counterpart of SetAsCounter that clears the flag; it has the same precondition on
        /// _repository, ignores unknown keys in the same way, and its change is lost on the next
        /// rebuild in the same way.
        /// </summary>
        public static void SetAsNoCounter(string varName)
        {
            if (string.IsNullOrEmpty(varName)) { return; }

            DctVarItem dctVar = _repository.FirstOrDefault(o => o.Key == varName);
            if (dctVar == null) return;
            dctVar.Counter = false;
        }

        /// <summary>
        /// Reports the Counter flag of the entry with this key, or false for null, empty or unknown
        /// names, so to a caller an unknown key looks the same as a non-counter key. Like the
        /// setters, it assumes GetDctVarList has already run.
        /// </summary>
        public static bool IsCounter(string varName)
        {
            if (string.IsNullOrEmpty(varName)) { return false; }

            DctVarItem dctVar = _repository.FirstOrDefault(o => o.Key == varName);
            if (dctVar == null) return false;
            return dctVar.Counter;
        }

        /// <summary>
        /// Maps a group to a phase number: ElectricL1 to 1, ElectricL2 to 2, ElectricL3 to 3, and
        /// every other group to 0. Passed as the phase argument, a 0 matches no case in
        /// GetEquivalentMonophase, GetDctVarItem or GetIsMonophaseNotReal, which then return the
        /// input unchanged, null and false respectively.
        /// </summary>
        public static int GetDctVarPhaseId(DctVarEnum dctVarEnum)
        {
            int phase = 0;

            switch (dctVarEnum)
            {
                case DctVarEnum.ElectricL1:
                        phase = 1;
                        break;
                case DctVarEnum.ElectricL2:
                        phase = 2;
                        break;
                case DctVarEnum.ElectricL3:
                        phase = 3;
                        break;
                // These labels share the default branch. ElectricOther and Control are not listed
                // but reach default as well and also get 0.
                case DctVarEnum.ElectricSys:
                case DctVarEnum.ElectricDC:
                case DctVarEnum.Generic:
                case DctVarEnum.Digital:
                case DctVarEnum.Enum:
                default:
                        phase = 0;
                        break;

            }

            return phase;
        }
    }
}
