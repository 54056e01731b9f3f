using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Values are explicit and skip 8 and 9. The bracket in each Description gives the register words:
/// e.g. UINT32 takes 2, DOUBLE 4, STRING a variable count.
/// </summary>
public enum VARTYPE
{
    [Description("UINT16 [1w]")] UINT16 = 0,
    [Description("INT16 [1w]")] INT16 = 1,
    [Description("UINT32 [2w]")] UINT32 = 2,
    [Description("INT32 [2w]")] INT32 = 3,
    [Description("UINT64 [4w]")] UINT64 = 4,
    [Description("INT64 [4w]")] INT64 = 5,
    [Description("FLOAT [2w]")] FLOAT = 6,
    [Description("STRING [n]")] STRING = 7,
    [Description("HOUR [Xw]")] HOUR = 10,
    [Description("UBYTELOW [1w]")] UBYTELOW = 11,
    [Description("UBYTEHIGH [1w]")] UBYTEHIGH = 12,
    [Description("BYTELOW [1w]")] BYTELOW = 13,
    [Description("BYTEHIGH [1w]")] BYTEHIGH = 14,
    [Description("DOUBLE [4w]")] DOUBLE = 15,

    // Names of the gateway register layout (SizeDynamic), big-endian word order.
    SHORT16_BE = INT16,
    BINARY32_BE = UINT32,
    LONG32_BE = INT32,
    LONG64_BE = INT64,
    FLOAT32_BE = FLOAT,
    FLOAT64_BE = DOUBLE,
    BINARY64_BE = UINT64,
    // Names the Modbus gateway panel gives them when it builds a driver of its registers.
    INTEGER_UNSIGNED = UINT16,
    INTEGER = INT16,
    LONG_UNSIGNED = UINT32,
    LONG = INT32,
    LONG64_UNSIGNED = UINT64,
    LONG64 = INT64,
    // Names the driver editor gives them: one-word types, Intel (little-endian) words, BCD and the
    // floating point word orders it offers.
    [Description("BOOL [1w]")] BOOL = 16,
    [Description("BIT [1w]")] BIT = 17,
    INT8 = BYTELOW,
    UINT8 = UBYTELOW,
    [Description("BCD8 [1w]")] BCD8 = 18,
    [Description("BCD16 [1w]")] BCD16 = 19,
    [Description("INTEL2 [1w]")] INTEL2 = 20,
    [Description("INTEL4 [2w]")] INTEL4 = 21,
    REAL = FLOAT,
    unsigendInt1 = UBYTELOW,
    unsigendInt2 = UINT16,
    unsigendInt4 = UINT32,
    signendInt2 = INT16,
    signendInt4 = INT32,
    floatingPoint = FLOAT,
    [Description("FLOAT BE 01 [2w]")] doubleFpBe01 = 22,
    [Description("FLOAT BE 10 [2w]")] doubleFpBe10 = 23,
    extDoubleFpBe0123 = DOUBLE,
    [Description("DOUBLE BE 1032 [4w]")] extDoubleFpBe1032 = 24,
    [Description("DOUBLE LE 0123 [4w]")] extDoubleFpLe0123 = 25,
    [Description("DOUBLE LE 1032 [4w]")] extDoubleFpLe1032 = 26,
    ascii = STRING,
    [Description("BITSTRING [n]")] bitString = 27,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    ASCII = STRING, BYTE = UBYTELOW, WORD = UINT16, DWORD = UINT32, Word = UINT16, Dword = UINT32, Double = DOUBLE, Float = FLOAT, realFloat = FLOAT, Int8 = BYTELOW, Int16 = INT16, Int32 = INT32, Int64 = INT64, UInt8 = UBYTELOW, UInt16 = UINT16, UInt32 = UINT32, UInt64 = UINT64, Num16 = INT16, Num32 = INT32, Unum8 = UBYTELOW, Unum16 = UINT16, Unum32 = UINT32, Unum64 = UINT64, UChar = 27, Char = 28, char8 = BYTELOW, Timestamp = HOUR, Bit = 20, Bool = 21, Bm = 22, Char2 = 23, Eval = 24, EvalM = 25, StateM = 26
}
