/*
 * Driver languages in their own order: ITALIAN is 0 and ENGLISH is 1, the reverse of
 * FentatiaDriverLanguageType, so values must not be cast between the two. Description holds the
 * lower-case word. Hungarian is 17, and PT, whose Description is portuguese, is 18.
 */
using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

public enum VmucDriverLanguageType
{
    [Description("italian")] ITALIAN,
    [Description("english")] ENGLISH,
    [Description("german")] GERMAN,
    [Description("spanish")] SPANISH,
    [Description("french")] FRENCH,
    [Description("slovene")] SLOVENE,
    [Description("czech")] CZECH,
    [Description("slovak")] SLOVAK,
    [Description("chinese")] CHINESE,
    [Description("chinese_s")] CHINESE_S,
    [Description("polish")] POLISH,
    [Description("greek")] GREEK,
    [Description("turkish")] TURKISH,
    [Description("romanian")] ROMANIAN,
    [Description("japanese")] JAPANESE,
    [Description("swedish")] SWEDISH,
    [Description("finnish")] FINNISH,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    [Description("hungarian")] Hungarian, [Description("portuguese")] PT
}
