/*
 * Gathers fixed lookup keys for tag texts into a tree of nested static classes, so callers can
 * write a path such as Tags.VarName.Electric.V instead of a bare string. Each field is a static
 * readonly Key made from a string literal through a conversion that Key supplies. The fields are
 * readonly rather than const because a value produced by that conversion is not a compile-time
 * constant. The tree has three branches, VarName, VarType and VarIndex; in the first two, a Group
 * class holds the keys for the categories and each sibling class lists the member keys of one
 * category. There are no methods and no mutable state, so the keys are created once and then only
 * read.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

/// <summary>
/// Convenient access to dictionary keys for Generic class TAGS
/// </summary>
public static class Tags
{
    /// <summary>
    /// Keys for the name part of a tag, split into categories. Apart from the Group fields, each
    /// field's text is exactly its own field name, so a new entry should keep that pattern for its
    /// text to stay predictable from the code.
    /// </summary>
    public static class VarName
    {
        /// <summary>
        /// Same text as VarType.Title and VarIndex.Title. Only the class path tells them apart in
        /// code, since the literal itself is identical.
        /// </summary>
        public static readonly Key Title = "Title";   // Variable name

        /// <summary>
        /// One key per category below, plus Function, which has no category class of its own here.
        /// </summary>
        public static class Group
        {
            /// <summary>
            /// Every literal in this class ends with a space, so "Counter " is a different string
            /// from "Counter". Trimming or retyping it changes the text that Key receives.
            /// </summary>
            public static readonly Key Counter = "Counter ";
            public static readonly Key Electric = "Electric ";
            public static readonly Key Variable = "Variable ";
            public static readonly Key DigitalInput = "DigitalInput ";
            public static readonly Key DigitalOutput = "DigitalOutput ";
            public static readonly Key ScalableInput = "ScalableInput ";
            public static readonly Key ScalableOutput = "ScalableOutput ";
            public static readonly Key SpecificOutput = "SpecificOutput ";
            public static readonly Key SpecificDali2 = "SpecificDali2 ";
            public static readonly Key Diagnostic = "Diagnostic ";
            public static readonly Key Function = "Function ";
        }

        /// <summary>
        /// Member keys for the Counter category, used together with Group.Counter when building or
        /// looking up a tag's name text.
        /// </summary>
        public static class Counter
        {
            public static readonly Key Ah = "Ah";
            public static readonly Key kWh = "kWh";
            public static readonly Key kVAh = "kVAh";
            public static readonly Key kvarh = "kvarh";
            public static readonly Key Count = "Count";
            public static readonly Key Hour = "Hour";
        }

        /// <summary>
        /// Shares its class name with VarType.Electric but has different members. Referring to it
        /// by its full path avoids picking up the wrong one.
        /// </summary>
        public static class Electric
        {
            public static readonly Key A = "A";
            public static readonly Key Hz = "Hz";
            public static readonly Key kVA = "kVA";
            public static readonly Key kvar = "kvar";
            public static readonly Key kW = "kW";
            public static readonly Key PF = "PF";
            public static readonly Key PSeq = "PSeq";
            public static readonly Key THDA = "THDA";
            public static readonly Key THDV = "THDV";
            public static readonly Key V = "V";
        }

        /// <summary>
        /// The largest name category. Its field names and texts match, for example Pressure is
        /// "Pressure".
        /// </summary>
        public static class Variable
        {
            public static readonly Key Generic = "Generic";
            public static readonly Key AnaIn = "AnaIn";
            public static readonly Key EnumIn = "EnumIn";
            public static readonly Key Hum = "Hum";
            public static readonly Key Tem = "Tem";
            public static readonly Key Lux = "Lux";
            public static readonly Key Wind = "Wind";
            public static readonly Key CO2 = "CO2";
            public static readonly Key Pieces = "Pieces";
            public static readonly Key Pressure = "Pressure";
            public static readonly Key Flow = "Flow";
            public static readonly Key Speed = "Speed";
            public static readonly Key Acceleration = "Acceleration";
            public static readonly Key Density = "Density";
            public static readonly Key Surface = "Surface";
            public static readonly Key Length = "Length";
            public static readonly Key Height = "Height";
            public static readonly Key Force = "Force";
            public static readonly Key Mass = "Mass";
            public static readonly Key Angle = "Angle";
            public static readonly Key Data = "Data";
            public static readonly Key Efficiency = "Efficiency";
            public static readonly Key Irradiation = "Irradiation";
            public static readonly Key Yield = "Yield";
            public static readonly Key Error = "Error";
        }

        /// <summary>
        /// Member keys for the DigitalInput category. Like the others, each text equals the field
        /// name.
        /// </summary>
        public static class DigitalInput
        {
            public static readonly Key Switch = "Switch";
            public static readonly Key Push = "Push";
            public static readonly Key Pir = "Pir";
            public static readonly Key Touch = "Touch";
            public static readonly Key GlassD = "GlassD";
            public static readonly Key Temdis = "Temdis";
            public static readonly Key Bay = "Bay";
            public static readonly Key Car = "Car";
            public static readonly Key Bell = "Bell";
            public static readonly Key Lock = "Lock";
            public static readonly Key Water = "Water";
            public static readonly Key Smoke = "Smoke";
            public static readonly Key Thermistor = "Thermistor";
            public static readonly Key Alarm = "Alarm";
            /// <summary>
            /// "WindDig" is a separate string from Variable.Wind ("Wind"), so the two entries never
            /// share a key text.
            /// </summary>
            public static readonly Key WindDig = "WindDig";
        }

        /// <summary>
        /// Member keys for the DigitalOutput category, paired with Group.DigitalOutput.
        /// </summary>
        public static class DigitalOutput
        {
            public static readonly Key OutDig = "OutDig";
            public static readonly Key Led = "Led";
            public static readonly Key Rel = "Rel";
            public static readonly Key Siren = "Siren";
            public static readonly Key Buzzer = "Buzzer";
        }

        /// <summary>
        /// The three ScalableInput keys mirror the three in ScalableOutput, with the AnaIn prefix
        /// in place of AnaOut.
        /// </summary>
        public static class ScalableInput
        {
            public static readonly Key AnaInV10 = "AnaInV10";
            public static readonly Key AnaInA20 = "AnaInA20";
            public static readonly Key AnaInPot = "AnaInPot";
        }

        public static class ScalableOutput
        {
            public static readonly Key AnaOutV10 = "AnaOutV10";
            public static readonly Key AnaOutA20 = "AnaOutA20";
            public static readonly Key AnaOutDisp = "AnaOutDisp";
        }

        /// <summary>
        /// Holds AnaOut and EnumOut. Their counterparts AnaIn and EnumIn sit in Variable, not in a
        /// SpecificInput class.
        /// </summary>
        public static class SpecificOutput
        {
            public static readonly Key Dimmer = "Dimmer";
            public static readonly Key ControlGear = "ControlGear";
            public static readonly Key DaliGroup = "DaliGroup";
            public static readonly Key Motor = "Motor";
            public static readonly Key AnaOut = "AnaOut";
            public static readonly Key EnumOut = "EnumOut";
        }

        /// <summary>
        /// Member keys for the SpecificDali2 category. Every text begins with Instance.
        /// </summary>
        public static class SpecificDali2
        {
            public static readonly Key InstanceBase = "InstanceBase";
            public static readonly Key InstancePushButton = "InstancePushButton";
            public static readonly Key InstanceAnalogInput = "InstanceAnalogInput";
            public static readonly Key InstancePir = "InstancePir";
            public static readonly Key InstanceLux = "InstanceLux";
        }

        /// <summary>
        /// Member keys for the Diagnostic category. Each text equals the field name, so Bits and
        /// DiagBits are two separate keys.
        /// </summary>
        public static class Diagnostic
        {
            public static readonly Key Status = "Status";
            public static readonly Key Config = "Config";
            public static readonly Key Lqi = "Lqi";
            public static readonly Key BusV = "BusV";
            public static readonly Key BusA = "BusA";
            public static readonly Key BusP = "BusP";
            public static readonly Key BusS = "BusS";
            public static readonly Key BusC = "BusC";
            public static readonly Key Dirt = "Dirt";
            public static readonly Key ErrHw = "ErrHw";
            public static readonly Key BatLow = "BatLow";
            public static readonly Key BatMis = "BatMis";
            public static readonly Key BatLev = "BatLev";
            public static readonly Key OverL = "OverL";
            public static readonly Key OverV = "OverV";
            public static readonly Key OverT = "OverT";
            public static readonly Key OverP = "OverP";
            public static readonly Key OverS = "OverS";
            public static readonly Key Prot = "Prot";
            public static readonly Key Load = "Load";
            public static readonly Key Short = "Short";
            public static readonly Key DaliN = "DaliN";
            public static readonly Key DaliC = "DaliC";
            public static readonly Key DiagBits = "DiagBits";
            public static readonly Key DispM = "DispM";
            public static readonly Key DispT = "DispT";
            public static readonly Key RepA = "RepA";
            public static readonly Key RepV = "RepV";
            public static readonly Key Bits = "Bits";
        }
    }

    /// <summary>
    /// Keys for the type part of a tag. The layout follows VarName: a Title, a Group class and one
    /// class per group entry.
    /// </summary>
    public static class VarType
    {
        /// <summary>
        /// Same literal as VarName.Title. Only the enclosing class separates the two in code.
        /// </summary>
        public static readonly Key Title = "Title";
        /// <summary>
        /// Lists the four categories below, one key each.
        /// </summary>
        public static class Group
        {
            /// <summary>
            /// "Electric " with a trailing space is the same string as VarName.Group.Electric, so
            /// the two fields carry identical text even though they sit in different branches.
            /// </summary>
            public static readonly Key Electric = "Electric ";
            /// <summary>
            /// Unlike the other three Group literals, this one has no trailing space, so its text
            /// is exactly "Environment".
            /// </summary>
            public static readonly Key Environment = "Environment";
            public static readonly Key Element = "Element ";
            public static readonly Key Condition = "Condition ";
        }

        /// <summary>
        /// The largest type category. The literals follow name patterns such as L1Con, L2Con and
        /// L3Con, and T1Con through T6Con, with Gen forms alongside the Con forms.
        /// </summary>
        public static class Electric
        {
            public static readonly Key L1 = "L1";
            public static readonly Key L2 = "L2";
            public static readonly Key L3 = "L3";
            public static readonly Key N = "N";
            public static readonly Key C = "C";
            public static readonly Key L = "L";
            public static readonly Key SYS = "SYS";
            public static readonly Key L1L2 = "L1L2";
            public static readonly Key L2L3 = "L2L3";
            public static readonly Key L3L1 = "L3L1";
            public static readonly Key L1N = "L1N";
            public static readonly Key L2N = "L2N";
            public static readonly Key L3N = "L3N";
            public static readonly Key LL = "LL";
            public static readonly Key LN = "LN";
            public static readonly Key ConTot = "ConTot";
            public static readonly Key ConPar = "ConPar";
            public static readonly Key L1Con = "L1Con";
            public static readonly Key L2Con = "L2Con";
            public static readonly Key L3Con = "L3Con";
            public static readonly Key L1ConPar = "L1ConPar";
            public static readonly Key L2ConPar = "L2ConPar";
            public static readonly Key L3ConPar = "L3ConPar";
            public static readonly Key T1Con = "T1Con";
            public static readonly Key T2Con = "T2Con";
            public static readonly Key T3Con = "T3Con";
            public static readonly Key T4Con = "T4Con";
            public static readonly Key T5Con = "T5Con";
            public static readonly Key T6Con = "T6Con";
            public static readonly Key GenTot = "GenTot";
            public static readonly Key GenPar = "GenPar";
            public static readonly Key L1Gen = "L1Gen";
            public static readonly Key L2Gen = "L2Gen";
            public static readonly Key L3Gen = "L3Gen";
            public static readonly Key L1GenPar = "L1GenPar";
            public static readonly Key L2GenPar = "L2GenPar";
            public static readonly Key L3GenPar = "L3GenPar";
            public static readonly Key T1Gen = "T1Gen";
            public static readonly Key T2Gen = "T2Gen";
            public static readonly Key T3Gen = "T3Gen";
            public static readonly Key T4Gen = "T4Gen";
            public static readonly Key T5Gen = "T5Gen";
            public static readonly Key T6Gen = "T6Gen";
            public static readonly Key DC = "DC";
            public static readonly Key DMD = "DMD";
            public static readonly Key ConParDC = "ConParDC";
            public static readonly Key GenParDC = "GenParDC";
            public static readonly Key ConDC = "ConDC";
            public static readonly Key GenDC = "GenDC";
        }

        /// <summary>
        /// Member keys for the Environment category, paired with Group.Environment.
        /// </summary>
        public static class Environment
        {
            public static readonly Key Room = "Room";
            public static readonly Key Outdoor = "Outdoor";
            public static readonly Key Aux = "Aux";
            public static readonly Key Floor = "Floor";
            public static readonly Key Panel = "Panel";
        }

        /// <summary>
        /// Member keys for the Element category. Each text equals the field name.
        /// </summary>
        public static class Element
        {
            public static readonly Key HotWater = "HotWater";
            public static readonly Key ColdWater = "ColdWater";
            public static readonly Key H2O = "H2O";
            public static readonly Key Gas = "Gas";
            public static readonly Key Petrol = "Petrol";
        }

        /// <summary>
        /// Member keys for the Condition category, paired with Group.Condition.
        /// </summary>
        public static class Condition
        {
            public static readonly Key Supply = "Supply";
            public static readonly Key Return = "Return";
            public static readonly Key Night = "Night";
            public static readonly Key Ind = "Ind";
            public static readonly Key Pre = "Pre";
            public static readonly Key Mov = "Mov";
            public static readonly Key Ala = "Ala";
        }
    }

    /// <summary>
    /// Unlike VarName and VarType, this branch has only a Title key, with no Group or category
    /// classes.
    /// </summary>
    public static class VarIndex
    {
        /// <summary>
        /// A third field with the text "Title", reachable only through the VarIndex path.
        /// </summary>
        public static readonly Key Title = "Title";
    }
}
