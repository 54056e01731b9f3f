/*
 * Maps an Excel part number string and an ordinal to one ObjectTypes.ObjEnum member in two steps.
 * First, Device.GetObjEnumFromExcelPartNumber picks a per-part-number static class by exact string
 * match. It then forwards the ordinal to that class's GetObjEnumFromExcelOrdinal, which maps it
 * with its own switch. No state is kept and the calls need no particular order, so each call is a
 * plain lookup. In every ordinal class shown here, 0 yields the member for the device itself, the
 * highest listed ordinal yields its Status member, and any unlisted value falls to
 * ObjEnum.Default.
 */
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Excel.Devices
{
    /// <summary>
    /// Holds only the dispatcher; the per-device mapping lives in the PN-prefixed classes, so
    /// supporting another part number means a new class plus a matching case here.
    /// </summary>
    public static class Device
    {
        /// <summary>
        /// pn must match a case label exactly, since a C# string switch compares ordinally and
        /// case-sensitively. A value such as "b4x_ls4_u", or one with trailing spaces, falls
        /// through to Default, and a null pn also reaches default instead of throwing. o defaults
        /// to 0, so a call with only a part number returns the device-level member; for example,
        /// ("B4X_LS4_U") gives ObjEnum.B4XLS4U.
        /// </summary>
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelPartNumber(string pn, int o = 0)
        {
            // Each case forwards o unchanged and never validates it here, so range handling
            // belongs entirely to the chosen class. For example, ("SBB4I2O24", 5) goes to
            // PNSBB4I2O24, whose case 5 returns SBB4I2O24DigOutReleOut1.
            switch (pn)
            {
                // The labels keep the underscores of the part number, while the class names drop
                // them and add a PN prefix, so the label text is what the incoming string has to
                // equal.
                case "B4X_LS4_U": return PNB4XLS4U.GetObjEnumFromExcelOrdinal(o); 
                case "B5X_LS4_U": return PNB5XLS4U.GetObjEnumFromExcelOrdinal(o); 
                case "BDB_IOCP8_U": return PNBDBIOCP8U.GetObjEnumFromExcelOrdinal(o); 
                case "BDA_RE13A_U": return PNBDARE13AU.GetObjEnumFromExcelOrdinal(o);
                case "BDB_IOCP8A_U": return PNBDBIOCP8AU.GetObjEnumFromExcelOrdinal(o);
                case "BDB_INCON8_U": return PNBDBINCON8U.GetObjEnumFromExcelOrdinal(o);
                case "BDB_INCON4_U": return PNBDBINCON4U.GetObjEnumFromExcelOrdinal(o);
                case "SH2INDI424": return PNSH2INDI424.GetObjEnumFromExcelOrdinal(o);
                case "SH2RE16A4": return PNSH2RE16A4.GetObjEnumFromExcelOrdinal(o);
                case "SHSQP360L": return PNSHSQP360L.GetObjEnumFromExcelOrdinal(o);
                case "SHE5XLS4TH": return PNSHE5XLS4TH.GetObjEnumFromExcelOrdinal(o);
                case "SHA4XLS4TH": return PNSHA4XLS4TH.GetObjEnumFromExcelOrdinal(o);
                case "SHPINV2T1P124": return PNSHPINV2T1P124.GetObjEnumFromExcelOrdinal(o);
                case "SHPOUTV224": return PNSHPOUTV224.GetObjEnumFromExcelOrdinal(o);
                case "SHPINNI2": return PNSHPINNI2.GetObjEnumFromExcelOrdinal(o);
                case "SHSUTD": return PNSHSUTD.GetObjEnumFromExcelOrdinal(o);
                case "SHSUTHD": return PNSHSUTHD.GetObjEnumFromExcelOrdinal(o);
                case "SHE5XLS2TEMDIS": return PNSHE5XLS2TEMDIS.GetObjEnumFromExcelOrdinal(o);
                case "SH2SSTRI424": return PNSH2SSTRI424.GetObjEnumFromExcelOrdinal(o);
                case "SH2RE1A424": return PNSH2RE1A424.GetObjEnumFromExcelOrdinal(o); 
                case "SBB4I2O230": return PNSBB4I2O230.GetObjEnumFromExcelOrdinal(o);
                case "SBB4I2O230B": return PNSBB4I2O230B.GetObjEnumFromExcelOrdinal(o);
                case "SBB4I2O230T": return PNSBB4I2O230T.GetObjEnumFromExcelOrdinal(o);
                case "SBB4I2O230T6": return PNSBB4I2O230T6.GetObjEnumFromExcelOrdinal(o);
                case "SBB4I2O230T6TB": return PNSBB4I2O230T6TB.GetObjEnumFromExcelOrdinal(o);
                case "SBB4I2O24": return PNSBB4I2O24.GetObjEnumFromExcelOrdinal(o);
                case "SBB4I2O24B": return PNSBB4I2O24B.GetObjEnumFromExcelOrdinal(o);
                case "SBB4I2O24T": return PNSBB4I2O24T.GetObjEnumFromExcelOrdinal(o);
                case "SBB4I2O24T6": return PNSBB4I2O24T6.GetObjEnumFromExcelOrdinal(o);
                case "SBB4I2O24T6TB": return PNSBB4I2O24T6TB.GetObjEnumFromExcelOrdinal(o);
                case "SBB4I": return PNSBB4I.GetObjEnumFromExcelOrdinal(o);
                case "SBB2I": return PNSBB2I.GetObjEnumFromExcelOrdinal(o);
                // Unknown part numbers return Default whatever o is, and the ordinal classes also
                // return Default for unlisted ordinals. A caller therefore cannot tell from the
                // result alone which of the two inputs was unrecognised.
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Ten-slot layout: 0 is the device, 1 to 4 are PushButtonIn inputs, 5 to 8 are DigOutLedOut
    /// outputs, and 9 is Status.
    /// </summary>
    public static class PNB4XLS4U
    {
        /// <summary>
        /// Negative values and anything above 9 reach default; for example, o = 3 returns
        /// B4XLS4UPushButtonIn3 and o = 10 returns Default.
        /// </summary>
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                // This is the value Device returns when its o argument is omitted.
                case 0: return ObjectTypes.ObjEnum.B4XLS4U;    
                case 1: return ObjectTypes.ObjEnum.B4XLS4UPushButtonIn1;
                case 2: return ObjectTypes.ObjEnum.B4XLS4UPushButtonIn2;
                case 3: return ObjectTypes.ObjEnum.B4XLS4UPushButtonIn3;
                case 4: return ObjectTypes.ObjEnum.B4XLS4UPushButtonIn4; 
                case 5: return ObjectTypes.ObjEnum.B4XLS4UDigOutLedOut1;
                case 6: return ObjectTypes.ObjEnum.B4XLS4UDigOutLedOut2; 
                case 7: return ObjectTypes.ObjEnum.B4XLS4UDigOutLedOut3; 
                case 8: return ObjectTypes.ObjEnum.B4XLS4UDigOutLedOut4;
                case 9: return ObjectTypes.ObjEnum.B4XLS4UStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Same ten-slot numbering as PNB4XLS4U, but returning the B5XLS4U members; the two switches
    /// are separate, so reordering one does not change the other.
    /// </summary>
    public static class PNB5XLS4U
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.B5XLS4U;
                case 1: return ObjectTypes.ObjEnum.B5XLS4UPushButtonIn1;
                case 2: return ObjectTypes.ObjEnum.B5XLS4UPushButtonIn2; 
                case 3: return ObjectTypes.ObjEnum.B5XLS4UPushButtonIn3; 
                case 4: return ObjectTypes.ObjEnum.B5XLS4UPushButtonIn4;  
                case 5: return ObjectTypes.ObjEnum.B5XLS4UDigOutLedOut1;
                case 6: return ObjectTypes.ObjEnum.B5XLS4UDigOutLedOut2; 
                case 7: return ObjectTypes.ObjEnum.B5XLS4UDigOutLedOut3; 
                case 8: return ObjectTypes.ObjEnum.B5XLS4UDigOutLedOut4;
                case 9: return ObjectTypes.ObjEnum.B5XLS4UStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Smallest layout here, with only three ordinals: the single DigOutReleDef output at 1 and
    /// Status at 2, so o = 3 already gives Default.
    /// </summary>
    public static class PNBDARE13AU
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.BDARE13AU;
                case 1: return ObjectTypes.ObjEnum.BDARE13AUDigOutReleDef;
                case 2: return ObjectTypes.ObjEnum.BDARE13AUStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Input-only layout: 0 is the device and 1 to 4 are SwitchPushButtonIn inputs. Status sits at
    /// 5, directly after the last input, rather than at a fixed slot.
    /// </summary>
    public static class PNBDBINCON4U
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.BDBINCON4U;
                case 1: return ObjectTypes.ObjEnum.BDBINCON4USwitchPushButtonIn1;
                case 2: return ObjectTypes.ObjEnum.BDBINCON4USwitchPushButtonIn2;
                case 3: return ObjectTypes.ObjEnum.BDBINCON4USwitchPushButtonIn3;
                case 4: return ObjectTypes.ObjEnum.BDBINCON4USwitchPushButtonIn4;
                case 5: return ObjectTypes.ObjEnum.BDBINCON4UStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// The eight-input counterpart of PNBDBINCON4U: inputs fill 1 to 8, so Status moves to 9. An
    /// ordinal that means Status in one of these two classes means something else in the other. For
    /// example, 5 is Status in the four-input class but SwitchPushButtonIn5 here, and 9 is Default
    /// there but Status here.
    /// </summary>
    public static class PNBDBINCON8U
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.BDBINCON8U;
                case 1: return ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn1;
                case 2: return ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn2;
                case 3: return ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn3;
                case 4: return ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn4;
                case 5: return ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn5;
                case 6: return ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn6;
                case 7: return ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn7;
                case 8: return ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn8;
                case 9: return ObjectTypes.ObjEnum.BDBINCON8UStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Ten slots: four SwitchPushButtonIn inputs at 1 to 4, four DigOutLedOut outputs at 5 to 8,
    /// and Status at 9.
    /// </summary>
    public static class PNBDBIOCP8AU
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.BDBIOCP8AU;
                case 1: return ObjectTypes.ObjEnum.BDBIOCP8AUSwitchPushButtonIn1;
                case 2: return ObjectTypes.ObjEnum.BDBIOCP8AUSwitchPushButtonIn2;
                case 3: return ObjectTypes.ObjEnum.BDBIOCP8AUSwitchPushButtonIn3;
                case 4: return ObjectTypes.ObjEnum.BDBIOCP8AUSwitchPushButtonIn4;
                case 5: return ObjectTypes.ObjEnum.BDBIOCP8AUDigOutLedOut1;
                case 6: return ObjectTypes.ObjEnum.BDBIOCP8AUDigOutLedOut2;
                case 7: return ObjectTypes.ObjEnum.BDBIOCP8AUDigOutLedOut3;
                case 8: return ObjectTypes.ObjEnum.BDBIOCP8AUDigOutLedOut4;
                case 9: return ObjectTypes.ObjEnum.BDBIOCP8AUStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Matches PNBDBIOCP8AU ordinal for ordinal; for example, o = 6 returns BDBIOCP8UDigOutLedOut2
    /// here and BDBIOCP8AUDigOutLedOut2 there.
    /// </summary>
    public static class PNBDBIOCP8U
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.BDBIOCP8U;
                case 1: return ObjectTypes.ObjEnum.BDBIOCP8USwitchPushButtonIn1;
                case 2: return ObjectTypes.ObjEnum.BDBIOCP8USwitchPushButtonIn2;
                case 3: return ObjectTypes.ObjEnum.BDBIOCP8USwitchPushButtonIn3;
                case 4: return ObjectTypes.ObjEnum.BDBIOCP8USwitchPushButtonIn4;
                case 5: return ObjectTypes.ObjEnum.BDBIOCP8UDigOutLedOut1;
                case 6: return ObjectTypes.ObjEnum.BDBIOCP8UDigOutLedOut2;
                case 7: return ObjectTypes.ObjEnum.BDBIOCP8UDigOutLedOut3;
                case 8: return ObjectTypes.ObjEnum.BDBIOCP8UDigOutLedOut4;
                case 9: return ObjectTypes.ObjEnum.BDBIOCP8UStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Uses the SBB numbering with gaps: only 0, 1, 2 and 7 are listed, so 3 to 6 return Default
    /// even though they lie below Status.
    /// </summary>
    public static class PNSBB2I
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.SBB2I;
                case 1: return ObjectTypes.ObjEnum.SBB2ISwitchIn1;
                case 2: return ObjectTypes.ObjEnum.SBB2ISwitchIn2; 
                // Status stays at 7, the same slot as in the SBB classes that have four inputs and
                // two outputs, rather than following the last input.
                case 7: return ObjectTypes.ObjEnum.SBB2IStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Same gapped numbering: inputs at 1 to 4 and Status at 7. Ordinals 5 and 6, which are the
    /// DigOutReleOut slots in the SBB4I2O classes, return Default here.
    /// </summary>
    public static class PNSBB4I
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.SBB4I;
                case 1: return ObjectTypes.ObjEnum.SBB4ISwitchIn1;
                case 2: return ObjectTypes.ObjEnum.SBB4ISwitchIn2;
                case 3: return ObjectTypes.ObjEnum.SBB4ISwitchIn3;
                case 4: return ObjectTypes.ObjEnum.SBB4ISwitchIn4;
                case 7: return ObjectTypes.ObjEnum.SBB4IStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Full eight-slot layout: 0 is the device, 1 to 4 are SwitchIn inputs, 5 and 6 are
    /// DigOutReleOut outputs, and 7 is Status. Any o outside 0 to 7 gives Default.
    /// </summary>
    public static class PNSBB4I2O230
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.SBB4I2O230;
                case 1: return ObjectTypes.ObjEnum.SBB4I2O230SwitchIn1;
                case 2: return ObjectTypes.ObjEnum.SBB4I2O230SwitchIn2;
                case 3: return ObjectTypes.ObjEnum.SBB4I2O230SwitchIn3;
                case 4: return ObjectTypes.ObjEnum.SBB4I2O230SwitchIn4;
                case 5: return ObjectTypes.ObjEnum.SBB4I2O230DigOutReleOut1;
                case 6: return ObjectTypes.ObjEnum.SBB4I2O230DigOutReleOut2;
                // o = 7 returns SBB4I2O230Status here, just as it returns SBB2IStatus and
                // SBB4IStatus in the smaller SBB classes, so 7 means Status across the whole SBB
                // group.
                case 7: return ObjectTypes.ObjEnum.SBB4I2O230Status;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Same numbering as PNSBB4I2O230, returning the B members; for example, o = 6 yields
    /// SBB4I2O230BDigOutReleOut2.
    /// </summary>
    public static class PNSBB4I2O230B
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.SBB4I2O230B;
                case 1: return ObjectTypes.ObjEnum.SBB4I2O230BSwitchIn1;
                case 2: return ObjectTypes.ObjEnum.SBB4I2O230BSwitchIn2;
                case 3: return ObjectTypes.ObjEnum.SBB4I2O230BSwitchIn3;
                case 4: return ObjectTypes.ObjEnum.SBB4I2O230BSwitchIn4;
                case 5: return ObjectTypes.ObjEnum.SBB4I2O230BDigOutReleOut1;
                case 6: return ObjectTypes.ObjEnum.SBB4I2O230BDigOutReleOut2;
                case 7: return ObjectTypes.ObjEnum.SBB4I2O230BStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Same numbering as PNSBB4I2O230, returning the T members; for example, o = 4 yields
    /// SBB4I2O230TSwitchIn4.
    /// </summary>
    public static class PNSBB4I2O230T
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.SBB4I2O230T;
                case 1: return ObjectTypes.ObjEnum.SBB4I2O230TSwitchIn1;
                case 2: return ObjectTypes.ObjEnum.SBB4I2O230TSwitchIn2;
                case 3: return ObjectTypes.ObjEnum.SBB4I2O230TSwitchIn3;
                case 4: return ObjectTypes.ObjEnum.SBB4I2O230TSwitchIn4;
                case 5: return ObjectTypes.ObjEnum.SBB4I2O230TDigOutReleOut1;
                case 6: return ObjectTypes.ObjEnum.SBB4I2O230TDigOutReleOut2;
                case 7: return ObjectTypes.ObjEnum.SBB4I2O230TStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Same numbering as PNSBB4I2O230, returning the T6 members; o = 8 and above give Default.
    /// </summary>
    public static class PNSBB4I2O230T6
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.SBB4I2O230T6;
                case 1: return ObjectTypes.ObjEnum.SBB4I2O230T6SwitchIn1;
                case 2: return ObjectTypes.ObjEnum.SBB4I2O230T6SwitchIn2;
                case 3: return ObjectTypes.ObjEnum.SBB4I2O230T6SwitchIn3;
                case 4: return ObjectTypes.ObjEnum.SBB4I2O230T6SwitchIn4;
                case 5: return ObjectTypes.ObjEnum.SBB4I2O230T6DigOutReleOut1;
                case 6: return ObjectTypes.ObjEnum.SBB4I2O230T6DigOutReleOut2;
                case 7: return ObjectTypes.ObjEnum.SBB4I2O230T6Status;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// The 24 group repeats the eight-slot numbering of the 230 group, so a given ordinal names the
    /// same slot in every SBB4I2O class. For example, o = 1 gives SBB4I2O24SwitchIn1.
    /// </summary>
    public static class PNSBB4I2O24
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.SBB4I2O24;
                case 1: return ObjectTypes.ObjEnum.SBB4I2O24SwitchIn1;
                case 2: return ObjectTypes.ObjEnum.SBB4I2O24SwitchIn2;
                case 3: return ObjectTypes.ObjEnum.SBB4I2O24SwitchIn3;
                case 4: return ObjectTypes.ObjEnum.SBB4I2O24SwitchIn4;
                case 5: return ObjectTypes.ObjEnum.SBB4I2O24DigOutReleOut1;
                case 6: return ObjectTypes.ObjEnum.SBB4I2O24DigOutReleOut2;
                case 7: return ObjectTypes.ObjEnum.SBB4I2O24Status;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Same eight slots as PNSBB4I2O24, returning the B members; for example, o = 5 yields
    /// SBB4I2O24BDigOutReleOut1.
    /// </summary>
    public static class PNSBB4I2O24B
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.SBB4I2O24B;
                case 1: return ObjectTypes.ObjEnum.SBB4I2O24BSwitchIn1;
                case 2: return ObjectTypes.ObjEnum.SBB4I2O24BSwitchIn2;
                case 3: return ObjectTypes.ObjEnum.SBB4I2O24BSwitchIn3;
                case 4: return ObjectTypes.ObjEnum.SBB4I2O24BSwitchIn4;
                case 5: return ObjectTypes.ObjEnum.SBB4I2O24BDigOutReleOut1;
                case 6: return ObjectTypes.ObjEnum.SBB4I2O24BDigOutReleOut2;
                case 7: return ObjectTypes.ObjEnum.SBB4I2O24BStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Same eight slots as PNSBB4I2O24, returning the T members; for example, o = 7 yields
    /// SBB4I2O24TStatus.
    /// </summary>
    public static class PNSBB4I2O24T
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.SBB4I2O24T;
                case 1: return ObjectTypes.ObjEnum.SBB4I2O24TSwitchIn1;
                case 2: return ObjectTypes.ObjEnum.SBB4I2O24TSwitchIn2;
                case 3: return ObjectTypes.ObjEnum.SBB4I2O24TSwitchIn3;
                case 4: return ObjectTypes.ObjEnum.SBB4I2O24TSwitchIn4;
                case 5: return ObjectTypes.ObjEnum.SBB4I2O24TDigOutReleOut1;
                case 6: return ObjectTypes.ObjEnum.SBB4I2O24TDigOutReleOut2;
                case 7: return ObjectTypes.ObjEnum.SBB4I2O24TStatus;
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }

    /// <summary>
    /// Same eight slots as PNSBB4I2O24, returning the T6 members; the ordinal is matched exactly as
    /// given, with no offset or clamping.
    /// </summary>
    public static class PNSBB4I2O24T6
    {
        public static ObjectTypes.ObjEnum GetObjEnumFromExcelOrdinal(int o)
        {
            switch (o)
            {
                case 0: return ObjectTypes.ObjEnum.SBB4I2O24T6;
                case 1: return ObjectTypes.ObjEnum.SBB4I2O24T6SwitchIn1;
                case 2: return ObjectTypes.ObjEnum.SBB4I2O24T6SwitchIn2;
                case 3: return ObjectTypes.ObjEnum.SBB4I2O24T6SwitchIn3;
                case 4: return ObjectTypes.ObjEnum.SBB4I2O24T6SwitchIn4;
                case 5: return ObjectTypes.ObjEnum.SBB4I2O24T6DigOutReleOut1;
                case 6: return ObjectTypes.ObjEnum.SBB4I2O24T6DigOutReleOut2;
                case 7: return ObjectTypes.ObjEnum.SBB4I2O24T6Status;
                // This is the same member that Device returns for an unknown part number, so the
                // two kinds of miss give identical results.
                default: return ObjectTypes.ObjEnum.Default;
            }
        }
    }


}
