/*
 * Declares the Key values of the Dupline group under FullDescription.Module, each field
 * initialized from a literal equal to its own name. Like the other module groups, it extends the
 * partial Module class with one non-partial nested static class, so entries for this group belong
 * here and nowhere else. The members are independent values with no shared state or call order.
 * Before any one of them is read, the type initializer has set every field in the class.
 */
namespace FENTATIA.Localization.Keys;

public static partial class FullDescription
{
    public static partial class Module
    {
        /// <summary>
        /// Field names may repeat names used in a sibling group, because each is qualified by its
        /// class; a field named B4XLS4 in another group would be a separate field from
        /// Dupline.B4XLS4.
        /// </summary>
        public static class Dupline
        {
            /// <summary>
            /// B4XLS4 and B5XLS4 differ only in their second character, and their literals differ
            /// the same way. A typo in either the name or the string produces a different value
            /// without any compile-time warning.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key B4XLS4 = "B4XLS4";
            public static readonly ResourceLoader.Keys.Key B4XPIR90 = "B4XPIR90";
            public static readonly ResourceLoader.Keys.Key B4XTEMDIS = "B4XTEMDIS";
            public static readonly ResourceLoader.Keys.Key B5XLS4 = "B5XLS4";
            public static readonly ResourceLoader.Keys.Key B5XPIR90 = "B5XPIR90";
            public static readonly ResourceLoader.Keys.Key B5XTEMDIS = "B5XTEMDIS";
            public static readonly ResourceLoader.Keys.Key BACCKEYPADDC = "BACCKEYPADDC";
            public static readonly ResourceLoader.Keys.Key BDAINVOL = "BDAINVOL";
            public static readonly ResourceLoader.Keys.Key BDARE13A = "BDARE13A";
            public static readonly ResourceLoader.Keys.Key BDASSTRI1 = "BDASSTRI1";
            public static readonly ResourceLoader.Keys.Key BDBINCON4 = "BDBINCON4";
            public static readonly ResourceLoader.Keys.Key BDBINCON8 = "BDBINCON8";
            public static readonly ResourceLoader.Keys.Key BDBIOCP8 = "BDBIOCP8";
            /// <summary>
            /// BDBIOCP8A is a separate key from BDBIOCP8 on the line above; the trailing A is part
            /// of the literal, so the two fields carry different text.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key BDBIOCP8A = "BDBIOCP8A";
            public static readonly ResourceLoader.Keys.Key BDDINCON4 = "BDDINCON4";
            public static readonly ResourceLoader.Keys.Key BDERE13A = "BDERE13A";
            public static readonly ResourceLoader.Keys.Key BELPIR90 = "BELPIR90";
            public static readonly ResourceLoader.Keys.Key BELTEMANA = "BELTEMANA";
            public static readonly ResourceLoader.Keys.Key BEWLS1 = "BEWLS1";
            public static readonly ResourceLoader.Keys.Key BEWLS2 = "BEWLS2";
            public static readonly ResourceLoader.Keys.Key BEWLS3 = "BEWLS3";
            public static readonly ResourceLoader.Keys.Key BEWLS4 = "BEWLS4";
            public static readonly ResourceLoader.Keys.Key BEWTEMDIS = "BEWTEMDIS";
            public static readonly ResourceLoader.Keys.Key BFWHUM = "BFWHUM";
            public static readonly ResourceLoader.Keys.Key BFWLS4 = "BFWLS4";
            public static readonly ResourceLoader.Keys.Key BFWPIR90 = "BFWPIR90";
            public static readonly ResourceLoader.Keys.Key BFWTEMANA = "BFWTEMANA";
            public static readonly ResourceLoader.Keys.Key BFWTEMDIS = "BFWTEMDIS";
            public static readonly ResourceLoader.Keys.Key BFWTEMTHE = "BFWTEMTHE";
            public static readonly ResourceLoader.Keys.Key BH2SEP230 = "BH2SEP230";
            /// <summary>
            /// Names made of letters and digits, such as BH4D230W2230, are taken verbatim. The
            /// digits are ordinary characters of the text and are not parsed or converted into
            /// numbers here.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key BH4D230W2230 = "BH4D230W2230";
            public static readonly ResourceLoader.Keys.Key BH4D500W230 = "BH4D500W230";
            public static readonly ResourceLoader.Keys.Key BH4RE16A4230 = "BH4RE16A4230";
            public static readonly ResourceLoader.Keys.Key BH4RE16A8230 = "BH4RE16A8230";
            public static readonly ResourceLoader.Keys.Key BH4RO5A2230 = "BH4RO5A2230";
            public static readonly ResourceLoader.Keys.Key BH4RO5ADC2230 = "BH4RO5ADC2230";
            public static readonly ResourceLoader.Keys.Key BH4SSTRI8230 = "BH4SSTRI8230";
            public static readonly ResourceLoader.Keys.Key BH6D500W2230 = "BH6D500W2230";
            public static readonly ResourceLoader.Keys.Key BH8RE20A4230 = "BH8RE20A4230";
            public static readonly ResourceLoader.Keys.Key BOWHUM = "BOWHUM";
            public static readonly ResourceLoader.Keys.Key BOWLS4 = "BOWLS4";
            public static readonly ResourceLoader.Keys.Key BOWPIR90 = "BOWPIR90";
            public static readonly ResourceLoader.Keys.Key BOWPIR90A = "BOWPIR90A";
            public static readonly ResourceLoader.Keys.Key BOWTEMANA = "BOWTEMANA";
            public static readonly ResourceLoader.Keys.Key BOWTEMDIS = "BOWTEMDIS";
            public static readonly ResourceLoader.Keys.Key BOWTEMTHE = "BOWTEMTHE";
            public static readonly ResourceLoader.Keys.Key BPCINCON2 = "BPCINCON2";
            public static readonly ResourceLoader.Keys.Key BPCINCON2A = "BPCINCON2A";
            public static readonly ResourceLoader.Keys.Key BSAIND = "BSAIND";
            public static readonly ResourceLoader.Keys.Key BSAINDA = "BSAINDA";
            public static readonly ResourceLoader.Keys.Key BSBPIR90 = "BSBPIR90";
            public static readonly ResourceLoader.Keys.Key BSDPIR90 = "BSDPIR90";
            public static readonly ResourceLoader.Keys.Key BSDPIR90A = "BSDPIR90A";
            public static readonly ResourceLoader.Keys.Key BSEMAG = "BSEMAG";
            public static readonly ResourceLoader.Keys.Key BSEMAGA = "BSEMAGA";
            public static readonly ResourceLoader.Keys.Key BSFWAT = "BSFWAT";
            public static readonly ResourceLoader.Keys.Key BSGSMO = "BSGSMO";
            public static readonly ResourceLoader.Keys.Key BSGSMOA = "BSGSMOA";
            public static readonly ResourceLoader.Keys.Key BSHLUXA = "BSHLUXA";
            public static readonly ResourceLoader.Keys.Key BSHLUXB = "BSHLUXB";
            public static readonly ResourceLoader.Keys.Key BSITEMANA = "BSITEMANA";
            public static readonly ResourceLoader.Keys.Key BSKMAG = "BSKMAG";
            public static readonly ResourceLoader.Keys.Key BSMCAPSTD1 = "BSMCAPSTD1";
            public static readonly ResourceLoader.Keys.Key BSNANE = "BSNANE";
            public static readonly ResourceLoader.Keys.Key BSPPIR90 = "BSPPIR90";
            public static readonly ResourceLoader.Keys.Key BSPPIR90A = "BSPPIR90A";
            public static readonly ResourceLoader.Keys.Key BSQPIR360 = "BSQPIR360";
            /// <summary>
            /// G34396470230 begins with a letter, as every C# identifier must. A value that began
            /// with a digit could not reuse its own text as the field name.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key G34396470230 = "G34396470230";
            public static readonly ResourceLoader.Keys.Key G42484134 = "G42484134";
            public static readonly ResourceLoader.Keys.Key G43111120 = "G43111120";
            /// <summary>
            /// Field order within the class has no effect on the values. Each initializer is a
            /// standalone literal that refers to no other field, so entries can be reordered or
            /// appended without changing what any field holds.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SH2D500W230 = "SH2D500W230";
        }
    }
}
