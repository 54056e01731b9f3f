/*
 * Driver languages whose Description holds the lower-case language word, numbered by position from
 * ENGLISH at 0 to DANSK at 22. None (-1) and Unknown (-2) sit outside that range. The order
 * differs from VmucDriverLanguageType, where ITALIAN is 0, so convert between the two by
 * Description or name, never by casting. For example, portuguese is 17 here and 18 there.
 */
using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

public enum FentatiaDriverLanguageType
{
    [Description("english")] ENGLISH,
    [Description("italian")] ITALIAN,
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
    [Description("portuguese")] PORTUGUESE,
    [Description("farsi")] FARSI,
    [Description("dutch")] DUTCH,
    [Description("norwegian")] NORWEGIAN,
    [Description("russian")] RUSSIAN,
    [Description("dansk")] DANSK,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    None = -1, Unknown = -2
}
