/*
 * Defines the string keys for variable types and builds the catalogue of VarTypeItem entries that
 * pairs each listed key with a group and a localization key from the statically imported VarType
 * keys. GetVarTypeList creates a new list on every call. Each VarTypeItem it constructs localizes
 * its own name and calls back into GetGroupName for its group caption. The constants are grouped
 * in source by topic, but the group of each entry is set only by the enum value passed in the
 * list.
 */
using System.Collections.Generic;
using static FENTATIA.Localization.Keys.Tags.VarType;

namespace FENTATIA.Model.ToolBehaviour.Tags
{
    /// <summary>
    /// Static and stateless: nothing is cached, so each caller pays for building and localizing the
    /// full list.
    /// </summary>
    public static class VarTypeHelper
    {
        //general
        public const string L1 = "L1";
        /// <summary>
        /// Like L1 above, each key's value equals its constant name, so a key string such as "L2"
        /// can be compared directly with the constant.
        /// </summary>
        public const string L2 = "L2";
        public const string L3 = "L3";
        public const string N = "N";
        public const string C = "C";
        public const string L = "L";
        public const string SYS = "SYS";
        public const string L1L2 = "L1L2";
        public const string L2L3 = "L2L3";
        public const string L3L1 = "L3L1";
        public const string L1N = "L1N";
        public const string L2N = "L2N";
        public const string L3N = "L3N";
        public const string LN = "LN";
        public const string LL = "LL";

        //consummation
        public const string ConTot = "ConTot";
        /// <summary>
        /// Like the generation and demand keys below, these consumption keys are put in
        /// VarTypeGroupEnum.Electric by GetVarTypeList, not in a group of their own.
        /// </summary>
        public const string ConPar = "ConPar";
        public const string L1Con = "L1Con";
        public const string L2Con = "L2Con";
        public const string L3Con = "L3Con";
        public const string L1ConPar = "L1ConPar";
        public const string L2ConPar = "L2ConPar";
        public const string L3ConPar = "L3ConPar";
        public const string T1Con = "T1Con";
        public const string T2Con = "T2Con";
        public const string T3Con = "T3Con";
        public const string T4Con = "T4Con";
        public const string T5Con = "T5Con";
        public const string T6Con = "T6Con";

        //generation
        public const string GenTot = "GenTot";
        public const string GenPar = "GenPar";
        public const string L1Gen = "L1Gen";
        public const string L2Gen = "L2Gen";
        public const string L3Gen = "L3Gen";
        public const string L1GenPar = "L1GenPar";
        public const string L2GenPar = "L2GenPar";
        public const string L3GenPar = "L3GenPar";
        public const string T1Gen = "T1Gen";
        public const string T2Gen = "T2Gen";
        public const string T3Gen = "T3Gen";
        public const string T4Gen = "T4Gen";
        public const string T5Gen = "T5Gen";
        public const string T6Gen = "T6Gen";

        //demmand
        public const string DMD = "DMD";
        /// <summary>
        /// ConParDC and GenParDC are listed right after GenPar, while DMD, DC, ConDC and GenDC
        /// close the Electric block.
        /// </summary>
        public const string DC = "DC";
        public const string ConDC = "ConDC";
        public const string GenDC = "GenDC";
        public const string ConParDC = "ConParDC";
        public const string GenParDC = "GenParDC";

        //environment
        public const string Room = "Room";
        /// <summary>
        /// These form the Environment block of the list, five entries in declaration order.
        /// </summary>
        public const string Outdoor = "Outdoor";
        public const string Aux = "Aux";
        public const string Floor = "Floor";
        public const string Panel = "Panel";

        //element
        public const string HotWater = "HotWater";
        /// <summary>
        /// These form the Element block of the list, five entries in declaration order, starting
        /// with HotWater.
        /// </summary>
        public const string ColdWater = "ColdWater";
        public const string H2O = "H2O";
        public const string Gas = "Gas";
        public const string Petrol = "Petrol";

