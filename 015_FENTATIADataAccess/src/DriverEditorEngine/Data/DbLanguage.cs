/*
 * Translates between the driver language enum VmucDriverLanguageType and lowercase language name
 * strings. Static members work on strings alone: Exists checks a name against languageList, and
 * GetDefaultLang gives the English name. Each instance keeps a selected enum value in
 * VmucDriverLanguageId and turns it into a name through a dictionary that the constructor builds.
 * The property can be changed after construction, and GetLanguageName reads it at call time.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace FENTATIA.DataAccess.DriverEditorEngine.Data;

public class DbLanguage
{
    /// <summary>
    /// Copies languageList to a List and uses IndexOf, so the match is exact and case-sensitive:
    /// "english" returns true, while "English" or null returns false.
    /// </summary>
    public static bool Exists(string language)
    {
        if (languageList.ToList().IndexOf(language)<0)
            return false;
        return true;
    }


    /// <summary>
    /// These strings are the language names shared by languageList and the instance dictionary, and
    /// their lowercase spelling is what Exists compares against.
    /// </summary>
    public const string ITALIAN = "italian";
    public const string ENGLISH = "english";
    public const string GERMAN = "german";
    public const string SPANISH = "spanish";
    public const string FRENCH = "french";
    public const string SLOVENE = "slovene";
    public const string CZECH = "czech";
    public const string SLOVAK = "slovak";
    public const string CHINESE = "chinese";
    public const string CHINESE_S = "chinese_s";
    public const string POLISH = "polish";
    public const string GREEK = "greek";
    public const string TURKISH = "turkish";
    public const string ROMANIAN = "romanian";
    public const string JAPANESE = "japanese";
    public const string SWEDISH = "swedish";
    public const string FINNISH = "finnish";

    public static string[] languageList = { ITALIAN, ENGLISH, GERMAN, SPANISH, FRENCH, SLOVENE, CZECH, SLOVAK,
        CHINESE, CHINESE_S, POLISH, GREEK, TURKISH, ROMANIAN, JAPANESE, SWEDISH, FINNISH };


    /// <summary>
    /// Built per instance in the constructor, with enum values as keys and the name constants above
    /// as values.
    /// </summary>
    private readonly IDictionary<ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType, string> _langList;

    /// <summary>
    /// With no argument, the instance selects ENGLISH, the same language GetDefaultLang returns.
    /// </summary>
    public DbLanguage(
        ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType vmucDriverLanguageId = ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.ENGLISH)
    {
        _langList = new Dictionary<ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType, string>
        {
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.ITALIAN, ITALIAN },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.ENGLISH, ENGLISH },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.SPANISH, SPANISH },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.FRENCH, FRENCH },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.SLOVENE, SLOVENE },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.CZECH, CZECH },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.SLOVAK, SLOVAK },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.CHINESE, CHINESE },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.CHINESE_S, CHINESE_S },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.POLISH, POLISH },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.GREEK, GREEK },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.TURKISH, TURKISH },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.ROMANIAN, ROMANIAN },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.JAPANESE, JAPANESE },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.SWEDISH, SWEDISH },
            { ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType.FINNISH, FINNISH }
        };
        VmucDriverLanguageId = vmucDriverLanguageId;
    }

    public ObjectModel.ModbusDriverEditor.Common.VmucDriverLanguageType VmucDriverLanguageId { get; set; }

    /// <summary>
    /// Looks up the current VmucDriverLanguageId in _langList, and an enum value with no entry
    /// makes the dictionary indexer throw KeyNotFoundException rather than return a default.
    /// </summary>
    public string GetLanguageName()
    {
        return _langList[VmucDriverLanguageId];
    }

    public static string GetDefaultLang()
    {
        return ENGLISH;
    }
}