        //condition
        public const string Pre = "Pre";
        /// <summary>
        /// The condition block of the list uses its own order, starting with Supply and Return.
        /// </summary>
        public const string Mov = "Mov";
        public const string Ala = "Ala";
        public const string Ind = "Ind";
        public const string Night = "Night";
        public const string Alarm = "Alarm";
        public const string Supply = "Supply";
        public const string Return = "Return";
        /// <summary>
        /// Returns a fresh list on each call, so a caller may add, remove or reorder entries
        /// without affecting other callers. Entries appear in the order they are added below.
        /// </summary>
        public static IList<VarTypeItem> GetVarTypeList()
        {
            List<VarTypeItem> l = new List<VarTypeItem>();
            // Each VarTypeItem calls Localize on its name key and GetGroupName on its group. So
            // one call builds 66 entries: 49 Electric, 5 Environment, 5 Element and 7 Condition.
            l.Add(new VarTypeItem(L1, VarTypeGroupEnum.Electric, Electric.L1));
            l.Add(new VarTypeItem(L2, VarTypeGroupEnum.Electric, Electric.L2));
            l.Add(new VarTypeItem(L3, VarTypeGroupEnum.Electric, Electric.L3));
            l.Add(new VarTypeItem(N, VarTypeGroupEnum.Electric, Electric.N));
            l.Add(new VarTypeItem(C, VarTypeGroupEnum.Electric, Electric.C));
            l.Add(new VarTypeItem(L, VarTypeGroupEnum.Electric, Electric.L));
            l.Add(new VarTypeItem(SYS, VarTypeGroupEnum.Electric, Electric.SYS));
            l.Add(new VarTypeItem(L1L2, VarTypeGroupEnum.Electric, Electric.L1L2));
            l.Add(new VarTypeItem(L2L3, VarTypeGroupEnum.Electric, Electric.L2L3));
            l.Add(new VarTypeItem(L3L1, VarTypeGroupEnum.Electric, Electric.L3L1));
            l.Add(new VarTypeItem(L1N, VarTypeGroupEnum.Electric, Electric.L1N));
            l.Add(new VarTypeItem(L2N, VarTypeGroupEnum.Electric, Electric.L2N));
            l.Add(new VarTypeItem(L3N, VarTypeGroupEnum.Electric, Electric.L3N));
            l.Add(new VarTypeItem(LN, VarTypeGroupEnum.Electric, Electric.LN));
            l.Add(new VarTypeItem(LL, VarTypeGroupEnum.Electric, Electric.LL));
            // The consumption totals keep the Electric group, so filtering by Group cannot
            // separate them from the phase keys above.
            l.Add(new VarTypeItem(ConTot, VarTypeGroupEnum.Electric, Electric.ConTot));
            l.Add(new VarTypeItem(ConPar, VarTypeGroupEnum.Electric, Electric.ConPar));
            l.Add(new VarTypeItem(L1Con, VarTypeGroupEnum.Electric, Electric.L1Con));
            l.Add(new VarTypeItem(L2Con, VarTypeGroupEnum.Electric, Electric.L2Con));
            l.Add(new VarTypeItem(L3Con, VarTypeGroupEnum.Electric, Electric.L3Con));
            l.Add(new VarTypeItem(L1ConPar, VarTypeGroupEnum.Electric, Electric.L1ConPar));
            l.Add(new VarTypeItem(L2ConPar, VarTypeGroupEnum.Electric, Electric.L2ConPar));
            l.Add(new VarTypeItem(L3ConPar, VarTypeGroupEnum.Electric, Electric.L3ConPar));
            l.Add(new VarTypeItem(T1Con, VarTypeGroupEnum.Electric, Electric.T1Con));
            l.Add(new VarTypeItem(T2Con, VarTypeGroupEnum.Electric, Electric.T2Con));
            l.Add(new VarTypeItem(T3Con, VarTypeGroupEnum.Electric, Electric.T3Con));
            l.Add(new VarTypeItem(T4Con, VarTypeGroupEnum.Electric, Electric.T4Con));
            l.Add(new VarTypeItem(T5Con, VarTypeGroupEnum.Electric, Electric.T5Con));
            l.Add(new VarTypeItem(T6Con, VarTypeGroupEnum.Electric, Electric.T6Con));
            l.Add(new VarTypeItem(GenTot, VarTypeGroupEnum.Electric, Electric.GenTot));
            l.Add(new VarTypeItem(GenPar, VarTypeGroupEnum.Electric, Electric.GenPar));
            // These two DC keys sit between GenPar and L1Gen, apart from the other DC keys at the
            // end of the block; moving them changes the order callers receive.
            l.Add(new VarTypeItem(ConParDC, VarTypeGroupEnum.Electric, Electric.ConParDC));
            l.Add(new VarTypeItem(GenParDC, VarTypeGroupEnum.Electric, Electric.GenParDC));
            l.Add(new VarTypeItem(L1Gen, VarTypeGroupEnum.Electric, Electric.L1Gen));
            l.Add(new VarTypeItem(L2Gen, VarTypeGroupEnum.Electric, Electric.L2Gen));
            l.Add(new VarTypeItem(L3Gen, VarTypeGroupEnum.Electric, Electric.L3Gen));
            l.Add(new VarTypeItem(L1GenPar, VarTypeGroupEnum.Electric, Electric.L1GenPar));
            l.Add(new VarTypeItem(L2GenPar, VarTypeGroupEnum.Electric, Electric.L2GenPar));
            l.Add(new VarTypeItem(L3GenPar, VarTypeGroupEnum.Electric, Electric.L3GenPar));
            l.Add(new VarTypeItem(T1Gen, VarTypeGroupEnum.Electric, Electric.T1Gen));
            l.Add(new VarTypeItem(T2Gen, VarTypeGroupEnum.Electric, Electric.T2Gen));
            l.Add(new VarTypeItem(T3Gen, VarTypeGroupEnum.Electric, Electric.T3Gen));
            l.Add(new VarTypeItem(T4Gen, VarTypeGroupEnum.Electric, Electric.T4Gen));
            l.Add(new VarTypeItem(T5Gen, VarTypeGroupEnum.Electric, Electric.T5Gen));
            l.Add(new VarTypeItem(T6Gen, VarTypeGroupEnum.Electric, Electric.T6Gen));
            l.Add(new VarTypeItem(DMD, VarTypeGroupEnum.Electric, Electric.DMD));
            l.Add(new VarTypeItem(DC, VarTypeGroupEnum.Electric, Electric.DC));
            l.Add(new VarTypeItem(ConDC, VarTypeGroupEnum.Electric, Electric.ConDC));
            l.Add(new VarTypeItem(GenDC, VarTypeGroupEnum.Electric, Electric.GenDC));
  
            // Nothing here checks that the string key and the localization key match, so each line
            // must be kept consistent by hand.
            l.Add(new VarTypeItem(Room, VarTypeGroupEnum.Environment, Environment.Room));
            l.Add(new VarTypeItem(Outdoor, VarTypeGroupEnum.Environment, Environment.Outdoor));
            l.Add(new VarTypeItem(Aux, VarTypeGroupEnum.Environment, Environment.Aux));
            l.Add(new VarTypeItem(Floor, VarTypeGroupEnum.Environment, Environment.Floor));
            l.Add(new VarTypeItem(Panel, VarTypeGroupEnum.Environment, Environment.Panel));

            l.Add(new VarTypeItem(HotWater, VarTypeGroupEnum.Element, Element.HotWater));
            l.Add(new VarTypeItem(ColdWater, VarTypeGroupEnum.Element, Element.ColdWater));
            l.Add(new VarTypeItem(H2O, VarTypeGroupEnum.Element, Element.H2O));
            l.Add(new VarTypeItem(Gas, VarTypeGroupEnum.Element, Element.Gas));
            l.Add(new VarTypeItem(Petrol, VarTypeGroupEnum.Element, Element.Petrol));

            // Condition order here is Supply, Return, Night, Ind, Pre, Mov, Ala, which differs
            // from the declaration order.
            l.Add(new VarTypeItem(Supply, VarTypeGroupEnum.Condition, Condition.Supply));
            l.Add(new VarTypeItem(Return, VarTypeGroupEnum.Condition, Condition.Return));
            l.Add(new VarTypeItem(Night, VarTypeGroupEnum.Condition, Condition.Night));
            l.Add(new VarTypeItem(Ind, VarTypeGroupEnum.Condition, Condition.Ind));
            l.Add(new VarTypeItem(Pre, VarTypeGroupEnum.Condition, Condition.Pre));
            l.Add(new VarTypeItem(Mov, VarTypeGroupEnum.Condition, Condition.Mov));
            l.Add(new VarTypeItem(Ala, VarTypeGroupEnum.Condition, Condition.Ala));
            // Returned as IList, backed by the List built above.
            return l;
        }
        /// <summary>
        /// Maps each of the four groups used in GetVarTypeList to its caption from the imported
        /// Group keys; VarTypeItem calls this for every entry.
        /// </summary>
        public static string GetGroupName(VarTypeGroupEnum grp)
        {
            switch(grp)
            {
                case VarTypeGroupEnum.Electric:
                    return Group.Electric;
                case VarTypeGroupEnum.Environment:
                    return Group.Environment;
                case VarTypeGroupEnum.Element:
                    return Group.Element;
                case VarTypeGroupEnum.Condition:
                    return Group.Condition;
                // Any value without a case, including an integer cast to the enum that names no
                // member, gives an empty caption instead of throwing.
                default:
                    return string.Empty;
            }
        }
    }
}
